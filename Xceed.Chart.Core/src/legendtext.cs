namespace Xceed.Chart.Core
{
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;

	using Xceed.Chart.Standard;
	using Xceed.Chart.GraphicsCore;
	using Xceed.Chart.GraphicsGL;
	using Xceed.Chart.Graphics2D;
	using Xceed.Chart.Utilities;

	/// <summary>
	/// Represents header or footer items displayed in the legend.
	/// </summary>
	[Serializable]
	[TypeConverter( typeof( Xceed.Chart.Utilities.BrowseablePropertyConverter ) )]
	[ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.AutoDual )]
	public class LegendText : LegendComponent 
	{
		protected ChartText m_TextProps = new ChartText();
		internal int m_nInflateHeight;
		internal int m_nInflateWidth;
		protected string m_sText;
		
		/// <summary>
		/// Constructs a LegendText object
		/// </summary>
		public LegendText() : base()
		{
			m_TextProps.Backplane.Visible = false;
			m_sText        = "";
			m_nInflateWidth  = 4;
			m_nInflateHeight = 4;
		}

		
		/// <summary>
		/// Renders the legend text in OpenGL.
		/// </summary>
		/// <param name="device">The device</param>
		/// <param name="legend">The legend</param>
		[EditorBrowsable( EditorBrowsableState.Never )]
		internal override void Render( GLDevice device, Legend legend)
		{
			Vector ptPosition = new Vector();
			ptPosition.x = m_rcItem.Left + m_rcItem.Width/2;
			ptPosition.y = m_rcItem.Top + m_rcItem.Height/2 ;
			ptPosition.z = (float).001;

			device.SetEventSink( legend.m_Interactivity, 0 );
			m_TextProps.Render( device, null, ptPosition, m_sText );
		}

		
		/// <summary>
		/// Renders the legend text in 2D.
		/// </summary>
		/// <param name="device">The device</param>
		/// <param name="legend">The legend</param>
		[EditorBrowsable( EditorBrowsableState.Never )]
		internal override void Render2D( GraphicsDeviceGDI device, Legend legend)
		{
			System.Drawing.PointF ptPosition = new System.Drawing.PointF( m_rcItem.Left + m_rcItem.Width/2, 
				m_rcItem.Top + m_rcItem.Height/2 );

			device.SetEventSink( legend.m_Interactivity, 0 );			

			m_TextProps.Render2D( device, ptPosition, m_sText );
		}
		
		private void ImportChartState (ICustomXmlSerializationReader reader, int nVersion)
		{
			object oInValue;
			reader.ReadObjectBegin (out oInValue);

			m_TextProps.ImportChartState (reader);

			m_sText = (string)reader.ReadValue();

			InflateWidth = (int)reader.ReadValue();

			InflateHeight = (int)reader.ReadValue();	

			reader.ReadObjectEnd ();
		}		

		/// <summary>
		/// Gets or sets the height to be added to the header or the footer of the legend.
		/// </summary>
		[ DefaultValue( 4 ) ]
		[ Description( "An additional height inflate for header or footer legend cell.")]
		[ Category( "General" ) ]
		public int InflateHeight
		{
			get
			{
				return m_nInflateHeight;
			}
			set
			{
				m_nInflateHeight = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the width to be added to the header or the footer of the legend.
		/// </summary>
		[ DefaultValue( 4 ) ]
		[ Description( "An additional width inflate for header or footer legend cell.")]
		[ Category( "General" ) ]
		public int InflateWidth
		{
			get
			{
				return m_nInflateWidth;
			}
			set
			{
				m_nInflateWidth = value;
			}
		}

		/// <summary>
		/// Gets or sets the text displayed as header or footer in the legend.
		/// </summary>
		[ Description( "The texts displayed as legend header or footer." ) ]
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
		/// Gets or sets the text properties of the header or the footer of the legend.
		/// </summary>
		[ Description( "The text properties of the legend header or footer.")]
		[ Category( "General" ) ]
		public ChartText TextProps
		{
			get
			{
				return m_TextProps;
			}
			set
			{
				m_TextProps = value;
			}
		}
		
	}
}
