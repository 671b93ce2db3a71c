namespace Program.Tests
{
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Reflection;
    using System.Windows.Forms;
    using Xceed.Chart;
    using Xceed.Chart.Core;
    using Xceed.Chart.GraphicsCore;
    using Xceed.Chart.Utilities;
    using Xunit;

    // Drives the modal dialogs as a user would: each step runs on the next window that opens, from the
    // message loop of the dialog, so a step may open a nested dialog that the following step drives.
    internal static class Dialogs
    {
        public static void Drive(Action open, params Action<Form>[] steps)
        {
            List<Form> seen = new List<Form>();
            foreach (Form form in Application.OpenForms)
                seen.Add(form);
            List<Form> before = new List<Form>(seen);
            DateTime deadline = DateTime.Now.AddSeconds(30);
            int next = 0;
            using (Timer timer = new Timer())
            {
                timer.Interval = 50;
                timer.Tick += delegate
                {
                    if (DateTime.Now > deadline)
                    {
                        // A step that went wrong leaves its dialog open: close it so the test fails instead of hanging.
                        foreach (Form form in new List<Form>(Application.OpenForms.Cast<Form>()))
                            if (!before.Contains(form))
                                form.Close();
                        return;
                    }
                    Form top = null;
                    foreach (Form form in Application.OpenForms)
                        if (form.Visible && form.TopLevel && !seen.Contains(form))
                            top = form;
                    if (top == null || next >= steps.Length)
                        return;
                    seen.Add(top);
                    Action<Form> step = steps[next++];
                    top.BeginInvoke((MethodInvoker)delegate { step(top); });
                };
                timer.Start();
                open();
            }
            Assert.Equal(steps.Length, next);
        }

        // What the property grid does on "...": the property's UITypeEditor edits the value, which is set back.
        public static void EditProperty(object owner, string name)
        {
            PropertyDescriptor property = TypeDescriptor.GetProperties(owner)[name];
            UITypeEditor editor = (UITypeEditor)property.GetEditor(typeof(UITypeEditor));
            property.SetValue(owner, editor.EditValue(null, null, property.GetValue(owner)));
        }

        public static T Find<T>(Control root, Predicate<T> match) where T : Control
        {
            foreach (Control child in root.Controls)
            {
                T found = child as T;
                if (found != null && (match == null || match(found)))
                    return found;
                found = Find<T>(child, match);
                if (found != null)
                    return found;
            }
            return null;
        }

        public static void Press(Control root, string text)
        {
            Find<Button>(root, delegate(Button b) { return b.Text.Replace("&", "") == text; }).PerformClick();
        }

        public static void PressTool(ToolBar toolBar, ToolBarButton button)
        {
            typeof(ToolBar).GetMethod("OnButtonClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(toolBar, new object[] { new ToolBarButtonClickEventArgs(button) });
        }

        // A click on a button of the collection form's own toolbar (0 Add, 1 Delete, then its own buttons).
        public static void PressTool(Form form, int index)
        {
            ToolBar toolBar = Find<ToolBar>(form, delegate(ToolBar t) { return t.Parent.Parent == form; });
            PressTool(toolBar, toolBar.Buttons[index]);
        }
    }

    public class EditorTests
    {
        // Clicks the chart type in the wizard's list.
        static void ChooseType(Form form, string sType)
        {
            ListView types = Dialogs.Find<ListView>(form, null);
            foreach (ListViewItem item in types.Items)
            {
                if (item.Text != sType)
                    continue;
                // the page keeps the choice of a click on an item (a click on blank space restores the old one)
                InteractivityTests.Mouse(types, "OnMouseDown", MouseButtons.Left, item.Bounds.X + 2, item.Bounds.Y + 2);
                foreach (ListViewItem other in types.Items)
                    other.Selected = other == item;
            }
        }

        [Fact]
        public void WizardAppliesTheChosenTypeAndLegendOnOkOnly()
        {
            ChartControl chartControl = ChartControlTests.BarChart(new Form());
            Action<Form> choosePie = delegate(Form form)
            {
                ChooseType(form, "Pie");
                Dialogs.Find<CheckBox>(form, delegate(CheckBox c) { return c.Text == "Show Legend"; }).Checked = false;
            };

            Dialogs.Drive(chartControl.Wizard.ShowDialog, delegate(Form form) { choosePie(form); Dialogs.Press(form, "Cancel"); });
            Assert.IsType<BarSeries>(chartControl.Charts[0].Series[0]);

            Dialogs.Drive(chartControl.Wizard.ShowDialog, delegate(Form form) { choosePie(form); Dialogs.Press(form, "OK"); });
            Assert.IsType<PieSeries>(chartControl.Charts[0].Series[0]);
            Assert.Equal(LegendMode.Disabled, chartControl.Legends[0].Mode);

            // After a click on blank space, a type then chosen by the keyboard stays chosen.
            Dialogs.Drive(chartControl.Wizard.ShowDialog, delegate(Form form)
            {
                ListView types = Dialogs.Find<ListView>(form, null);
                InteractivityTests.Mouse(types, "OnMouseDown", MouseButtons.Left, types.Width - 5, types.Height - 5);
                types.Items[0].Selected = false;
                types.Items[1].Selected = true;
                Dialogs.Press(form, "OK");
            });
            Assert.IsType<LineSeries>(chartControl.Charts[0].Series[0]);

            // The Gantt sample's value axis keeps its date format.
            Dialogs.Drive(chartControl.Wizard.ShowDialog, delegate(Form form)
            {
                ChooseType(form, "Float Bar");
                Dialogs.Find<ListBox>(form, null).SelectedIndex = 2;   // "Simple Gantt"
                Dialogs.Press(form, "OK");
            });
            Assert.Equal(ValueFormat.DateTime, chartControl.Charts[0].Axis(StandardAxis.PrimaryY).ValueFormatting.Format);
        }

        [Fact]
        public void ChartsEditorAddsAChartOnOkAndKeepsTheChartsOnCancel()
        {
            ChartControl chartControl = ChartControlTests.BarChart(new Form());
            bool bResult = true;

            Dialogs.Drive(delegate { bResult = chartControl.ShowChartsEditor(); },
                delegate(Form form) { Dialogs.PressTool(form, 0); Dialogs.Press(form, "Cancel"); });
            Assert.False(bResult);
            Assert.Equal(1, chartControl.Charts.Count);

            Dialogs.Drive(delegate { bResult = chartControl.ShowChartsEditor(); },
                delegate(Form form) { Dialogs.PressTool(form, 0); Dialogs.Press(form, "OK"); });
            Assert.True(bResult);
            Assert.Equal(2, chartControl.Charts.Count);
        }

        [Fact]
        public void ChartPageWritesTheMarginsToTheChart()
        {
            ChartControl chartControl = ChartControlTests.BarChart(new Form());

            Dialogs.Drive(delegate { chartControl.ShowChartsEditor(); }, delegate(Form form)
            {
                Dialogs.Find<NumericUpDown>(form, delegate(NumericUpDown n) { return n.Name == "BottomMarginUpDown"; }).Value = 60;
                Dialogs.Press(form, "OK");
            });
            Assert.Equal(60f, chartControl.Charts[0].Margins.Bottom);
        }

        [Fact]
        public void EditorOpensTheLabelsEditorWhoseNewLabelTheChartKeeps()
        {
            ChartControl chartControl = ChartControlTests.BarChart(new Form());
            bool bResult = false;

            Dialogs.Drive(delegate { bResult = chartControl.ShowEditor(); },
                delegate(Form form) { Dialogs.Press(form, "Labels..."); Dialogs.Press(form, "Close"); },
                delegate(Form form) { Dialogs.PressTool(form, 0); Dialogs.Press(form, "OK"); });
            Assert.True(bResult);
            Assert.Equal(1, chartControl.Labels.Count);
        }

        [Fact]
        public void LegendsAndWatermarksEditorsAddTheirItems()
        {
            ChartControl chartControl = ChartControlTests.BarChart(new Form());

            Dialogs.Drive(delegate { chartControl.ShowLegendsEditor(); },
                delegate(Form form) { Dialogs.PressTool(form, 0); Dialogs.Press(form, "OK"); });
            Dialogs.Drive(delegate { chartControl.ShowWatermarksEditor(); },
                delegate(Form form) { Dialogs.PressTool(form, 0); Dialogs.Press(form, "OK"); });
            Assert.Equal(2, chartControl.Legends.Count);
            Assert.Equal(1, chartControl.Watermarks.Count);
        }

        [Fact]
        public void SettingsEditorWritesTheEditedCopyOnOk()
        {
            ChartControl chartControl = ChartControlTests.BarChart(new Form());
            Action<Form> edit = delegate(Form form)
            {
                object settings = Dialogs.Find<PropertyGrid>(form, null).SelectedObject;
                TypeDescriptor.GetProperties(settings)["Scale2DObjects"].SetValue(settings, 2f);
            };

            Dialogs.Drive(delegate { chartControl.ShowSettingsEditor(); }, delegate(Form form) { edit(form); Dialogs.Press(form, "Cancel"); });
            Assert.Equal(1f, chartControl.Settings.Scale2DObjects);

            Dialogs.Drive(delegate { chartControl.ShowSettingsEditor(); }, delegate(Form form) { edit(form); Dialogs.Press(form, "OK"); });
            Assert.Equal(2f, chartControl.Settings.Scale2DObjects);
        }

        [Fact]
        public void InteractivityEditorAddsTheOperationChosenInItsAddDialog()
        {
            ChartControl chartControl = ChartControlTests.BarChart(new Form());

            Dialogs.Drive(delegate { chartControl.ShowInteractivityOperationsEditor(); },
                delegate(Form form) { Dialogs.PressTool(form, 0); Dialogs.Press(form, "OK"); },
                delegate(Form form) { Dialogs.Find<ComboBox>(form, null).SelectedIndex = 1; Dialogs.Press(form, "OK"); });
            Assert.IsType<ZoomDragOperation>(Assert.Single(chartControl.InteractivityOperations));
        }

        [Fact]
        public void SeriesEditorAddsTheChosenTypeAndItsPageListsTheSeriesProperties()
        {
            ChartControl chartControl = ChartControlTests.BarChart(new Form());
            Chart chart = chartControl.Charts[0];
            int nProperties = 0;

            Dialogs.Drive(delegate { Dialogs.EditProperty(chart, "Series"); },
                delegate(Form form)
                {
                    GridItem item = Dialogs.Find<PropertyGrid>(form, null).SelectedGridItem;
                    nProperties = item == null ? 0 : item.Parent.GridItems.Count;
                    Dialogs.PressTool(form, 0);
                    Dialogs.Press(form, "OK");
                },
                delegate(Form form) { Dialogs.Find<ListBox>(form, null).SelectedIndex = 1; Dialogs.Press(form, "OK"); });
            Assert.True(nProperties > 0);
            Assert.Equal(2, chart.Series.Count);
            Assert.IsType<LineSeries>(chart.Series[1]);
        }

        [Fact]
        public void AxesEditorAddsACustomAxisButKeepsTheStandardAxes()
        {
            ChartControl chartControl = ChartControlTests.BarChart(new Form());
            Chart chart = chartControl.Charts[0];
            int nStandard = chart.Axes.Count;

            Dialogs.Drive(delegate { Dialogs.EditProperty(chart, "Axes"); },
                delegate(Form form)
                {
                    Dialogs.PressTool(form, 1);     // delete: the standard axis selected first is kept
                    Dialogs.PressTool(form, 0);
                    Dialogs.Press(form, "OK");
                },
                delegate(Form form)
                {
                    Dialogs.Find<ComboBox>(form, delegate(ComboBox c) { return c.Name == "OrientationComboBox"; }).SelectedIndex = 1;
                    Dialogs.Press(form, "OK");
                });
            Assert.Equal(nStandard + 1, chart.Axes.Count);
            Assert.Equal("HorizontalAxis", chart.Axes[nStandard].GetType().Name);
        }

        [Fact]
        public void StripeConstLineAndLegendItemEditorsAddTheirItems()
        {
            ChartControl chartControl = ChartControlTests.BarChart(new Form());
            Axis axis = chartControl.Charts[0].Axis(StandardAxis.PrimaryY);
            LegendData data = chartControl.Legends[0].Data;
            int nItems = data.Items.Count;
            Action<Form> add = delegate(Form form) { Dialogs.PressTool(form, 0); Dialogs.Press(form, "OK"); };

            Dialogs.Drive(delegate { Dialogs.EditProperty(axis, "Stripes"); }, add);
            Dialogs.Drive(delegate { Dialogs.EditProperty(axis, "ConstLines"); }, add);
            Dialogs.Drive(delegate { Dialogs.EditProperty(data, "Items"); }, add);
            Assert.Equal(1, axis.Stripes.Count);
            Assert.Equal(1, axis.ConstLines.Count);
            Assert.Equal(nItems + 1, data.Items.Count);
        }
    }
}
