namespace Program.Tests
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;
    using Xceed.Chart;
    using Xceed.Chart.Core;
    using Xunit;

    // The printer is CUPS's PDF printer "PDF" (packages cups, printer-driver-cups-pdf); each test starts CUPS and adds it when missing.
    public class PrintingTests
    {
        const string c_sCupsSetup =
            "lpstat -r 2>/dev/null | grep -q 'scheduler is running' || /usr/sbin/cupsd\n" +
            "for i in $(seq 50); do lpstat -r 2>/dev/null | grep -q 'scheduler is running' && break; sleep 0.2; done\n" +
            "lpstat -p PDF >/dev/null 2>&1 || lpadmin -p PDF -v cups-pdf:/ -E -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd\n" +
            "lpadmin -d PDF\n";

        static string Run(string file, string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo(file, arguments);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            using (Process process = Process.Start(info))
            {
                string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                process.WaitForExit();
                Assert.True(process.ExitCode == 0, file + " " + arguments + " failed: " + output);
                return output;
            }
        }

        public PrintingTests()
        {
            Assert.True(File.Exists("/usr/sbin/cupsd") && File.Exists("/usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd"),
                "CUPS and its PDF printer are not installed: apt-get install cups printer-driver-cups-pdf");
            Run("bash", "-ec \"" + c_sCupsSetup + "\"");
        }

        [Fact]
        public void ManagerListsThePrintersAndTheSelectedPrintersPaper()
        {
            using (Form form = new Form())
            {
                PrintManager printManager = ChartControlTests.BarChart(form).PrintManager;

                ArrayList printers = new ArrayList();
                int nPrinter = printManager.EnumerateInstalledPrinters(printers);
                Assert.Equal("PDF", printers[nPrinter]);

                ArrayList paperSizes = new ArrayList();
                Assert.Equal("A4", printManager.EnumeratePaperSizes(nPrinter, paperSizes).PaperName);
                Assert.Contains("Envelope #10", paperSizes.Cast<string>());

                // cups-pdf has no paper trays.
                ArrayList paperSources = new ArrayList();
                printManager.EnumeratePaperSources(nPrinter, paperSources);
                Assert.Empty(paperSources);

                printManager.PrinterName = "No such printer";
                Assert.Equal(-1, printManager.EnumerateInstalledPrinters(printers));
            }
        }

        [Fact]
        public void PageBitmapTakesThePaperAndMarginsAndPrintsTheBackgroundWhite()
        {
            using (Form form = new Form())
            {
                ChartControl chartControl = ChartControlTests.BarChart(form);
                chartControl.Background.FillEffect.SetSolidColor(Color.Yellow);
                PrintManager printManager = chartControl.PrintManager;
                printManager.PaperSize = "Envelope #10";
                printManager.Margins = new Margins(50, 50, 50, 50);

                using (PrintDocument printDocument = printManager.GetPrintDocument())
                using (Bitmap bitmap = printManager.RenderToBitmap(printDocument))
                {
                    PaperSize paper = printDocument.DefaultPageSettings.PaperSize;
                    Assert.Equal("Envelope #10", paper.PaperName);
                    Assert.InRange(bitmap.Height / (float)bitmap.Width, (paper.Height - 100) / (paper.Width - 100f) - 0.01f, (paper.Height - 100) / (paper.Width - 100f) + 0.01f);
                    Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(1, 1).ToArgb());
                    ChartControlTests.AssertBars(bitmap, Color.Blue, 0.075);
                }
                Assert.Equal(Color.Yellow.ToArgb(), chartControl.Background.FillEffect.Color.ToArgb());
            }
        }

        [Fact]
        public void DialogPreviewsTheChartOnTheDefaultPaperAndKeepsItsSettings()
        {
            using (Form form = new Form())
            {
                ChartControl chartControl = ChartControlTests.BarChart(form);
                string sPrinter = null, sPaper = null;
                Bitmap preview = null;
                chartControl.PrintManager.Copies = 2;
                chartControl.PrintManager.PrintBackgroundFrame = true;

                Dialogs.Drive(chartControl.PrintManager.ShowDialog, delegate(Form dialog)
                {
                    sPrinter = dialog.Controls.Find("InstalledPrintersCombo", true)[0].Text;
                    sPaper = dialog.Controls.Find("PaperSizesCombo", true)[0].Text;
                    Control previewControl = dialog.Controls.Find("PrintPreviewControl", true)[0];
                    preview = new Bitmap(previewControl.Width, previewControl.Height);
                    previewControl.DrawToBitmap(preview, new Rectangle(Point.Empty, preview.Size));
                    ((ComboBox)dialog.Controls.Find("PaperOrientationCombo", true)[0]).SelectedIndex = 1;
                    ((Button)dialog.Controls.Find("CloseButton", true)[0]).PerformClick();
                });
                Assert.Equal("PDF", sPrinter);
                Assert.Equal("A4", sPaper);
                ChartControlTests.AssertBars(preview, Color.Blue, 0.075);
                preview.Dispose();
                Assert.True(chartControl.PrintManager.Landscape);
                Assert.Equal("A4", chartControl.PrintManager.PaperSize);
                Assert.Equal(2, chartControl.PrintManager.Copies);
                Assert.True(chartControl.PrintManager.PrintBackgroundFrame);

                chartControl.PrintManager.PrintGrayScale = true;
                Dialogs.Drive(chartControl.PrintManager.ShowDialog, delegate(Form dialog) { Dialogs.Press(dialog, "Close"); });
                Assert.True(chartControl.PrintManager.PrintGrayScale);
            }
        }

        [Fact]
        public void PrintSendsTheChartToThePrinterAsALandscapePage()
        {
            string[] outputDirs = { Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF"), "/var/spool/cups-pdf/ANONYMOUS" };
            Func<string[]> pdfs = () => outputDirs.Where(Directory.Exists).SelectMany(d => Directory.GetFiles(d, "*.pdf")).ToArray();
            string[] before = pdfs();

            using (Form form = new Form())
            {
                PrintManager printManager = ChartControlTests.BarChart(form).PrintManager;
                printManager.Landscape = true;
                PrintDocument prepared = null;
                printManager.PrepareDocument += delegate(object sender, EventArgs e) { prepared = ((Xceed.Chart.PrintEventArgs)e).Document; };
                printManager.Print();
                Assert.True(prepared.DefaultPageSettings.Landscape);
            }

            string[] printed = null;
            for (int i = 0; i < 300 && (printed == null || printed.Length == 0 || Run("lpstat", "-o PDF").Length != 0); i++)
            {
                Thread.Sleep(200);
                printed = pdfs().Except(before).ToArray();
            }
            Assert.True(printed.Length == 1, "cups-pdf wrote no PDF to " + string.Join(" or ", outputDirs));

            string png = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Run("pdftoppm", "-r 50 -png -singlefile \"" + printed[0] + "\" " + png);
            using (Bitmap page = new Bitmap(png + ".png"))
            {
                Assert.True(page.Width > page.Height);
                ChartControlTests.AssertBars(page, Color.Blue, 0.075);
            }
            File.Delete(png + ".png");
        }
    }
}
