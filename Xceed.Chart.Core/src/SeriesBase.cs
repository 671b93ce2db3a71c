/*
 * Defines the abstract base for chart series. It holds the ids of the vertical and horizontal axes
 * a series is bound to, its visibility and name, and its appearance sub-objects. It also keeps
 * back-pointers to the owning chart, chart control and series collection, which UpdateBackpointers
 * resolves through the parent chain and ClearBackpointers resets. Before drawing, PrepareForRender
 * calls CacheAxes, which looks up the first bound vertical and horizontal axes and the depth axis
 * on the chart. CanRender and the clipping, label and marker helpers for the GL (3D) and GDI (2D)
 * scenes then read those cached axes. Most virtual members return neutral defaults that derived
 * series override.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Windows.Forms;

using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.Graphics2D.Shapes;

namespace Xceed.Chart.Core
{
    /// <summary>
    /// Fields marked NonSerialized hold back-pointers and cached axes; they are not persisted and
    /// are assigned again by UpdateBackpointers and CacheAxes.
    /// </summary>
    [Serializable]
    [ClassInterface( ClassInterfaceType.AutoDual )]
    [TypeConverter( typeof( SeriesBaseConverter ) )]
    public abstract class SeriesBase: ICloneable,IUserControlSupport,IRebindable,IRebindableParent
    {
        // Members

        internal TypedArrayList m_arrVerticalAxes = new TypedArrayList(
                                    "Vertical Axes", typeof( int ) );
        /// <summary>
        /// Horizontal counterpart of m_arrVerticalAxes; it is created in the constructor and seeded
        /// with PrimaryX.
        /// </summary>
        internal TypedArrayList m_arrHorizontalAxes;
        internal bool m_bInflateMargins = false;
        internal bool m_bVisible = true;
        internal string m_sName = "<new series>";

        [EditorBrowsable( EditorBrowsableState.Never )]
        public SeriesBase():base()
        {
            // Every new series starts bound to exactly one vertical and one horizontal axis, so
            // CacheAxes can succeed without further setup.
            this.m_arrVerticalAxes.Add( (int)StandardAxis.PrimaryY );
            this.m_arrHorizontalAxes = new TypedArrayList(
                                "Horizontal Axes", typeof( int ) );
            this.m_arrHorizontalAxes.Add( (int)StandardAxis.PrimaryX );

            this.m_EDPAppearance = new EmptyDataPointsAppearance();
            this.m_Legend = new SeriesLegend();
            this.m_Shadow = new Xceed.Chart.Standard.Shadow();

            // Runs after the sub-objects above are assigned, so the replicator sees them already
            // in place.
            this.CreateNonSerializedObjects();
        }

        // Member Variables

        [NonSerialized]
        internal Chart m_Chart;
        [NonSerialized]
        internal ChartControlBase m_ChartControl;
        [NonSerialized]
        internal IRebindableParent m_Parent;
        [NonSerialized]
        internal RenderPass m_RenderPass;
        [NonSerialized]
        internal SeriesCollection m_SeriesCollection;
        /// <summary>
        /// Axis caches filled by CacheAxes; the clip and render helpers dereference them without
        /// null checks, so CanRender must have passed first.
        /// </summary>
        [NonSerialized]
        internal VerticalAxis m_VerticalAxis;
        [NonSerialized]
        internal HorizontalAxis m_HorizontalAxis;
        [NonSerialized]
        internal DepthAxis m_DepthAxis;
        internal Appearance m_Appearance;
        internal DataLabels m_DataLabels;
        internal EmptyDataPointsAppearance m_EDPAppearance;
        internal SeriesLegend m_Legend;
        internal Markers m_Markers;
        internal Xceed.Chart.Standard.Shadow m_Shadow;
        internal SeriesInteractivity m_Interactivity;
        
        /// <summary>
        /// Lets callers tell derived series apart without type checks.
        /// </summary>
        internal abstract SeriesType GetSeriesType ();

        /// <summary>
        /// Casts the chart's axis for the first vertical id to VerticalAxis and for the first
        /// horizontal id to HorizontalAxis; the depth axis is always the standard one. It returns
        /// false when either id list is empty, and in that case the cached fields keep their
        /// earlier values (the vertical one may already be updated when only the horizontal list is
        /// empty).
        /// </summary>
        internal bool CacheAxes()
        {
            int nAxisId = -1;

            if( this.m_arrVerticalAxes.Count == 0 )
                return false;

            nAxisId = ( int ) this.m_arrVerticalAxes[0];
            this.m_VerticalAxis = ( VerticalAxis ) this.m_Chart.Axis( nAxisId );

            if( this.m_arrHorizontalAxes.Count == 0 )
                return false;

            nAxisId = ( int ) this.m_arrHorizontalAxes[0];
            this.m_HorizontalAxis = ( HorizontalAxis ) this.m_Chart.Axis( nAxisId );

            this.m_DepthAxis = ( DepthAxis ) this.m_Chart.Axis( StandardAxis.Depth );

            return true;
        }
        
        /// <summary>
        /// Walks up the parent chain: true if this object already is of the requested type,
        /// otherwise whatever the parent answers, so asking a series for Chart is delegated to its
        /// ancestors.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public virtual bool CanConvertTo( Type parentType )
        {
            return parentType.IsInstanceOfType( this ) ||
                ( this.m_Parent != null && this.m_Parent.CanConvertTo( parentType ) );
        }

        /// <summary>
        /// Conditions are checked in order and short-circuit: arrow line renderable, index admitted
        /// by the data-label mask, the data point allows a label, and the label format is usable.
        /// </summary>
        internal bool CanDrawDataLabelArrow( DataPoint dp )
        {
            return this.m_DataLabels.m_ArrowLine.CanRender() &&
                this.m_DataLabels.MustDrawAtIndex( dp.m_nIndex ) &&
                dp.CanRenderDataLabel() &&
                this.CanProduceFormattedString( dp.m_nIndex, this.m_DataLabels.m_sFormat);
        }

        /// <summary>
        /// The base rule accepts any non-null, non-empty format; derived series may be stricter
        /// about which indexes can be formatted.
        /// </summary>
        internal virtual bool CanProduceFormattedString( int nIndex, string sFormatString )
        {
            return ( ( sFormatString != null ) && ( sFormatString.Length > 0 ) );
        }

        /// <summary>
        /// A series renders only when it is visible and all three axes have been cached.
        /// </summary>
        internal virtual bool CanRender()
        {
            if( ! this.m_bVisible )
                return false;

            if( this.m_VerticalAxis == null )
                return false;

            if( this.m_HorizontalAxis == null )
                return false;

            if( this.m_DepthAxis == null )
                return false;

            return true;
        }

        [EditorBrowsable( EditorBrowsableState.Never )]
        public virtual void ClearBackpointers()
        {
            this.m_Parent = null;
            this.m_Chart = null;
            this.m_ChartControl = null;
            this.m_SeriesCollection = null;

            new ReflectorReplicator().ClearBackpointers( this );
        }

        /// <summary>
        /// Reflection-based replication; the copy is then pointed at the same parent so its chart,
        /// control and collection references are resolved from it.
        /// </summary>
        public virtual object Clone()
        {
            ReflectorReplicator rep = new ReflectorReplicator();
            SeriesBase sb = ( SeriesBase ) rep.Replicate( this );
            if( this.m_Parent != null )
                sb.UpdateBackpointers( this.m_Parent );

            return sb;
        }

        /// <summary>
        /// Mirrors CanConvertTo: returns this, else the parent's conversion, else null;
        /// UpdateBackpointers casts this result directly.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public virtual object ConvertTo( Type parentType )
        {
            if( parentType.IsInstanceOfType( this ) )
                return this;
            else if( this.m_Parent != null && this.m_Parent.CanConvertTo( parentType ) )
                return this.m_Parent.ConvertTo( parentType );

            return null;
        }

        [EditorBrowsable( EditorBrowsableState.Never )]
        public virtual void CreateNonSerializedObjects()
        {
            new ReflectorReplicator().CreateNonSerializedObjects( this );
        }

        /// <summary>
        /// Each paged axis occupied two consecutive plane indices in EnableClippingPlanes, so
        /// counting the same way here disables the same indices even though the axis order differs.
        /// Example: horizontal and depth paged uses planes 0,1 and 2,3 in both methods.
        /// </summary>
        internal void DisableClippingPlanes( SceneGL scene )
        {
            int nPlane = 0;

            scene.FlushArrays();

            if( this.m_VerticalAxis.m_AxisRuler.m_PagingMode != RulerPagingMode.None )
            {
                scene.DisableClipPlaneNF( nPlane++ );
                scene.DisableClipPlaneNF( nPlane++ );
            }

            if( this.m_HorizontalAxis.m_AxisRuler.m_PagingMode != RulerPagingMode.None )
            {
                scene.DisableClipPlaneNF( nPlane++ );
                scene.DisableClipPlaneNF( nPlane++ );
            }

            if( this.m_DepthAxis.m_AxisRuler.m_PagingMode != RulerPagingMode.None )
            {
                scene.DisableClipPlaneNF( nPlane++ );
                scene.DisableClipPlaneNF( nPlane++ );
            }
        }

        /// <summary>
        /// Uses the same condition as EnableClipRegion2D, so the clip rectangle is reset only when
        /// one was set; the depth axis plays no part in 2D.
        /// </summary>
        internal void DisableClipRegion2D( SceneGDI scene )
        {
            if( ( this.m_VerticalAxis.m_AxisRuler.m_PagingMode != RulerPagingMode.None ) ||
                ( this.m_HorizontalAxis.m_AxisRuler.m_PagingMode != RulerPagingMode.None ) )
                scene.ResetClipRect();
        }

        /// <summary>
        /// The depth axis is rejected because the series always uses the standard depth axis. The
        /// target list is chosen by the runtime type of the axis, and an id is added only if absent
        /// and removed only if present, so the lists never hold duplicates.
        /// </summary>
        public virtual void DisplayOnAxis( int axisId, bool display )
        {
            if( axisId == (int)StandardAxis.Depth )
                throw new Exception( "The specified axis must not be the depth axis" );

            // Any axis that is not a VerticalAxis is treated as horizontal.
            TypedArrayList arrAxes = ( this.m_Chart.Axis( axisId ) is VerticalAxis ) ?
                            this.m_arrVerticalAxes : this.m_arrHorizontalAxes;

            bool bDisplayed = this.IsDisplayedOnAxis( axisId );

            if( display )
            {
                if( ! bDisplayed )
                    arrAxes.Add( axisId );
            }
            else
            {
                // Removing the last id empties the list, after which CacheAxes returns false.
                if( bDisplayed )
                    arrAxes.RemoveAt( arrAxes.FindInt( axisId ) );
            }
        }

        public virtual void DisplayOnAxis( StandardAxis axis, bool display )
        {
            this.DisplayOnAxis( ( int ) axis, display );
        }

        /// <summary>
        /// For each paged axis, adds two planes that bound the ruler's begin..end range along that
        /// axis. The other offset components come from the axis center vector, and plane indices
        /// run from 0 up to 5 when all three axes are paged.
        /// </summary>
        internal void EnableClippingPlanes( SceneGL scene )
        {
            Vector voffset = new Vector();
            Vector vnormal = new Vector();
            int nPlane = 0;

            scene.FlushArrays();

            if( this.m_HorizontalAxis.m_AxisRuler.m_PagingMode != RulerPagingMode.None )
            {
                vnormal.x = 1;
                vnormal.y = 0;
                vnormal.z = 0;

                voffset.x = this.m_HorizontalAxis.m_AxisRuler.m_fBegin;
                voffset.y = this.m_HorizontalAxis.m_CenterVector.y;
                voffset.z = this.m_HorizontalAxis.m_CenterVector.z;
                // Normal +X at begin; the next plane flips the normal and moves only x to end,
                // reusing the y and z offsets already set.
                scene.EnableClipPlaneNF( nPlane++, vnormal, voffset );
                vnormal.x = -1;

                voffset.x = this.m_HorizontalAxis.m_AxisRuler.m_fEnd;
                scene.EnableClipPlaneNF( nPlane++, vnormal, voffset );
            }

            if( this.m_VerticalAxis.m_AxisRuler.m_PagingMode != RulerPagingMode.None )
            {
                vnormal.x = 0;
                vnormal.y = 1;
                vnormal.z = 0;

                voffset.x = this.m_VerticalAxis.m_CenterVector.x;
                voffset.y = this.m_VerticalAxis.m_AxisRuler.m_fBegin;
                voffset.z = this.m_VerticalAxis.m_CenterVector.z;
                scene.EnableClipPlaneNF( nPlane++, vnormal, voffset );
                vnormal.y = -1;

                voffset.y = this.m_VerticalAxis.m_AxisRuler.m_fEnd;
                scene.EnableClipPlaneNF( nPlane++, vnormal, voffset );
            }

            // For depth the signs are reversed relative to the other axes: normal -Z at begin and
            // +Z at end.
            if( this.m_DepthAxis.m_AxisRuler.m_PagingMode != RulerPagingMode.None )
            {
                vnormal.x = 0;
                vnormal.y = 0;
                vnormal.z = -1;

                voffset.x = this.m_DepthAxis.m_CenterVector.x;
                voffset.y = this.m_DepthAxis.m_CenterVector.y;
                voffset.z = this.m_DepthAxis.m_AxisRuler.m_fBegin;
                scene.EnableClipPlaneNF( nPlane++, vnormal, voffset );
                vnormal.z = 1;

                voffset.z = this.m_DepthAxis.m_AxisRuler.m_fEnd;
                scene.EnableClipPlaneNF( nPlane++, vnormal, voffset );
            }
        }

        /// <summary>
        /// Clips only for paged vertical or horizontal rulers; depth paging is ignored in 2D.
        /// </summary>
        internal void EnableClipRegion2D( SceneGDI scene )
        {
            if( ( this.m_VerticalAxis.m_AxisRuler.m_PagingMode != RulerPagingMode.None ) ||
                ( this.m_HorizontalAxis.m_AxisRuler.m_PagingMode != RulerPagingMode.None ) )
            {
                // Starts from a very large rectangle so a dimension that is not paged is
                // effectively left unclipped.
                RectangleF rf = new RectangleF( -20000, -20000, 40000, 40000 );

                if( this.m_HorizontalAxis.m_AxisRuler.m_PagingMode != RulerPagingMode.None )
                {
                    float fX1 = scene.ModelScaleX( this.m_HorizontalAxis.m_AxisRuler.m_fBegin );
                    float fX2 = scene.ModelScaleX( this.m_HorizontalAxis.m_AxisRuler.m_fEnd );

                    rf.X = fX1;
                    rf.Width = fX2 - fX1;
                }

                if( this.m_VerticalAxis.m_AxisRuler.m_PagingMode != RulerPagingMode.None )
                {
                    // The model Y range is converted to scene units; Min and Abs handle a scaled
                    // begin that lies below the end. Example: begin scales to 300 and end to 100,
                    // giving Y=100 and Height=200.
                    float fY1 = scene.ModelScaleY( this.m_VerticalAxis.m_AxisRuler.m_fBegin );
                    float fY2 = scene.ModelScaleY( this.m_VerticalAxis.m_AxisRuler.m_fEnd );

                    rf.Y = Math.Min( fY1, fY2 );
                    rf.Height = Math.Abs( fY2 - fY1 );
                }

                scene.SetClipRect( rf );
            }
        }

        internal virtual int GetCategoriesCount()
        {
            return 0;
        }

        /// <summary>
        /// Default label templates built from the &lt;value&gt; and &lt;label&gt; tokens; a new
        /// list is returned on each call.
        /// </summary>
        internal virtual TypedArrayList GetDataLabelsFormatStrings()
        {
            TypedArrayList arr = new TypedArrayList(
                                        "Data Labels Format",typeof( string ) );

            arr.Add( "<value>" );
            arr.Add( "<label>" );
            arr.Add( "<value> <label>" );

            return arr;
        }

        /// <summary>
        /// The base series exposes no data series; derived series return their own.
        /// </summary>
        public virtual DataSeriesCollection GetDataSeries( DataSeriesMask included,
            DataSeriesMask excluded, bool forceAlign )
        {
            return new DataSeriesCollection();
        }

        /// <summary>
        /// Base widening for a degenerate range: only the maximum is raised by 1, so 5..5 becomes
        /// 5..6.
        /// </summary>
        internal virtual void GetEqualMinMaxInflate( ref double rMin, ref double rMax )
        {
            rMax += 1.0;
        }

        /// <summary>
        /// The empty result makes RenderDataLabel and RenderDataLabel2D skip labels for series that
        /// don't override this.
        /// </summary>
        internal virtual string GetFormattedString( int index, string sFormatString )
        {
            return "";
        }

        internal virtual void GetInflateMinMax(Axis axis,InflateInfo info)
        {
        }

        /// <summary>
        /// Legend text uses the same tokens as data labels unless overridden.
        /// </summary>
        internal virtual TypedArrayList GetLegendFormatStrings()
        {
            return GetDataLabelsFormatStrings();
        }

        internal virtual void GetLegendLineInfo(out LineProperties lp)
        {
            // Width 0 is paired with HasLegendLine returning false in the base.
            lp = new LineProperties();
            lp.Width = 0;
        }

        internal virtual LegendMarkShape GetLegendMarkShape()
        {
            return LegendMarkShape.Rectangle;
        }

        internal virtual int GetLevelsCount()
        {
            return 0;
        }

        internal virtual object GetMaxValue( DimensionType DimType, int nAxisId )
        {
            return 0;
        }

        internal virtual void GetMinMaxValue( DimensionType DimType, int nAxisId,
            ref object rMin, ref object rMax )
        {
            rMin = this.GetMinValue( DimType, nAxisId );
            rMax = this.GetMaxValue( DimType, nAxisId );
        }

        /// <summary>
        /// DBNull means the series has no value for that dimension; the minimum is checked before
        /// the maximum is fetched, and on false neither ref argument is written.
        /// </summary>
        internal virtual bool GetMinMaxValueDbl( DimensionType DimType, int nAxisId,
            ref double rMin, ref double rMax )
        {
            object rMinN = this.GetMinValue( DimType, nAxisId );

            if( rMinN == System.DBNull.Value )
                return false;

            object rMaxN = this.GetMaxValue( DimType, nAxisId );

            if( rMaxN == System.DBNull.Value )
                return false;

            rMin = CommonFunctions.ToDouble( rMinN );
            rMax = CommonFunctions.ToDouble( rMaxN );

            return true;
        }

        internal virtual object GetMinValue( DimensionType DimType, int nAxisId )
        {
            return 0;
        }

        [EditorBrowsable( EditorBrowsableState.Never )]
        public virtual IRebindableParent GetParent()
        {
            return this.m_Parent;
        }

        /// <summary>
        /// Sums the spans of the series that come before this one, so hidden series don't advance
        /// the index. Example: [visible, hidden, visible, this] gives 2. If this series is not in
        /// the collection, the total span is returned.
        /// </summary>
        internal virtual int GetSeriesIndex()
        {
            int index = 0;

            for(int i=0;i<this.m_SeriesCollection.Count;++i)
            {
                SeriesBase sb = this.m_SeriesCollection[i];

                // Casting to Object forces a reference comparison, bypassing any overloaded
                // equality operator.
                if( (Object)sb == (Object)this )
                    return index;

                index += sb.GetSeriesSpan();
            }

            return index;
        }

        /// <summary>
        /// A hidden series takes no slot, which shifts the index of every later series.
        /// </summary>
        internal virtual int GetSeriesSpan()
        {
            return ( this.m_bVisible ) ? 1 : 0 ;
        }

        internal virtual SeriesTolerance GetSeriesTolerance()
        {
            return SeriesTolerance.All;
        }

        internal virtual string GetSeriesTypeStr()
        {
            return "<undefined_series>";
        }

        /// <summary>
        /// Maps a bar style to a legend mark shape; any style not listed falls back to Rectangle.
        /// </summary>
        internal static LegendMarkShape GetShapeFromBarStyle(BarStyle bs)
        {
            switch(bs)
            {
                case BarStyle.Bar:
                case BarStyle.Cylinder:
                case BarStyle.SmoothEdgeBar:
                case BarStyle.CutEdgeBar:
                    return LegendMarkShape.Rectangle;
                case BarStyle.Cone:
                case BarStyle.Pyramid:
                    return LegendMarkShape.Triangle;
                case BarStyle.InvertedCone:
                case BarStyle.InvertedPyramid:
                    return LegendMarkShape.InvertedTriangle;
                case BarStyle.Ellipsoid:
                    return LegendMarkShape.Circle;
            }
            
            return LegendMarkShape.Rectangle;
        }

        /// <summary>
        /// Unlike the bar mapping, Cylinder maps to Circle here; unlisted styles fall back to
        /// Rectangle.
        /// </summary>
        internal static LegendMarkShape GetShapeFromPointStyle(PointStyle ps)
        {
            switch(ps)
            {
                case PointStyle.Bar:
                    return LegendMarkShape.Rectangle;
                case PointStyle.Cylinder:
                    return LegendMarkShape.Circle;
                case PointStyle.Cone:
                case PointStyle.Pyramid:
                    return LegendMarkShape.Triangle;
                case PointStyle.InvertedCone:
                case PointStyle.InvertedPyramid:
                    return LegendMarkShape.InvertedTriangle;
                case PointStyle.Sphere:
                case PointStyle.Ellipse:
                    return LegendMarkShape.Circle;
                case PointStyle.Cross:
                    return LegendMarkShape.Cross;
                case PointStyle.DiagonalCross:
                    return LegendMarkShape.DiagonalCross;
                case PointStyle.Star:
                    return LegendMarkShape.Star;
            }
            
            return LegendMarkShape.Rectangle;
        }

        /// <summary>
        /// A new editor control is created on every call.
        /// </summary>
        public UserControlBase GetUserControl()
        {
            return new SeriesBaseUserControl();
        }

        internal virtual bool HasLegendLine()
        {
            return false;
        }

        /// <summary>
        /// Exclusion is checked before inclusion. A series flag is dropped if its own bit is
        /// excluded, or if its group bit is excluded: Appearance covers FillEffects and
        /// LineProperties, and Interactivity covers Cursors, Tooltips, OpenInNewWindow and URLs.
        /// Example: excluded=Appearance and series=FillEffects gives false whatever is included.
        /// </summary>
        internal bool IsDataSeriesIncluded( DataSeriesMask included,
            DataSeriesMask excluded, DataSeriesMask series )
        {
            if( ( excluded & series ) != 0 )
                return false;

            // The group tests compare series by equality, so series must be a single flag value
            // for them to apply.
            if( series == DataSeriesMask.FillEffects
                || series == DataSeriesMask.LineProperties )
            {
                if( ( excluded & DataSeriesMask.Appearance ) != 0 )
                    return false;
            }

            if( series == DataSeriesMask.Cursors
                || series == DataSeriesMask.Tooltips
                || series == DataSeriesMask.OpenInNewWindow
                || series == DataSeriesMask.URLs )
            {
                if( ( excluded & DataSeriesMask.Interactivity ) != 0 )
                    return false;
            }

            // True whenever included shares any bit with DataSeriesMask.All, independently of the
            // specific series.
            bool mainchance = ( included & DataSeriesMask.All ) != 0;

            bool tmp1 = ( ( included & series ) != 0 )

                || ( ( series == DataSeriesMask.FillEffects
                        || series == DataSeriesMask.LineProperties )

                    && ( included & DataSeriesMask.Appearance ) != 0 )

                || ( ( series == DataSeriesMask.Cursors
                        || series == DataSeriesMask.Tooltips
                        || series == DataSeriesMask.OpenInNewWindow
                        || series == DataSeriesMask.URLs )

                    && ( included & DataSeriesMask.Interactivity ) != 0 );

            return mainchance || tmp1;
        }

        /// <summary>
        /// The depth axis always counts as displayed; other ids are looked up in the list that
        /// matches the axis type.
        /// </summary>
        public virtual bool IsDisplayedOnAxis( int axisId )
        {
            if(axisId == (int)StandardAxis.Depth)
                return true;

            TypedArrayList arrAxes =
                ( this.m_Chart.Axis( axisId ) is VerticalAxis ) ?
                this.m_arrVerticalAxes : this.m_arrHorizontalAxes;

            return ! ( arrAxes.FindInt( axisId ) == -1 );
        }

        public virtual bool IsDisplayedOnAxis( StandardAxis axis )
        {
            return this.IsDisplayedOnAxis( ( int ) axis );
        }

        /// <summary>
        /// Mirrors a Top or Bottom label alignment when the data point is displayed pointing down,
        /// and leaves Center unchanged. Because it mutates the shared m_DataLabels.m_Text, it
        /// returns the old value so the caller can restore it after drawing.
        /// </summary>
        internal VertAlign ModifyLabelVerticalAling(DataPoint dp)
        {
            VertAlign oldAlign = m_DataLabels.m_Text.VertAlign;

            switch(oldAlign)
            {
                case VertAlign.Center:
                    break;
                case VertAlign.Bottom:
                    if(dp.GetDisplayVertOrientation()==VerticalOrientation.Down)
                        m_DataLabels.m_Text.VertAlign = VertAlign.Top;
                    break;
                case VertAlign.Top:
                    if(dp.GetDisplayVertOrientation()==VerticalOrientation.Down)
                        m_DataLabels.m_Text.VertAlign = VertAlign.Bottom;
                    break;
                default:
                    break;
            }
            return oldAlign;
        }

        /// <summary>
        /// Dispatches on the legend mode; any mode other than the three listed adds nothing.
        /// </summary>
        internal void PopulateLegend()
        {
            switch( this.Legend.m_Mode )
            {
                case SeriesLegendMode.Series:
                    this.PopulateLegendSeries();
                    break;
                case SeriesLegendMode.DataPoints:
                    this.PopulateLegendDataPoints();
                    break;
                case SeriesLegendMode.SeriesLogic:
                    this.PopulateLegendSeriesCustom();
                    break;
            }
        }

        internal virtual void PopulateLegendDataPoints()
        {
        }

        internal virtual void PopulateLegendSeries()
        {
        }

        internal virtual void PopulateLegendSeriesCustom()
        {
        }

        /// <summary>
        /// The result of CacheAxes is not checked here; CanRender's null checks are what stop
        /// rendering when axes are missing.
        /// </summary>
        internal virtual void PrepareForRender()
        {
            this.CacheAxes();
        }

        /// <summary>
        /// Stores the current pass so derived series can read it during the draw.
        /// </summary>
        internal virtual void Render( SceneGL scene, RenderPass rp )
        {
            this.m_RenderPass = rp;
        }

        internal virtual void Render2D( SceneGDI scene, RenderPass rp )
        {
        }

        /// <summary>
        /// The index mask is checked before dp.Calculate, so points the mask filters out are never
        /// calculated. Empty labels are skipped, and the vertical alignment is changed only for the
        /// duration of the draw and then restored.
        /// </summary>
        internal virtual void RenderDataLabel( SceneGL scene, DataPoint dp )
        {
            if(!this.m_DataLabels.MustDrawAtIndex(dp.m_nIndex))
                return;

            dp.Calculate();
            if(!dp.CanRenderDataLabel())
                return;

            string label = this.GetFormattedString(
                dp.m_nIndex, this.m_DataLabels.m_sFormat);
            if(label.Length==0)
                return;

            VertAlign oldVertAlign = this.ModifyLabelVerticalAling(dp);

            this.m_DataLabels.m_Text.Render( scene, m_Chart.m_View,
                                        dp.GetLabelEndVector(), label );

            this.m_DataLabels.m_Text.VertAlign = oldVertAlign;
        }
        
        /// <summary>
        /// Same sequence as RenderDataLabel, but the label end vector is projected by the chart
        /// view into 2D before the text is drawn.
        /// </summary>
        internal virtual void RenderDataLabel2D( SceneGDI scene, DataPoint dp )
        {
            if(!this.m_DataLabels.MustDrawAtIndex(dp.m_nIndex))
                return;

            dp.Calculate();
            if(!dp.CanRenderDataLabel())
                return;

            string label = this.GetFormattedString(
                dp.m_nIndex,this.m_DataLabels.m_sFormat);
            if(label.Length==0)
                return;

            VertAlign oldVertAlign = this.ModifyLabelVerticalAling(dp);

            Vector voffset = dp.GetLabelEndVector();

            this.m_DataLabels.m_Text.Render2D( scene,
                            m_Chart.m_View.Project( voffset.x, voffset.y ), label );

            this.m_DataLabels.m_Text.VertAlign = oldVertAlign;
        }

        /// <summary>
        /// Draws a straight line from the label begin vector to the label end vector using the data
        /// labels' arrow line properties.
        /// </summary>
        internal virtual void RenderDataLabelArrow( SceneGL scene, DataPoint dp )
        {
            scene.ActivateLineProperties( this.m_DataLabels.m_ArrowLine );
            scene.Line.v1 = dp.GetLabelBeginVector();
            scene.Line.v2 = dp.GetLabelEndVector();
            scene.Line.RenderBorder();
        }

        /// <summary>
        /// The 2D version converts both endpoints with ModelScale before drawing.
        /// </summary>
        internal virtual void RenderDataLabelArrow2D( SceneGDI scene, DataPoint dataPoint )
        {
            scene.ActivateLineProperties(this.m_DataLabels.m_ArrowLine, 0);
            scene.Line.v1 = scene.ModelScale(dataPoint.GetLabelBeginVector());
            scene.Line.v2 = scene.ModelScale(dataPoint.GetLabelEndVector());
            scene.Line.Render();
        }

        /// <summary>
        /// Places the marker at the point's x/z center, with y chosen by alignment: Bottom uses
        /// m_fYEnd and Top uses m_fYBegin. The alignment comes from this series' own m_Markers,
        /// while the shape, fill and border come from the markers argument; the depth offset is the
        /// marker depth plus 2.
        /// </summary>
        internal void RenderMarker( SceneGL scene, DataPoint dp, Markers markers )
        {
            float fZOffset = dp.GetMarkerDepth() + 2;
            Vector v = new Vector();
            v.x = dp.GetXCenter();
            v.z = dp.GetZCenter();

            switch( this.m_Markers.m_VertAlign )
            {
                case VertAlign.Center:
                    v.y = dp.GetYCenter();
                    break;
                case VertAlign.Bottom:
                    v.y = dp.m_fYEnd;
                    break;
                case VertAlign.Top:
                    v.y = dp.m_fYBegin;
                    break;
            }

            GLPrimitive pr = markers.GetMarkerPrimitive( scene, v, fZOffset );

            // Cylinders are rotated 90 degrees about X at the marker position, inside a
            // Begin/EndTransform pair so the rotation does not leak into later drawing.
            if( markers.Style == PointStyle.Cylinder )
            {
                scene.BeginTransform();
                scene.SetTranslationNF( v.x, v.y, v.z );
                scene.SetRotationNF( 90, 1, 0, 0 );
                scene.RenderPrimitive( pr, markers.m_FillEffect, markers.m_Border );
                scene.EndTransform();
            }
            else
                scene.RenderPrimitive( pr, markers.m_FillEffect, markers.m_Border );
        }

        /// <summary>
        /// Centres a marker rectangle of the marker's width and height on the chosen point, with
        /// Top used for any unlisted alignment. With antialiasing it is mapped through MapRectNR,
        /// otherwise through MapRect.
        /// </summary>
        internal void RenderMarker2D( SceneGDI scene, DataPoint dp,
                                     Markers markers, RenderPass rp )
        {
            float fX, fY = 0.0f;

            fX = dp.GetXCenter();

            switch( this.m_Markers.m_VertAlign )
            {
                case VertAlign.Center:
                    fY = dp.GetYCenter();
                    break;
                case VertAlign.Bottom:
                    fY = dp.m_fYEnd;
                    break;
                case VertAlign.Top:
                    fY = dp.m_fYBegin;
                    break;
                default:
                    fY = dp.m_fYBegin;
                    break;
            }

            ShapeBase shape = markers.GetMarkerPrimitive2D(scene);
            
            if( scene.SmoothingMode == SmoothingMode.AntiAlias )
            {
                shape.m_Rect=scene.MapRectNR(fX-( (float) markers.m_fWidth ) / 2.0f,
                                fY-( ( float ) markers.m_fHeight ) / 2.0f,
                                ( float ) markers.m_fWidth,
                                ( float ) markers.m_fHeight );
            }
            else
            {
                shape.m_Rect=scene.MapRect(fX-( (float) markers.m_fWidth ) / 2.0f,
                                fY-( ( float ) markers.m_fHeight ) / 2.0f,
                                ( float ) markers.m_fWidth,
                                ( float ) markers.m_fHeight );
            }
 
            // On the shadow pass only the shadow is drawn, and the method returns before fill and
            // border are activated.
            if(rp==RenderPass.Shadow)
            {
                shape.RenderShadow();
                return;
            }
            scene.ActivateFillEffect( ( FillEffect ) markers.FillEffect );
            scene.ActivateLineProperties( markers.Border, 0 );

            shape.Render();

        }
        internal virtual void RenderMarkers2D( SceneGDI scene, RenderPass rp )
        {
        }

        internal virtual void RenderShadows2D( SceneGDI scene )
        {
        }

        internal virtual void RenderTexts( SceneGL scene )
        {
        }

        internal virtual void RenderTexts2D( SceneGDI scene )
        {
        }

        /// <summary>
        /// Replaces every occurrence of the token with the entry at index: string series insert the
        /// raw text and other series their formatted value. When index is at or beyond the count,
        /// the token is removed. Example: "&lt;value&gt; &lt;label&gt;" with a 3-entry label series
        /// and index 5 becomes "&lt;value&gt; ".
        /// </summary>
        internal void ReplaceFormatCommandSeries( string commandName,
                                            DataSeries series, int index,
                                            ref string format )
        {
            if( index < series.Count )
            {
                if( series.DataSeriesType == DataSeriesType.String )
                {
                    string s = ( string ) series[index];
                    format = format.Replace( commandName, s );
                }
                else
                {
                    string s = series.GetFormattedValue( index );
                    format = format.Replace( commandName, s );
                }
            }
            else
                format = format.Replace( commandName , "" );
        }

        /// <summary>
        /// Every occurrence of the token is replaced by the value formatted with the given
        /// ValueFormatting.
        /// </summary>
        internal void ReplaceFormatCommandValue( string commandName, double val,
                                            ValueFormatting valueFormat,
                                            ref string format )
        {
            string s = valueFormat.FormatValue( val );
            format = format.Replace( commandName,s );
        }
        
        internal virtual void SetDataSeries(DataSeriesCollection col)
        {
        }

        [EditorBrowsable( EditorBrowsableState.Never )]
        public virtual void SetParent( IRebindableParent parent )
        {
            this.m_Parent = parent;
        }

        [EditorBrowsable( EditorBrowsableState.Never )]
        public virtual void UpdateBackpointers( IRebindableParent parent )
        {
            this.m_Parent = parent;

            this.m_Chart = (Chart)this.m_Parent.ConvertTo( typeof( Chart ) );
            this.m_ChartControl = (ChartControlBase)this.m_Parent.ConvertTo(
                                                    typeof( ChartControlBase ) );
            this.m_SeriesCollection = ( SeriesCollection ) this.m_Parent.ConvertTo(
                                                    typeof( SeriesCollection ) );

            new ReflectorReplicator().UpdateBackpointers( this,this );
        }

        // Properties

        [Category( "Attributes" )]
        [Description( "Controls the appearance of empty data points." )]
        public EmptyDataPointsAppearance EmptyDataPointsAppearance
        {
            // Read-only; the instance is the one created in the constructor.
            get { return this.m_EDPAppearance; }
        }

        [Category( "General" )]
        [Description( "Inflates the margins of the series to fit the chart area." )]
        [DefaultValue(false)]
        public bool InflateMargins
        {
            get { return this.m_bInflateMargins; }
            set { this.m_bInflateMargins = value; }
        }

        [Category( "Attributes" )]
        [Description( "Controls the representation of the series in the legend." )]
        public SeriesLegend Legend
        {
            get { return this.m_Legend; }
        }

        [Category( "General" )]
        [Description( "The name of the series." )]
        public string Name
        {
            // No validation is done; any string, including null, is stored.
            get { return this.m_sName; }
            set { this.m_sName = value; }
        }

        [Category( "Series Appearance" )]
        [Description( "Controls the shadow of the series." )]
        public Xceed.Chart.Standard.Shadow Shadow
        {
            // The setter replaces the whole instance and accepts any value.
            get { return this.m_Shadow; }
            set { this.m_Shadow = value; }
        }

        [Category( "General" )]
        [Description( "Controls the visibility of the series." )]
        [DefaultValue(true)]
        public bool Visible
        {
            // Affects both CanRender and GetSeriesSpan, so toggling it also shifts the indices of
            // later series.
            get { return this.m_bVisible; }
            set { this.m_bVisible = value; }
        }
    }
}
