using System;
using System.Collections;			// ArrayList
using System.ComponentModel;		// DefaultValueAttribute
using System.Drawing;				// PointF
using System.Runtime.InteropServices; 
using Xceed.Chart.Graphics2D;
using Xceed.Chart.GraphicsCore;		// Vector
using Xceed.Chart.GraphicsGL;		// GLLine
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;		// CommonFunctions, TypedArrayList

namespace Xceed.Chart.Core
{
    /// <summary>
    /// Implements the radar axis.
    /// </summary>
    [ClassInterface( ClassInterfaceType.AutoDual )]
    [Serializable]
    public partial class RadarAxis : VerticalAxis
    {
        internal TypedArrayList m_arrCategoryLabels = 
            new TypedArrayList( "Radar Category Custom Labels", typeof( string ) );

        [NonSerialized]
        internal float m_fCenterElevation = 0;

        internal float m_fLabelsDetachment = 5;

        internal float m_fXRadius = 0;

        internal float m_fYRadius = 0;

        internal ChartText m_LabelsText = new ChartText();

        [NonSerialized]
        internal int m_nCategoryCount = 0;

        internal bool m_bAutoCategoryLabels = false;

        /// <summary>
        /// Overrides the vertical axis CalculateCenterAndDimensions.
        /// </summary>
        override internal void CalculateCenterAndDimensions()
        {
            m_CenterVector.SetXYZ( 0, m_fYRadius / 2,
                m_fCenterElevation );

            m_DimensionsVector.SetXYZ( m_fWidth, m_fYRadius,
                m_fWidth );
        }

        /// <summary>
        /// Precalculates some parameters to use in radar coordinate transformation.
        /// </summary>
        internal void CalculateRadarParameters()
        {
            m_fXRadius = m_Chart.Width / 2;
            m_fYRadius = m_Chart.Height / 2;
            m_fCenterElevation = m_Chart.Depth;
            m_nCategoryCount = 0;

            int nSeries = m_Chart.Series.GetFirstFromType( SeriesType.Radar );
            while( nSeries != -1 )
            {
                int nAmount = ((RadarSeries)m_Chart.Series[ nSeries ]).Values.Count;
                if( nAmount > m_nCategoryCount )
                    m_nCategoryCount = nAmount;

                nSeries = m_Chart.Series.GetNextFromType( SeriesType.Radar, nSeries );
            }
        }

        /// <summary>
        /// Returns the origin of this axis.
        /// </summary>
        /// <returns>Reference to a Vector object containing axis origin.</returns>
        override internal Vector GetBeginVector()
        {
            return new Vector( 0, 0, m_fCenterElevation );
        }

        protected HorzAlign GetDataLabelHorzAlign( int nCat )
        {
            double dAngle = Math.PI / 2 - nCat * 2 * Math.PI / m_nCategoryCount;
            if( nCat == 0 || nCat == m_nCategoryCount / 2 && m_nCategoryCount % 2 == 0 )
                return HorzAlign.Center;
            else if( dAngle < -Math.PI / 2 && dAngle > -3 * Math.PI / 2 )
                return HorzAlign.Right;
            else
                return HorzAlign.Left;
        }

        /// <summary>
        /// Returns the end of this axis.
        /// </summary>
        /// <returns>Reference to a Vector object containing axis end.</returns>
        override internal Vector GetEndVector()
        {
            return new Vector( 0, (float)m_fYRadius, 0 );
        }

        /// <summary>
        /// Returns the end of this axis for given category.
        /// </summary>
        /// <param name="nCat">Category index.</param>
        /// <returns>Reference to a Vector object containing axis end.</returns>
        internal Vector GetRadianEndVector( int nCat, float fRadiusExtra )
        {
            double dAngle = Math.PI / 2 - nCat * 2 * Math.PI / m_nCategoryCount;
            float fRadius = GetRadianLength( dAngle ) + fRadiusExtra;
            Vector vec = new Vector();
            vec.x = (float)( fRadius * Math.Cos( dAngle ) );
            vec.y = (float)( fRadius * Math.Sin( dAngle ) );
            vec.z = 0;

            return vec;
        }

        /// <summary>
        /// Returns the distance from center of ellipse to its edge along a radius radiating out at the given angle.
        /// </summary>
        /// <param name="dAngle">Angle, istance to the edge of which is calculated.</param>
        /// <returns>Distance to the edge.</returns>
        internal float GetRadianLength( double dAngle )
        {
            return (float)Math.Sqrt( 1.0 / ( Math.Pow( Math.Cos( dAngle ) / m_fXRadius, 2.0 ) + Math.Pow( Math.Sin( dAngle ) / m_fYRadius, 2.0 ) ) );
        }

        /// <summary>
        /// Retrieves the origin of a string for string at given place and with given value.
        /// </summary>
        /// <param name="vecOrigin">Vector in which coordinates of the beginning of text are returned.</param>
        /// <param name="nIndex">Index of text from series.</param>
        /// <param name="dValue">Value of text in series.</param>
        /// <param name="fOffset">Distance between the radar axis and the beginning of text.</param>
        /// <returns>If position of text isn't too close to the end of radar axis true is returned, false otherwise.</returns>
        override internal bool GetTextOrigin( ref Vector vecOrigin, int nIndex, double dValue, float fOffset )
        {
            vecOrigin = GetValueVector( dValue, 0 );
            vecOrigin.x += fOffset;
            vecOrigin.z += 0.5f;

            if( !IsCoordinateInRuler( vecOrigin.y ) )
                return false;

            if( m_bStaggerTexts )
            {
                vecOrigin.x -= m_fStaggerOffset * ( nIndex % m_nStaggerLevels );
            }

            return true;
        }

        /// <summary>
        /// Returns the Y component of vector that lies along the radius which is constant for all radius, which means that
        /// it won't take in account the x component. This is an override that prevents exceptions being thrown from base
        /// class methods that would use this method expecting y component to give the wanted result.
        /// </summary>
        /// <param name="dValue">Value.</param>
        /// <returns>Y component of vector with given value.</returns>
        override internal float GetValueCoordinate( double dValue )
        {
            m_AxisRuler.m_fBegin = 0;
            m_AxisRuler.m_fEnd = m_fYRadius;
            
            m_AxisRuler.CalculateTransformation();
            
            return m_AxisRuler.GetValueCoordinate( dValue );
        }

        /// <summary>
        /// Returns the vector that lies along the radius with the given value.
        /// </summary>
        /// <param name="dValue">Value.</param>
        /// <returns>Vectro with given value.</returns>
        internal Vector GetValueVector( double dValue, int nCat )
        {
            double dAngle = Math.PI / 2 - nCat * 2 * Math.PI / m_nCategoryCount;
            float fRadius = GetRadianLength( dAngle );

            m_AxisRuler.m_fBegin = 0;
            m_AxisRuler.m_fEnd = fRadius;
            
            m_AxisRuler.CalculateTransformation();
            
            float fValueCoordinate = m_AxisRuler.GetValueCoordinate( dValue );
            Vector vec = new Vector();
            vec.x = (float)( fValueCoordinate * Math.Cos( dAngle ) );
            vec.y = (float)( fValueCoordinate * Math.Sin( dAngle ) );
            vec.z = m_fCenterElevation - fValueCoordinate * m_fCenterElevation / fRadius;

            return vec;
        }

        override internal bool IsSpecialAxis()
        {
            return true;
        }

        /// <summary>
        /// Overrides the VerticalAxis render.
        /// </summary>
        /// <param name="scene">Current rendering scene.</param>
        /// <param name="rp">Current rendering pass.</param>
        override internal void Render( SceneGL scene, RenderPass rp )
        {
            base.Render( scene, rp );

            RenderRadialTexts( scene );
            RenderRadialLines( scene );
            RenderGridLines( scene, true ); // Major
            RenderGridLines( scene, false ); // Minor
        }
        
        /// <summary>
        /// Overrides the Vertical Axis 2D render, just to include the grid lines and axis miscellaneous.
        /// </summary>
        /// <param name="scene">Current rendering scene.</param>
        /// <param name="rp">Current rendering pass.</param>
        override internal void Render2D( SceneGDI scene, RenderPass rp )
        {
			if( rp == RenderPass.Pass4 )
				RenderRadialTexts2D( scene );
			else
			{
				RenderRadialLines2D( scene );
				RenderGridLines2D( scene, true ); // Major
				RenderGridLines2D( scene, false ); // Minor
			}
			base.Render2D( scene, rp );
        }

        override internal void RenderConstLines2D( SceneGDI scene )
        {
            for( int nConstLine = 0; nConstLine < m_AxisConstlines.Count; nConstLine++ )
            {
                AxisConstLine cLine = (AxisConstLine)m_AxisConstlines[ nConstLine ];

				if( cLine.Style != ConstLineStyle.Line )
					break;

                if( !IsValueInScale( cLine.m_dValue ) )
                    continue;

                scene.ActivateLineProperties( cLine.m_LineProps, 0 );
                RenderRadarLine2D( cLine.m_dValue, scene );
            }
        }

        override protected void RenderConstLinesBorders( SceneGL scene )
        {
            for( int nConstLine = 0; nConstLine < m_AxisConstlines.Count; nConstLine++ )
            {
                AxisConstLine cLine = (AxisConstLine)m_AxisConstlines[ nConstLine ];

                if( cLine.Style != ConstLineStyle.Line )
                    break;

                if( !IsValueInScale( cLine.m_dValue ) )
                    continue;

                scene.ActivateLineProperties( cLine.m_LineProps );

                RenderRadarLine( cLine.m_dValue, scene.Line );
            }
        }

        /// <summary>
        /// Iterates through the major/minor tick arrays and renders the tick at it's position.
        /// </summary>
        /// <param name="scene">Representation of the scene.</param>
        protected void RenderGridLines( SceneGL scene, bool bMajor )
        {
            if( m_RenderPass != RenderPass.Pass1 )
                return;

            ArrayList arrTicks = bMajor ? m_arrDisplayedMajorTicks : m_arrDisplayedMinorTicks;

            if( arrTicks.Count == 0 )
                return;

            scene.ActivateLineProperties( bMajor ? m_MajorLineProps : m_MinorLineProps );

            for( int i = 0; i < arrTicks.Count; i++ )
                RenderRadarLine( CommonFunctions.ToDouble( arrTicks[ i ] ), scene.Line );
        }

        /// <summary>
        /// Iterates through the major/minor tick arrays and renders the tick at it's position.
        /// </summary>
        /// <param name="scene">Representation of the scene.</param>
        protected void RenderGridLines2D( SceneGDI scene, bool bMajor )
        {
            ArrayList arrTicks = bMajor ? m_arrDisplayedMajorTicks : m_arrDisplayedMinorTicks;

            if( arrTicks.Count == 0 )
                return;

            scene.ActivateLineProperties( bMajor ? m_MajorLineProps : m_MinorLineProps, 0 );

            for( int i = 0; i < arrTicks.Count; i++ )
                RenderRadarLine2D( CommonFunctions.ToDouble( arrTicks[ i ] ), scene );
        }

        /// <summary>
        /// Iterates through the major tick array and renders the tick at it's position.
        /// </summary>
        /// <param name="scene">Representation of the scene.</param>
        override protected void RenderMajorTicks( SceneGL scene )
        {
            float fTicksOffset = m_AxisStyle == AxisStyle.Line ? 0 : m_fWidth / 2;

            Vector vecValue, vecInner, vecInnerExt, vecOuter, vecOuterExt;
            vecValue = new Vector();
            vecInner = new Vector();
            vecInnerExt = new Vector();
            vecOuter = new Vector();
            vecOuterExt = new Vector();
            
            vecInner.x = 0 + fTicksOffset;
            vecInnerExt.x = vecInner.x + m_fInnerTickLength;
            vecOuter.x = 0 - fTicksOffset;
            vecOuterExt.x = vecOuter.x - m_fOuterTickLength;

            if( m_InnerTickLineProps.CanRender() && m_fInnerTickLength > 0 )
            {
                scene.ActivateLineProperties( m_InnerTickLineProps );

                for( int i = 0; i < m_Scale.m_arrMajorTicks.Count; i++ )
                {
                    vecValue = GetValueVector( CommonFunctions.ToDouble( m_Scale.m_arrMajorTicks[ i ] ), 0 );
                    if( !IsCoordinateInRuler( vecValue.y ) )
                        continue;

                    vecInner.y = vecValue.y;
                    vecInnerExt.y = vecValue.y;

                    vecInner.z = vecValue.z - fTicksOffset;
                    vecInnerExt.z = vecValue.z - fTicksOffset;

                    scene.Line.v1 = vecInner;
                    scene.Line.v2 = vecInnerExt;
                    scene.Line.RenderBorderOverlap();
                }
            }

            if( m_OuterTickLineProps.CanRender() && m_fOuterTickLength > 0 )
            {
                scene.ActivateLineProperties( m_OuterTickLineProps );

                for( int i = 0; i < m_Scale.m_arrMajorTicks.Count; i++ )
                {
                    vecValue = GetValueVector( CommonFunctions.ToDouble( m_Scale.m_arrMajorTicks[ i ] ), 0 );
                    if( !IsCoordinateInRuler( vecValue.y ) )
                        continue;

                    vecOuter.y = vecValue.y;
                    vecOuterExt.y = vecValue.y;

                    vecOuter.z = vecValue.z - fTicksOffset;
                    vecOuterExt.z = vecValue.z - fTicksOffset;

                    scene.Line.v1 = vecOuter;
                    scene.Line.v2 = vecOuterExt;
                    scene.Line.RenderBorderOverlap();
                }
            }
        }

        /// <summary>
        /// Iterates through the major tick array and renders the tick at it's position.
        /// </summary>
        /// <param name="scene">Representation of the scene.</param>
        override internal void RenderMajorTicks2D( SceneGDI scene )
        {
            float fValueCoordinate, fTicksOffset = m_AxisStyle == AxisStyle.Line ? 0 : m_fWidth / 2;
            
            float fInnerX = m_CenterVector.x + fTicksOffset, fInnerXExt = fInnerX + m_fInnerTickLength;
            float fOuterX = m_CenterVector.x - fTicksOffset, fOuterXExt = fOuterX - m_fOuterTickLength;
            
            if( m_InnerTickLineProps.CanRender() && m_fInnerTickLength > 0.0f )
            {
                scene.ActivateLineProperties( m_InnerTickLineProps, 0 );
    
                fInnerX = scene.ModelScaleX( fInnerX );
                fInnerXExt = scene.ModelScaleX( fInnerXExt );
    
                for( int i = 0; i < m_Scale.m_arrMajorTicks.Count; i++ )
                {
                    fValueCoordinate = GetValueCoordinate( CommonFunctions.ToDouble( m_Scale.m_arrMajorTicks[ i ] ) );
                    if( !IsCoordinateInRuler( fValueCoordinate ) )
                        continue;
    
                    fValueCoordinate = scene.ModelScaleY( fValueCoordinate );
    
                    scene.Line.v1.X = fInnerX;
                    scene.Line.v1.Y = fValueCoordinate;
                    scene.Line.v2.X = fInnerXExt;
                    scene.Line.v2.Y = fValueCoordinate;
                    scene.Line.Render();
                }
            }
    
            if( this.m_OuterTickLineProps.CanRender() && m_fOuterTickLength > 0.0f )
            {
                scene.ActivateLineProperties( m_OuterTickLineProps, 0 );
    
                fOuterX = scene.ModelScaleX( fOuterX );
                fOuterXExt = scene.ModelScaleX( fOuterXExt );
    
                for( int i = 0; i < m_Scale.m_arrMajorTicks.Count; i++ )
                {
                    fValueCoordinate = GetValueCoordinate( CommonFunctions.ToDouble( m_Scale.m_arrMajorTicks[ i ] ) );
                    if( !IsCoordinateInRuler( fValueCoordinate ) )
                        continue;
    
                    fValueCoordinate = scene.ModelScaleY( fValueCoordinate );
    
                    scene.Line.v1.X = fOuterX;
                    scene.Line.v1.Y = fValueCoordinate;
                    scene.Line.v2.X = fOuterXExt;
                    scene.Line.v2.Y = fValueCoordinate;
                    scene.Line.Render();
                }
            }
        }

        /// <summary>
        /// Iterates through the minor tick array and renders the tick at it's position.
        /// </summary>
        /// <param name="scene">Representation of the scene.</param>
        override protected void RenderMinorTicks( SceneGL scene )
        {
            if( !CanRenderMinorTicks() )
                return;

            float fTicksOffset = m_AxisStyle == AxisStyle.Line ? 0 : m_fWidth / 2;
            
            Vector vecValue, vecInner, vecOuter;
            vecValue = new Vector();
            vecInner = new Vector();
            vecOuter = new Vector();

            vecInner.x = 0 - fTicksOffset;
            vecOuter.x = vecInner.x - m_fMinorTickLength;

            scene.ActivateLineProperties( m_MinorTickLineProps );

            for( int i = 0; i < m_Scale.m_arrMinorTicks.Count; i++ )
            {
                vecValue = GetValueVector( CommonFunctions.ToDouble( m_Scale.m_arrMinorTicks[ i ] ), 0 );
                if( !IsCoordinateInRuler( vecValue.y ) )
                    continue;

                vecInner.y = vecValue.y;
                vecOuter.y = vecValue.y;

                vecInner.z = vecValue.z - fTicksOffset;
                vecOuter.z = vecValue.z - fTicksOffset;

                scene.Line.v1 = vecInner;
                scene.Line.v2 = vecOuter;
                scene.Line.RenderBorderOverlap();
            }
        }

        /// <summary>
        /// Iterates through the minor tick array and renders the tick at it's position.
        /// </summary>
        /// <param name="scene">Representation of the scene.</param>
        override internal void RenderMinorTicks2D( SceneGDI scene )
        {
            if( !CanRenderMinorTicks() )
                return;

            float fValueCoordinate, fTicksOffset = m_AxisStyle == AxisStyle.Line ? 0 : m_fWidth / 2;
            
            float fInnerX = m_CenterVector.x - fTicksOffset, fOuterX = fInnerX - m_fMinorTickLength;

            fInnerX = scene.ModelScaleX( fInnerX );
            fOuterX = scene.ModelScaleX( fOuterX );

            scene.ActivateLineProperties( m_MinorTickLineProps, 0 );

            for( int i = 0; i < m_Scale.m_arrMinorTicks.Count; i++ )
            {
                fValueCoordinate = GetValueCoordinate( CommonFunctions.ToDouble( m_Scale.m_arrMinorTicks[ i ] ) );
                if( !IsCoordinateInRuler( fValueCoordinate ) )
                    continue;

                fValueCoordinate = scene.ModelScaleY( fValueCoordinate );

                scene.Line.v1.X = fInnerX;
                scene.Line.v1.Y = fValueCoordinate;
                scene.Line.v2.X = fOuterX;
                scene.Line.v2.Y = fValueCoordinate;
                scene.Line.Render();
            }
        }

        /// <summary>
        /// Renders the horizontal line representing given value on the vertical axis.
        /// </summary>
        /// <param name="dValue">Value.</param>
        /// <param name="line">Line primitive to use for rendering.</param>
        protected void RenderRadarLine( double dValue, GLLine line )
        {
            for( int nCat = 1; nCat < m_nCategoryCount; nCat++ )
            {
                line.v1 = GetValueVector( dValue, nCat - 1 );
                line.v2 = GetValueVector( dValue, nCat );
                line.RenderBorder();
            }
            
            line.v1 = GetValueVector( dValue, 0 );
            line.v2 = GetValueVector( dValue, m_nCategoryCount - 1 );
            line.RenderBorder();
        }

        /// <summary>
        /// Renders the 2D horizontal line representing given value on the vertical axis.
        /// </summary>
        /// <param name="dValue">Value.</param>
        /// <param name="scene">Scene on which to render.</param>
        protected void RenderRadarLine2D( double dValue, SceneGDI scene )
        {
            Vector vec;

            for( int nCat = 1; nCat < m_nCategoryCount; nCat++ )
            {
                vec = GetValueVector( dValue, nCat - 1 );
                scene.Line.v1 = scene.ModelScale( vec.x, vec.y );
                vec = GetValueVector( dValue, nCat );
                scene.Line.v2 = scene.ModelScale( vec.x, vec.y );
                scene.Line.Render();
            }
            
            vec = GetValueVector( dValue, 0 );
            scene.Line.v1 = scene.ModelScale( vec.x, vec.y );
            vec = GetValueVector( dValue, m_nCategoryCount - 1 );
            scene.Line.v2 = scene.ModelScale( vec.x, vec.y );
            scene.Line.Render();
        }

        /// <summary>
        /// Renders the radial lines. Works for horizontal axis only.
        /// </summary>
        /// <param name="scene">Represents the current scene.</param>
        protected void RenderRadialLines( SceneGL scene )
        {
            if( m_RenderPass != RenderPass.Pass1 )
                return;

            scene.ActivateLineProperties( m_Border );

            scene.Line.v1.SetXYZ( 0, 0, m_fCenterElevation );
            for( int nCat = 0; nCat < m_nCategoryCount; nCat++ )
            {
                scene.Line.v2 = GetRadianEndVector( nCat, 0.0f );
                scene.Line.RenderBorder();
            }

            return;
        }

        /// <summary>
        /// Renders the radial labels. Works for horizontal axis only.
        /// </summary>
        /// <param name="scene">Represents the current scene.</param>
        protected void RenderRadialTexts( SceneGL scene )
        {
            if( m_RenderPass != RenderPass.Pass4 )
                return;

            Vector vecOrigin = new Vector();
            String s = "";
            for( int nCat = 0; nCat < m_nCategoryCount; nCat++ )
            {
                if( m_bAutoCategoryLabels )
                    s = string.Format("{0}", nCat + 1);
                else if( m_arrCategoryLabels.Count > 0 )
                    s = (string)m_arrCategoryLabels[ nCat % m_arrCategoryLabels.Count ];

                vecOrigin = GetRadianEndVector( nCat, m_fLabelsDetachment );
                
                HorzAlign savedHAlign = m_LabelsText.HorzAlign;

                m_LabelsText.HorzAlign = GetDataLabelHorzAlign( nCat );
                
                m_LabelsText.Render(
                    scene,
                    m_Chart.m_View,
                    vecOrigin,
                    s );

                m_LabelsText.HorzAlign = savedHAlign;
            }

            return;
        }

        /// <summary>
        /// Renders the radial labels. Works for horizontal axis only.
        /// </summary>
        /// <param name="scene">Represents the current scene.</param>
        protected void RenderRadialTexts2D( SceneGDI scene )
        {
            ViewBase view = m_Chart.m_View;

            Vector vecOrigin = new Vector();
            String sText = "";

            for( int nCat = 0; nCat < m_nCategoryCount; nCat++ )
            {
                if( m_bAutoCategoryLabels )
                    sText = string.Format("{0}", nCat + 1);
                else if( m_arrCategoryLabels.Count > 0 )
                    sText = (string)m_arrCategoryLabels[ nCat % m_arrCategoryLabels.Count ];
    
                vecOrigin = GetRadianEndVector( nCat, m_fLabelsDetachment );
                
                HorzAlign savedHAlign = m_LabelsText.HorzAlign;

                m_LabelsText.HorzAlign = GetDataLabelHorzAlign( nCat );
                
                m_LabelsText.Render2D(
                    scene,
                    view.Project( vecOrigin.x, vecOrigin.y ),
                    sText );

                m_LabelsText.HorzAlign = savedHAlign;
            }

            return;
        }

        /// <summary>
        /// Gets or sets a value indicating whetehr the radar axis should automatically use default labels if there isn't
        /// enough custom labels. Default value is false.
        /// </summary>
        [DescriptionAttribute( "Controls whether the radar axis will use automatic or user defined labels" )]
        [CategoryAttribute( "Radar Axis Specific" )]
        [DefaultValueAttribute(false)]
        public bool AutoRadarLabels
        {
            get
            {
                return m_bAutoCategoryLabels;
            }
            set
            {
                m_bAutoCategoryLabels = value;
            }
        }

        /// <summary>
        /// Gets the collection of radial labels.
        /// </summary>
        [DescriptionAttribute( "Gives you access to the radar labels" )]
        [CategoryAttribute( "Radar Axis Specific" )]
        public TypedArrayList RadarLabels
        {
            get
            {
                return m_arrCategoryLabels;
            }
            set
            {
                m_arrCategoryLabels = value;
            }
        }

        [DescriptionAttribute( "Controls the datachment of category labels" )]
        [CategoryAttribute( "Radar Axis Specific" )]
        [DefaultValueAttribute(5.0f)]
        public float RadarLabelsDetachment
        {
            get
            {
                return m_fLabelsDetachment;
            }
            set
            {
                m_fLabelsDetachment = value;
            }
        }

        /// <summary>
        /// Gets an access chart text object for radial labels. Range values are not used.
        /// </summary>
        [DescriptionAttribute( "Gives you access to the ChartText object controlling the appearance of the radar category texts" )]
        [CategoryAttribute( "Radar Axis Specific" )]
        public ChartText RadarLabelsText
        {
            get
            {
                return m_LabelsText;
            }
            set
            {
                m_LabelsText = value;
            }
        }
    }

    /// <summary>
    /// Implements a single Radar Point.
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    internal class RadarDataPoint : DataPoint
    {
        [NonSerialized]
        internal RadarSeries m_RadarSeries;

        #region Methods

        /// <summary>
        /// Calculates the position of this data point on the chart.
        /// </summary>
        override public void Calculate()
        {
            m_dCurValue = CommonFunctions.ToDouble( m_Values.GetValueForIndex( m_nIndex ) );
            Vector vecPos = ((RadarAxis)m_RadarSeries.m_Chart.Axes.GetAxis( (int)StandardAxis.Radar )).GetValueVector( m_dCurValue, m_nIndex );
            m_fXBegin = vecPos.x;
            m_fXEnd = vecPos.x;
            m_fYBegin = vecPos.y;
            m_fYEnd = vecPos.y;

            float zOffset = m_RadarSeries.GetRadarSeriesZOffset();
            m_fZBegin = vecPos.z + zOffset;
            m_fZEnd = vecPos.z + zOffset;

            DetermineInteractivity();
        }

        /// <summary>
        /// Returns false, if the data label can't be rendered.
        /// </summary>
        override internal bool CanRenderDataLabel()
        {
            return true;
        }

        /// <summary>
        /// Overrides datapoint's DetermineFillAppearance to include dynamic fill specific for the radar series.
        /// </summary>
        override public void DetermineFillAppearance()
        {
            if( m_RadarSeries.m_Appearance.m_FillMode == AppearanceFillMode.Series )
                m_FillEffect = m_RadarSeries.m_RadarFillEffect;
            else
                base.DetermineFillAppearance();
        }

        /// <summary>
        /// Overrides data point's DetermineLineAppearance to include dynamic line appearance specific for the radar series.
        /// </summary>
        override public void DetermineLineAppearance()
        {
            if( m_RadarSeries.m_Appearance.m_LineMode == AppearanceLineMode.Series )
                m_LineProps = m_RadarSeries.m_RadarBorder;
            else
                base.DetermineLineAppearance();
        }

        /// <summary>
        /// Updates the specific backpointers and all objects that are relying on it.
        /// </summary>
        /// <param name="parent">IRebindableParent object representing the parent.</param>
        [EditorBrowsable( EditorBrowsableState.Never )]
        override public void UpdateBackpointers( IRebindableParent parent )
        {
            base.UpdateBackpointers( parent );

            m_RadarSeries = (RadarSeries)m_Series;
        }

        #endregion	// Methods
    }
}
