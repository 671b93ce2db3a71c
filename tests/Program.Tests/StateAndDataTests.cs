namespace Program.Tests
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Data.Odbc;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Windows.Forms;
    using Xceed.Chart;
    using Xceed.Chart.Core;
    using Xunit;

    public class StateAndDataTests
    {
        // Two series, a fixed axis minimum, a header, a legend and a yellow background.
        static ChartControl RichChart()
        {
            ChartControl chartControl = ChartControlTests.BarChart(new Form());
            chartControl.Charts[0].Series[0].Name = "Sales";
            LineSeries line = (LineSeries)chartControl.Charts[0].Series.Add(SeriesType.Line);
            line.Name = "Costs";
            line.Values.AddRange(new double[] { 30, 15, 5 });
            chartControl.Charts[0].Axis(StandardAxis.PrimaryY).NumericScale.AutoMin = false;
            chartControl.Charts[0].Axis(StandardAxis.PrimaryY).NumericScale.Min = -10;
            chartControl.Labels.AddHeader("Quarterly");
            chartControl.Background.FillEffect.SetSolidColor(Color.LightYellow);
            return chartControl;
        }

        static string Join(IEnumerable values)
        {
            ArrayList list = new ArrayList();
            foreach (object value in values)
                list.Add(value);
            return string.Join(",", list.ToArray());
        }

        static void AssertRichChart(ChartControl chartControl)
        {
            Chart chart = chartControl.Charts[0];
            Assert.Equal("Sales:10,20,40 Costs:30,15,5", ((Series)chart.Series[0]).Name + ":" + Join(((Series)chart.Series[0]).Values) + " " +
                ((Series)chart.Series[1]).Name + ":" + Join(((Series)chart.Series[1]).Values));
            Assert.Equal(-10, chart.Axis(StandardAxis.PrimaryY).NumericScale.Min);
            Assert.Equal("Quarterly", chartControl.Labels[0].Text);
            Assert.Equal(Color.LightYellow.ToArgb(), chartControl.Background.FillEffect.Color.ToArgb());
        }

        [Fact]
        public void StateSavedToAStreamLoadsIntoANewControlThatDrawsTheSame()
        {
            ChartControl chartControl = RichChart();
            MemoryStream stream = new MemoryStream();
            chartControl.State.SaveToStream(stream);
            stream.Position = 0;
            ChartControl loaded = ChartControlTests.NewControl(new Form(), true);
            loaded.State.LoadFromStream(stream);

            AssertRichChart(loaded);
            using (Bitmap before = ChartControlTests.Render(chartControl))
            using (Bitmap after = ChartControlTests.Render(loaded))
            {
                Assert.Equal(3, ChartControlTests.BarHeights(after, Color.Blue).Count);
                Assert.Equal(ChartControlTests.BarHeights(before, Color.Blue), ChartControlTests.BarHeights(after, Color.Blue));
                Assert.Equal(ChartControlTests.BarHeights(before, Color.LightYellow), ChartControlTests.BarHeights(after, Color.LightYellow));
            }
        }

        [Fact]
        public void StateInXmlHoldsTheBinaryStateAsHexAndLoadsBack()
        {
            ChartControl chartControl = RichChart();
            chartControl.Settings.TransparentBackground = true;
            MemoryStream stream = new MemoryStream();
            chartControl.State.SaveToStream(stream);
            string sXml = chartControl.State.SaveStateToXml();
            Assert.Equal("<State>" + BitConverter.ToString(stream.ToArray()).Replace("-", "") + "</State>", sXml);

            ChartControl loaded = ChartControlTests.NewControl(new Form(), true);
            loaded.State.LoadStateFromXml(sXml);
            AssertRichChart(loaded);
            Assert.True(loaded.Settings.TransparentBackground);
        }

        [Fact]
        public void StateWithoutInteractivityOperationsLoadsAsAnOlderVersionsState()
        {
            ChartControl chartControl = RichChart();
            MemoryStream stream = new MemoryStream();
            BinaryFormatter formatter = new BinaryFormatter();
            foreach (object part in new object[] { chartControl.Charts, chartControl.Legends, chartControl.Labels, chartControl.Watermarks, chartControl.Background, chartControl.Settings })
                formatter.Serialize(stream, part);
            stream.Position = 0;
            ChartControl loaded = ChartControlTests.NewControl(new Form(), true);
            loaded.InteractivityOperations.Add(new DataZoomTool());
            loaded.State.LoadFromStream(stream);

            AssertRichChart(loaded);
            Assert.Equal(0, loaded.InteractivityOperations.Count);
        }

        [Fact]
        public void ToolbarSavesAndLoadsTheStateThroughAFileDialog()
        {
            string sFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xcf");
            ChartControl chartControl = RichChart(), loaded = ChartControlTests.NewControl(new Form(), true);
            foreach (ChartControl control in new ChartControl[] { chartControl, loaded })
            {
                ChartToolbarControl toolbar = new ChartToolbarControl();
                toolbar.ChartControl = control;
                toolbar.ResetDefaults();
                string sTip = control == chartControl ? "Save to file" : "Load from file";
                foreach (Xceed.Chart.UIControls.ToolBarButton button in toolbar.Buttons)
                {
                    if (button.ToolTipText == sTip)
                        Dialogs.Drive(delegate { toolbar.OnToolbarButtonClicked(button, EventArgs.Empty); }, delegate(Form form)
                        {
                            Dialogs.Find<ComboBox>(form, delegate(ComboBox c) { return c.DropDownStyle == ComboBoxStyle.DropDown; }).Text = sFile;
                            Dialogs.Press(form, control == chartControl ? "Save" : "Open");
                        });
                }
            }
            Assert.True(File.Exists(sFile));
            AssertRichChart(loaded);
            File.Delete(sFile);
        }

        // A bar series whose values and labels are bound to the columns Amount and Month.
        static BarSeries BoundBar(ChartControl chartControl)
        {
            BarSeries bar = (BarSeries)chartControl.Charts[0].Series[0];
            bar.Values.ColumnName = "Amount";
            bar.Values.IsBind = true;
            bar.Labels.ColumnName = "Month";
            bar.Labels.IsBind = true;
            return bar;
        }

        static DataTable SalesTable(DataSet dataSet)
        {
            DataTable table = dataSet.Tables.Add("Sales");
            table.Columns.Add("Month", typeof(string));
            table.Columns.Add("Amount", typeof(double));
            table.Rows.Add("Jan", 5.0);
            return table;
        }

        [Fact]
        public void DataSetSourceFillsTheBoundSeriesAndItsRowChangesReachTheChart()
        {
            ChartControl chartControl = ChartControlTests.BarChart(new Form());
            BarSeries bar = BoundBar(chartControl);
            DataSet dataSet = new DataSet();
            DataTable table = SalesTable(dataSet);
            int nIndex = chartControl.DataBindingManager.AddDataSource(dataSet);
            chartControl.Charts[0].DataSourceIndex = nIndex;

            Assert.Equal("Month,Amount", string.Join(",", chartControl.DataBindingManager.GetColumnNames(nIndex)));
            Assert.Same(dataSet, chartControl.DataBindingManager.GetDataScheme(nIndex));
            chartControl.DataBindingManager.UpdateChartControl();
            Assert.Equal("5 Jan", Join(bar.Values) + " " + Join(bar.Labels));

            table.Rows.Add("Feb", 15.0);
            Assert.Equal("5,15 Jan,Feb", Join(bar.Values) + " " + Join(bar.Labels));

            // A cleared source no longer fills the chart, now bound to none.
            chartControl.DataBindingManager.ClearDataSourcesCollection();
            chartControl.Charts[0].DataSourceIndex = -1;
            table.Rows.Add("Mar", 25.0);
            Assert.Equal("5,15", Join(bar.Values));
        }

        [Fact]
        public void ADataSetGivenWithoutATableIsFollowedOnceReAttached()
        {
            ChartControl chartControl = ChartControlTests.BarChart(new Form());
            BarSeries bar = BoundBar(chartControl);
            DataSet dataSet = new DataSet();
            chartControl.Charts[0].DataSourceIndex = chartControl.DataBindingManager.AddDataSource(dataSet);
            Assert.Null(chartControl.DataBindingManager.GetColumnNames(0));

            DataTable table = SalesTable(dataSet);
            table.Rows.Add("Feb", 15.0);
            Assert.Equal("10,20,40", Join(bar.Values));
            chartControl.DataBindingManager.ReAttachEvents();
            table.Rows.Add("Mar", 25.0);
            Assert.Equal("5,15,25", Join(bar.Values));
        }

        [Fact]
        public void BindingSkipsWhatItCannotFill()
        {
            ChartControl chartControl = ChartControlTests.BarChart(new Form());
            BarSeries bar = BoundBar(chartControl);
            DataSet dataSet = new DataSet();
            SalesTable(dataSet);
            DataBindingManager manager = chartControl.DataBindingManager;
            manager.AddDataSource(dataSet);

            Assert.Null(manager.GetColumnNames(1));
            Assert.Null(manager.GetDataScheme(-1));
            manager.UpdateChartControl();                   // the chart has no source index
            Assert.Equal("10,20,40", Join(bar.Values));

            chartControl.Charts[0].DataSourceIndex = 0;
            manager.EnableDataBinding = false;
            manager.UpdateChartControl();
            Assert.Equal("10,20,40", Join(bar.Values));

            manager.EnableDataBinding = true;
            bar.Values.ColumnName = "Revenue";              // not a column of the table
            manager.UpdateChartControl();
            Assert.Equal("10,20,40 Jan", Join(bar.Values) + " " + Join(bar.Labels));
        }

        [Fact]
        public void OdbcAdapterFillsTheSeriesAndItsRowUpdatesReachTheChart()
        {
            string sFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
            OdbcConnection connection = new OdbcConnection("Driver=SQLite3;Database=" + sFile);
            connection.Open();
            new OdbcCommand("CREATE TABLE Sales (Id INTEGER PRIMARY KEY, Month TEXT, Amount REAL)", connection).ExecuteNonQuery();
            OdbcCommand insert = new OdbcCommand("INSERT INTO Sales (Month, Amount) VALUES (?, ?)", connection);
            insert.Parameters.Add("Month", OdbcType.VarChar);
            insert.Parameters.Add("Amount", OdbcType.Double);
            foreach (object[] row in new object[][] { new object[] { "Jan", 5.0 }, new object[] { "Feb", 15.0 } })
            {
                insert.Parameters[0].Value = row[0];
                insert.Parameters[1].Value = row[1];
                insert.ExecuteNonQuery();
            }
            connection.Close();

            OdbcDataAdapter adapter = new OdbcDataAdapter("SELECT Id, Month, Amount FROM Sales ORDER BY Id", connection);
            adapter.UpdateCommand = new OdbcCommand("UPDATE Sales SET Amount = ? WHERE Id = ?", connection);
            adapter.UpdateCommand.Parameters.Add("Amount", OdbcType.Double, 0, "Amount");
            adapter.UpdateCommand.Parameters.Add("Id", OdbcType.Int, 0, "Id");
            ChartControl chartControl = ChartControlTests.BarChart(new Form());
            BarSeries bar = BoundBar(chartControl);
            int nIndex = chartControl.DataBindingManager.AddDataSource(adapter);
            chartControl.Charts[0].DataSourceIndex = nIndex;

            Assert.Equal("Id,Month,Amount", string.Join(",", chartControl.DataBindingManager.GetColumnNames(nIndex)));
            Assert.Equal(typeof(double), chartControl.DataBindingManager.GetDataScheme(nIndex).Tables[0].Columns["Amount"].DataType);
            chartControl.UpdateFromDataSources();
            Assert.Equal("5,15 Jan,Feb", Join(bar.Values) + " " + Join(bar.Labels));

            DataSet dataSet = new DataSet();
            adapter.Fill(dataSet);
            dataSet.Tables[0].Rows[0]["Amount"] = 50.0;
            dataSet.Tables[0].Rows[1]["Amount"] = 60.0;
            Assert.Equal(2, adapter.Update(dataSet));
            Assert.Equal("50,60", Join(bar.Values));
            File.Delete(sFile);
        }

        [Fact]
        public void BindingWizardShowsEachChartsSourceAndBindsASeriesToItsColumn()
        {
            ChartControl chartControl = ChartControlTests.BarChart(new Form());
            BarSeries bar = (BarSeries)chartControl.Charts.Add().Series.Add(SeriesType.Bar);
            Container container = new Container();
            container.Add(chartControl, "chartControl");
            for (int i = 0; i < 3; i++)
            {
                DataSet dataSet = new DataSet();
                DataTable table = dataSet.Tables.Add("T");
                table.Columns.Add("Amount" + i, typeof(double));
                table.Rows.Add(i + 0.5);
                container.Add(dataSet, "source" + i);
            }
            chartControl.Charts[0].DataSourceIndex = 0;
            chartControl.Charts[1].DataSourceIndex = 2;

            ChartControlBase baseControl = (ChartControlBase)typeof(ChartControl).GetField("m_BaseControl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(chartControl);
            using (DataBindingWizardForm wizard = new DataBindingWizardForm(baseControl, chartControl.Site))
            {
                string sShown = null;
                Dialogs.Drive(delegate { wizard.ShowDialog(); }, delegate(Form form)
                {
                    ComboBox charts = (ComboBox)form.Controls.Find("comboBoxCharts", true)[0];
                    charts.SelectedIndex = 1;
                    charts.SelectedIndex = 2;
                    ComboBox values = (ComboBox)form.Controls.Find("CValue", true)[0];
                    sShown = form.Controls.Find("comboBoxDataSource", true)[0].Text + ":" + Join(values.Items);
                    values.SelectedItem = "Amount2";
                    ((CheckBox)form.Controls.Find("CHValue", true)[0]).Checked = true;
                    Dialogs.Press(form, "Close");
                });
                Assert.Equal("source2:,Amount2", sShown);
            }
            Assert.Equal("Amount2", bar.Values.ColumnName);
            chartControl.DataBindingManager.UpdateChartControl();
            Assert.Equal("2.5", Join(bar.Values));
        }

        [Fact]
        public void SelectDataAdapterFormGivesTheAdapterTypeOfThePickedWizard()
        {
            using (SelectDataAdapterForm form = new SelectDataAdapterForm())
            {
                DialogResult result = DialogResult.None;
                Dialogs.Drive(delegate { result = form.ShowDialog(); }, delegate(Form shown)
                {
                    Assert.Equal(typeof(System.Data.OleDb.OleDbDataAdapter), form.GetDataAdapterType());
                    ListBox list = Dialogs.Find<ListBox>(shown, null);
                    list.SelectedItem = "Odbc Data Wizard";
                    Dialogs.Press(shown, "Create");
                });
                Assert.Equal(DialogResult.OK, result);
                Assert.Equal(typeof(OdbcDataAdapter), form.GetDataAdapterType());
            }
        }

        static DataSeries Doubles(params object[] values)
        {
            DataSeries series = new DataSeries(DataSeriesType.Double, "Values", DataSeriesMask.Values);
            series.AddRange(values);
            return series;
        }

        [Fact]
        public void DataSeriesAreFilledFromTablesViewsAndEnumerablesAndExportBack()
        {
            DataSeries values = Doubles(5, 3.5f, 8m, "2");
            DataSeries labels = new DataSeries(DataSeriesType.String, "Labels", DataSeriesMask.Labels);
            labels.AddRange(new object[] { "a", "b", "c", "d" });
            Assert.Equal(typeof(double), values[2].GetType());
            Assert.Throws<ArgumentException>(delegate { values.Add(DateTime.Now); });
            DataSeriesCollection collection = new DataSeriesCollection();
            collection.Add(values);
            collection.Add(labels);
            Assert.Same(labels, collection.FindByName("Labels"));
            Assert.Null(collection.FindByName("Colors"));

            DataTable table = collection.ExportToDataTable("T");
            Assert.Equal("Values,Labels", table.Columns[0].ColumnName + "," + table.Columns[1].ColumnName);
            DataSeries filled = Doubles();
            filled.FillFromDataTable(table, "Values");
            Assert.Equal("5,3.5,8,2", Join(filled));
            DataView view = new DataView(table);
            view.Sort = "Values DESC";
            filled.FillFromDataView(view, "Values");
            Assert.Equal("8,5,3.5,2", Join(filled));
            filled.FillFromEnumerable(new int[] { 7, 9 });
            Assert.Equal("7,9", Join(filled));
            filled.FillFromEnumerable(new object[] { (byte)7, (sbyte)-9 });
            Assert.Equal("7,-9", Join(filled));

            table.Columns.Add("When", typeof(DateTime));
            Assert.Contains("is not a member", Assert.ThrowsAny<Exception>(delegate { filled.FillFromDataTable(table, "Revenue"); }).Message);
            Assert.Contains("does not accept", Assert.ThrowsAny<Exception>(delegate { filled.FillFromDataView(view, "When"); }).Message);
            Assert.Contains("must mach", Assert.ThrowsAny<Exception>(delegate { collection.FillFromDataTable(table, new string[] { "Values" }); }).Message);
            Assert.Contains("not specified", Assert.ThrowsAny<Exception>(delegate { filled.FillFromDataReader(null, "Values"); }).Message);
            labels.Add("e");
            Assert.Contains("same size", Assert.ThrowsAny<Exception>(delegate { collection.ExportToDataTable("T"); }).Message);
        }

        [Fact]
        public void DataSeriesEvaluateFilterFindSortAndFillRandomly()
        {
            DataSeries values = Doubles(5, 3.5, 8, 2);
            DataSeriesSubset subset = new DataSeriesSubset();
            subset.AddRange(1, 2);
            subset.AddIndex(10);                            // past the end: evaluation stops there
            Assert.Equal("11.5 5.75 3.5 8 3.5 8", values.Evaluate("SUM", subset) + " " + values.Evaluate("AVE", subset) + " " + values.Evaluate("MIN", subset) + " " +
                values.Evaluate("MAX", subset) + " " + values.Evaluate("FIRST", subset) + " " + values.Evaluate("LAST", subset));
            Assert.Throws<ArgumentException>(delegate { values.Evaluate("MEDIAN", subset); });
            Assert.Equal("0-2", values.Filter(CompareMethod.More, 3).ToString());
            Assert.Equal("2 3 2 -1", values.FindMaxValue() + " " + values.FindMinValue() + " " + values.FindValue(8) + " " + values.FindValue(8, 3));
            Assert.Throws<ArgumentException>(delegate { values.FindValue(8, -1); });

            DataSeries labels = new DataSeries(DataSeriesType.String, "Labels", DataSeriesMask.Labels);
            labels.AddRange(new object[] { "a", "b", "c", "b" });
            Assert.Equal("1 3", labels.FindString("b") + " " + labels.FindString("b", 2));
            Assert.ThrowsAny<Exception>(delegate { values.FindString("b"); });
            DataSeriesCollection collection = new DataSeriesCollection();
            collection.Add(values);
            collection.Add(labels);
            collection.Sort(DataSeriesSortOrder.Ascending);
            Assert.Equal("2,3.5,5,8 b,b,a,c", Join(values) + " " + Join(labels));
            values.Sort(DataSeriesSortOrder.Descending);
            values.SetRange(1, new object[] { 100, 200 });
            Assert.Equal("8,100,200,2", Join(values));
            Assert.Throws<ArgumentOutOfRangeException>(delegate { values.SetRange(3, new object[] { 1, 2 }); });

            values.FillRandomRange(50, 10, 20);
            Assert.Equal(50, values.Count);
            Assert.InRange((double)values[values.FindMinValue()], 10, 19);
            Assert.InRange((double)values[values.FindMaxValue()], 10, 19);
            Assert.Throws<ArgumentException>(delegate { values.FillRandomRange(3, 5, 1); });
            labels.FillRandom(3);
            Assert.StartsWith("str", (string)labels[2]);
        }

        [Fact]
        public void SubsetsCombineAndCutIndexRangesThatSeriesKeepOrRemove()
        {
            DataSeriesSubset a = new DataSeriesSubset(), b = new DataSeriesSubset();
            a.AddRange(0, 4);
            b.AddRange(3, 8);
            DataSeriesSubset combined = (DataSeriesSubset)a.Clone(), common = (DataSeriesSubset)a.Clone(), rest = (DataSeriesSubset)a.Clone();
            combined.Combine(b);
            common.Intersect(b);
            rest.Subtract(b);
            Assert.Equal("0-8 3-4 0-2", combined + " " + common + " " + rest);
            Assert.True(rest.Contains(2) && !rest.Contains(3));
            combined.RemoveIndex(4);
            combined.RemoveRange(1, 2);
            Assert.Equal("0,3,5-8", combined.ToString());
            Assert.Throws<ArgumentException>(delegate { a.AddIndex(-1); });
            Assert.Throws<ArgumentException>(delegate { a.RemoveRange(5, 2); });

            DataSeries values = Doubles(0, 1, 2, 3, 4, 5);
            DataSeries labels = new DataSeries(DataSeriesType.String, "Labels", DataSeriesMask.Labels);
            labels.AddRange(new object[] { "a", "b", "c", "d" });
            DataSeriesCollection collection = new DataSeriesCollection();
            collection.Add(values);
            collection.Add(labels);
            Assert.False(collection.IsAligned());
            collection.Align();
            Assert.Equal("0,1,2,3,4,5 a,b,c,d,,", Join(values) + " " + Join(labels));
            DataSeriesSubset kept = new DataSeriesSubset();
            kept.AddRange(1, 2);
            kept.AddIndex(5);
            collection.ExtractSubset(kept);
            Assert.Equal("1,2,5 b,c,", Join(values) + " " + Join(labels));
            collection.RemoveSubset(common);                // index 3 and 4: past the end, nothing removed
            DataSeriesSubset first = new DataSeriesSubset();
            first.AddIndex(0);
            collection.RemoveSubset(first);
            Assert.Equal("2,5 c,", Join(values) + " " + Join(labels));
        }
    }
}
