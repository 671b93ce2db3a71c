/*
 * Holds the geometry and appearance of one data point for rendering. Calculate reads the point's
 * value, asks the series' horizontal, vertical and depth axes for begin and end coordinates, then
 * sets the vertical orientation and cursor and tooltip. DetermineAppearance takes fill and line
 * objects from the series Appearance, or for DBNull values possibly from the series' empty-point
 * appearance. The label helpers derive an anchor and an arrow end from the computed coordinates.
 * UpdateBackpointers must run before any of this, because the series, values and parent are not
 * serialized. XYScatterDataPoint can place X from explicit X values instead of categories.
 */
using System;

using Xceed.Chart.Utilities;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Core
{
	[
	System.Runtime.InteropServices.ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.AutoDual ),
	System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)
	]
	internal class DataPoint: IRebindable
	{
		public FillEffect	m_FillEffect	= null;
		public LineProperties	m_LineProps	= null;

		/// <summary>
		/// Numeric value cached by Calculate from m_Values at m_nIndex.
		/// </summary>
		protected double		m_dCurValue		= 0;
		public bool				m_bIsEmptyDP	= false;

		public float			m_fXBegin		= 0;
		public float			m_fXEnd			= 0;
			
		public float			m_fYBegin		= 0;
		public float			m_fYEnd			= 0;
			
		public float			m_fZBegin		= 0;
		public float			m_fZEnd			= 0;

		/// <summary>
		/// Position within the series; -1 until assigned. It is used for axis categories, value
		/// lookups and appearance cycling.
		/// </summary>
		public int				m_nIndex		= -1;
		
		public VerticalOrientation	m_VertOrientation	= VerticalOrientation.Up;

		[NonSerialized]
		protected Series		m_Series = null;
		[NonSerialized]
		protected DataSeries	m_Values = null;
		[NonSerialized]
		protected IRebindableParent m_Parent = null;
		
		public string			m_sTooltip;
		public CursorType		m_Cursor;
		
		/// <summary>
		/// Fills m_fXBegin and m_fXEnd with the horizontal extent of the category at m_nIndex.
		/// </summary>
		public virtual void CalculateXDimCoordinates()
		{
			m_Series.m_HorizontalAxis.GetCategoryBeginEnd( m_nIndex, ref m_fXBegin, ref m_fXEnd );
		}

		public virtual void CalculateYDimCoordinates()
		{
			// Begin and end are set to the same value coordinate, giving zero height; subclasses
			// may override this to span a range.
			m_fYBegin = m_fYEnd = m_Series.m_VerticalAxis.GetValueCoordinate( CommonFunctions.ToDouble(m_Values.GetValueForIndex(m_nIndex)) );
		}

		public virtual void CalculateZDimCoordinates()
		{
			// Depth extent comes from the series index, not the point index, so every point of a
			// series shares one Z slab.
			m_Series.m_DepthAxis.GetSeriesBeginEnd( m_Series.GetSeriesIndex(), ref m_fZBegin, ref m_fZEnd );
		}

		public virtual float GetMarkerDepth()
		{
			return GetAbsZSize();
		}
		
		/// <summary>
		/// The order matters: the value is cached first, the three axes follow, and orientation and
		/// interactivity run last. Overrides of DetermineVertOrientation can therefore use the
		/// finished coordinates.
		/// </summary>
		public virtual void Calculate()
		{
			m_dCurValue = CommonFunctions.ToDouble(m_Values.GetValueForIndex(m_nIndex));

			this.CalculateXDimCoordinates();
			this.CalculateYDimCoordinates();
			this.CalculateZDimCoordinates();

			this.DetermineVertOrientation();
			this.DetermineInteractivity();
		}

		public virtual void CalculateForAppearance()
		{
		}

		public virtual float GetXCenter()
		{
			// Midpoint; for example, a begin of 10 and an end of 30 give 20.
			return (m_fXBegin + m_fXEnd)/2;
		}

		public virtual float GetYCenter()
		{
			return (m_fYBegin + m_fYEnd)/2;
		}

		public virtual float GetZCenter()
		{
			return (m_fZBegin + m_fZEnd)/2;
		}
		
		public virtual void GetCenter( ref Vector vec )
		{
			vec.x = GetXCenter();
			vec.y = GetYCenter();
			vec.z = GetZCenter();
		}

		public virtual float GetAbsXSize()
		{
			// Absolute difference, so an inverted axis with begin greater than end still gives a
			// positive size.
			return Math.Abs(m_fXEnd - m_fXBegin);
		}

		public virtual float GetAbsYSize()
		{
			return Math.Abs(m_fYEnd - m_fYBegin);
		}

		public virtual float GetAbsZSize()
		{
			return Math.Abs(m_fZEnd - m_fZBegin);
		}

		public virtual void GetDimensions( ref Vector vec )
		{
			vec.x = GetAbsXSize();
			vec.y = GetAbsYSize();
			vec.z = GetAbsZSize();
		}

		public virtual void DetermineVertOrientation()
		{
			m_VertOrientation = VerticalOrientation.Up;
		}
		
		/// <summary>
		/// An inverted vertical ruler flips the stored orientation: a stored Up is displayed as
		/// Down, and anything else is displayed as Up.
		/// </summary>
		public virtual VerticalOrientation GetDisplayVertOrientation()
		{
			if( m_Series.m_VerticalAxis.m_AxisRuler.m_bInverted )
			{
				if( m_VertOrientation == VerticalOrientation.Up )
					return VerticalOrientation.Down;
				
				return VerticalOrientation.Up;
			}
			
			return m_VertOrientation;
		}

		public bool IsFirst()
		{
			return (m_nIndex == 0);
		}

		public bool IsLast()
		{
			// Compares against the series' category count, so a series with 5 categories treats
			// index 4 as last.
			return m_nIndex == m_Series.m_nCategoriesCount - 1;
		}
		
		public virtual Vector GetLabelBeginVector()
		{
			Vector vec = new Vector();
			
			vec.x = GetXCenter();
			vec.z = GetZCenter();
			
			// Top anchors at m_fYEnd and Bottom at m_fYBegin; X and Z stay at the centre.
			switch( m_Series.m_DataLabels.m_VertAlign )
			{
				case VertAlign.Center:	
					vec.y = GetYCenter();
					break;
				
				case VertAlign.Top:		
					vec.y = m_fYEnd;
					break;
				
				case VertAlign.Bottom:	
					vec.y = m_fYBegin;
					break;
			}
			
			return vec;
		}
		
		public virtual Vector GetLabelEndVector()
		{
			Vector vec = GetLabelBeginVector();

			// The arrow extends away from the anchor in the displayed direction. Example: Top with
			// Up, m_fYEnd 100 and arrow length 10 gives an end Y of 110; with Down it gives 90.
			// Center adds no arrow.
			switch( m_Series.m_DataLabels.m_VertAlign )
			{
				case VertAlign.Center:
					break;
				
				case VertAlign.Top:		
					if( GetDisplayVertOrientation() == VerticalOrientation.Up )
						vec.y = vec.y + m_Series.m_DataLabels.m_fArrowLength;
					else
						vec.y = vec.y - m_Series.m_DataLabels.m_fArrowLength;
					break;
				
				case VertAlign.Bottom:	
					if( GetDisplayVertOrientation() == VerticalOrientation.Up )
						vec.y = vec.y - m_Series.m_DataLabels.m_fArrowLength;
					else
						vec.y = vec.y + m_Series.m_DataLabels.m_fArrowLength;
					break;
			}
			
			return vec;
		}
		
		internal virtual bool CanProduceValidValues()
		{
			// Uses GetValueForIndex, and a DBNull there means the point has no usable value.
			return( m_Values.GetValueForIndex( m_nIndex ) != System.DBNull.Value );
		}

		internal virtual bool CanRenderDataLabel()
		{
			Vector vecLabelBegin = GetLabelBeginVector();

			// The vertical ruler is checked only when it pages; the horizontal and depth rulers
			// are always checked against the label anchor.
			if( m_Series.m_VerticalAxis.m_AxisRuler.m_PagingMode != RulerPagingMode.None )
			{
				if (!m_Series.m_VerticalAxis.IsCoordinateInRuler(vecLabelBegin.y))
					return false;
			}

			if( !m_Series.m_HorizontalAxis.IsCoordinateInRuler( vecLabelBegin.x ) )
				return false;
			
			if( !m_Series.m_DepthAxis.IsCoordinateInRuler( vecLabelBegin.z ) )
				return false;

			return true;
		}

		public virtual bool CanRenderLines()
		{
			// Requires m_LineProps to be non-null, so DetermineAppearance must have produced a
			// line object first.
			return m_LineProps.CanRender();
		}
		
		public virtual bool CanRenderPolygons( SceneGL scene )
		{
			return scene.CanRenderFE( m_FillEffect );
		}

		public virtual void DetermineFillAppearance()
		{
			// Series mode clears the per-point fill; the other two modes ask Appearance for the
			// object at this index.
			switch( m_Series.m_Appearance.m_FillMode )
			{
				case AppearanceFillMode.Series:
				{
					m_FillEffect = null;
					break;
				}
				
				case AppearanceFillMode.DataPoints:
				case AppearanceFillMode.Predefined:
				{
					m_FillEffect = m_Series.m_Appearance.GetFillEffectForIndex( m_nIndex );
					break;
				}
			}
		}

		public virtual void DetermineLineAppearance()
		{
			switch( m_Series.m_Appearance.m_LineMode )
			{
				case AppearanceLineMode.Series:
				{
					m_LineProps = null;
					break;
				}
				
				case AppearanceLineMode.DataPoints:
				case AppearanceLineMode.Predefined:
				{
					m_LineProps = m_Series.m_Appearance.GetLinePropsForIndex( m_nIndex );
					break;
				}
			}
		}

		public virtual void DetermineInteractivity()
		{
			m_Cursor = m_Series.Interactivity.GetCursorForIndex( m_nIndex );
			m_sTooltip = m_Series.Interactivity.GetTooltipForIndex( m_nIndex );
		}

		internal virtual void CheckForEmptyDP()
		{
			// Reads through the indexer; the result is cached in m_bIsEmptyDP for
			// DetermineAppearance.
			m_bIsEmptyDP = ( m_Values[m_nIndex] == System.DBNull.Value );
		}

		public virtual void DetermineAppearance()
		{
		
			if( m_bIsEmptyDP )
			{
				// For an empty point, DifferentAppearance uses the series' empty-point line and
				// fill objects, while Normal treats the point like any other. Either way, the code
				// below is not reached.
				switch( m_Series.m_EDPAppearance.m_Mode )
				{
					case EmptyDataPointsAppearanceMode.DifferentAppearance:
						m_LineProps = m_Series.m_EDPAppearance.m_LineProps;
						m_FillEffect = m_Series.m_EDPAppearance.m_FillEffect;
						break;
					
					case EmptyDataPointsAppearanceMode.Normal:
						this.DetermineFillAppearance();
						this.DetermineLineAppearance();
						break;
				}
				
				return;
			}
			
			this.DetermineFillAppearance();
			this.DetermineLineAppearance();
		}

		internal bool IsEmptyDP()
		{
			// Recomputes on each call, so it reflects the current values rather than the last
			// cached flag.
			CheckForEmptyDP();
			return m_bIsEmptyDP;
		}

		[ System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never) ]
		public virtual void CreateNonSerializedObjects()
		{
		}

		[ System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never) ]
		public virtual void ClearBackpointers()
		{
			m_Parent = null;
			m_Series = null;
			m_Values = null;
		}
		
		[ System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never) ]
		public virtual Xceed.Chart.Utilities.IRebindableParent GetParent()
		{
			return m_Parent;
		}
		
		[ System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never) ]
		public virtual void SetParent(Xceed.Chart.Utilities.IRebindableParent parent)
		{
			m_Parent = parent;
		}

		[ System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never) ]
		public virtual void UpdateBackpointers(Xceed.Chart.Utilities.IRebindableParent parent)
		{
			m_Parent = parent;
			// The parent must convert to a Series; m_Values is taken from that series' Values at
			// binding time.
			m_Series	= (Series) m_Parent.ConvertTo( typeof(Series) );
			m_Values	= m_Series.Values;
		}
	}

	[
	System.Runtime.InteropServices.ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.AutoDual )
	]
	internal class XYScatterDataPoint: DataPoint
	{
		[NonSerialized]
		protected DataSeries m_XValues;

		[NonSerialized]
		protected XYScatterSeries m_XYScatterSeries;

		public override void CalculateXDimCoordinates()
		{
			// With explicit X values the point sits at a value coordinate on the horizontal axis
			// and has zero width; otherwise category placement is used.
			if( m_XYScatterSeries.m_bUseXValues )
			{
				double dVal = CommonFunctions.ToDouble( m_XValues.GetValueForIndex( m_nIndex ) );
				m_fXBegin = m_fXEnd = m_XYScatterSeries.m_HorizontalAxis.GetValueCoordinate( dVal );
			}
			else
				base.CalculateXDimCoordinates();
		}

		internal override bool CanProduceValidValues()
		{
			if( !base.CanProduceValidValues() )
				return false;
			
			// Passes if the Y value is present and either X values are unused or the X value at
			// this index is present.
			return( !m_XYScatterSeries.m_bUseXValues || m_XValues.GetValueForIndex( m_nIndex ) != System.DBNull.Value );
		}

		internal override void CheckForEmptyDP()
		{
			// A point is empty when its Y value is DBNull, or when X values are in use and its X
			// value is DBNull.
			m_bIsEmptyDP = ( m_Values[m_nIndex] == System.DBNull.Value ||
				(m_XYScatterSeries.m_bUseXValues && m_XValues[m_nIndex] == System.DBNull.Value ));
		}

		[ System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never) ]
		public override void UpdateBackpointers(Xceed.Chart.Utilities.IRebindableParent parent)
		{
			// The base call must come first because it sets m_Series, which is then cast. The cast
			// fails if the parent's series is not an XYScatterSeries.
			base.UpdateBackpointers(parent);
			m_XYScatterSeries = (XYScatterSeries) m_Series;
			m_XValues = m_XYScatterSeries.m_XValues;			
		}
	}
}
