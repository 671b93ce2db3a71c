/*
 * Base for scatter-style series that pairs each Y value with an X value held in a parallel data
 * series. With UseXValues set, the X axis range comes from those X values; otherwise points sit at
 * category positions 0 to count-1. The AddXY overloads append values, X values and labels together
 * so their indexes stay in step. GetDataSeries and SetDataSeries carry the X series out and in
 * alongside the base series.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Xceed.Chart.Utilities;
using Xceed.Chart.Standard;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Graphics2D.Shapes;

namespace Xceed.Chart.Core
{
	#region XYScatterSeries class

	[Serializable]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public abstract class XYScatterSeries : Series
	{
		protected XYScatterSeries()
		{
		}

		#region Options category

		[
		Category("Options"),
		Description("Specifies whether the series should use custom X positions for the data points."),
		DefaultValue(false)
		]
		public bool UseXValues
		{
			get
			{
				return this.m_bUseXValues;
			}
			set
			{
				this.m_bUseXValues = value;
			}
		}

		#endregion

		#region Data Series category

		[
		Category("Data Series"),
		Description("data Series holding the X values of the series data points."),
		]
		public DataSeries XValues
		{
			get
			{
				return this.m_XValues;
			}
			set
			{
				// The swap goes through the parent's replace routine, and back references across
				// this object are then refreshed.
				DataSeries.ReplaceDataSeries(this.m_Parent, ref this.m_XValues, value);
				ReflectorReplicator ri=new ReflectorReplicator();
				ri.UpdateBackpointers(this, this);
			}
		}
		#endregion

		#region public Functions

		public void AddXY(double value, double x) 
		{
			this.m_Values.Add(value);
			this.m_XValues.Add(x);
		}
		
		public void AddXY(double value, double x, string label)
		{
			this.m_Values.Add(value);
			this.m_XValues.Add(x);
			this.m_Labels.Add(label);
		}

		public void AddXY(double value, double x, string label, FillEffect fe)
		{
			this.m_Values.Add(value);
			this.m_XValues.Add(x);
			this.m_Labels.Add(label);
			// Fill effects and line properties are appended only when given, so those lists can be
			// shorter than the value list.
			if(fe!=null)
				this.m_Appearance.m_FillEffects.Add(fe);
		}

		public void AddXY(double value, double x, string label, FillEffect fe, LineProperties lp)
		{
			this.m_Values.Add(value);
			this.m_XValues.Add(x);
			this.m_Labels.Add(label);
			if(fe!=null)
				this.m_Appearance.m_FillEffects.Add(fe);
			if(lp!=null)
				this.m_Appearance.m_LineProperties.Add(lp);
		}

		#endregion

		#region Internals

		internal override int GetCategoriesCount()
		{
			// When X values are used, the count is capped by the X values, e.g. 10 values and 8 X
			// values give 8 points.
			int n = base.GetCategoriesCount();

			if (this.m_bUseXValues)
				n = Math.Min(n, this.m_XValues.Count);

			return n;
		}

		public override DataSeriesCollection GetDataSeries(DataSeriesMask included, DataSeriesMask excluded, bool forceAlign)
		{
			DataSeriesCollection col = base.GetDataSeries(included, excluded, forceAlign);

            if (IsDataSeriesIncluded(included, excluded, DataSeriesMask.XValues))
                col.Add(this.XValues);

            // The collection is aligned only when forceAlign is set; otherwise it may come back
            // unaligned.
            if (!col.IsAligned())
            {
                if (forceAlign)
                    col.Align();
            }

			return col;
		}

		internal override string GetFormattedString(int index, string sFormatString)
		{
			if (sFormatString==null)
				return "";
			// <xvalue> is replaced first, and the base then handles the remaining commands.
			string sRS = sFormatString;
			ReplaceFormatCommandSeries("<xvalue>", this.m_XValues, index, ref sRS);
			return base.GetFormattedString(index, sRS);
		}

		internal override object GetMaxValue(DimensionType DimType, int nAxisId)
		{
			if(DimType==DimensionType.XDimension)
			{
				if (this.m_bUseXValues)
					return this.m_XValues.GetMaxValueDbl();
				// Without X values, the points sit at positions 0 to count-1, e.g. 5 points give
				// an X range of 0 to 4.
				return GetCategoriesCount()-1;
			}
			return base.GetMaxValue(DimType, nAxisId);
		}

		internal override object GetMinValue(DimensionType DimType, int nAxisId)
		{
			if(DimType==DimensionType.XDimension)
			{
				if (this.m_bUseXValues)
					return this.m_XValues.GetMinValueDbl();
				return 0;
			}
			return base.GetMinValue(DimType, nAxisId);
		}

		// Draws the current data point as the shape of the point style, fSize model units wide and
		// high around its center.
		internal void RenderPointShape2D(SceneGDI scene, RenderPass rp, PointStyle style, float fSize)
		{
			ShapeBase shape;
			// Subtracting half the size turns the center into a top-left corner: size 10 at center
			// (50,20) gives a rectangle at (45,15).
			float fX = this.m_CurDataPoint.GetXCenter() - fSize / 2;
			float fY = this.m_CurDataPoint.GetYCenter() - fSize / 2;

			// The return value of GetShapeFromPointStyle picks which mapping is used for the
			// rectangle.
			if (scene.GetShapeFromPointStyle(style, out shape))
				shape.m_Rect = scene.MapRect(fX, fY, fSize, fSize);
			else
				shape.m_Rect = scene.MapRectNR(fX, fY, fSize, fSize);

			// The shadow pass draws only the shadow and activates no fill or line settings.
			if (rp == RenderPass.Shadow)
			{
				shape.RenderShadow();
				return;
			}
			scene.ActivateFillEffect(this.m_CurDataPoint.m_FillEffect);
			scene.ActivateLineProperties(this.m_CurDataPoint.m_LineProps, 0);
			shape.Render();
		}

		internal override void SetDataSeries(DataSeriesCollection col)
		{
			base.SetDataSeries (col);

			foreach (DataSeries ds in col)
			{
				// Any series whose mask is XValues becomes the X series; if there are several, the
				// last one wins.
				if (ds.m_DataSeriesMask == DataSeriesMask.XValues)
					this.XValues = ds;
			}
		}

		#endregion

		#region Fields

		internal bool m_bUseXValues = false;
		internal DataSeries m_XValues = new DataSeries(DataSeriesType.Double, "X Value", DataSeriesMask.XValues);

		#endregion
	}
	#endregion
}
