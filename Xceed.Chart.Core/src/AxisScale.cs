using System;
using System.ComponentModel;
using System.Drawing.Design;


using Xceed.Chart.Graphics2D;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Utilities;





namespace Xceed.Chart.Core
{
	/// <summary>
	/// Provides basic support for creating objects that are used to calculate axis scales.
	/// </summary>
	[Serializable]
		[System.Runtime.InteropServices.ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.AutoDual )]
		public class AxisScale : System.ICloneable, IRebindable
	{
		// data members
		[NonSerialized]internal Axis									m_Axis;
		[NonSerialized]internal IRebindableParent						m_Parent;
		[NonSerialized][ChildField]internal AxisMajorTickCalculator		m_MajorTickCalc;
		[NonSerialized][ChildField]internal AxisMinorTickCalculator		m_MinorTickCalc;
		[NonSerialized]internal TypedArrayList							m_arrMajorTicks;
		[NonSerialized]internal TypedArrayList							m_arrMinorTicks;
		[NonSerialized]internal bool									m_bValidScale						= false;
 
		internal bool		m_bAutoLabels						= true;

		[NonSerialized]internal double		m_dMin												= 0;
		[NonSerialized]internal double		m_dMax												= 0;

		internal int		m_nMinorTickCount					= 0;

		/// <summary>
		/// Creates a new instance of the <see cref="AxisScale"></see> object.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
			public AxisScale()
			{
				CreateNonSerializedObjects();
			}

		/// <summary>
		/// Calculates the major ticks based on the set mode.
		/// </summary>
		internal virtual void CalculateMajorTicks()
		{
		}

		/// <summary>
		/// Calculates the minimum and maximum to be used for the scale.
		/// </summary>
		internal virtual void CalculateMinMax()
		{
		}

		/// <summary>
		/// Calculates the minor ticks based on the set mode.
		/// </summary>
		internal virtual void CalculateMinorTicks()
		{
		}

		/// <summary>
		/// Clears all the references to the parents of this object.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
			public virtual void ClearBackpointers()
		{
			ReflectorReplicator objRep = new ReflectorReplicator();
			objRep.ClearBackpointers( this );
		}

		/// <summary>
		/// Creates a clone of the object.
		/// </summary>
		public object Clone()
		{
			ReflectorReplicator objRep = new ReflectorReplicator();

			AxisScale newScale = ( AxisScale )( objRep.Replicate( this ) );
			if( m_Parent != null )
				newScale.UpdateBackpointers( m_Parent );

			return( newScale );
		}

		/// <summary>
		/// Converts the minimum and maximum values into units used for internal calculations
		/// </summary>
		internal virtual void ConvertMinMax()
		{
		}

		/// <summary>
		/// Sets any nonserialized object reference to a new instance of the corresponding class.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
			public virtual void CreateNonSerializedObjects()
		{
			if( m_MajorTickCalc == null )
				m_MajorTickCalc = new AxisMajorTickCalculator();
			if( m_MinorTickCalc == null )
				m_MinorTickCalc = new AxisMinorTickCalculator();
		}

		/// <summary>
		/// Retrieves the collected InflateInfo structs for all the series inflating the minimum and maximum for a single axis.
		/// </summary>
		/// <param name="infInfo">Inflate info to set.</param>
		internal void GetInflateInfo( ref InflateInfo infInfo )
		{
			infInfo.Reset();

			TypedArrayList arrAllSeries = new TypedArrayList( typeof(int) );
			m_Axis.m_Chart.Axes.GetAllSeriesForAxis( m_Axis.m_nAxisId, ref arrAllSeries );

			InflateInfo curInfInfo = new InflateInfo();

			for( int n = 0; n < arrAllSeries.Count; n++ )
			{
				m_Axis.m_Chart.Series[ ( int )( arrAllSeries[ n ] ) ].GetInflateMinMax( m_Axis, curInfInfo );
				infInfo.AccumulateMinMax( curInfInfo );
			}
		}

		/// <summary>
		/// Retrieves the IRebindaleParent reference of the object.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
			public virtual IRebindableParent GetParent()
		{
			return( m_Parent );
		}


		/// <summary>
		/// Retrieves the total of the scale: Max - Min.
		/// </summary>
		internal virtual double GetTotal()
		{
			return( System.Math.Abs( m_dMax - m_dMin ) );
		}

		/// <summary>
		/// Inflates the scale based on the Series who reference the axis.
		/// </summary>
		internal virtual void InflateWithSeries()
		{			
		}

		/// <summary>
		/// Renders the texts of the scale using GL calls.
		/// </summary>
		/// <param name="scene">SceneGL currently rendering.</param>
		internal virtual void RenderTexts( SceneGL scene )
		{
		}

		/// <summary>
		/// Renders the texts of the scale using GDI calls.
		/// </summary>
		/// <param name="scene">SceneGDI currently rendering.</param>
		internal virtual void RenderTexts2D( SceneGDI scene )
		{
		}

		/// <summary>
		/// Sets the parent of this object.
		/// <P><B>Note to inheritors:</B> If you override this method you must call the base method.
		/// </summary>
		/// <param name="parent">New parent.</param>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
			public virtual void SetParent( IRebindableParent parent )
		{
			m_Parent = parent;
		}

		/// <summary>
		/// Updates all the backpointers in the object and all his children.
		/// <P><B>Note to inheritors:</B> If you override this method you must call the base method.
		/// </summary>
		/// <param name="parent">New parent to set.</param>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
			public virtual void UpdateBackpointers( IRebindableParent parent )
		{
			m_Parent = parent;
			m_Axis = ( Axis )( m_Parent.ConvertTo( typeof( Axis ) ) );

			ReflectorReplicator objRep = new ReflectorReplicator();
			objRep.UpdateBackpointers( this, m_Parent );

			m_bValidScale = true;

			m_arrMajorTicks = m_Axis.m_arrDisplayedMajorTicks;
			m_arrMinorTicks = m_Axis.m_arrDisplayedMinorTicks;

			m_MajorTickCalc.SetTickArray( m_arrMajorTicks );
			m_MinorTickCalc.SetMasterTickArray( m_arrMajorTicks );
			m_MinorTickCalc.SetTickArray( m_arrMinorTicks );
		}

		/// <summary>
		/// When set to false labels are extracted from the Labels collection of the axis. When set to true labels are automatically generated from this axis scale ( if it is the active one ).
		/// </summary>
		[ Category( "Axis Texts" ) ]
			[ Description( "When set to false labels are extracted from the Labels collection of the axis. When set to true labels are automatically generated from this axis scale (if it is the active one)" ) ]
			[ DefaultValue( true ) ]
			public bool AutoLabels
		{
			get
			{
				return( m_bAutoLabels );
			}
			set
			{
				m_bAutoLabels = value;
			}
		}

		/// <summary>
		/// Determines the count of the automatic minor ticks between two major ticks.
		/// </summary>
		[ Category( "Ticks" ),
		  Description( "Controls the count of the automatic minor ticks between two major ticks" ),
		  DefaultValue( 0 )]
			public int MinorTickCount
		{
			get
			{
				return( m_nMinorTickCount );
			}
			set
			{
				m_nMinorTickCount = value;
			}
		}
	}

	/// <summary>
	/// Axis scale used to calculate the minimum / maximum / density for a <see cref="ValueAxis"></see>.
	/// </summary>
	[Serializable]
		[System.Runtime.InteropServices.ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.AutoDual )]
		public class AxisScaleValue : AxisScale
	{
		// data members
		[NonSerialized][ChildField]internal AxisStepCalculator		m_StepCalc;

		internal bool		m_bAutoMax						= true;
		internal bool		m_bAutoMin						= true;
		internal bool		m_bAutoMinorTicks				= true;
		internal bool		m_bRoundToTickMax				= true;
		internal bool		m_bRoundToTickMin				= true;
		internal int		m_nMaxTickCount					= 10;

		internal double		m_dCustomMax					= 0;
		internal double		m_dCustomMin					= 0;

		/// <summary>
		/// Creates a new instance of the <see cref="AxisScaleValue"></see> object.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
			public AxisScaleValue()
		{
			m_bAutoLabels = true;
			m_dCustomMin = 0;
			m_dCustomMax = 0;
		}

		/// <summary>
		/// Applied when Min == Max to set a minimum and maximum.
		/// </summary>
		/// <param name="dMin">The current Min</param>
		/// <param name="dMax">The current Max</param>
		internal virtual void ApplyEqualMinMaxInflate( TypedArrayList arrSeries, ref double dMin, ref double dMax )
		{
			double dTempMin = dMin;
			double dTempMax = dMax;
			double dTempSpan = 10;

			SeriesCollection objAllSeries = m_Axis.m_Chart.Series;

			for ( int n = 0; n < arrSeries.Count; n++ )
			{
				SeriesBase calcSeries = objAllSeries[ ( int ) arrSeries[ n ] ];

				double dCurMin = dMin;
				double dCurMax = dMax;

				calcSeries.GetEqualMinMaxInflate( ref dCurMin, ref dCurMax );

				double dCurSpan = dCurMax - dCurMin;

				if ( ( dCurSpan > 0 ) && ( dCurSpan < dTempSpan ) )
				{
					dTempMin = dCurMin;
					dTempMax = dCurMax;
					dTempSpan = dCurSpan;
				}
			}

			dMin = dTempMin;
			dMax = dTempMax;
		}

		private float CalcTextsOffset()
		{
			float offSet = 0.5f;

			if (m_Axis.m_OuterTickLineProps.CanRender())
				offSet += m_Axis.m_fOuterTickLength;
			if (m_Axis.m_AxisStyle != AxisStyle.Line)
				offSet += m_Axis.m_fWidth/2;
			switch ( m_Axis.m_PredefinedPos )
			{
				case AxisPredefinedPosition.FrontLeft :
				case AxisPredefinedPosition.FrontBottom :
				case AxisPredefinedPosition.BottomRight :
					offSet = -offSet;
					break;
			}
			return offSet;
		}

		/// <summary>
		/// Calculates the minimum and maximum to be used for the scale.
		/// </summary>
		internal override void CalculateMinMax()
		{
			m_dMin = 0;
			m_dMax = 0;

			if ( !m_bAutoMin && !m_bAutoMax )
			{
				m_dMin = m_dCustomMin;
				m_dMax = m_dCustomMax;
			}
			else
			{
				SeriesBase currentSeries;

				DimensionType cDim = DimensionType.XDimension;

				switch ( m_Axis.m_AxisOrientation )
				{
					case AxisOrientation.Vertical :
						cDim = DimensionType.YDimension;
						break;
					case AxisOrientation.Horizontal :
						cDim = DimensionType.XDimension;
						break;
					case AxisOrientation.Depth :
						cDim = DimensionType.ZDimension;
						break;
				}

				TypedArrayList arrAllSeries = new TypedArrayList( typeof( int ) );
				m_Axis.m_Chart.Axes.GetAllSeriesForAxis( m_Axis.m_nAxisId, ref arrAllSeries );

				// we look for the first series who takes part in the min/max calculation
				int i = 0;
				bool bGetFirst = false;
				double dMin = 0;
				double dMax = 0;
				double dSeriesMin = 0;
				double dSeriesMax = 0;

				for ( ; i < arrAllSeries.Count; i++ )
				{
					currentSeries = m_Axis.m_Chart.Series[ ( int )( arrAllSeries[ i ] ) ];

					if ( currentSeries.GetMinMaxValueDbl( cDim, m_Axis.m_nAxisId, ref dSeriesMin, ref dSeriesMax ) )
					{
						dMin = dSeriesMin;
						dMax = dSeriesMax;
						bGetFirst = true;
						break;
					}
				}

				if ( !bGetFirst )
				{
					m_dMin = 0;
					m_dMax = 0;
					return;
				}

				// we will look through every series who takes part in the min/max calculation to get the minimum / maximum
				for ( int j = i + 1; j < arrAllSeries.Count; j++ )
				{
					currentSeries = m_Axis.m_Chart.Series[ ( int )( arrAllSeries[ j ] ) ];
					if ( currentSeries.GetMinMaxValueDbl( cDim, m_Axis.m_nAxisId, ref dSeriesMin, ref dSeriesMax ) )
					{
						if ( dMax < dSeriesMax )
							dMax = dSeriesMax;
						if ( dMin > dSeriesMin )
							dMin = dSeriesMin;
					}
				}

				if ( dMax == dMin )
				{
					// we will try to find the minimum interval that is bigger than 0
					ApplyEqualMinMaxInflate( arrAllSeries, ref dMin, ref dMax );					
				}

				m_dMin = ( m_bAutoMin ) ? ( dMin ) : ( m_dCustomMin );
				m_dMax = ( m_bAutoMax ) ? ( dMax ) : ( m_dCustomMax );

				if ( m_dMin > m_dMax )
				{
					double dTemp = m_dMax;
					m_dMax = m_dMin;
					m_dMin = dTemp;
				}
			}
		}

		/// <summary>
		/// Sets any nonserialized object reference to a new instance of the corresponding class.
		/// </summary>
		public override void CreateNonSerializedObjects()
		{
			base.CreateNonSerializedObjects();
			if ( m_StepCalc == null )
				m_StepCalc = new AxisStepCalculator();
		}

		/// <summary>
		/// Applies the extend to ends stuff.
		/// </summary>
		protected void InflateMinMaxWithMajorTicks()
		{
			if ( m_arrMajorTicks.Count != 0 )
			{
				if ( ( m_bRoundToTickMin ) && ( m_bAutoMin ) )
				{
					double dTempMin = m_arrMajorTicks.GetMinValueDbl();
					if ( dTempMin < m_dMin )
						m_dMin = dTempMin;
				}
				if ( ( m_bRoundToTickMax ) && ( m_bAutoMax ) )
				{
					double dTempMax = m_arrMajorTicks.GetMaxValueDbl();
					if ( dTempMax > m_dMax )
						m_dMax = dTempMax;
				}
			}
		}

		/// <summary>
		/// Inflates the scale based on the Series who reference the axis.
		/// </summary>
		internal override void InflateWithSeries()
		{
			InflateInfo infInfo = new InflateInfo();

			GetInflateInfo( ref infInfo );

			if ( infInfo.HasInflate() )
			{
				double dSizeInflateLeft = 0;
				double dSizeInflateRight = 0;
				infInfo.GetSizeMinMaxInflate( m_Axis, ref dSizeInflateLeft, ref dSizeInflateRight );

				if ( infInfo.m_dScaleMin > dSizeInflateLeft )
					dSizeInflateLeft = infInfo.m_dScaleMin;

				if ( infInfo.m_dScaleMax > dSizeInflateRight )
					dSizeInflateRight = infInfo.m_dScaleMax;

				m_dMin -= dSizeInflateLeft;
				m_dMax += dSizeInflateRight;
			}
		}

		/// <summary>
		/// Renders the texts of the scale using GL calls.
		/// </summary>
		/// <param name="scene">SceneGL currently rendering.</param>
		internal override void RenderTexts( SceneGL scene )
		{
			double valueToOut;
			float offset = CalcTextsOffset();

			Vector orig = new Vector();

			Xceed.Chart.Standard.ChartText tText = m_Axis.m_Text;
			ViewBase currentView = m_Axis.m_Chart.m_View;

			if ( m_bAutoLabels )
			{
				ValueFormatting vf = m_Axis.m_ValueFormat;

				int i;
				for ( i = 0; i < m_arrMajorTicks.Count; i++ )
				{
					valueToOut = CommonFunctions.ToDouble( m_arrMajorTicks[ i ] );

					if ( m_Axis.GetTextOrigin( ref orig, i, valueToOut, offset ) )
					{
						tText.Render( scene, currentView, orig, vf.FormatValue( valueToOut ) );
					}
				}
			}
			else
			{
				TypedArrayList manLabels = m_Axis.m_arrManualLabels;
				int len = Math.Min( manLabels.Count, m_arrMajorTicks.Count );
				int i;
				for ( i = 0; i < len; i++ )
				{
					valueToOut = CommonFunctions.ToDouble( m_arrMajorTicks[ i ] );

					if ( m_Axis.GetTextOrigin( ref orig, i, valueToOut, offset ) )
					{
						tText.Render( scene, currentView, orig, (string)manLabels[ i ] );
					}
				}
			}
		}

		/// <summary>
		/// Renders the texts of the scale using GDI calls.
		/// </summary>
		/// <param name="scene">SceneGDI currently rendering.</param>
		internal override void RenderTexts2D( SceneGDI scene )
		{
			double valueToOut;
			float offset = CalcTextsOffset();

			Vector orig = new Vector();
			Xceed.Chart.Standard.ChartText tText = m_Axis.m_Text;
			ViewBase currentView = m_Axis.m_Chart.m_View;

			if ( m_bAutoLabels )
			{
				ValueFormatting vf = m_Axis.m_ValueFormat;

				int i;
				for ( i = 0; i < m_arrMajorTicks.Count; i++ )
				{
					valueToOut = CommonFunctions.ToDouble( m_arrMajorTicks[ i ] );

					if ( m_Axis.GetTextOrigin( ref orig, i, valueToOut, offset ) )
					{
						tText.Render2D( scene, currentView.Project( orig.x, orig.y ), vf.FormatValue( valueToOut ) );
					}
				}
			}
			else
			{
				TypedArrayList manLabels = m_Axis.m_arrManualLabels;
				int len = Math.Min( manLabels.Count, m_arrMajorTicks.Count );
				int i;
				for ( i = 0; i < len; i++ )
				{
					valueToOut = CommonFunctions.ToDouble( m_arrMajorTicks[ i ] );

					if ( m_Axis.GetTextOrigin( ref orig, i, valueToOut, offset ) )
					{
						tText.Render2D( scene, currentView.Project( orig.x, orig.y ), (string)manLabels[ i ] );
					}
				}
			}
		}

		/// <summary>
		/// When set to true the component automatically determines the maximum of the axis scale.
		/// When set to false the Max property specifies the maximum value of the axis scale.
		/// </summary>
		[ DefaultValue( true ) ]
			[ Category( "Scale" ) ]
			[ Description( "When set to true the component automatically determines the maximum of the axis scale. When set to false the Max property specifies the maximum value of the axis scale." ) ]
			public bool AutoMax
		{
			get
			{
				return( m_bAutoMax );
			}

			set
			{
				m_bAutoMax = value;
			}
		}

		/// <summary>
		/// When set to true the component automatically determines the minimum of the axis scale.
		/// When set to false the Min property specifies the minimum value of the axis scale.
		/// </summary>
		[ DefaultValue( true ) ]
			[ Category( "Scale" ) ]
			[ Description( "When set to true the component automatically determines the minimum of the axis scale. When set to false the Min property specifies the minimum value of the axis scale." ) ]
			public bool AutoMin
		{
			get
			{
				return( m_bAutoMin );
			}

			set
			{
				m_bAutoMin = value;
			}
		}

		/// <summary>
		/// Specifies whether minor ticks are automatically generated.
		/// <P><B>Note:</B> Minor ticks must be enabled via the CanRender property
		/// on the MinorTickProperties collection of the Axis.PerpendicularMinorTickProps / PerpAxisJoinMinorTicksProps collections.</P>
		/// </summary>
		[ DefaultValue( true ) ]
			[ Category( "Ticks" ) ]
			[ Description( "Specifies whether minor ticks are automatically generated." ) ]
			public bool AutoMinorTicks
		{
			get
			{
				return( m_bAutoMinorTicks );
			}

			set
			{
				m_bAutoMinorTicks = value;
			}
		}

		/// <summary>
		/// Specifies the maximal value of the axis when the AutoMax property is set to false.
		/// </summary>
		[ DefaultValue( 0.0 ) ]
			[ Category( "Scale" ) ]
			[ Description( "Specifies the maximal value of the axis when the AutoMax property is set to false." ) ]
			public double Max
		{
			get
			{
				return( m_dCustomMax );
			}

			set
			{
				m_dCustomMax = value;
			}
		}

		/// <summary>
		/// Controls the density of the major ticks when they are automatically calculated.
		/// </summary>
		[ DefaultValue( 10 ) ]
			[ Category( "Ticks" ) ]
			[ Description( "Controls the density of the major ticks when they are automatically calculated." ) ]
			public int MaxTickCount
		{
			get
			{
				return( m_nMaxTickCount );
			}

			set
			{
				m_nMaxTickCount = value;
			}
		}

		/// <summary>
		/// Specifies the minimal value of the axis when the AutoMin property is set to false.
		/// </summary>
		[ DefaultValue( 0.0 ) ]
			[ Category( "Scale" ) ]
			[ Description( "Specifies the minimal value of the axis when the AutoMin property is set to false." ) ]
			public double Min
		{
			get
			{
				return( m_dCustomMin );
			}
			set
			{
				m_dCustomMin = value;
			}
		}

		/// <summary>
		/// Specifies whether the scale should end on an exact tick value.
		/// </summary>
		[ DefaultValue( true ) ]
			[ Category( "Scale" ) ]
			[ Description( "Specifies whether the scale should end on an exact tick value." ) ]
			public bool RoundToTickMax
		{
			get
			{
				return( m_bRoundToTickMax );
			}
			set
			{
				m_bRoundToTickMax = value;
			}
		}

		/// <summary>
		/// Specifies whether the scale should begin from an exact tick value.
		/// </summary>
		[ DefaultValue( true ) ]
			[ Category( "Scale" ) ]
			[ Description( "Specifies whether the scale should begin from an exact tick value." ) ]
			public bool RoundToTickMin
		{
			get
			{
				return( m_bRoundToTickMin );
			}
			set
			{
				m_bRoundToTickMin = value;
			}
		}
	}

	/// <summary>
	/// Object used for calculating the min/max/density of a <see cref="DateTimeAxis"></see>.
	/// </summary>
	[Serializable]
		[TypeConverter( typeof( System.ComponentModel.ExpandableObjectConverter ) )]
		[System.Runtime.InteropServices.ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.AutoDual )]
		public partial class AxisScaleDateTime : AxisScaleValue
	{
		// data members
		private                     MajorTickModeDateTime		m_MajorTickMode;
		internal                    int							m_nMonthsStep;
		internal                    TypedArrayList				m_arrCustomSteps;
		[NonSerialized]internal     System.DateTime				m_dtMin;
		[NonSerialized]internal     System.DateTime				m_dtMax;
		internal                    System.TimeSpan				m_CustomStep;

		/// <summary>
		/// Creates a new instance of the <see cref="AxisScaleDateTime"></see> object.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
			public AxisScaleDateTime()
		{
			MajorTickMode = MajorTickModeDateTime.Auto;
			m_nMonthsStep = 1;
			m_CustomStep = System.TimeSpan.FromDays( 1 );
			m_arrCustomSteps = new TypedArrayList( "Custom Time Span Steps", typeof( System.TimeSpan ) );
			m_arrCustomSteps.Add( System.TimeSpan.FromDays( 1 ) );
		}

		/// <summary>
		/// Calculates the major ticks based on the set mode.
		/// </summary>
		internal override void CalculateMajorTicks()
		{
			if ( m_MajorTickMode == MajorTickModeDateTime.Manual )
			{
				m_arrMajorTicks.Clear();
				m_arrMajorTicks.AddRange( m_Axis.m_arrManualMajorTicks );
				InflateMinMaxWithMajorTicks();
			}
			else if ( m_MajorTickMode == MajorTickModeDateTime.Months )
			{
				CalculateMajorTicksMonths();
			}
			else
			{
				m_MajorTickCalc.SetRangeModifiers( m_bRoundToTickMin, m_bRoundToTickMax );
				m_MajorTickCalc.SetRange( m_dMin, m_dMax );

				switch ( m_MajorTickMode )
				{
					case MajorTickModeDateTime.Auto :
						double dStep = m_StepCalc.Calculate(
							System.Math.Abs( m_dMax - m_dMin ), m_nMaxTickCount );
						m_MajorTickCalc.SetStep( dStep );
						break;
					case MajorTickModeDateTime.CustomStep :
						double dCustomStep = TimeSpanToOA( m_CustomStep );
						m_MajorTickCalc.SetStep( dCustomStep );
						break;
					case MajorTickModeDateTime.IrregularSteps :
						TypedArrayList dTempSteps = new TypedArrayList( "Custom Irregular Steps", typeof( double ) );
						for ( int i = 0; i < m_arrCustomSteps.Count; i++ )
							dTempSteps.Add( TimeSpanToOA( ( System.TimeSpan )( m_arrCustomSteps[ i ] ) ) );
						m_MajorTickCalc.SetSteps( dTempSteps );
						break;
				}

				m_MajorTickCalc.Calculate();
				m_MajorTickCalc.GetModifiedRange( ref m_dMin, ref m_dMax );
			}
		}

		/// <summary>
		/// Calculates the minor ticks based on the set mode.
		/// </summary>
		internal override void CalculateMinorTicks()
		{
			if ( !m_bAutoMinorTicks )
			{
				m_arrMinorTicks.Clear();
				m_arrMinorTicks.AddRange( m_Axis.m_arrManualMinorTicks );
			}
			else
			{
				m_MinorTickCalc.SetDensity( m_nMinorTickCount );
				m_MinorTickCalc.Calculate();
			}
		}

		/// <summary>
		/// Converts the minimum and maximum from a DateTime format into a double one.
		/// </summary>
		internal void ConvertFromDateTimeMinMax()
		{
			m_dMin = m_dtMin.ToOADate();
			m_dMax = m_dtMax.ToOADate();
		}

		/// <summary>
		/// Converts the minimum and maximum from a double format into a DateTime one.
		/// </summary>
		internal void ConvertToDateTimeMinMax()
		{
			try
			{
				m_dtMin = System.DateTime.FromOADate( m_dMin );
			}
			catch ( System.ArgumentException )
			{
				m_dtMin = System.DateTime.MinValue;
			}

			try
			{
				m_dtMax = System.DateTime.FromOADate( m_dMax );
			}
			catch ( System.ArgumentException )
			{
				m_dtMax = System.DateTime.MaxValue;
			}
		}

		/// <summary>
		/// Converts a timespan to its' corresponding OA date ralative to the current date and time.
		/// </summary>
		/// <param name="span">The TimeSpan struct to be converted to an OADate.</param>
		/// <returns>The corresponding OADate value.</returns>
		internal double TimeSpanToOA( System.TimeSpan span )
		{
			// the reference point for the calculations will be now
			System.DateTime dtNow = System.DateTime.Now;

			if ( span.Ticks > 0 )
			{
				// dtNow is used as a reference point to subtract the current date from dt
				System.DateTime dtTemp = dtNow + span;
				double dTemp = dtTemp.ToOADate() - dtNow.ToOADate();
				return( dTemp );
			}
			else if ( span.Ticks < 0 )
			{
				// inverts the negative val to get a positive one
				double dTemp = ( dtNow + span.Negate() ).ToOADate() - dtNow.ToOADate();
				return( dTemp );
			}
			else
			{
				return( 0 );
			}
		}

		/// <summary>
		/// Updates all the backpointers in the object and all his children.
		/// <P><B>Note to inheritors:</B> If you override this method you must call the base method.
		/// </summary>
		public override void UpdateBackpointers( IRebindableParent parent )
		{
			base.UpdateBackpointers( parent );
			m_MajorTickCalc.SetOrigin( false, 0 );
		}

		/// <summary>
		/// Specifies the months step when the major tick mode is set to Months.
		/// </summary>
		[ Category( "Ticks" ) ]
			[ Description( "Specifies the months step when the major tick mode is set to Months" ) ]
			[ DefaultValue( 1 ) ]
			public int MonthsStep
		{
			get
			{
				return( m_nMonthsStep );
			}

			set
			{
				m_nMonthsStep = value;
			}
		}

		/// <summary>
		/// Specifies the time span step when the major tick mode is set to TimeSpan.
		/// </summary>
		[ DefaultValue(typeof (System.TimeSpan),"1.00:00:00") ]
			[ Category( "Ticks" ) ]
			[ Description( "Specifies the time span step when the major tick mode is set to TimeSpan" ) ]
			public System.TimeSpan CustomStep
		{
			get
			{
				return( m_CustomStep );
			}
			set
			{
				m_CustomStep = value;
			}
		}

		/// <summary>
		/// Specifies the time span steps when the major tick mode is set to TimeSpans.
		/// </summary>
		[ Category( "Ticks" ),
		  Description( "Specifies the time span steps when the major tick mode is set to TimeSpans" )]
			public TypedArrayList CustomSteps
		{
			get
			{
				return( m_arrCustomSteps );
			}
			set
			{
				m_arrCustomSteps = value;
			}
		}

		/// <summary>
		/// Specifies the mode in which the major ticks are calculated.
		/// </summary>
		[ DefaultValue( MajorTickModeDateTime.Auto ) ]
			[ Category( "Ticks" ) ]
			[ Description( "Specifies the mode in which the major ticks are calculated" ) ]
			public MajorTickModeDateTime MajorTickMode
		{
			get
			{
				return( m_MajorTickMode );
			}
			set
			{
				m_MajorTickMode = value;
			}
		}
	}
}
