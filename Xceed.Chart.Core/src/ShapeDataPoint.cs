using System;
using System.ComponentModel;

using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	/// <summary>
	///	Special data point which is shped like an ellipsoid.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal class ShapeDataPoint : XYScatterDataPoint
	{
		[NonSerialized]
		protected ShapeSeries m_ShapeSeries;

		/// <summary>
		///	The values along the Z axis.
		/// </summary>
		[NonSerialized]
		protected DataSeries m_ZValues;

		#region PUBLIC ORIGINAL METHODS

		/// <summary>
		///	The point calculates its coordinates for the X dimension.
		/// </summary>
		public override void CalculateXDimCoordinates()
		{
			// Compute the position of the point
			double x = 0;
			if (m_ShapeSeries.m_bUseXValues)
				// custom x values
				x = CommonFunctions.ToDouble (m_XValues.GetValueForIndex (m_nIndex));
			else
				// Use indices by default
				x = m_nIndex; 

			// Now compute the size of the point
			double fsize = CommonFunctions.ToDouble (m_ShapeSeries.m_XSizes.GetValueForIndex (m_nIndex)) / 2;
			MeasurementUnits units = m_ShapeSeries.m_XSizesUnits;
				
			switch (units)
			{
				case MeasurementUnits.Model:
					m_fXEnd = m_fXBegin = m_Series.m_HorizontalAxis.GetValueCoordinate (x);
					m_fXBegin -= (float) fsize;
					m_fXEnd += (float) fsize;
					break;
				case MeasurementUnits.Scale:
					m_fXBegin = m_Series.m_HorizontalAxis.GetValueCoordinate (x - fsize);
					m_fXEnd = m_Series.m_HorizontalAxis.GetValueCoordinate (x + fsize);
					break;
				case MeasurementUnits.Pixel:
					break;
			}
		}

		/// <summary>
		///	The point calculates its coordinates for the Y dimension.
		/// </summary>
		public override void CalculateYDimCoordinates()
		{
			// Compute the position of the point
			double y = CommonFunctions.ToDouble (m_Values.GetValueForIndex (m_nIndex));

			// Now compute the size of the point
			double fsize = CommonFunctions.ToDouble (m_ShapeSeries.m_YSizes.GetValueForIndex (m_nIndex)) / 2;
			MeasurementUnits units = m_ShapeSeries.m_YSizesUnits;
				
			switch (units)
			{
				case MeasurementUnits.Model:
					m_fYEnd = m_fYBegin = m_Series.m_VerticalAxis.GetValueCoordinate (y);
					m_fYBegin -= (float) fsize;
					m_fYEnd += (float) fsize;
					break;
				case MeasurementUnits.Scale:
					m_fYBegin = m_Series.m_VerticalAxis.GetValueCoordinate (y - fsize);
					m_fYEnd = m_Series.m_VerticalAxis.GetValueCoordinate (y + fsize);
					break;
				case MeasurementUnits.Pixel:
					break;
			}
		}

		/// <summary>
		///	The point calculates its coordinates for the Z dimension.
		/// </summary>
		public override void CalculateZDimCoordinates()
		{
			// Compute the position of the point
			double z = 0;
			if (m_ShapeSeries.m_bUseZValues)
				// custom z values
				z = CommonFunctions.ToDouble (m_ZValues.GetValueForIndex (m_nIndex));
			else
				// Use series indices by default
				z = m_Series.GetSeriesIndex(); 

			// Now compute the size of the point
			double fsize = CommonFunctions.ToDouble (m_ShapeSeries.m_ZSizes.GetValueForIndex (m_nIndex)) / 2;
			MeasurementUnits units = m_ShapeSeries.m_ZSizesUnits;
				
			switch (units)
			{
				case MeasurementUnits.Model:
					m_fZEnd = m_fZBegin = m_Series.m_DepthAxis.GetValueCoordinate (z);
					m_fZBegin -= (float) fsize;
					m_fZEnd += (float) fsize;
					break;
				case MeasurementUnits.Scale:
					m_fZBegin = m_Series.m_DepthAxis.GetValueCoordinate (z - fsize);
					m_fZEnd = m_Series.m_DepthAxis.GetValueCoordinate (z + fsize);
					break;
				case MeasurementUnits.Pixel:
					break;
			}
		}

		/// <summary>
		/// Extends the base class version with a check for valid sizes.
		/// </summary>
		/// <returns></returns>
		internal override bool CanProduceValidValues()
		{
			if (!base.CanProduceValidValues())
				return false;

			if (m_ShapeSeries.UseZValues)
				if (m_ZValues.GetValueForIndex (m_nIndex) == System.DBNull.Value)
					return false;

			if (m_ShapeSeries.m_XSizes.GetValueForIndex (m_nIndex) == System.DBNull.Value)
				return false;
		
			if (m_ShapeSeries.m_YSizes.GetValueForIndex (m_nIndex) == System.DBNull.Value)
				return false;
		
			if (m_ShapeSeries.m_ZSizes.GetValueForIndex (m_nIndex) == System.DBNull.Value)
				return false;

			return true;
		}


		/// <summary>
		///	The data point establishes the appearance settings for the point faces.
		/// </summary>
		public override void DetermineFillAppearance()
		{
			if (m_Series.m_Appearance.m_FillMode == AppearanceFillMode.Series)
			{
				m_FillEffect = m_ShapeSeries.m_ShapeFillEffect;
				return;
			}

			base.DetermineFillAppearance();
		}
		
		/// <summary>
		///	The data point establishes the appearance settings for the point border.
		/// </summary>
		public override void DetermineLineAppearance()
		{
			if (m_Series.m_Appearance.m_LineMode == AppearanceLineMode.Series)
			{
				m_LineProps = m_ShapeSeries.m_ShapeBorder;
				return;
			}

			base.DetermineLineAppearance();
		}

		/// <summary>
		///	Sets the IRebindableParent owner of this collection, updating the 
		///	back pointers on sub-objects.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void UpdateBackpointers(IRebindableParent parent)
		{
			base.UpdateBackpointers (parent);
			m_ShapeSeries = (ShapeSeries) m_Series;
			m_ZValues = m_ShapeSeries.m_ZValues;
		}
		#endregion
	}
}
