namespace Xceed.Chart.Core
{
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using System.Text;

	using Xceed.Chart.Standard;
	using Xceed.Chart.GraphicsCore;
	using Xceed.Chart.GraphicsGL;
	using Xceed.Chart.Graphics2D;
	using Xceed.Chart.Utilities;

	/// <summary>
	/// Represents a legend item used in the legend.
	/// </summary>
	[Serializable]
	[ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.AutoDual )]
	public partial class LegendDataItem : LegendComponent, IInteractivityCallback, IRebindableParent
	{
		// The variables
		[NonSerialized]
		internal Legend  m_Legend  = null; // The Legend
		[NonSerialized]
		protected LegendData m_LegendData = null; // The Legend Data

		// The Text, markshape, linestyle and markfillstyle
		protected string m_sText         = null;
		protected LegendMarkShape m_nMarkShape = LegendMarkShape.Rectangle;
		// LineProperties and FillEffects
		internal LineProperties m_MarkLineProps = null;
		internal LineProperties m_LineProps     = null;
		internal FillEffect m_MarkFillEffect = null;
		protected Interactivity m_Interactivity;
		private System.Windows.Forms.RightToLeft m_rightToLeft;

		/// <summary>
		/// Constructs a LegendDataItem object
		/// </summary>
		public LegendDataItem()
		{
			m_sText          = "";
			m_nMarkShape     = LegendMarkShape.Rectangle;
			
			m_MarkLineProps  = new LineProperties();
			
			m_LineProps	     = new LineProperties();
			m_LineProps.Width = 0;
			
			m_MarkFillEffect = new FillEffect();
			m_Interactivity  = new Interactivity();
		}

		internal LegendDataItem( LegendMarkShape nShape )
		{
			m_nMarkShape     = nShape;

			m_MarkLineProps  = new LineProperties();

			m_LineProps      = new LineProperties();
			m_LineProps.Width = 0;

			m_MarkFillEffect = new FillEffect();
			m_Interactivity  = new Interactivity();
		}

		/// <summary>
		/// Constructs a LegendDataItem object with the supplied arguments.
		/// </summary>
		/// <param name="sText">The text of the item</param>
		/// <param name="nShape">The shape of the item</param>
		/// <param name="MarkLineProps">The line properties of the shape</param>
		/// <param name="MarkFillEffect">The fill effect of the shape</param>
		public LegendDataItem( string sText, LegendMarkShape nShape,
			LineProperties MarkLineProps, FillEffect MarkFillEffect )
		{
			m_sText          = sText;
			m_nMarkShape     = nShape;
			m_MarkLineProps  = MarkLineProps;
			m_MarkFillEffect = MarkFillEffect;
			
			m_LineProps      = new LineProperties();
			m_LineProps.Width = 0;
			
			m_Interactivity  = new Interactivity();
		}

		/// <summary>
		/// Draws the line of the legend item.
		/// </summary>
		/// <param name="device">The device</param>
		protected void DrawLine( GLDevice device )
		{
			if( m_LineProps.CanRender() )
			{
				Vector v1, v2;
				GLLine Line = device.Line;
				v1.x = m_rcItem.Left + m_LegendData.m_nScaledInflateCellWidth/2 + m_LegendData.m_nScaledTextOffset - 1 ;
				v1.y = m_rcItem.Top + m_rcItem.Height/2 + 1;
				v1.z = (float)0;
				v2.x = v1.x + (float)GetMarkWidth() + 1;
				v2.y = v1.y;
				v2.z = (float)0;
				Line.v1 = v1;
				Line.v2 = v2;
					
				device.Activate2DLines(false);
				device.ActivateLineProperties(m_LineProps);
				Line.RenderBorderSinglePass();
				device.Deactivate2DLines();
			}
		}

		/// <summary>
		/// Draws the mark that represents the legend item.
		/// </summary>
		/// <param name="device">The device</param>
		protected void DrawMark( GLDevice device )
		{
			if( m_nMarkShape != LegendMarkShape.None )
			{
				GLAxisParallelPrimitive prim = device.Rectangle2D;
				bool bRenderFilled = true;
				bool bRenderBorder = false;
				bool bBorderRound = true;
				bool bFillRound = true;
			
				float fOffset = m_LegendData.m_nScaledInflateCellWidth/(float)2;
			
				Vector v, dims;
			
				v.x = 0;
				v.y = 0;
				int nScaledMarkBorder = m_LegendData.m_nScaledMarkSize/2 * 2;
				int nScaledMarkSize;
				if( m_LegendData.m_nScaledMarkSize % 2 == 0 && m_LegendData.m_nScaledMarkSize!= 0 )
				{
					
					nScaledMarkSize = m_LegendData.m_nScaledMarkSize/2 * 2 - 1;
				}
				else
				{
					nScaledMarkSize = m_LegendData.m_nScaledMarkSize;
				}
					
				float fWidth;
				float fHeight;
					
				switch( m_nMarkShape )
				{
					case LegendMarkShape.Circle:
						bBorderRound = false;
						bFillRound = false;
						v.x = (float)-.3;
						v.y = (float)-.2;
						prim = device.Ellipse2D;
						break;
					case LegendMarkShape.Diamond:
						prim = device.Diamond2D;
						break;
					case LegendMarkShape.Triangle:
						bBorderRound = true;
						bFillRound = false;
						v.x = (float)-.3;
						v.y = (float)-.3;
						prim = device.Triangle2D;
						break;

					case LegendMarkShape.InvertedTriangle:
						bBorderRound = true;
						bFillRound = false;
						v.x = (float)-.3;
						v.y = (float)-.3;
						prim = device.InvertedTriangle2D;
						break;

					case LegendMarkShape.Cross:
						bRenderFilled = false;
						bBorderRound = false;
						bFillRound = false;
						prim = device.Cross;
						break;
					case LegendMarkShape.DiagonalCross:
						bRenderFilled = false;
						bBorderRound = false;
						bFillRound = false;
						prim = device.DiagonalCross;
						break;
					case LegendMarkShape.Star:
						bRenderFilled = false;
						bBorderRound = false;
						bFillRound = false;
						prim = device.Star;
						break;
					default:
						break;
				}
				if (bFillRound)
					fWidth = nScaledMarkBorder;
				else
					fWidth = nScaledMarkSize;
				if (bBorderRound)
					fHeight = nScaledMarkBorder;
				else
					fHeight = nScaledMarkSize;
				 
				dims.x = fWidth;
				dims.y = fHeight;
				dims.z = (float)0;
				if( m_rightToLeft == System.Windows.Forms.RightToLeft.Yes )
				{
					v.x += m_rcItem.Right - m_LegendData.m_nScaledMarkSize/2 -
						   m_LegendData.m_nScaledTextOffset + fOffset - 1;
					if( m_LineProps.CanRender() )
						v.x -= m_LegendData.m_nScaledMarkSize;
				}
				else
				{
					v.x += m_rcItem.Left + m_LegendData.m_nScaledMarkSize/2 +
						   m_LegendData.m_nScaledTextOffset + fOffset - 1;
					if( m_LineProps.CanRender() )
						v.x += m_LegendData.m_nScaledMarkSize;
				}
				v.y += m_rcItem.Top + m_rcItem.Height/2 + 1;
				v.z = (float)0;
				prim.Center = v ;
				prim.Dimensions = dims;
			
			
				// Render
				if( bRenderFilled )
				{
					device.Activate2DPolygons(m_MarkFillEffect.IsTransparent());
					device.ActivateFillEffect( m_MarkFillEffect );
					prim.Render();
					device.Deactivate2DPolygons();
				}
				if( m_MarkLineProps.CanRender() )
				{
					device.Activate2DLines( bRenderBorder );
					device.ActivateLineProperties( m_MarkLineProps );
					prim.RenderBorder();
					device.Deactivate2DLines();
				}
			}	
		}

		/// <summary>
		/// Draws the text of the legend item.
		/// </summary>
		/// <param name="device">The device</param>
		protected void DrawText( GLDevice device )
		{
			Vector pos;
			if( m_rightToLeft == System.Windows.Forms.RightToLeft.Yes )
			{
				m_LegendData.TextProps.StringFormat.FormatFlags |= 
					System.Drawing.StringFormatFlags.DirectionRightToLeft;

				if (HasMark())
				{
					int nMarkWidth = GetMarkWidth();
					pos.x = m_rcItem.Right - nMarkWidth - m_LegendData.m_nScaledInflateCellWidth/2 -
							2*m_LegendData.m_nScaledTextOffset;
				}
				else
				{
					pos.x = m_rcItem.Right - m_LegendData.m_nScaledInflateCellWidth/2;
				}
			}
			else
			{
                m_LegendData.TextProps.StringFormat.FormatFlags &= ~System.Drawing.StringFormatFlags.DirectionRightToLeft;

				if (HasMark())
				{
					int nMarkWidth = GetMarkWidth();
					pos.x = m_rcItem.Left + nMarkWidth + m_LegendData.m_nScaledInflateCellWidth/2 +
							2*m_LegendData.m_nScaledTextOffset;
				}
				else
				{
					pos.x = m_rcItem.Left + m_LegendData.m_nScaledInflateCellWidth/2;
				}
			}
			pos.y = m_rcItem.Top + m_rcItem.Height/2;
			pos.z = (float)0;
			m_LegendData.TextProps.Render( device, null, pos, m_sText );
		}
		
		/// <summary>
		/// Draws the text of the legend item.
		/// </summary>
		/// <param name="device">The device</param>
		protected void DrawText2D( GraphicsDeviceGDI device )
		{
			System.Drawing.PointF pos = new System.Drawing.PointF();
			if( m_rightToLeft == System.Windows.Forms.RightToLeft.Yes )
			{
				m_LegendData.TextProps.StringFormat.FormatFlags |= 
					System.Drawing.StringFormatFlags.DirectionRightToLeft;

				if( MarkShape != LegendMarkShape.None || this.m_LineProps.CanRender())
				{
					m_LegendData.TextProps.StringFormat.FormatFlags |= 
						System.Drawing.StringFormatFlags.DirectionRightToLeft;
					pos.X = m_rcItem.Right - GetMarkWidth() - m_LegendData.m_nScaledInflateCellWidth/2 -
							2 *m_LegendData.m_nScaledTextOffset;
				}
				else
				{
					pos.X = m_rcItem.Right - m_LegendData.m_nScaledInflateCellWidth/2;
				}
			}
			else
			{
				m_LegendData.TextProps.StringFormat.FormatFlags &= 
					~System.Drawing.StringFormatFlags.DirectionRightToLeft;
				
				if( MarkShape != LegendMarkShape.None || this.m_LineProps.CanRender())
				{
					pos.X = m_rcItem.Left + GetMarkWidth() + m_LegendData.m_nScaledInflateCellWidth/2 +
						2 * m_LegendData.m_nScaledTextOffset;
				}
				else
				{
					pos.X = m_rcItem.Left + m_LegendData.m_nScaledInflateCellWidth/2;
				}
			}
			pos.Y = m_rcItem.Top + m_rcItem.Height/2;

			m_LegendData.TextProps.Render2D( device, pos, m_sText );
		}
		
		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual bool CanConvertTo( Type parentType )
		{
			return parentType.IsInstanceOfType( this ) ||
				( m_Parent != null && m_Parent.CanConvertTo( parentType ) );
		}
		
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void ClearBackpointers()
		{
			m_Parent	= null;
			m_Legend	= null;

			new ReflectorReplicator().ClearBackpointers( this );
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual object ConvertTo( Type parentType )
		{
			if ( parentType.IsInstanceOfType( this ) )
				return this;
			else if ( m_Parent != null )
				return m_Parent.ConvertTo( parentType );
			else 
				return null;
		}

		/// <summary>
		/// Gets the chart element of the LegendDataItem.
		/// This is used in interactivity.
		/// </summary>
		/// <returns> The chart element </returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public ChartElement GetChartElement()
		{
			return ChartElement.LegendDataItem;
		}
		
		/// <summary>
		/// Gets the event description for the LegendDataItem
		/// </summary>
		/// <param name="nID">the event ID</param> 
		/// <returns> The description </returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public string GetEventDescription( int nID )
		{
			StringBuilder sbDescription = new StringBuilder();

			sbDescription.Append( "<LegendDataItem> <parameter value = \"" );
			sbDescription.Append(m_Legend.m_LegendCollection.LastIndexOf(m_Legend));
			sbDescription.Append("\"/> <parameter value = \"");
					  
			sbDescription.Append( m_Legend.Data.Items.LastIndexOf( this ) );
			sbDescription.AppendFormat("\"/> </LegendDataItem>");

			return sbDescription.ToString();
		}

		/// <summary>
		/// Computes the mark width, used internally for layout calculations.
		/// </summary>
		/// <returns>The width of the legend item mark.</returns>
		protected int GetMarkWidth()
		{
			int nMarkFactor = 0;
			if( MarkShape != LegendMarkShape.None )
				nMarkFactor++;
			
			if( m_LineProps.CanRender() )
				nMarkFactor += 2;
			
			return nMarkFactor * m_LegendData.m_nScaledMarkSize;
		}

		/// <summary>
		/// Gets the object description (index and chart element).
		/// </summary>
		/// <param name="nID">the event ID</param>
		/// <param name="objectDescription">the object description</param>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void GetObjectDescription( int nID, ref ObjectDescription objectDescription )
		{
			objectDescription.m_Object = this;
			objectDescription.m_nChartElement  = ChartElement.LegendDataItem;
			objectDescription.m_arrIndices = 
				new int[ 2 ]{ m_Legend.m_LegendCollection.LastIndexOf(m_Legend),
								 m_Legend.Data.Items.LastIndexOf( this ) };
		}

		/// <summary>
		/// Checks whether a mark is present or not.
		/// </summary>
		/// <returns>A boolean value indicating the presence of a mark.</returns>
		protected bool HasMark()
		{
			return (m_nMarkShape != LegendMarkShape.None) ||
				m_LineProps.CanRender();
		}
		
		[EditorBrowsable( EditorBrowsableState.Never )]
		private void ImportChartState( ICustomXmlSerializationReader reader, int nVersion )
		{
			object oInValue;
			reader.ReadObjectBegin( out oInValue );

			m_sText = (string)reader.ReadValue();

			int nShape = (int)reader.ReadValue();
			if( System.Enum.IsDefined( typeof( LegendMarkShape ), nShape ) )
				m_nMarkShape = (LegendMarkShape)nShape;
		
			m_MarkLineProps.ImportChartState( reader );
			m_LineProps.ImportChartState( reader );
			m_MarkFillEffect.ImportChartState( reader );
		
			if( nVersion >= 3 )
			{
				m_Interactivity.ImportChartState( reader );
			}

			reader.ReadObjectEnd();
		}
	
		/// <summary>
		/// Renders the LegendDataItem.
		/// </summary>
		/// <param name="device">The device holding a state information.</param>
		/// <param name="legendData">The LegendData associated with the item.</param>
		internal void Render( GLDevice device, LegendData legendData )
		{
			device.SetEventSink( m_Interactivity, 0 );
			m_LegendData  = legendData;
			DrawLine( device );
			DrawText( device );
			DrawMark( device );
		}

		/// <summary>
		/// Renders the LegendDataItem.
		/// </summary>
		/// <param name="device">The device.</param>
		/// <param name="legendData">The LegendData associated with the item.</param>
		internal void Render2D( GraphicsDeviceGDI device, LegendData legendData )
		{
			device.SetEventSink( m_Interactivity, 0 );
			m_LegendData  = legendData;
			DrawLine2D( device );
			DrawText2D( device );
			DrawMark2D( device );
		}
		
		// IRebindableParent implementation
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void UpdateBackpointers( IRebindableParent parent )
		{
			m_Parent	= parent;
			m_Legend	= (Legend)m_Parent.ConvertTo( typeof( Legend ) );

			new ReflectorReplicator().UpdateBackpointers( this, this );
		}
		
		internal void UpdateBackpointersEx(IRebindableParent parent)
		{
			m_Parent	= parent;
			m_Legend	= (Legend)m_Parent.ConvertTo( typeof( Legend ) );

			m_Interactivity.UpdateBackpointers( this );
		}

		/// <summary>
		/// Gets the interactivity object associated with the legend item.
		/// </summary>
		[ Description( "The Interactivity object associated with the legend item.")]
		[ Category( "General" ) ]
		public Xceed.Chart.Standard.Interactivity Interactivity
		{
			get
			{
				return m_Interactivity;
			}
		}
		
		/// <summary>
		/// Gets or sets the LineProperties of the legend item mark.
		/// </summary>
		[ Description( "The properties of the legend item mark line.")]
		[ Category( "General" ) ]
		public LineProperties LineProps
		{
			get
			{
				return m_LineProps;
			}
			set
			{
				m_LineProps = value;
			}
		}
	
		/// <summary>
		/// Gets or sets the fill effect used to draw the shape of the legend item.
		/// </summary>
		[ Description( "The fill effect applied on the legend item mark.")]
		[ Category( "General" ) ]
		public FillEffect MarkFillEffect
		{
			get
			{
				return m_MarkFillEffect;
			}
			set
			{
				m_MarkFillEffect = value;
			}
		}
	
		/// <summary>
		/// Gets or sets the line properties of the legend item mark.
		/// </summary>
		[ Description( "The line properties of the border around the legend item mark.")]
		[ Category( "General" ) ]
		public LineProperties MarkLineProps
		{
			get
			{
				return m_MarkLineProps;
			}
			set
			{
				m_MarkLineProps = value;
			}
		}
		
		/// <summary>
		/// Gets or sets a value used to set the legend item shape.
		/// </summary>
		[ DefaultValue( LegendMarkShape.Rectangle ) ]
		[ Description( "The shape of the legend item mark.")]
		[ Category( "General" ) ]
		public LegendMarkShape MarkShape
		{
			get
			{
				return m_nMarkShape;
			}
			set
			{
				m_nMarkShape = value;
			}
		}
		
		/// <summary>
		/// Gets or sets a value used to specify the text of the legend item.
		/// </summary>
		[ Description( "The text of the legend item.")]
		[ Category( "General" ) ]
		public string Text
		{
			get
			{
				return m_sText;
			}
			set
			{
				m_sText = value;
			}
		}

		/// <summary>
		/// Gets or sets a value used to set the right-to-left alignement of the legend item text.
		/// </summary>
		[ Category( "Appearance" )]
		[ Description( "Alignment the text of the legend item.")]
		[ DefaultValue( System.Windows.Forms.RightToLeft.No )]
		public System.Windows.Forms.RightToLeft RightToLeft
		{
			get
			{
				return m_rightToLeft;
			}
			set
			{ 
				m_rightToLeft = value;
			}
		}
	}
}
