/*
 * Prints a chart by rendering it off-screen into a bitmap sized for the printer page and
 * stretching that bitmap over one page. Print builds a document from the stored settings through
 * GetPrintDocument, renders the chart through UpdateChartImage and RenderToBitmap, raises
 * PrepareDocument, and then hooks OnPrintPage, which raises BeforePrintPage and draws the bitmap.
 * While rendering, RenderToBitmap changes the control's 2D scale, and sometimes its background,
 * and restores them afterward. A cached PrintDocument is used only to list printers, paper sizes
 * and paper sources, and Dispose releases it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections;
using System.Drawing.Design;
using System.Drawing.Printing;
using System.Runtime.InteropServices;

using Xceed.Chart.Standard;
using Xceed.Chart.GraphicsCore;


namespace Xceed.Chart
{
  [ClassInterface(ClassInterfaceType.AutoDual)]
  [Editor(typeof(PrintManagerTypeEditor), typeof(UITypeEditor))]
  public class PrintManager : IDisposable
  {
    // Member variables
    protected bool m_bAutomaticQualityScale;
    protected bool m_bLandscape;
    protected bool m_bPrintBackgroundFrame;
    protected bool m_bPrintGrayScale;

    /// <summary>
    /// Holds the image between UpdateChartImage and OnPrintPage; Print disposes it and sets it to
    /// null when printing ends.
    /// </summary>
    protected Bitmap m_ChartBitmap;
    internal ChartControl m_ChartControl;

    /// <summary>
    /// Used as the scale factor only when m_bAutomaticQualityScale is false; otherwise the factor
    /// comes from the printer-to-screen resolution ratio.
    /// </summary>
    protected float m_fQualityScale;
    /// <summary>
    /// Multiplies the computed scale when the control's Scale2DObjects is set during rendering; it
    /// does not change the bitmap size.
    /// </summary>
    protected float m_fScale2DObjects;

    /// <summary>
    /// Created lazily for enumeration queries and kept separate from the documents that
    /// GetPrintDocument creates for printing.
    /// </summary>
    protected PrintDocument m_InfoPrintDocument;

    /// <summary>
    /// Null means the printer's default margins are used; the values are in hundredths of an inch.
    /// </summary>
    protected Margins m_Margins;

    protected short m_nCopies;

    /// <summary>
    /// An empty string keeps the printer default; GetPrintDocument matches non-empty names exactly.
    /// </summary>
    protected string m_sPaperSize;
    protected string m_sPaperSource;
    protected string m_sPrinterName;

    // Constructors
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PrintManager(ChartControl chartControl)
    {
      m_ChartControl = chartControl;

      m_fQualityScale = 1.0f;
      m_fScale2DObjects = 1.0f;
      m_bAutomaticQualityScale = true;
      m_bPrintGrayScale = false;
      m_bPrintBackgroundFrame = false;

      m_Margins = null;

      m_sPrinterName = "";
      m_nCopies = 1;
      m_bLandscape = false;
      m_sPaperSize = "";
      m_sPaperSource = "";
    }

    /// <summary>
    /// Paper and margin sizes are in hundredths of an inch, so dpi times length divided by 100
    /// gives printer dots, and effW/effH are printer-to-screen dpi ratios. For example, portrait
    /// paper 850 wide with 100 margins at 600 dpi and a 96 dpi screen gives w = 600*650/100 = 3900
    /// and effW = 6.25. The automatic scale is then 6.25, so BitmapWidth = 3900/6.25*6.25 + 0.5,
    /// which truncates to 3900.
    /// </summary>
    private PrintBitmapScaleInfo CalculateBitmapDimensions(PrintDocument printDocument, bool bAutomaticQualityScale, float fQualityScale)
    {
      PrintBitmapScaleInfo bitmapScaleInfo = new PrintBitmapScaleInfo();

      // Explicit margins take precedence, the same rule GetPrintDocument applies when it sets up
      // the page.
      Margins printMargin;
      if (m_Margins != null)
        printMargin = m_Margins;
      else
        printMargin = printDocument.DefaultPageSettings.Margins;

      float w;
      float h;
      float effW;
      float effH;

      // Screen DPI is the baseline for the fallback resolution and for the ratios; the control's
      // window handle must exist for this call.
      Graphics screenGraphics = Graphics.FromHwnd(m_ChartControl.Handle);

      SizeF printerSize = GetPrinterResolution(printDocument, new SizeF(screenGraphics.DpiX, screenGraphics.DpiY));
      PaperSize paperSize = printDocument.DefaultPageSettings.PaperSize;

      // In landscape the printed width runs along the paper's height, so the paper's height pairs
      // with the vertical resolution and its width pairs with the horizontal one.
      if (printDocument.DefaultPageSettings.Landscape)
      {
        w = printerSize.Height * (paperSize.Height - printMargin.Left - printMargin.Right) / 100.0f;
        h = printerSize.Width * (paperSize.Width - printMargin.Top - printMargin.Bottom) / 100.0f;
        effW = printerSize.Height / screenGraphics.DpiY;
        effH = printerSize.Width / screenGraphics.DpiX;
      }
      else
      {
        w = printerSize.Width * (paperSize.Width - printMargin.Right - printMargin.Left) / 100.0f;
        h = printerSize.Height * (paperSize.Height - printMargin.Bottom - printMargin.Top) / 100.0f;
        effW = printerSize.Width / screenGraphics.DpiX;
        effH = printerSize.Height / screenGraphics.DpiY;
      }

      screenGraphics.Dispose();

      // Calculate the scale to draw 2D objects 
      if (bAutomaticQualityScale)
      {
        // Choosing the larger ratio keeps each bitmap dimension at or above the printable dot
        // count for that axis.
        if (effW > effH)
          bitmapScaleInfo.Scale2DObjects = effW;
        else
          bitmapScaleInfo.Scale2DObjects = effH;
      }
      else
        bitmapScaleInfo.Scale2DObjects = fQualityScale;

      // w / effW is the printable width in screen pixels; adding 0.5 before truncating rounds to
      // the nearest pixel, and a zero result makes RenderToBitmap return null.
      bitmapScaleInfo.BitmapWidth = (int)((w / effW) * bitmapScaleInfo.Scale2DObjects + 0.5f);
      bitmapScaleInfo.BitmapHeight = (int)((h / effH) * bitmapScaleInfo.Scale2DObjects + 0.5f);

      return bitmapScaleInfo;
    }

    /// <summary>
    /// The copy shares the chart control and gets its own Margins clone; the cached info document
    /// and the rendered bitmap are not copied.
    /// </summary>
    public PrintManager Clone()
    {
      PrintManager printManager = new PrintManager(m_ChartControl);

      printManager.m_sPrinterName = m_sPrinterName;
      printManager.m_nCopies = m_nCopies;
      printManager.m_bLandscape = m_bLandscape;
      printManager.m_sPaperSize = m_sPaperSize;
      printManager.m_sPaperSource = m_sPaperSource;
      printManager.m_fQualityScale = m_fQualityScale;
      printManager.m_fScale2DObjects = m_fScale2DObjects;
      printManager.m_bAutomaticQualityScale = m_bAutomaticQualityScale;
      printManager.m_bPrintGrayScale = m_bPrintGrayScale;
      printManager.m_bPrintBackgroundFrame = m_bPrintBackgroundFrame;
      printManager.m_ChartControl = m_ChartControl;

      if (m_Margins != null)
        printManager.m_Margins = (Margins)m_Margins.Clone();

      return printManager;
    }

    public void Dispose()
    {
      // Only the info document is released here; m_ChartBitmap is handled by Print and
      // UpdateChartImage.
      if (m_InfoPrintDocument != null)
      {
        m_InfoPrintDocument.Dispose();
        m_InfoPrintDocument = null;
      }
    }

    /// <summary>
    /// Fills the list with installed printer names and returns the index of the configured printer,
    /// or of the info document's printer when no name is set; the result is -1 when no name
    /// matches.
    /// </summary>
    public int EnumerateInstalledPrinters(ArrayList installedPrinters)
    {
      string printerName;
      PrintDocument infoPrintDocument = GetInfoPrintDocument();

      bool bIsDefaultPrinter = infoPrintDocument.PrinterSettings.IsDefaultPrinter;

      if (m_sPrinterName.Length != 0)
        printerName = m_sPrinterName;
      else
        printerName = infoPrintDocument.PrinterSettings.PrinterName;

      int printerSelectedIndex = -1;
      installedPrinters.Clear();

      foreach (String installedPrinter in PrinterSettings.InstalledPrinters)
      {
        installedPrinters.Add(installedPrinter);

        if (installedPrinter == printerName)
          printerSelectedIndex = installedPrinters.Count - 1;
      }

      return printerSelectedIndex;
    }

    /// <summary>
    /// Switches the cached info document to the printer at printerIndex in InstalledPrinters, lists
    /// that printer's paper names and returns its default paper size; the cached document stays on
    /// that printer for later queries.
    /// </summary>
    public PaperSize EnumeratePaperSizes(int printerIndex, ArrayList paperSizes)
    {
      PrintDocument printDocument = GetInfoPrintDocument();

      paperSizes.Clear();
      printDocument.PrinterSettings.PrinterName = PrinterSettings.InstalledPrinters[printerIndex];

      foreach (PaperSize paperSize in printDocument.PrinterSettings.PaperSizes)
      {
        paperSizes.Add(paperSize.PaperName);
      }

      return printDocument.DefaultPageSettings.PaperSize;
    }

    /// <summary>
    /// Works like EnumeratePaperSizes but lists source names and returns the default paper source.
    /// </summary>
    public PaperSource EnumeratePaperSources(int printerIndex, ArrayList paperSources)
    {
      PrintDocument printDocument = GetInfoPrintDocument();

      paperSources.Clear();
      printDocument.PrinterSettings.PrinterName = PrinterSettings.InstalledPrinters[printerIndex];

      foreach (PaperSource paperSource in printDocument.PrinterSettings.PaperSources)
      {
        paperSources.Add(paperSource.SourceName);
      }

      return printDocument.DefaultPageSettings.PaperSource;
    }

    protected PrintDocument GetInfoPrintDocument()
    {
      if (m_InfoPrintDocument == null)
        m_InfoPrintDocument = new PrintDocument();

      return m_InfoPrintDocument;
    }

    /// <summary>
    /// Builds a new document from the stored settings, and the caller must dispose it. The printer
    /// is set first because the paper lists searched below belong to that printer.
    /// </summary>
    public PrintDocument GetPrintDocument()
    {
      PrintDocument printDocument = new PrintDocument();

      if (m_sPrinterName.Length != 0)
        printDocument.PrinterSettings.PrinterName = m_sPrinterName;

      printDocument.PrinterSettings.Copies = m_nCopies;
      printDocument.DefaultPageSettings.Landscape = m_bLandscape;

      if (m_Margins != null)
        printDocument.DefaultPageSettings.Margins = m_Margins;

      // If no name matches, the printer's default paper size stays in place.
      if (m_sPaperSize.Length != 0)
      {
        for (int cnt = 0; cnt < printDocument.PrinterSettings.PaperSizes.Count; cnt++)
        {
          if (m_sPaperSize == printDocument.PrinterSettings.PaperSizes[cnt].PaperName)
          {
            printDocument.DefaultPageSettings.PaperSize = printDocument.PrinterSettings.PaperSizes[cnt];
            break;
          }
        }
      }

      // When a source matches, the early return has the same effect as the break above.
      if (m_sPaperSource.Length != 0)
      {
        for (int cnt = 0; cnt < printDocument.PrinterSettings.PaperSources.Count; cnt++)
        {
          if (m_sPaperSource == printDocument.PrinterSettings.PaperSources[cnt].SourceName)
          {
            printDocument.DefaultPageSettings.PaperSource = printDocument.PrinterSettings.PaperSources[cnt];
            return printDocument;
          }
        }
      }

      return printDocument;
    }

    /// <summary>
    /// Only a Custom resolution supplies X and Y here, and a zero Y is taken to equal X. For any
    /// other kind, both values stay 0 and the screen DPI is returned, which makes effW and effH
    /// equal 1; with 96 dpi and a 650 printable width, the bitmap is then 624 pixels wide.
    /// </summary>
    private SizeF GetPrinterResolution(PrintDocument printDocument, SizeF screenRes)
    {
      float resX = 0;
      float resY = 0;

      PrinterResolution printerResolution = printDocument.PrinterSettings.DefaultPageSettings.PrinterResolution;

      if (printerResolution.Kind == PrinterResolutionKind.Custom)
      {
        resX = (float)printerResolution.X;
        resY = (float)printerResolution.Y;
      }

      if (resY == 0)
        resY = resX;

      return ((resX != 0 && resY != 0) ? new SizeF(resX, resY) : screenRes);
    }

    /// <summary>
    /// Handlers receive this manager as sender rather than the document.
    /// </summary>
    protected void OnBeforePrintPage(object sender, PrintPageEventArgs e)
    {
      if (BeforePrintPage != null)
        BeforePrintPage(this, e);
    }

    /// <summary>
    /// Runs after the bitmap is rendered and before printing starts, so changes to the page
    /// settings here no longer affect the bitmap size.
    /// </summary>
    protected void OnPrepareDocument(PrintDocument printDocument)
    {
      if (PrepareDocument != null)
      {
        PrintEventArgs e = new PrintEventArgs(printDocument);
        PrepareDocument(this, e);
      }
    }

    public void OnPrintPage(object sender, PrintPageEventArgs e)
    {
      // The rectangle is read before BeforePrintPage fires, so handlers cannot move the drawing
      // area through e.
      Rectangle targetRect = e.MarginBounds;
      OnBeforePrintPage(sender, e);

      // The bitmap is stretched over the margin bounds; an empty area or a null bitmap leaves the
      // page blank.
      if (targetRect.Height > 0 && targetRect.Width > 0 && m_ChartBitmap != null)
        e.Graphics.DrawImage(m_ChartBitmap, targetRect.Left, targetRect.Top, targetRect.Width, targetRect.Height);

      // The chart fits on a single page.
      e.HasMorePages = false;
    }

    /// <summary>
    /// The document must exist before rendering because the bitmap size depends on its paper,
    /// margins, orientation and resolution.
    /// </summary>
    public void Print()
    {
      using (PrintDocument printDocument = GetPrintDocument())
      {
        this.UpdateChartImage(printDocument);

        OnPrepareDocument(printDocument);

        printDocument.PrintPage += new PrintPageEventHandler(this.OnPrintPage);

        try
        {
          printDocument.Print();
        }
        finally
        {
          // The finally block unhooks the handler and drops the bitmap even when printing throws.
          printDocument.PrintPage -= new PrintPageEventHandler(this.OnPrintPage);

          if (m_ChartBitmap != null)
          {
            m_ChartBitmap.Dispose();
            m_ChartBitmap = null;
          }
        }
      }
    }

    /// <summary>
    /// Copies these fill properties one by one from pSrc to pDest, so that RenderToBitmap can save
    /// the background fill and restore it.
    /// </summary>
    private void CopyFillEffect(FillEffect pSrc, FillEffect pDest)
    {
      pDest.AdvancedGradient      = pSrc.AdvancedGradient;
      pDest.Ambient               = pSrc.Ambient;			
      pDest.BeginColor            = pSrc.BeginColor;			
      pDest.Bitmap                = pSrc.Bitmap;			
      pDest.Color                 = pSrc.Color;
      pDest.Diffuse               = pSrc.Diffuse;
      pDest.Emissive              = pSrc.Emissive;
      pDest.EndColor              = pSrc.EndColor;
      pDest.GradientStyle         = pSrc.GradientStyle;			
      pDest.GradientVariant       = pSrc.GradientVariant;
      pDest.HatchStyle            = pSrc.HatchStyle;
      pDest.ImageFileName         = pSrc.ImageFileName;
      pDest.ImageFiltersCollection= pSrc.ImageFiltersCollection;
      pDest.Mapping               = pSrc.Mapping;
      pDest.Shininess             = pSrc.Shininess;			
      pDest.Specular              = pSrc.Specular;
      pDest.Type                  = pSrc.Type;
    }

    /// <summary>
    /// Returns a new 24-bit bitmap owned by the caller, or null when either dimension rounds to
    /// zero. The control's Scale2DObjects becomes the computed factor times m_fScale2DObjects, so
    /// 2D elements keep their on-screen proportion; with a factor of 6.25 and a user scale of 1,
    /// they draw 6.25 times larger.
    /// </summary>
    public Bitmap RenderToBitmap(PrintDocument printDocument)
    {
      FrameType BackgroundFrameType       = FrameType.None;
      FillEffect BackgroundFillEffect     = new FillEffect();
      PrintBitmapScaleInfo bitmapScaleInfo = this.CalculateBitmapDimensions(printDocument, m_bAutomaticQualityScale, m_fQualityScale);

      if (bitmapScaleInfo.BitmapHeight == 0 || bitmapScaleInfo.BitmapWidth == 0)
        return null;

      Bitmap chartBitmap = new Bitmap(bitmapScaleInfo.BitmapWidth, bitmapScaleInfo.BitmapHeight, 
                                  System.Drawing.Imaging.PixelFormat.Format24bppRgb);

      float fOldScale2DObjects = m_ChartControl.Settings.Scale2DObjects;

      m_ChartControl.Settings.Scale2DObjects = bitmapScaleInfo.Scale2DObjects * m_fScale2DObjects;

      // Unless the frame is printed, the frame type and fill are saved and the background is made
      // frameless and solid white.
      if (!m_bPrintBackgroundFrame)
      {
        BackgroundFrameType = m_ChartControl.Background.FrameType;
        m_ChartControl.Background.FrameType = FrameType.None;
        CopyFillEffect(m_ChartControl.Background.FillEffect, BackgroundFillEffect);
        m_ChartControl.Background.FillEffect.SetSolidColor(Color.White);
      }

      if (m_bPrintGrayScale)
        m_ChartControl.m_BaseControl.m_ChartControlScene.RenderToGrayBitmap(chartBitmap);
      else
        m_ChartControl.m_BaseControl.m_ChartControlScene.RenderToBitmap(chartBitmap);

      // The same flag guards both the save and the restore, so saved values are written back only
      // when they were taken.
      if (!m_bPrintBackgroundFrame)
      {
        m_ChartControl.Background.FrameType = BackgroundFrameType;
        CopyFillEffect(BackgroundFillEffect, m_ChartControl.Background.FillEffect);
      }

      m_ChartControl.Settings.Scale2DObjects = fOldScale2DObjects;

      return chartBitmap;
    }

    /// <summary>
    /// Shows the settings dialog modally and disposes it once the dialog closes.
    /// </summary>
    public void ShowDialog()
    {
      using (PrintManagerDialog printManagerDialog = new PrintManagerDialog(this, this.m_ChartControl))
      {
        printManagerDialog.ShowDialog();
      }
    }

    /// <summary>
    /// Replaces the cached bitmap with a fresh render; the result is null when the printable area
    /// is empty.
    /// </summary>
    public void UpdateChartImage(PrintDocument printDocument)
    {
      if (m_ChartBitmap != null)
        m_ChartBitmap.Dispose();

      m_ChartBitmap = RenderToBitmap(printDocument);
    }

    public event EventHandler BeforePrintPage;

    public event EventHandler PrepareDocument;

    #region IPrintManager Members

    /// <summary>
    /// When true, QualityScale is ignored and the scale comes from the printer and screen
    /// resolutions.
    /// </summary>
    public bool AutomaticQualityScale
    {
      get
      {
        return m_bAutomaticQualityScale;
      }
      set
      {
        m_bAutomaticQualityScale = value;
      }
    }

    public short Copies
    {
      get
      {
        return m_nCopies;
      }
      set
      {
        m_nCopies = value;
      }
    }

    public bool Landscape
    {
      get
      {
        return m_bLandscape;
      }
      set
      {
        m_bLandscape = value;
      }
    }

    /// <summary>
    /// Null selects the printer's default margins.
    /// </summary>
    public Margins Margins
    {
      get
      {
        return m_Margins;
      }
      set
      {
        m_Margins = value;
      }
    }

    /// <summary>
    /// Matched by exact paper name at print time; an empty string keeps the printer default.
    /// </summary>
    public string PaperSize
    {
      get
      {
        return m_sPaperSize;
      }
      set
      {
        m_sPaperSize = value;
      }
    }

    public string PaperSource
    {
      get
      {
        return m_sPaperSource;
      }
      set
      {
        m_sPaperSource = value;
      }
    }

    public bool PrintBackgroundFrame
    {
      get
      {
        return m_bPrintBackgroundFrame;
      }
      set
      {
        m_bPrintBackgroundFrame = value;
      }
    }

    /// <summary>
    /// An empty string uses the current printer of a new PrintDocument.
    /// </summary>
    public string PrinterName
    {
      get
      {
        return m_sPrinterName;
      }
      set
      {
        m_sPrinterName = value;
      }
    }

    public bool PrintGrayScale
    {
      get
      {
        return m_bPrintGrayScale;
      }
      set
      {
        m_bPrintGrayScale = value;
      }
    }

    public float QualityScale
    {
      get
      {
        return m_fQualityScale;
      }
      set
      {
        m_fQualityScale = value;
      }
    }

    /// <summary>
    /// Multiplies the resolution-based scale for 2D objects without changing the bitmap size.
    /// </summary>
    public float Scale2DObjects
    {
      get
      {
        return m_fScale2DObjects;
      }
      set
      {
        m_fScale2DObjects = value;
      }
    }
    #endregion
  }
}
