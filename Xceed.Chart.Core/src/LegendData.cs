/*
 * LegendData keeps a flat list of legend items and lays it out as a grid of rows and columns
 * chosen by the expand mode. It renders that grid on either a GL device or a GDI device.
 * GetDynamicColCount and GetDynamicRowCount give the grid size, and GetRowCol maps a (row, col)
 * cell back to an index in the item list. Render and Render2D first draw every item, then point
 * the device's event sink at the legend, then draw the grid in a fixed order: outer horizontal,
 * inner horizontal, inner vertical, outer vertical. Inner lines are placed by adding up the
 * largest item heights or widths per row or column, starting from the inherited m_rcItem
 * rectangle. Outer lines also need the m_Legend back reference, which UpdateBackpointers must set
 * before any grid is drawn.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.Graphics2D.Shapes;
using System.Drawing.Design;
using Xceed.Chart.Standard;

using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
    /// <summary>
    /// Contains information about the legend data (content).
    /// </summary>
    [ClassInterface( ClassInterfaceType.AutoDual )]
    [Serializable]
    [Editor(typeof(ObjectEditor), typeof(UITypeEditor))]
    public class LegendData : LegendComponent
    {
        /// <summary>
        /// Style of the lines drawn between rows inside the grid; DrawHorizontalLines and
        /// DrawHorizontalLines2D draw nothing when CanRender reports false.
        /// </summary>
        protected LineProperties 
            m_HorizontalLinesProps = null;

        /// <summary>
        /// Items in flat order; GetRowCol turns a grid cell into an index into this collection
        /// according to m_nExpandMode.
        /// </summary>
        internal LegendDataItemCollection
            m_Items = null;

        /// <summary>
        /// Owning legend, set by UpdateBackpointers and cleared by ClearBackpointers; it is not
        /// serialized, so after deserialization the outer grid lines cannot be drawn until
        /// UpdateBackpointers has run again.
        /// </summary>
        [NonSerialized]
        protected Legend
            m_Legend = null;

        /// <summary>
        /// Unscaled padding added to each cell; Scale2DObjectProperties derives
        /// m_nScaledInflateCellWidth and m_nScaledInflateCellHeight from these.
        /// </summary>
        protected int
            m_nInflateCellHeight,
            m_nInflateCellWidth;

        /// <summary>
        /// Outputs of Scale2DObjectProperties, each rounded to an even number; they are not
        /// serialized and only hold meaningful values after that method has run for the current
        /// device.
        /// </summary>
        [NonSerialized]
        public int
            m_nScaledInflateCellHeight,
            m_nScaledInflateCellWidth,
            m_nScaledMarkSize,
            m_nScaledTextOffset;

        /// <summary>
        /// Styles of the border lines: horizontal ones at the top and bottom of m_rcItem, vertical
        /// ones at the left and right edges of the legend rectangle.
        /// </summary>
        protected LineProperties 
            m_OutlineHorizontalLinesProps = null,
            m_OutlineVerticalLinesProps = null;

        /// <summary>
        /// Read only in ColsFixed mode as the number of items per row; the ColCount setter keeps it
        /// at 1 or more, so the divisions in the grid math cannot divide by zero through the
        /// property.
        /// </summary>
        protected int  
            m_nColCount = 10; // legend column count
        
        /// <summary>
        /// Selects which of the four layout rules GetDynamicColCount, GetDynamicRowCount and
        /// GetRowCol apply.
        /// </summary>
        protected LegendExpandMode 
            m_nExpandMode = LegendExpandMode.RowsOnly; // legend expand mode

        protected int  
            m_nMarkSize = 7; // legend mark size
        
        /// <summary>
        /// Read only in RowsFixed mode as the number of items per column; the RowCount setter keeps
        /// it at 1 or more.
        /// </summary>
        protected int  
            m_nRowCount = 10; // legend row count
        
        protected int 
            m_nTextOffset = 4; // legend text offset

        protected ChartText m_TextProps = new ChartText();
        
        protected LineProperties 
            m_VerticalLinesProps = null;


        /// <summary>
        /// Initializes a new instance of the <see cref="LegendData"/> class.
        /// </summary>
        public LegendData()
        {
            // Item text starts left-aligned with no backplane.
            this.m_TextProps.HorzAlign = HorzAlign.Left;
            this.m_TextProps.Backplane.Visible = false;

            this.m_nInflateCellWidth = 4;
            this.m_nInflateCellHeight = 4;

            this.m_Items = new LegendDataItemCollection();

            // Every line style is allocated here, so the draw methods can call CanRender without a
            // null check unless a setter later stores null.
            this.m_HorizontalLinesProps = new LineProperties();
            this.m_VerticalLinesProps = new LineProperties();

            this.m_OutlineHorizontalLinesProps = new LineProperties();
            this.m_OutlineVerticalLinesProps = new LineProperties();
        }

        
        [ EditorBrowsable( EditorBrowsableState.Never )]
        public override void ClearBackpointers()
        {
            // Both back references are dropped before the reflective pass so the object no longer
            // points at its parent or legend.
            this.m_Parent = null;
            this.m_Legend = null;

            new ReflectorReplicator().ClearBackpointers( this );
        }


        protected void DrawHorizontalLines( GLDevice device )
        {
            // Draws one line below each row except the last; a row's height is the tallest item in
            // that row.
            if ( m_HorizontalLinesProps.CanRender() )
            {
                GLLine line = device.Line;

                float fOdd;

                // Line positions accumulate downward from the top of the item area.
                fOdd = m_rcItem.Top;

                device.ActivateLineProperties( m_HorizontalLinesProps );

                // Lines start one unit right of the left edge and run to the right edge of the
                // item area.
                line.v1.x = m_rcItem.Left + 1;
                line.v2.x = m_rcItem.Right;

                line.v1.z = 0;
                line.v2.z = 0;

                // The bound is rows minus one, so a grid with one row draws no inner horizontal
                // line and there is none under the last row.
                for ( int nRow = 0; nRow < this.GetDynamicRowCount()-1; ++nRow )
                {
                    float 
                        fMaxRowHeight = 0;

                    // Cells with no item (GetRowCol returns null at the ragged end of the grid)
                    // add nothing; e.g. heights 12 and 15 in a row give 15.
                    for ( int nCol = 0; nCol < this.GetDynamicColCount(); ++nCol )
                    {
                        LegendDataItem item = this.GetRowCol( nRow, nCol );

                        if ( item != null )
                        {
                            if ( item.ItemRectangle.Height > fMaxRowHeight )
                                fMaxRowHeight = item.ItemRectangle.Height;
                        }
                    }

                    // With top 100 and row heights 15 and 12 in a three-row grid, lines are drawn
                    // at y = 115 and y = 127.
                    fOdd += fMaxRowHeight;

                    line.v1.y = fOdd;
                    line.v2.y = fOdd;

                    line.RenderBorderSinglePass();
                }
            }
        }

        /// <summary>
        /// GDI counterpart of DrawHorizontalLines with the same row-height accumulation, rendering
        /// through Line.Render instead of the GL border pass.
        /// </summary>
        protected void DrawHorizontalLines2D( GraphicsDeviceGDI device )
        {
            if ( m_HorizontalLinesProps.CanRender() )
            {
                device.ActivateLineProperties( m_HorizontalLinesProps, 0 );

                Line line = device.Line;

                float fOdd;

                fOdd = m_rcItem.Top;

                line.v1.X = m_rcItem.Left + 1;
                line.v2.X = m_rcItem.Right;

                for ( int nRow = 0; nRow < this.GetDynamicRowCount()-1; ++nRow )
                {
                    float 
                        fMaxRowHeight = 0f;

                    for ( int nCol = 0; nCol < this.GetDynamicColCount(); ++nCol )
                    {
                        LegendDataItem item = this.GetRowCol( nRow, nCol );

                        if ( item != null )
                        {
                            if ( item.ItemRectangle.Height > fMaxRowHeight )
                                fMaxRowHeight = item.ItemRectangle.Height;
                        }
                    }

                    fOdd += fMaxRowHeight;

                    line.v1.Y = fOdd;
                    line.v2.Y = fOdd;

                    line.Render();
                }
            }
        }

        /// <summary>
        /// Draws the top and bottom borders; the y values come from m_rcItem, but the x span comes
        /// from m_Legend.LegendRectangle, so m_Legend must already be set.
        /// </summary>
        protected void DrawHorizontalOuterLines( GLDevice device )
        {
            if ( m_OutlineHorizontalLinesProps.CanRender() )
            {
                GLLine line = device.Line;

                line.v1.x = m_Legend.LegendRectangle.Left + 1;
                line.v2.x = m_Legend.LegendRectangle.Right;

                line.v1.z = 0;
                line.v2.z = 0;

                device.ActivateLineProperties( m_OutlineHorizontalLinesProps );

                line.v1.y = m_rcItem.Top;
                line.v2.y = m_rcItem.Top;
                line.RenderBorderSinglePass();

                line.v1.y = m_rcItem.Bottom;
                line.v2.y = m_rcItem.Bottom;
                line.RenderBorderSinglePass();
            }
        }

        /// <summary>
        /// GDI counterpart of DrawHorizontalOuterLines, using the same coordinates.
        /// </summary>
        protected void DrawHorizontalOuterLines2D( GraphicsDeviceGDI device )
        {
            if ( m_OutlineHorizontalLinesProps.CanRender() )
            {
                Line line = device.Line;

                line.v1.X = m_Legend.LegendRectangle.Left + 1;
                line.v2.X = m_Legend.LegendRectangle.Right;

                device.ActivateLineProperties( m_OutlineHorizontalLinesProps, 0 );

                line.v1.Y = m_rcItem.Top;
                line.v2.Y = m_rcItem.Top;
                line.Render();

                line.v1.Y = m_rcItem.Bottom;
                line.v2.Y = m_rcItem.Bottom;
                line.Render();
            }
        }

        /// <summary>
        /// Draws one line right of each column except the last; a column's width is the widest item
        /// in that column, found by scanning every row.
        /// </summary>
        protected void DrawVerticalLines( GLDevice device )
        {
            if ( m_VerticalLinesProps.CanRender() )
            {
                GLLine line = device.Line;

                device.ActivateLineProperties( m_VerticalLinesProps );

                float fOdd;

                fOdd = m_rcItem.Left;

                line.v1.y = m_rcItem.Top;
                line.v2.y = m_rcItem.Bottom;

                line.v1.z = 0;
                line.v2.z = 0;

                // For a three-column grid with left 50 and column widths 40 and 35, lines fall at
                // x = 90 and x = 125.
                for ( int nCol = 0; nCol < this.GetDynamicColCount()-1; ++nCol )
                {
                    float 
                        fMaxColWidth = 0;

                    for ( int nRow = 0; nRow < this.GetDynamicRowCount(); ++nRow )
                    {
                        LegendDataItem item = this.GetRowCol( nRow, nCol );

                        if ( item != null )
                        {
                            if ( item.ItemRectangle.Width > fMaxColWidth )
                                fMaxColWidth = item.ItemRectangle.Width;
                        }
                    }

                    fOdd += fMaxColWidth;

                    line.v1.x = fOdd;
                    line.v2.x = fOdd;

                    line.RenderBorderSinglePass();
                }
            }
        }

        /// <summary>
        /// GDI counterpart of DrawVerticalLines with the same column-width accumulation.
        /// </summary>
        protected void DrawVerticalLines2D( GraphicsDeviceGDI device )
        {
            if ( m_VerticalLinesProps.CanRender() )
            {
                Line line = device.Line;

                device.ActivateLineProperties( m_VerticalLinesProps, 0 );

                float fOdd;

                fOdd = m_rcItem.Left;

                line.v1.Y = m_rcItem.Top;
                line.v2.Y = m_rcItem.Bottom;

                for ( int nCol = 0; nCol < this.GetDynamicColCount()-1; ++nCol )
                {
                    float 
                        fMaxColWidth = 0f;

                    for ( int nRow = 0; nRow < this.GetDynamicRowCount(); ++nRow )
                    {
                        LegendDataItem item = this.GetRowCol( nRow, nCol );

                        if ( item != null )
                        {
                            if ( item.ItemRectangle.Width > fMaxColWidth )
                                fMaxColWidth = item.ItemRectangle.Width;
                        }
                    }

                    fOdd += fMaxColWidth;

                    line.v1.X = fOdd;
                    line.v2.X = fOdd;

                    line.Render();
                }
            }
        }

        /// <summary>
        /// Draws the left and right borders at the legend rectangle's edges, spanning the item area
        /// vertically.
        /// </summary>
        protected void DrawVerticalOuterLines( GLDevice device )
        {
            if ( m_OutlineVerticalLinesProps.CanRender() )
            {

                GLLine line = device.Line;

                // vertical lines at the left and right of the legend
                line.v1.y = m_rcItem.Top;
                // The GL line ends one unit below m_rcItem.Bottom, while the GDI version ends
                // exactly at Bottom.
                line.v2.y = m_rcItem.Bottom + 1;

                line.v1.z = 0;
                line.v2.z = 0;

                device.ActivateLineProperties( m_OutlineVerticalLinesProps );

                line.v1.x = m_Legend.LegendRectangle.Left;
                line.v2.x = m_Legend.LegendRectangle.Left;
                line.RenderBorderSinglePass();

                line.v1.x = m_Legend.LegendRectangle.Right;
                line.v2.x = m_Legend.LegendRectangle.Right;
                line.RenderBorderSinglePass();
            }
        }

        /// <summary>
        /// GDI counterpart of DrawVerticalOuterLines.
        /// </summary>
        protected void DrawVerticalOuterLines2D( GraphicsDeviceGDI device )
        {
            if ( m_OutlineVerticalLinesProps.CanRender() )
            {
                Line line = device.Line;

                // vertical lines at the left and right of the legend
                line.v1.Y = m_rcItem.Top;
                line.v2.Y = m_rcItem.Bottom;

                device.ActivateLineProperties( m_OutlineVerticalLinesProps, 0 );

                line.v1.X = m_Legend.LegendRectangle.Left;
                line.v2.X = m_Legend.LegendRectangle.Left;
                line.Render();

                line.v1.X = m_Legend.LegendRectangle.Right;
                line.v2.X = m_Legend.LegendRectangle.Right;
                line.Render();
            }
        }


        /// <summary>
        /// Gets the dynamic col count.
        /// </summary>
        /// <returns></returns>
        [ EditorBrowsable( EditorBrowsableState.Never )]
        internal int GetDynamicColCount()
        {
            // Column count: RowsOnly gives a single column, ColsOnly one column per item,
            // RowsFixed enough columns to hold every item at m_nRowCount per column, ColsFixed at
            // most m_nColCount.
            switch ( this.m_nExpandMode )
            {
                case LegendExpandMode.RowsOnly:
                    return 1;

                case LegendExpandMode.ColsOnly:
                    return this.m_Items.Count;

                case LegendExpandMode.RowsFixed:
                    // Ceiling division: 23 items with RowCount 10 give 23 / 10 = 2 with remainder
                    // 3, so 3 columns; 20 items give exactly 2.
                    if ( this.m_Items.Count % this.m_nRowCount == 0)
                        return this.m_Items.Count / this.m_nRowCount;
                    else
                        return this.m_Items.Count / this.m_nRowCount + 1;

                case LegendExpandMode.ColsFixed:
                    if ( this.m_Items.Count <= this.m_nColCount )
                        return this.m_Items.Count;
                    else
                        return this.m_nColCount;
            }

            // Reached only for an expand mode outside the four cases; a zero count makes
            // RenderDataGrid skip the grid.
            return 0;
        }

        /// <summary>
        /// Gets the dynamic row count.
        /// </summary>
        /// <returns></returns>
        [ EditorBrowsable( EditorBrowsableState.Never )]
        internal int GetDynamicRowCount()
        {
            // Row count, mirroring GetDynamicColCount: RowsFixed caps rows at m_nRowCount, and
            // ColsFixed uses the ceiling of items over m_nColCount.
            switch ( this.m_nExpandMode )
            {
                case LegendExpandMode.RowsOnly:
                    return this.m_Items.Count;

                case LegendExpandMode.ColsOnly:
                    return 1;

                case LegendExpandMode.RowsFixed:
                    if ( this.m_Items.Count > this.m_nRowCount )
                        return this.m_nRowCount;
                    else
                        return this.m_Items.Count;

                case LegendExpandMode.ColsFixed:
                    // 23 items with ColCount 10 leave remainder 3, giving 3 rows of which the last
                    // holds three items.
                    if ( this.m_Items.Count % this.m_nColCount != 0)
                        return this.m_Items.Count / this.m_nColCount + 1;
                    else
                        return this.m_Items.Count / this.m_nColCount;
            }

            return 0;
        }

        /// <summary>
        /// Get the legend item in the (row, col) position.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <param name="col">The col.</param>
        /// <returns></returns>
        public LegendDataItem GetRowCol( int row, int col )
        {
            // The index stays 0 for an unrecognized expand mode.
            int
                nIndex = 0;

            switch ( this.m_nExpandMode )
            {
                case LegendExpandMode.RowsOnly:
                    nIndex = row;
                    break;

                case LegendExpandMode.ColsOnly:
                    nIndex = col;
                    break;

                case LegendExpandMode.RowsFixed:
                    // Column-major filling: with RowCount 10, cell (2, 2) is item 22, and cell (9,
                    // 2) maps to 29, which is past 23 items and so yields null.
                    nIndex = col * this.m_nRowCount + row;
                    break;

                case LegendExpandMode.ColsFixed:
                    // Row-major filling: with ColCount 10, cell (2, 2) is item 22, and (2, 3) maps
                    // to 23, which yields null for 23 items.
                    nIndex = row * this.m_nColCount + col;
                    break;
            }

            // Cells past the end of the list come back as null; every caller in this class checks
            // for that before reading the item rectangle.
            if ( nIndex >= this.m_Items.Count )
                return null;

            return (LegendDataItem) this.m_Items[ nIndex ];
        }


        [ EditorBrowsable( EditorBrowsableState.Never )]
        internal override void Render(
            GLDevice device,
            Legend legend )
        {
            // Items draw before the grid, so grid lines are painted over the item content.
            foreach( LegendDataItem item in this.m_Items )
                item.Render( device, this );

            // The sink is switched to the legend's interactivity before the grid lines are drawn,
            // so those lines carry the legend's settings rather than an item's; this uses the
            // legend argument, while the outer lines use m_Legend.
            device.SetEventSink( legend.m_Interactivity, 0 );
            this.RenderDataGrid( device );
        }


        [ EditorBrowsable( EditorBrowsableState.Never )]
        internal override void Render2D(
            GraphicsDeviceGDI device,
            Legend legend )
        {
            foreach( LegendDataItem item in this.m_Items )
                item.Render2D( device, this );

            device.SetEventSink( legend.m_Interactivity, 0 );
            this.RenderDataGrid2D( device );
        }

        protected void RenderDataGrid( GLDevice device )
        {
            // An empty legend yields zero rows or columns in every mode, so nothing is drawn.
            if ( this.GetDynamicColCount() == 0 || 
                this.GetDynamicRowCount() == 0  )
                return;

            // The four draw calls run between Activate2DLines and Deactivate2DLines; a new
            // line-drawing call must stay inside that pair.
            device.Activate2DLines( false );

            this.DrawHorizontalOuterLines( device );
            this.DrawHorizontalLines( device );
            this.DrawVerticalLines( device );
            this.DrawVerticalOuterLines( device );

            device.Deactivate2DLines();
        }

        protected void RenderDataGrid2D( GraphicsDeviceGDI device )
        {
            if ( this.GetDynamicColCount() == 0 || 
                this.GetDynamicRowCount() == 0  )
                return;

            // The device's smoothing mode is saved, forced to high quality for the grid, and
            // restored afterwards so later drawing is unaffected.
            System.Drawing.Drawing2D.SmoothingMode sm = device.SmoothingMode;

            device.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            this.DrawHorizontalOuterLines2D( device );
            this.DrawHorizontalLines2D( device );
            this.DrawVerticalLines2D( device );
            this.DrawVerticalOuterLines2D( device );

            device.SmoothingMode = sm;
        }


        [ EditorBrowsable( EditorBrowsableState.Never )]
        internal override void Scale2DObjectProperties( GraphicsDeviceBase device )
        {
            // The product is rounded to the nearest integer, then forced down to an even number:
            // width 4 at scale 1.5 gives (int)6.5 = 6, while scale 1.3 gives (int)5.7 = 5, which
            // becomes 4.
            m_nScaledInflateCellWidth = ( (int) ( m_nInflateCellWidth * device.m_fScale2DObjects + .5f ) / 2 ) * 2;
            m_nScaledInflateCellHeight = ( (int) ( m_nInflateCellHeight * device.m_fScale2DObjects + .5f ) / 2 ) * 2;
            
            // The same round-then-make-even rule, done in two statements.
            this.m_nScaledTextOffset = (int) ( this.m_nTextOffset * device.m_fScale2DObjects + .5f );
            m_nScaledTextOffset = ( m_nScaledTextOffset / 2 ) * 2;
            
            // The mark size also becomes even, so the default 7 at scale 1 becomes (int)7.5 = 7,
            // and then 6.
            this.m_nScaledMarkSize = (int) ( this.m_nMarkSize * device.m_fScale2DObjects + .5f );
            m_nScaledMarkSize = ( m_nScaledMarkSize / 2 ) * 2;
        }

        [ EditorBrowsable( EditorBrowsableState.Never )]
        public override void UpdateBackpointers( IRebindableParent parent )
        {
            this.m_Parent = parent;
            // The legend reference is obtained by asking the parent to convert itself to a Legend,
            // and then the reflective pass runs against the same parent.
            this.m_Legend = (Legend) m_Parent.ConvertTo( typeof( Legend ) );
            
            new ReflectorReplicator().UpdateBackpointers( this, m_Parent  );
        }


        /// <summary>
        /// Gets or sets the col count.
        /// </summary>
        /// <value>The col count.</value>
        [Category("General")]
        [DefaultValue(10)]
        [Description("The maximum number of columns when ExpandMode is LegendExpandMode.ColsFixed.")]
        public int ColCount
        {
            set
            {
                // Values below 1 are ignored silently and the previous count is kept.
                if ( value >= 1 )
                    m_nColCount = value;
            }

            get
            {
                return m_nColCount;
            }
        }

        /// <summary>
        /// Gets or sets the expand mode.
        /// </summary>
        /// <value>The expand mode.</value>
        [Category("General")]
        [DefaultValue(LegendExpandMode.RowsOnly)]
        [Description("The expand strategy of the legend.")]
        public LegendExpandMode ExpandMode
        {
            set
            {
                // Any value is stored; a value outside the four handled modes gives an empty grid
                // and maps every cell to item 0.
                this.m_nExpandMode = value;
            }

            get
            {
                return this.m_nExpandMode;
            }
        }


        /// <summary>
        /// Gets or sets the horizontal lines props.
        /// </summary>
        /// <value>The horizontal lines props.</value>
        [Category("General")]
        [Description("The line properties used to draw the horizontal legend grid lines.")]
        public LineProperties HorizontalLinesProps
        {
            get
            {
                return this.m_HorizontalLinesProps;
            }

            set
            {
                this.m_HorizontalLinesProps = value;
            }
        }

        /// <summary>
        /// Gets or sets the height of the cell.
        /// </summary>
        /// <value>The height of the cell.</value>
        [Category("General")]
        [DefaultValue(4)]
        [Description("An additional height inflate for each legend item.")]
        public int InflateCellHeight
        {
            set
            {
                // The new value takes effect the next time Scale2DObjectProperties runs.
                m_nInflateCellHeight = value;
            }

            get
            {
                return m_nInflateCellHeight;
            }
        }

        /// <summary>
        /// Gets or sets the width of the cell.
        /// </summary>
        /// <value>The width of the cell.</value>
        [Category("General")]
        [DefaultValue(4)]
        [Description("An additional width inflate for each legend item.")]
        public int InflateCellWidth
        {
            set
            {
                m_nInflateCellWidth = value;
            }

            get
            {
                return m_nInflateCellWidth;
            }
        }

        /// <summary>
        /// Gets or sets the legend data items.
        /// </summary>
        /// <value>The legend data items.</value>
        [Category("General")]
        [Description("The data contained in the legend when legend mode is LegendMode.Manual")]
        public LegendDataItemCollection Items
        {
            set
            {
                // The new collection is given the current parent immediately, so it must not be
                // null; it replaces the old collection rather than merging with it.
                this.m_Items = value;
                this.m_Items.UpdateBackpointers( m_Parent );
            }

            get
            {
                return this.m_Items;
            }
        }

        /// <summary>
        /// Gets or sets the size of the mark.
        /// </summary>
        /// <value>The size of the mark.</value>
        [Category("General")]
        [DefaultValue(7)]
        [Description("The size of the legend items mark.")]
        public int MarkSize
        {
            set
            {
                // Stored unscaled; the value drawn is the even, scaled m_nScaledMarkSize.
                m_nMarkSize = value;
            }

            get
            {
                return this.m_nMarkSize;
            }
        }

        /// <summary>
        /// Gets or sets the outline horizontal lines props.
        /// </summary>
        /// <value>The outline horizontal lines props.</value>
        [Category("General")]
        [Description("The line properties used to draw the outer horizontal legend grid lines.")]
        public LineProperties OutlineHorizontalLinesProps
        {
            set
            {
                m_OutlineHorizontalLinesProps = value;
            }

            get
            {
                return m_OutlineHorizontalLinesProps;
            }
        }

        /// <summary>
        /// Gets or sets the outline vertical lines props.
        /// </summary>
        /// <value>The outline vertical lines props.</value>
        [Category("General")]
        [Description("The line properties used to draw the outer vertical legend grid lines.")]
        public LineProperties OutlineVerticalLinesProps
        {
            set
            {
                m_OutlineVerticalLinesProps = value;
            }

            get
            {
                return m_OutlineVerticalLinesProps;
            }
        }

        /// <summary>
        /// Gets or sets the row count.
        /// </summary>
        /// <value>The row count.</value>
        [Category("General")]
        [DefaultValue(10)]
        [Description("The maximum number of rows when ExpandMode is LegendExpandMode.RowsFixed.")]
        public int RowCount
        {
            set
            {
                // Like ColCount, values below 1 are ignored.
                if ( value >= 1 )
                    m_nRowCount = value;
            }

            get
            {
                return m_nRowCount;
            }
        }

        /// <summary>
        /// Gets or sets the text offset.
        /// </summary>
        /// <value>The text offset.</value>
        [Category("General")]
        [DefaultValue(4)]
        [Description("The offset of the legend item texts from the legend item marks.")]
        public int TextOffset
        {
            set
            {
                // Stored unscaled; Scale2DObjectProperties derives the even m_nScaledTextOffset
                // from it.
                this.m_nTextOffset = value;
            }

            get
            {
                return this.m_nTextOffset;
            }
        }

        /// <summary>
        /// Gets or sets the text props.
        /// </summary>
        /// <value>The text props.</value>
        [Category("General")]
        [Description("The text properties of the legend data item texts.")]
        public ChartText TextProps
        {
            set
            {
                // The assigned object is stored as given, replacing the left-aligned,
                // backplane-free default made in the constructor.
                m_TextProps = value;
            }

            get
            {
                return m_TextProps;
            }
        }


        /// <summary>
        /// Gets or sets the vertical lines props.
        /// </summary>
        /// <value>The vertical lines props.</value>
        [Category("General")]
        [Description("The line properties used to draw the vertical legend grid lines.")]
        public LineProperties VerticalLinesProps
        {
            set
            {
                // Assigning null here would make DrawVerticalLines fail on its CanRender call,
                // since no null check precedes it.
                m_VerticalLinesProps = value;
            }

            get
            {
                return m_VerticalLinesProps;
            }
        }

    }
}
