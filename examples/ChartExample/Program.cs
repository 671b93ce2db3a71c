using System;
using System.Windows.Forms;
using Xceed.Chart;
using Xceed.Chart.Core;

namespace ChartExample
{
	// A form with a chart toolbar over a chart control that shows a bar chart of a few values.
	public class MainForm : Form
	{
		public MainForm()
		{
			Text = "Chart example";
			ClientSize = new System.Drawing.Size(640, 480);

			ChartControl chartControl = new ChartControl();
			chartControl.Dock = DockStyle.Fill;

			BarSeries bar = (BarSeries)chartControl.Charts[0].Series.Add(SeriesType.Bar);
			bar.Name = "Sales";
			bar.Values.AddRange(new double[] { 12, 20, 7, 16, 25 });

			ChartToolbarControl toolbar = new ChartToolbarControl();
			toolbar.Dock = DockStyle.Top;
			toolbar.ChartControl = chartControl;
			foreach (ChartToolbarButtons button in Enum.GetValues(typeof(ChartToolbarButtons)))
			{
				toolbar.ButtonsConfig.Add(button);
			}

			Controls.Add(chartControl);
			Controls.Add(toolbar);
		}

		[STAThread]
		static void Main()
		{
			Application.Run(new MainForm());
		}
	}
}
