/*
 * Turns a value series into pie, torus or smooth-edged pie segments, with a parallel Detachments
 * series giving each slice's offset. The AddPie overloads append to Values, Detachments and Labels
 * together, and can also append a per-pie fill effect and border to the appearance lists. Before
 * each 3D or 2D render pass, BeforeRender or BeforeRender2D sets the shared radius, depth,
 * absolute-value total and maximum spider detachment. The 3D path also picks the cached segment
 * primitive that RenderDataPoint later draws. Per-point drawing and the label and arrow methods
 * read the current PieDataPoint's angles, center and text points, so they depend on that earlier
 * setup.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Xceed.Chart.GraphicsGL;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Graphics2D.Shapes;

using Xceed.Chart.Utilities;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Core
{
   /// <summary>
   /// The PieSeries class is used to visualize and modify pies.
   /// The values in the value series determine the individual pie segments' sizes.
   /// </summary>
   [ClassInterface( ClassInterfaceType.AutoDual )]
   [Serializable]
   public class PieSeries : Series
   {
      /// <summary>
      /// Largest horizontal detachment over all categories, recomputed before each render; it stays
      /// 0 unless the label mode is Spider.
      /// </summary>
      [NonSerialized]
      internal double m_dMaxXDetachment;
      /// <summary>
      /// Half the chart depth, set in BeforeRender and BeforeRender2D; used as the pie depth and as
      /// a bound on the torus tube radius.
      /// </summary>
      [NonSerialized]
      internal float m_fDepth;
      /// <summary>
      /// Half the chart width, set before each render; it is the outer radius of every segment.
      /// </summary>
      [NonSerialized]
      internal float m_fRadius;

      internal bool            m_bClockwiseDirection = false;
      /// <summary>
      /// Holds one detachment per value; only the AddPie overloads and SetDataSeries fill or
      /// replace it.
      /// </summary>
      internal DataSeries      m_Detachments = new DataSeries( DataSeriesType.Double, "Pie Detachments", DataSeriesMask.PieDetachments );
      internal PieLabelMode    m_LabelMode = PieLabelMode.Rim;
      /// <summary>
      /// Kept in 0..360 by the BeginAngle setter.
      /// </summary>
      internal int             m_nBeginAngle = 0;
      /// <summary>
      /// Kept in 0..50 by the PieEdgePercent setter; only the SmoothEdgePie style reads it.
      /// </summary>
      internal int             m_nPieEdgePercent = 25;
      /// <summary>
      /// Kept in 0..360 by the TotalAngle setter.
      /// </summary>
      internal int             m_nTotalAngle = 360;
      internal LineProperties  m_PieBorder;
      internal FillEffect      m_PieFillEffect = new FillEffect();
      internal PieStyle        m_PieStyle = PieStyle.Pie;

      /// <summary>
      /// PieSeries constructor.
      /// </summary>
      [EditorBrowsable( EditorBrowsableState.Never )]
      public PieSeries()
      {
         // Series-wide fill and border; PopulateLegendSeries puts both on the legend mark.
         m_PieFillEffect.SetSolidColor( Color.Red );
         m_PieBorder = new LineProperties();
      }

      /// <summary>
      /// Adds a pie to the PieSeries.
      /// </summary>
      public void AddPie( double value, double detachment )
      {
         // Value and detachment are appended together, so the same index selects both.
         m_Values.Add( value );
         m_Detachments.Add( detachment );
      }

      /// <summary>
      /// Adds a pie to the PieSeries.
      /// </summary>
      public void AddPie( double value, double detachment, string label )
      {
         m_Values.Add( value );
         m_Detachments.Add( detachment );
         // The label joins the label series at the same index as its value.
         m_Labels.Add( label );
      }

      /// <summary>
      /// Adds a pie to the PieSeries.
      /// </summary>
      public void AddPie( double value, double detachment, string label, FillEffect pieFE )
      {
         m_Values.Add( value );
         m_Detachments.Add( detachment );
         m_Labels.Add( label );

         // The pieFE is added at the end of the fill effects.
         // Pie Appearance is therefore of the form [Legend Fill Effect][Pie Fill Effect 1][Pie Fill Effect 2]...
         if( pieFE != null)
         {
            // The fill effect is bound to this series' chart control before it joins the
            // appearance list.
            pieFE.UpdateBackpointers( m_ChartControl );
            m_Appearance.m_FillEffects.Add( pieFE );
         }
      }

      /// <summary>
      /// Adds a pie to the PieSeries.
      /// </summary>
      public void AddPie( double value, double detachment, string label, FillEffect pieFE, LineProperties pieBorder )
      {
         m_Values.Add( value );
         m_Detachments.Add( detachment );
         m_Labels.Add( label );

         // The pieFE is added at the end of the fill effects.
         // Pie Appearance is therefore of the form [Legend Fill Effect][Pie Fill Effect 1][Pie Fill Effect 2]...
         if( pieFE != null )
         {
            pieFE.UpdateBackpointers( m_ChartControl );
            m_Appearance.m_FillEffects.Add( pieFE );
         }

         // A null border adds nothing; otherwise it is appended to the per-pie line properties.
         if( pieBorder != null )
         {
            m_Appearance.m_LineProperties.Add( pieBorder );
         }
      }

      /// <summary>
      /// Returns false when there is nothing to draw, either no values or values whose absolute sum
      /// is zero. Otherwise it fills the shared geometry and picks the segment primitive. The base
      /// setup runs first.
      /// </summary>
      internal override bool BeforeRender( SceneGL scene )
      {
         base.BeforeRender( scene );

         if( m_Values.Count == 0 )
            return false;

         // Radius and depth are half the chart extents; for example, width 100 and depth 40 give
         // radius 50 and depth 20.
         m_fRadius = m_Chart.Width / 2.0f;
         m_fDepth = m_Chart.Depth / 2.0f;

         DataSeriesSubset dss = new DataSeriesSubset();
         // The subset spans every index; the count check above keeps the range from being 0..-1.
         dss.AddRange( 0, m_Values.Count - 1 );

         // Sums absolute values, so negative values still take space: values 3, -1, 6 give a total
         // of 10. All-zero values give 0, and the series is skipped.
         m_dTotal = (double)m_Values.Evaluate( "ABSSUM", dss );

         if( m_dTotal == 0.0 )
            return false;

         // Runs after radius, depth and total are set, because it calculates each data point.
         CalculateMaxXDetachment();

         // Stores the primitive that RenderDataPoint later draws through scene.m_CacheSegmentPrim.
         // A style outside these three leaves the previous cache in place.
         switch( m_PieStyle )
         {
            case PieStyle.Pie:
               scene.Pie.m_fRadius = m_fRadius;
               scene.Pie.m_fDepth = m_fDepth;
               scene.m_CacheSegmentPrim = ( scene.Pie );
               break;
            case PieStyle.Torus:
               // With radius 50 and depth 20, the tube radius is 10 and the ring radius is 40, so
               // the outer edge reaches 50.
               scene.TorusSegment.m_fRadius1 = GetTorusRadius1();
               scene.TorusSegment.m_fRadius2 = GetTorusRadius2();
               scene.m_CacheSegmentPrim = ( scene.TorusSegment );
               break;
            case PieStyle.SmoothEdgePie:
               scene.SmoothEdgePie.m_fRadius = m_fRadius;
               scene.SmoothEdgePie.m_fDepth = m_fDepth;
               scene.SmoothEdgePie.EdgePercent = m_nPieEdgePercent;
               scene.m_CacheSegmentPrim = ( scene.SmoothEdgePie );
               break;
         }

         return true;
      }

      /// <summary>
      /// Same checks and shared geometry as the 3D path, but with no base call and no primitive
      /// choice; RenderDataPoint2D picks the shape for each point.
      /// </summary>
      internal override bool BeforeRender2D( SceneGDI scene )
      {
         if( m_Values.Count == 0 )
            return false;

         m_fRadius = m_Chart.Width / 2.0f;
         m_fDepth = m_Chart.Depth / 2.0f;

         DataSeriesSubset dss = new DataSeriesSubset();
         dss.AddRange( 0, m_Values.Count - 1 );

         m_dTotal = (double)m_Values.Evaluate( "ABSSUM", dss );

         if( m_dTotal == 0.0 )
            return false;

         CalculateMaxXDetachment();

         return true;
      }

      /// <summary>
      /// Only Spider mode needs the maximum. It walks every category through the shared
      /// m_CurDataPoint and keeps the largest horizontal detachment.
      /// </summary>
      internal void CalculateMaxXDetachment()
      {
         m_dMaxXDetachment = 0;

         if( m_LabelMode == PieLabelMode.Spider )
         {
            int nCategoriesCount = GetCategoriesCount();
            for( int index = 0; index < nCategoriesCount; index++ )
            {
               // This reuses the series' current data point, so its index is left at the last
               // category afterwards.
               m_CurDataPoint.m_nIndex = index;
               m_CurDataPoint.Calculate();
               double dXDetachment = ((PieDataPoint)m_CurDataPoint).GetDetachmentAbsX();
               if( dXDetachment > m_dMaxXDetachment )
                  m_dMaxXDetachment = dXDetachment;
            }
         }
      }

      /// <summary>
      /// Takes angles in degrees and returns them in degrees. It changes them only when the X and Y
      /// model scales differ.
      /// </summary>
      private void CalculateViewAngles2D( SceneGDI scene, ref float fBeginAngle, ref float fEndAngle )
      {
         // We had to scale the angles here. The way GDI draws it's pie segments, 
         // It aligns its bounding box to the angles specified instead of the opposite
         // like OpenGL. To compensate for a skewed GDI image, we have to cast rays
         // with the angles specified (not scaled) and see where the are casted on the 
         // ellipse used and then reevaluate the angles.
         if( scene.m_fModelScaleX != scene.m_fModelScaleY )
         {
            float fUnscaledBeginAngle = CommonFunctions.Degree2Rad( fBeginAngle );
            // Worked example: with scale X = 2, scale Y = 1 and a 45° angle, the ray point
            // (0.707r, 0.707r) becomes (1.414r, 0.707r), and atan2 gives about 26.57°.
            float fScaledBeginX_Radius = scene.m_fModelScaleX * ( m_fRadius * (float)Math.Cos( fUnscaledBeginAngle ) );
            float fScaledBeginY_Radius = scene.m_fModelScaleY * ( m_fRadius * (float)Math.Sin( fUnscaledBeginAngle ) );
            fBeginAngle = (float)Math.Atan2( fScaledBeginY_Radius, fScaledBeginX_Radius );

            float fUnscaledEndAngle = CommonFunctions.Degree2Rad( fEndAngle );
            float fScaledEndX_Radius = scene.m_fModelScaleX * ( m_fRadius * (float)Math.Cos( fUnscaledEndAngle ) );
            float fScaledEndY_Radius = scene.m_fModelScaleY * ( m_fRadius * (float)Math.Sin( fUnscaledEndAngle ) );
            fEndAngle = (float)Math.Atan2( fScaledEndY_Radius, fScaledEndX_Radius );

            // Atan2 returns values in -π..π, so an end angle past 180° can come back smaller than
            // the begin angle. Adding 2π keeps the sweep positive: 170° and 190° come back as 170°
            // and -170°, and the end becomes 190°.
            if( fEndAngle < fBeginAngle )
               fEndAngle += 6.2831853071f;

            fBeginAngle = CommonFunctions.Rad2Degree( fBeginAngle );
            fEndAngle = CommonFunctions.Rad2Degree( fEndAngle );
         }
      }

      /// <summary>
      /// This method is called upon unserialization.
      /// </summary>
      [EditorBrowsable( EditorBrowsableState.Never )]
      public override void CreateNonSerializedObjects()
      {
         // The PieDataPoint is created only if missing, so the casts in the rendering methods find
         // the right type after deserialization.
         base.CreateNonSerializedObjects();

         if( m_CurDataPoint == null )
            m_CurDataPoint = new PieDataPoint();
      }

      /// <summary>
      /// Center labels are centered. Otherwise, a middle angle in (90, 270] right-aligns the text
      /// so it extends away from the left half of the pie: 180 gives Right, 90 gives Left, 270
      /// gives Right.
      /// </summary>
      internal HorzAlign GetDataLabelHorzAlign( PieDataPoint data )
      {
         switch( m_LabelMode )
         {
            case PieLabelMode.Center:
               return HorzAlign.Middle;
            default:
               if( ( data.m_fMiddleAngle > 90 ) && ( data.m_fMiddleAngle <= 270 ) )
                  return HorzAlign.Right;
               return HorzAlign.Left;
         };
      }

      ///<summary>
      /// Returns all the DataSeries of the SeriesCollection that are used by this Series plus the specified Series in parameters.
      ///</summary>
      public override DataSeriesCollection GetDataSeries( DataSeriesMask included, DataSeriesMask excluded, bool forceAlign )
      {
         DataSeriesCollection DataSeriesCol = base.GetDataSeries( included, excluded, forceAlign );

         // Detachments join the collection only when the include and exclude masks allow
         // PieDetachments.
         if( IsDataSeriesIncluded( included, excluded, DataSeriesMask.PieDetachments ) )
            DataSeriesCol.Add( Detachments );

         // Alignment happens only when the collection is out of alignment and the caller forces
         // it.
         if( ! DataSeriesCol.IsAligned())
         {
            if( forceAlign )
               DataSeriesCol.Align();
         }
         return DataSeriesCol;
      }

      internal override string GetFormattedString( int index, string sFormatString )
      {
         // A null format yields an empty string, which makes the label renderers skip the label.
         if( sFormatString == null )
            return "";
 
         string sNewFormatString = sFormatString;

         // Detachment Formatting
			ReplaceFormatCommandSeries( "<detachment>", Detachments, index, ref sNewFormatString );

         // The <detachment> token is replaced with this index's detachment before the base
         // formatter handles the remaining tokens.
         return base.GetFormattedString( index, sNewFormatString );
      }

      internal override LegendMarkShape GetLegendMarkShape()
      {
         return LegendMarkShape.Rectangle;
      }

      internal override SeriesTolerance GetSeriesTolerance()
      {
         return SeriesTolerance.None;
      }

      internal override SeriesType GetSeriesType()
      {
         return SeriesType.Pie;
      }

      internal override string GetSeriesTypeStr()
      {
         return "Pie";
      }

      internal float GetTorusRadius1()
      {
         // Ring radius is the outer radius minus the tube radius, so the torus fits inside
         // m_fRadius.
         return m_fRadius - GetTorusRadius2();
      }

      internal float GetTorusRadius2()
      {
         // Tube radius is half the smaller of radius and depth.
         return ( m_fRadius < m_fDepth ? m_fRadius / 2.0f : m_fDepth / 2.0f );
      }

      internal override void PopulateLegendSeries()
      {
         // The legend shows the series-wide border and fill, not any per-pie appearance.
         LegendDataItem item = new LegendDataItem( m_sName, GetLegendMarkShape(), m_PieBorder, m_PieFillEffect );
         m_Chart.m_Legend.Data.Items.AddEx( item );
      }

      // Note : dataPoint's [RGB]DataPoint Values, nIndex and fBeginAngle are already set for this step

      // EXTENDIBILITY : oTextView
      internal override void RenderDataLabel( SceneGL scene, DataPoint dataPoint )
      {
         // Labels are drawn only at indices the data label settings allow. Calculate refreshes the
         // point's geometry before the text point is read.
         if( m_DataLabels.MustDrawAtIndex( dataPoint.m_nIndex ) == true )
         {
            dataPoint.Calculate();
            string sLabel = GetFormattedString( dataPoint.m_nIndex, m_DataLabels.m_sFormat );

            // No data label to display
            if( sLabel.Length == 0 )
               return;

            PieDataPoint pdataPoint = (PieDataPoint)dataPoint;

            // The shared text alignment is overridden for this label and restored afterwards, so
            // other labels see the original setting.
            HorzAlign oldTextAlign = m_DataLabels.m_Text.HorzAlign;
            m_DataLabels.m_Text.HorzAlign = GetDataLabelHorzAlign( pdataPoint );

            m_DataLabels.m_Text.Render( scene, m_Chart.m_View, pdataPoint.GetTextPoint(), sLabel );

            m_DataLabels.m_Text.HorzAlign = oldTextAlign;
         }
      }

      internal override void RenderDataLabel2D( SceneGDI scene, DataPoint dataPoint )
      {
         if( m_DataLabels.MustDrawAtIndex( dataPoint.m_nIndex ) == true )
         {
            dataPoint.Calculate();
            string sLabel = GetFormattedString( dataPoint.m_nIndex, m_DataLabels.m_sFormat );

            // No data label to display
            if( sLabel.Length == 0 )
               return;

            PieDataPoint pdataPoint = (PieDataPoint)dataPoint;

            HorzAlign oldTextAlign = m_DataLabels.m_Text.HorzAlign;

            // Only x and y of the 3D text point are projected through the view for GDI output.
            Vector vec = pdataPoint.GetTextPoint();
            m_DataLabels.m_Text.HorzAlign = GetDataLabelHorzAlign( pdataPoint );

            m_DataLabels.m_Text.Render2D( scene, m_Chart.m_View.Project( vec.x, vec.y ), sLabel );

            m_DataLabels.m_Text.HorzAlign = oldTextAlign;
         }
      }

      // EXTENDIBILITY : oTextView
      internal override void RenderDataLabelArrow( SceneGL scene, DataPoint dataPoint )
      {
         // Rim draws the arrow, then a segment from the text point to the arrow end, since v2 is
         // kept. Spider draws the arrow, then spider point to arrow end, then spider point to
         // text. Other modes draw no arrow.
         PieDataPoint pdataPoint = (PieDataPoint)dataPoint;

         switch( m_LabelMode )
         {
            case PieLabelMode.Rim:
            {
               scene.ActivateLineProperties( m_DataLabels.m_ArrowLine );
               scene.Line.v1 = pdataPoint.GetArrowBeginPoint();
               scene.Line.v2 = pdataPoint.GetArrowEndPoint();
               scene.Line.RenderBorder();

               scene.Line.v1 = pdataPoint.GetTextPoint();
               scene.Line.RenderBorder();

               break;
            }

            case PieLabelMode.Spider:
            {
               scene.ActivateLineProperties( m_DataLabels.m_ArrowLine );
               scene.Line.v1 = pdataPoint.GetArrowBeginPoint();
               scene.Line.v2 = pdataPoint.GetArrowEndPoint();
               scene.Line.RenderBorder();

               scene.Line.v1 = pdataPoint.GetSpiderPoint();
               scene.Line.RenderBorder();

               scene.Line.v2 = pdataPoint.GetTextPoint();
               scene.Line.RenderBorder();

               break;
            }
         }
      }

      internal override void RenderDataLabelArrow2D( SceneGDI scene, DataPoint dataPoint )
      {
         PieDataPoint pdataPoint = (PieDataPoint)dataPoint;

         switch( m_LabelMode )
         {
            case PieLabelMode.Rim:
            {
               // Same segments as the 3D arrow, with each point first converted by the scene's
               // model scale.
               scene.ActivateLineProperties( m_DataLabels.m_ArrowLine, 0 );
               scene.Line.v1 = scene.ModelScale( pdataPoint.GetArrowBeginPoint() );
               scene.Line.v2 = scene.ModelScale( pdataPoint.GetArrowEndPoint() );
               scene.Line.Render();

               scene.Line.v1 = scene.ModelScale( pdataPoint.GetTextPoint() );
               scene.Line.Render();

               break;
            }

            case PieLabelMode.Spider:
            {
               scene.ActivateLineProperties( m_DataLabels.m_ArrowLine, 0 );
               scene.Line.v1 = scene.ModelScale( pdataPoint.GetArrowBeginPoint() );
               scene.Line.v2 = scene.ModelScale( pdataPoint.GetArrowEndPoint() );
               scene.Line.Render();

               scene.Line.v1 = scene.ModelScale( pdataPoint.GetSpiderPoint() );
               scene.Line.Render();

               scene.Line.v2 = scene.ModelScale( pdataPoint.GetTextPoint() );
               scene.Line.Render();

               break;
            }
         }
      }

      /// <summary>
      /// Relies on BeforeRender having set m_CacheSegmentPrim. The point's angles, held in degrees,
      /// are converted to radians here.
      /// </summary>
      internal override void RenderDataPoint( SceneGL scene )
      {
         PieDataPoint pdataPoint = (PieDataPoint) m_CurDataPoint;
         scene.m_CacheSegmentPrim.Center = pdataPoint.m_vecCenter;
         scene.m_CacheSegmentPrim.SetAngles( (float)( pdataPoint.m_fBeginAngle * Math.PI / 180.0 ),
                                             (float)( pdataPoint.m_fEndAngle * Math.PI / 180.0 ) );

         // A plain pie is drawn with its fill and border in one call on every pass.
         if( m_PieStyle == PieStyle.Pie )
         {
            scene.RenderPrimitive( scene.m_CacheSegmentPrim, m_CurDataPoint.m_FillEffect, m_CurDataPoint.m_LineProps );
            return;
         }

         // Torus and smooth-edge segments are drawn only in the opaque and shadow passes, with the
         // fill effect and no border.
         switch( m_RenderPass )
         {
            case RenderPass.Opaque:
            case RenderPass.Shadow:
            {
               scene.ActivateFillEffect( m_CurDataPoint.m_FillEffect );
               // Torus & SmoothEdgePie fills, inverted normals
               scene.PolygonOffsetNF( 0, 0 );
               scene.m_CacheSegmentPrim.Render();
               break;
            }
         }
      }

      /// <summary>
      /// SmoothEdgePie draws as a flat pie in GDI, and Torus draws as a ring segment; any other
      /// style draws nothing.
      /// </summary>
      internal override void RenderDataPoint2D( SceneGDI scene, RenderPass rp )
      {
         ShapeBase shape = null;
         PieDataPoint pdataPoint = (PieDataPoint)m_CurDataPoint;

         switch( m_PieStyle )
         {
            case PieStyle.Pie:
            case PieStyle.SmoothEdgePie:
            {
               // Angles are negated and swapped so the begin angle stays below the end angle: a
               // 30°..90° slice becomes -90°..-30°.
               float fBeginAngle = -pdataPoint.m_fEndAngle;
               float fEndAngle = -pdataPoint.m_fBeginAngle;
               CalculateViewAngles2D( scene, ref fBeginAngle, ref fEndAngle );

               scene.Pie.SetAngles( fBeginAngle, fEndAngle );
               shape = scene.Pie;

               break;
            }

            case PieStyle.Torus:
            {
               float fRadius = GetTorusRadius2();
               // The ring's inner radii equal the torus tube radius converted by the scene's model
               // scale, so the hole matches GetTorusRadius2.
               SizeF innerRadius = scene.ModelScaleSizeNR( fRadius, fRadius );
               scene.RingSegment.m_fInnerRadiusX = innerRadius.Width;
               scene.RingSegment.m_fInnerRadiusY = innerRadius.Height;

               float fBeginAngle = -pdataPoint.m_fEndAngle;
               float fEndAngle = -pdataPoint.m_fBeginAngle;
               CalculateViewAngles2D( scene, ref fBeginAngle, ref fEndAngle );

               scene.RingSegment.SetAngles( fBeginAngle, fEndAngle );
               shape = scene.RingSegment;

               break;
            }

            default:
               return;
         }

         // The bounding square has its corner at (center.x - r, center.y + r) in model space and a
         // side of 2r in each direction, converted by the scene's model scale.
         float fx = scene.ModelScaleXNR( pdataPoint.m_vecCenter.x - m_fRadius );
         float fy = scene.ModelScaleYNR( pdataPoint.m_vecCenter.y + m_fRadius );
         SizeF size = scene.ModelScaleSizeNR( m_fRadius * 2, m_fRadius * 2 );
         shape.m_Rect.X = fx;
         shape.m_Rect.Y = fy;
         shape.m_Rect.Width = size.Width;
         shape.m_Rect.Height = size.Height;


         // The shadow pass draws only the shadow, without activating fill or border.
         if( rp == RenderPass.Shadow )
         {
            shape.RenderShadow();
            return;
         }

         scene.ActivateFillEffect( m_CurDataPoint.m_FillEffect );
         // Fill and border come from the current data point, so per-pie appearance applies here.
         scene.ActivateLineProperties( m_CurDataPoint.m_LineProps, 0 );
         shape.Render();
      }

      internal override void SetDataSeries( DataSeriesCollection col )
      {
         base.SetDataSeries( col );

         // Takes the series marked PieDetachments; if several match, the last one wins.
         foreach( DataSeries ds in col )
         {
            if( ds.m_DataSeriesMask == DataSeriesMask.PieDetachments )
               Detachments = ds;
         }
      }

      ///<summary>
      /// Controls the begin angle of the pie segments.
      ///</summary>
      [CategoryAttribute( "Options" ), DefaultValueAttribute( 0 ), DescriptionAttribute( "Controls the begin angle of the pie segments." )]
      public int BeginAngle
      {
         get { return m_nBeginAngle; }
         set
         {
            int value1 = value;
            // ClampValueInt keeps the begin angle within 0..360 before it is stored.
            CommonFunctions.ClampValueInt( 0, 360, ref value1 );
            m_nBeginAngle = value1;
         }
      }

      ///<summary>
      /// Controls the direction in which pie segments expand.
      ///</summary>
      [CategoryAttribute( "Options" ), DefaultValueAttribute( false ), DescriptionAttribute( "Controls the direction in which pie segments expand." )]
      public bool ClockwiseDirection
      {
         get { return m_bClockwiseDirection; }
         set { m_bClockwiseDirection = value; }
      }

      ///<summary>
      /// Gives you access to the data Series holding the detachments of the pies..
      ///</summary>
      [CategoryAttribute( "Data Series" ), DescriptionAttribute( "Gives you access to the data Series holding the detachments of the pies.." )]
      public DataSeries Detachments
      {
         get { return m_Detachments; }
         set
         {
            // After replacement, backpointers are refreshed so the new series is bound to this
            // series.
            DataSeries.ReplaceDataSeries( this, ref m_Detachments, value ); 
            ( new ReflectorReplicator() ).UpdateBackpointers( this, this );
         }
      }

      ///<summary>
      /// Controls the pie label mode.
      ///</summary>
      [CategoryAttribute( "Options" ), DefaultValueAttribute( PieLabelMode.Rim ), DescriptionAttribute( "Controls the pie label mode." )]
      public PieLabelMode LabelMode
      {
         get { return m_LabelMode; }
         set { m_LabelMode = value; }
      }

      /// <summary>
      /// Determines the Pie's border properties.
      /// </summary>
      [CategoryAttribute( "Series Appearance" ), DescriptionAttribute( "Controls the appearance of the pies borders." )]
      public LineProperties PieBorder
      {
         get { return m_PieBorder; }
         set { m_PieBorder = value; }
      }

      ///<summary>
      /// Controls the edge percent for smooth edge pie.
      ///</summary>
      [CategoryAttribute( "Options" ), DefaultValueAttribute( 25 ) ,DescriptionAttribute( "Controls the edge percent for smooth edge pie." )]
      public int PieEdgePercent
      {
         get { return m_nPieEdgePercent; }
         set
         {
            // Out-of-range values are clamped: -5 becomes 0 and 80 becomes 50.
            if( value < 0 )
               m_nPieEdgePercent = 0;
            else
               if( value > 50 )
                  m_nPieEdgePercent = 50;
               else
                  m_nPieEdgePercent = value;
         }
      }

      ///<summary>
      /// Controls the fill effect applied on the pies.
      ///</summary>
      [CategoryAttribute( "Series Appearance" ), DescriptionAttribute( "Controls the fill effect applied on the pies." )]
      public FillEffect PieFillEffect
      {
         get { return m_PieFillEffect; }
         set { m_PieFillEffect = value; }
      }

      ///<summary>
      /// Controls the shape of the pie segments.
      ///</summary>
      [CategoryAttribute( "Options" ), DefaultValueAttribute( PieStyle.Pie ), DescriptionAttribute( "Controls the shape of the pie segments." )]
      public PieStyle PieStyle
      {
         get { return m_PieStyle; }
         set { m_PieStyle = value; }
      }

      ///<summary>
      /// Controls the total angle displayed as a pie.
      ///</summary>
      [CategoryAttribute( "Options" ), DefaultValueAttribute( 360 ), DescriptionAttribute( "Controls the total angle displayed as a pie." )]
      public int TotalAngle
      {
         get { return m_nTotalAngle; }
         set
         {
            int value1 = value;
            // The total angle is limited to 0..360, like the begin angle.
            CommonFunctions.ClampValueInt( 0, 360, ref value1 );
            m_nTotalAngle = value1;
         }
      }
   }
}
