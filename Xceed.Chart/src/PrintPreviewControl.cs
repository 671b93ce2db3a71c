/*
 * Draws a scaled print preview of one page. SetPrintInfo takes a PrintDocument and a chart bitmap,
 * stores them and invalidates the control. On each paint, DrawCanvas fits a white page with a drop
 * shadow into the control using the paper's aspect ratio. DrawMargins then maps the document's
 * margins onto that page, stretches the chart bitmap into the margin box and outlines the margins
 * with dashed lines. Nothing is painted until a document has been set.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Xceed.Chart
{
  [ToolboxItem(false)]
  [ClassInterface(ClassInterfaceType.AutoDispatch)]
  public class PrintPreviewControl : UserControl
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private Container components = null;

    public PrintPreviewControl()
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();

      // Skips background erasing so each repaint draws once, which cuts flicker while resizing.
      SetStyle(ControlStyles.AllPaintingInWmPaint, true);
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }

        // The control owns the document handed to SetPrintInfo, so it disposes it here.
        if (m_printDocument != null)
        {
          m_printDocument.Dispose();
          m_printDocument = null;
        }

        if (m_ChartBitmap != null)
        {
          m_ChartBitmap.Dispose();
          m_ChartBitmap = null;
        }
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.Name = "PrintPreviewControl";
      this.Paint += new PaintEventHandler(this.PrintPreviewControl_Paint);
    }
    #endregion

    /// <summary>
    /// Takes ownership of printDocument and disposes any previous one. A null chartBitmap keeps the
    /// bitmap already held, so the margins can be refreshed without supplying a new image.
    /// </summary>
    public void SetPrintInfo(PrintDocument printDocument, Bitmap chartBitmap)
    {
      if (m_printDocument != null)
      {
        m_printDocument.Dispose();
        m_printDocument = null;
      }

      m_printDocument = printDocument;

      if (chartBitmap != null)
      {
        // The old bitmap is disposed before being replaced, because this control owns the bitmaps
        // it receives.
        if (m_ChartBitmap != null)
          m_ChartBitmap.Dispose();

        m_ChartBitmap = chartBitmap;
      }

      // Invalidate triggers a repaint so the preview shows the new settings.
      this.Invalidate();
    }

    private void PrintPreviewControl_Paint(object sender, PaintEventArgs e)
    {
      // Without a document there is no paper size, so the control stays blank.
      if (m_printDocument != null)
      {
        Rectangle rcCanvas = this.DrawCanvas(e);
        // DrawMargins needs the page rectangle from DrawCanvas, so the two calls must run in this
        // order.
        this.DrawMargins(e, ref rcCanvas);
      }
    }

    /// <summary>
    /// Returns the page rectangle in control pixels. c_sShadowSize pixels are kept free on the
    /// right and bottom for the shadow.
    /// </summary>
    private Rectangle DrawCanvas(PaintEventArgs e)
    {
      Rectangle rcCanvas;
      int canvasSize;

      //calc a canvas that fits
      PaperSize paperSize = m_printDocument.DefaultPageSettings.PaperSize;
      float fPaperRatio;

      // In landscape the paper's width and height swap, so the ratio is height over width.
      if (m_printDocument.DefaultPageSettings.Landscape)
        fPaperRatio = ((float)paperSize.Height / (float)paperSize.Width);
      else
        fPaperRatio = ((float)paperSize.Width / (float)paperSize.Height);

      int nWidth = this.Width - c_sShadowSize;
      int nHeight = this.Height - c_sShadowSize;
      float fControlRatio = (float)nWidth / (float)nHeight;

      // If the page is relatively wider than the control, it fills the width and is centred
      // vertically; otherwise it fills the height. For example, 850x1100 paper in a 410x310
      // control gives a ratio of 0.773 against 1.333, so canvasSize = 231 and the page is 231x299
      // at x = 84.
      if (fPaperRatio > fControlRatio)
      {
        canvasSize = (int)((nWidth / fPaperRatio));
        rcCanvas = new Rectangle(0, (nHeight - canvasSize) / 2, nWidth - 1, canvasSize);
      }
      else
      {
        canvasSize = (int)(fPaperRatio * nHeight);
        rcCanvas = new Rectangle((nWidth - canvasSize) / 2, 0, canvasSize, nHeight - 1);
      }

      SolidBrush whiteBrush = new SolidBrush(Color.White);
      SolidBrush shadowBrush = new SolidBrush(Color.FromArgb(125, 125, 125));

      e.Graphics.FillRectangle(whiteBrush, rcCanvas);
      // The right shadow strip starts c_sShadowSize below the page top, and the bottom strip
      // starts c_sShadowSize right of the page left, which gives an offset shadow.
      e.Graphics.FillRectangle(shadowBrush, rcCanvas.Right, (rcCanvas.Top + c_sShadowSize), c_sShadowSize, rcCanvas.Height);
      e.Graphics.FillRectangle(shadowBrush, (rcCanvas.Left + c_sShadowSize), rcCanvas.Bottom, (rcCanvas.Width - c_sShadowSize), c_sShadowSize);
      shadowBrush.Dispose();
      whiteBrush.Dispose();

      return rcCanvas;
    }

    /// <summary>
    /// Converts each margin from paper units to a pixel position by its fraction of the paper size.
    /// For example, a 100 left margin on 850-wide paper, with a page 231 pixels wide starting at x
    /// = 84, puts the line at 84 + 231 * 0.1176 ≈ 111.2.
    /// </summary>
    private void DrawMargins(PaintEventArgs e, ref Rectangle rcCanvas)
    {
      int paperWidth, paperHeight;
      Margins margins = m_printDocument.DefaultPageSettings.Margins;

      // The paper size is given in portrait terms, so landscape swaps it to match how DrawCanvas
      // laid out the page.
      if (m_printDocument.DefaultPageSettings.Landscape)
      {
        paperWidth = m_printDocument.DefaultPageSettings.PaperSize.Height;
        paperHeight = m_printDocument.DefaultPageSettings.PaperSize.Width;
      }
      else
      {
        paperWidth = m_printDocument.DefaultPageSettings.PaperSize.Width;
        paperHeight = m_printDocument.DefaultPageSettings.PaperSize.Height;
      }

      float marginLeft = (rcCanvas.Left + (rcCanvas.Width) * ((float)margins.Left / (float)paperWidth));
      float marginRight = (rcCanvas.Left + (rcCanvas.Width - (rcCanvas.Width) * ((float)margins.Right / (float)paperWidth)));

      // If the margins overlap (left past right, or top past bottom), neither the bitmap nor the
      // margin lines are drawn.
      if (marginLeft <= marginRight)
      {
        float marginTop = (rcCanvas.Top + (rcCanvas.Height) * ((float)margins.Top / (float)paperHeight));
        float marginBottom = (rcCanvas.Top + (rcCanvas.Height - (rcCanvas.Height) * ((float)margins.Bottom / (float)paperHeight)));

        if (marginTop <= marginBottom)
        {
          // Create pen.
          Pen blackPen = new Pen(Color.Black, 1);
          blackPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

          // High-quality bicubic scaling is used only while the bitmap is stretched, and the
          // previous mode is restored afterwards.
          InterpolationMode oldInterpolationMode = e.Graphics.InterpolationMode;
          e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

          if (m_ChartBitmap != null)
            e.Graphics.DrawImage(m_ChartBitmap, marginLeft, marginTop, marginRight - marginLeft, marginBottom - marginTop);

          e.Graphics.InterpolationMode = oldInterpolationMode;

          // Draw line to screen.
          e.Graphics.DrawLine(blackPen, marginLeft, rcCanvas.Top, marginLeft, rcCanvas.Bottom);
          e.Graphics.DrawLine(blackPen, marginRight, rcCanvas.Top, marginRight, rcCanvas.Bottom);

          e.Graphics.DrawLine(blackPen, rcCanvas.Left, marginTop, rcCanvas.Right, marginTop);
          e.Graphics.DrawLine(blackPen, rcCanvas.Left, marginBottom, rcCanvas.Right, marginBottom);

          blackPen.Dispose();
        }
      }
    }

    /// <summary>
    /// Shared by every instance, because the field is static: the shadow's thickness in pixels and
    /// the space DrawCanvas reserves for it.
    /// </summary>
    protected static int c_sShadowSize = 10;

    /// <summary>
    /// Owned by this control and disposed when SetPrintInfo replaces it.
    /// </summary>
    protected Bitmap m_ChartBitmap;
    protected PrintDocument m_printDocument;
  }
}
