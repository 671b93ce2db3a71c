/*
 * Lets a property grid edit a ChartCollection in a modal dialog: the editor hands the incoming
 * collection to a ChartCollectionForm and returns either the untouched original on Cancel or the
 * form's output collection. The form adapts a generic collection form to charts. It adds one
 * toolbar button that makes the selected chart the active one and marks the active chart with its
 * own image index. New charts start with the vertical style, items are named by position, and
 * copies carry over the ActiveChart index.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;


using Xceed.Chart.Standard;

using System.Windows.Forms;

namespace Xceed.Chart.Core
{
  [EditorBrowsable(EditorBrowsableState.Never)]
	internal class ChartCollectionEditor : UITypeEditor
	{
		public override object EditValue(ITypeDescriptorContext context,
			 IServiceProvider provider, object inObj)
		{
			using (ChartCollectionForm csf = new ChartCollectionForm(true))
			{
				csf.m_CollectionIn = (ChartCollection)inObj;

				// On Cancel the very object passed in is returned, so the grid sees no change.
				if (csf.ShowDialog() == DialogResult.Cancel)
				{ return inObj; }

				return csf.m_CollectionOut;
			}
		}

		/// <summary>
		/// Modal means the grid opens EditValue through a dialog rather than a drop-down.
		/// </summary>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{ return UITypeEditorEditStyle.Modal; }
	}

  [EditorBrowsable(EditorBrowsableState.Never)]
	internal class ChartCollectionForm : CollectionForm
	{
		internal ToolBarButton		ActiveChartButton;

		public ChartCollectionForm(bool bTopLevel) : base("Chart Collection Editor",bTopLevel)
		{
			m_sAddButtonTooltip     = "Add Chart";
			m_sDeleteButtonTooltip  = "Delete Chart";

			// Kept in a field so OnCustomButtonClicked can recognise the button by reference.
			ActiveChartButton = new ToolBarButton();
			ActiveChartButton.ImageIndex = 6;
			ActiveChartButton.ToolTipText = "Set Active Chart";
		}

    protected override void AddCustomButtonsToToolbar()
    {
      ToolBar.ToolBarButtonCollection col = this.ToolBar.Buttons;
      col.AddRange(new ToolBarButton[] { ActiveChartButton});
    }


    protected override object CreateCollection()
    {
      return new ChartCollection();
    }

    protected override int GetCustomButtonCount()
    {
      return 1;
    }

    protected override int GetImageIndex(object obj, int index)
    {
      ChartCollection ChartCol = (ChartCollection)m_Collection;

      // The active chart gets image index 5 and every other chart gets 4.
      if (index == ChartCol.ActiveChart)
        return 5;
      return 4;
    }

    protected override string GetObjectName(object obj,int index)
    {
      return "Chart - " + index.ToString();
    }

    protected override object OnAddButtonClicked()
    {
      Chart   Chart = new Chart();

      Chart.PredefinedChartStyle = PredefinedChartStyle.Vertical;

      return Chart;
    }

    /// <summary>
    /// Only ActiveChart is carried over here, and both lists are cast to ChartCollection, so both
    /// must be chart collections.
    /// </summary>
    protected override void OnCollectionCopy(ArrayList colTarget, ArrayList colSource)
    {
      ChartCollection colSourceCopy = (ChartCollection)colSource;
      ChartCollection colTargetCopy = (ChartCollection)colTarget;

      colTargetCopy.ActiveChart     = colSourceCopy.ActiveChart;
    }

    protected override void OnCustomButtonClicked(object sender, ToolBarButtonClickEventArgs e)
    {
      if (e.Button == ActiveChartButton)
      {
        ChartCollection ChartCol = (ChartCollection)m_Collection;
        // The selected index becomes the active chart; the view is rebuilt so the marking can
        // change, and the same item is selected again afterwards.
        ChartCol.ActiveChart = m_nSelObj;
        RebuildView();
        SelectObject(m_nSelObj);
      }
    }
	} // class ChartCollectionForm
} // namespace Xceed.Chart.Core
