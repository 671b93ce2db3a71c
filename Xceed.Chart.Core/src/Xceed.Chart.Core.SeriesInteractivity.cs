/*
 * Stores per-series interactivity settings and, for a data point's ID, resolves its mouse cursor,
 * tooltip, URL, open-in-new-window flag and custom image-map area attributes. Each setting pairs a
 * mode with a single default and a DataSeries of per-point values. In Default mode the default is
 * returned. Otherwise the DataSeries is read cyclically by index modulo its count, with a fallback
 * when it is empty. The IObjectEventSink methods route through these resolvers. The parent and
 * series back-pointers are not serialized and are restored by UpdateBackpointers, which Clone and
 * each DataSeries setter depend on. A companion converter hides the "Data Series" properties from
 * property grids.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	[Serializable]
	[ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.AutoDual )]
	[TypeConverter( typeof( SeriesInteractivityConverter ) )]
	public class SeriesInteractivity : ICloneable, IObjectEventSink, IRebindable
	{
		public SeriesInteractivity()
		{
		}

		// Series BackPointer
		[NonSerialized]
		internal IRebindableParent m_Parent;
		/// <summary>
		/// Resolved from m_Parent in UpdateBackpointers. Formatted tooltips, object descriptions
		/// and server event descriptions read the chart and series through it.
		/// </summary>
		[NonSerialized]
		internal SeriesBase m_Series;

		// cursor mode
		internal SeriesCursorMode m_CursorMode = SeriesCursorMode.Default;
		// data series containing the data points cursors
		internal DataSeries m_Cursors = new DataSeries( DataSeriesType.CursorType, 
														"Cursor",
														DataSeriesMask.Cursors);

		/// <summary>
		/// Returned for every point while the custom map attributes mode is Default.
		/// </summary>
		internal string m_sDefaultCustomMapAreaAttributes = "";

		internal SeriesCustomMapAreaAttributesMode m_CustomMapAreaAttributesMode = SeriesCustomMapAreaAttributesMode.Default;

		/// <summary>
		/// Per-point attribute strings, read cyclically when the mode is not Default. When it is
		/// empty the result is "", not the default string.
		/// </summary>
		internal DataSeries m_CustomMapAreaAttributes = new DataSeries( DataSeriesType.String,
																		"Custom Map Area Attributes",
																		DataSeriesMask.CustomMapAreaAttributes);
		
		// specifies the default series cursor
		internal CursorType m_DefaultCursor = CursorType.Default;
		/// <summary>
		/// Taken from a shared counter when the instance is constructed and reported by
		/// GetUniqueNumber.
		/// </summary>
		internal int m_nUniqueNumber = UniqueNumberCounter.GetNextUniqueNumber();

		// tooptips attributes
		// tooltip mode
		internal SeriesTooltipMode m_TooltipMode = SeriesTooltipMode.Formatted;
		// tooltip format
		internal string m_sTooltipFormat = "";
		// data series containing the data points tooltips
		internal DataSeries m_Tooltips = new DataSeries(DataSeriesType.String, 
			"Tooltip", 
			DataSeriesMask.Tooltips);

		// urls attributes
		// url mode
		internal SeriesURLMode m_URLMode = SeriesURLMode.Default;
		// specifies the default url
		internal string m_sDefaultURL = "";
		
		// specifies the default open in new window flag
		internal bool m_bDefaultOpenInNewWindow = true;

		// open in new window mode
		internal SeriesOpenInNewWindowMode m_OpenInNewWindowMode = SeriesOpenInNewWindowMode.Default;


		// data series containing the data points URLs
		internal DataSeries m_URLs = new DataSeries( DataSeriesType.String, 
													"URL", 
													DataSeriesMask.URLs);

		/// <summary>
		/// Per-point booleans for the open-in-new-window flag, read cyclically when
		/// OpenInNewWindowMode is not Default.
		/// </summary>
		internal DataSeries m_OpenInNewWindow = new DataSeries( DataSeriesType.Bool, 
																"Open In New Window", 
																DataSeriesMask.OpenInNewWindow);

		#region IRebindable Members

		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ClearBackpointers( )
		{
			// Both back-pointers are cleared together. m_Series must be rebound through
			// UpdateBackpointers before tooltips in Formatted mode or object descriptions are
			// requested again.
			m_Parent = null;			
			m_Series = null;			
		}
		
		public object Clone( )
		{
			// The replicator builds the copy. The non-serialized back-pointers are then set
			// explicitly, so the clone refers to the same parent as this instance.
			ReflectorReplicator replicator = new ReflectorReplicator( );
			SeriesInteractivity si = ( SeriesInteractivity )replicator.Replicate( this );

			// update the backpointers
			if( m_Parent != null )
				si.UpdateBackpointers( m_Parent );
			// If this instance has no parent, the clone is returned unbound.
			return si;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public void CreateNonSerializedObjects( )
		{
			ReflectorReplicator replicator = new ReflectorReplicator( );
			replicator.CreateNonSerializedObjects( this );
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public IRebindableParent GetParent( )
		{
			return m_Parent;
		}


		[EditorBrowsable( EditorBrowsableState.Never )]
		public void SetParent(IRebindableParent parent )
		{
			m_Parent = parent;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public void UpdateBackpointers(IRebindableParent parent )
		{
			m_Parent = parent;
			// The series is obtained by asking the parent to convert itself to SeriesBase. The
			// cast throws if the result is a different type.
			m_Series = ( SeriesBase )m_Parent.ConvertTo( typeof( SeriesBase ));
		}

		#endregion

        #region IObjectEventSink Members

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual bool GetChangeCursor( int nID )
	{
		// Returns true whenever the resolved cursor's underlying enum value is nonzero.
		return ( GetCursorForIndex( nID ) != 0 );
	}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public ChartElement GetChartElement( )
	{
		return ChartElement.Series;
	}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual Cursor GetCursor( int nID )
	{
		// Maps the resolved CursorType to the matching Windows Forms cursor. A value not listed
		// here falls through to null.
		switch( GetCursorForIndex( nID ) )
		{
			case CursorType.Default :
				return System.Windows.Forms.Cursors.Default;

			case CursorType.AppStarting :
				return System.Windows.Forms.Cursors.AppStarting;

			case CursorType.Arrow :
				return System.Windows.Forms.Cursors.Arrow;

			case CursorType.Cross :
				return System.Windows.Forms.Cursors.Cross;

			case CursorType.Hand :
				return System.Windows.Forms.Cursors.Hand;

			case CursorType.Help :
				return System.Windows.Forms.Cursors.Help;

			case CursorType.HSplit :
				return System.Windows.Forms.Cursors.HSplit;

			case CursorType.IBeam :
				return System.Windows.Forms.Cursors.IBeam;

			case CursorType.No :
				return System.Windows.Forms.Cursors.No;

			case CursorType.NoMove2D :
				return System.Windows.Forms.Cursors.NoMove2D;

			case CursorType.NoMoveHoriz :
				return System.Windows.Forms.Cursors.NoMoveHoriz;

			case CursorType.NoMoveVert :
				return System.Windows.Forms.Cursors.NoMoveVert;

			case CursorType.PanEast :
				return System.Windows.Forms.Cursors.PanEast;

			case CursorType.PanNE :
				return System.Windows.Forms.Cursors.PanNE;

			case CursorType.PanNorth :
				return System.Windows.Forms.Cursors.PanNorth;

			case CursorType.PanNW :
				return System.Windows.Forms.Cursors.PanNW;

			case CursorType.PanSE :
				return System.Windows.Forms.Cursors.PanSE;

			case CursorType.PanSouth :
				return System.Windows.Forms.Cursors.PanSouth;

			case CursorType.PanSW :
				return System.Windows.Forms.Cursors.PanSW;

			case CursorType.PanWest :
				return System.Windows.Forms.Cursors.PanWest;

			case CursorType.SizeAll :
				return System.Windows.Forms.Cursors.SizeAll;

			case CursorType.SizeNESW :
				return System.Windows.Forms.Cursors.SizeNESW;

			case CursorType.SizeNS :
				return System.Windows.Forms.Cursors.SizeNS;

			case CursorType.SizeNWSE :
				return System.Windows.Forms.Cursors.SizeNWSE;

			case CursorType.SizeWE :
				return System.Windows.Forms.Cursors.SizeWE;

			case CursorType.UpArrow :
				return System.Windows.Forms.Cursors.UpArrow;

			case CursorType.VSplit :
				return System.Windows.Forms.Cursors.VSplit;

			case CursorType.WaitCursor :
				return System.Windows.Forms.Cursors.WaitCursor;
		}

		return null;
	}

		internal CursorType GetCursorForIndex( int nIndex )
	{
		// In Default mode the per-point series is ignored, even if it has entries.
		if( m_CursorMode == SeriesCursorMode.Default )
			return m_DefaultCursor;

		if( m_Cursors.Count == 0 )
			return m_DefaultCursor;

		// Values repeat cyclically. For example, with 3 cursors, ID 7 gives 7 % 3 = 1, the second
		// entry.
		return ( CursorType )m_Cursors[nIndex % m_Cursors.Count];
	}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual int GetCursorType( int nID )
	{
		return ( int )GetCursorForIndex( nID );
	}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual string GetCustomMapAreaAttributes( int nID )
	{
		return GetCustomMapAreaAttributesForIndex( nID );
	}

		internal string GetCustomMapAreaAttributesForIndex( int nIndex )
	{
		if( m_CustomMapAreaAttributesMode == SeriesCustomMapAreaAttributesMode.Default )
			return m_sDefaultCustomMapAreaAttributes;

		// An empty series yields "" here, unlike the cursor and URL resolvers, which fall back to
		// their defaults.
		if( m_CustomMapAreaAttributes.Count == 0 )
			return "";

		return ( string )m_CustomMapAreaAttributes[nIndex % m_CustomMapAreaAttributes.Count];
	}

		public virtual void GetObjectDescription( int nID, ref ObjectDescription objectDescription )
	{
		// Requires m_Series to be bound. The indices are the chart's position in its chart
		// collection, the series' position in its series collection, and the point ID.
		objectDescription.m_Object = m_Series;
		objectDescription.m_nChartElement = ChartElement.SeriesData;
		objectDescription.m_arrIndices = new int[] { m_Series.m_Chart.m_ChartCollection.IndexOf(m_Series.m_Chart),
														m_Series.m_SeriesCollection.IndexOf( m_Series ),
														nID };
	}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual bool GetOpenInNewWindow( int nID )
	{
		return GetOpenInNewWindowForIndex( nID );
	}

		internal bool GetOpenInNewWindowForIndex( int nIndex )
	{
		if( m_OpenInNewWindowMode == SeriesOpenInNewWindowMode.Default )
			return m_bDefaultOpenInNewWindow;

		// An empty flag series falls back to the default flag, as Default mode does.
		if( m_OpenInNewWindow.Count == 0 )
			return m_bDefaultOpenInNewWindow;

		return ( bool )m_OpenInNewWindow[nIndex % m_OpenInNewWindow.Count];
	}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual string GetServerEventDescription( int nID )
	{
		// With no series bound there are no indices to report, so an empty description is
		// returned.
		if( m_Series == null )
			return "";
		
		System.Text.StringBuilder sb = new System.Text.StringBuilder( );
		sb.Append( "<DataItem> <parameter value = \"" );
		sb.AppendFormat( "{0:}", m_Series.m_Chart.m_ChartCollection.IndexOf(m_Series.m_Chart) );
		sb.Append( "\"/> <parameter value = \"" );
		sb.AppendFormat( "{0:}", m_Series.m_SeriesCollection.IndexOf( m_Series ) );
		sb.Append( "\"/> <parameter value = \"" );
		sb.AppendFormat( "{0:}\"", nID );
		sb.Append( "/>  </DataItem>" );
		return sb.ToString();
	}

		internal string GetTooltipForIndex( int nIndex )
	{
			// Formatted mode builds the text from the point's data using m_sTooltipFormat, and the
			// Tooltips series is ignored. This needs m_Series to be bound.
			if( m_TooltipMode == SeriesTooltipMode.Formatted )
				return m_Series.GetFormattedString( nIndex, m_sTooltipFormat );

			
			// In the non-formatted mode, an empty tooltip series yields "" for every point.
			if( m_Tooltips.Count == 0 )
				return "";

			return ( string )m_Tooltips[nIndex % m_Tooltips.Count];
	}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual string GetTooltipText( int nID )
	{
		return GetTooltipForIndex( nID );
	}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual int GetUniqueNumber( )
		{
			return m_nUniqueNumber;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual string GetURL( int nID )
	{
		return GetURLForIndex( nID );
	}

		internal string GetURLForIndex( int nIndex )
	{
		if( m_URLMode == SeriesURLMode.Default )
			return m_sDefaultURL;

		if( m_URLs.Count == 0 )
			return m_sDefaultURL;

		// Same cyclic lookup as the cursors. With 2 URLs, ID 4 gives 4 % 2 = 0, the first URL.
		return ( string )m_URLs[nIndex % m_URLs.Count];
	}

		#endregion

		#region Public Properties

		[Category( "Cursors" )]
		[Description( "Controls the cursors mode." )]
		[DefaultValue( SeriesCursorMode.Default )]
		public SeriesCursorMode CursorMode
		{	
			get
			{
				return m_CursorMode;
			}
			set
			{
				// Switching away from Default only changes results once the Cursors series holds
				// entries. Until then the default cursor is still returned.
				m_CursorMode = value;
			}
		}

		[Category( "Data Series" )]
		[Description( "data series containing the data points cursors" )]
		public DataSeries Cursors
		{	
			get
			{
				return m_Cursors;
			}
			set
			{
				// The new series replaces the field through ReplaceDataSeries under m_Parent. This
				// object's members are then rebound to m_Parent through the replicator. The same
				// two steps follow every DataSeries setter below.
				DataSeries.ReplaceDataSeries( m_Parent, ref m_Cursors, value );
				ReflectorReplicator replicator = new ReflectorReplicator( );
				replicator.UpdateBackpointers( this, m_Parent );
			}
		}

		[Category( "Custom Image Map Attributes" )]
		[Description( "Gives you access to the data series containing the custom image map attributes." )]
		public DataSeries CustomMapAreaAttributes
		{	
			get
			{
				return m_CustomMapAreaAttributes;
			}
			set
			{
				DataSeries.ReplaceDataSeries( m_Parent, ref m_CustomMapAreaAttributes, value );
				ReflectorReplicator replicator = new ReflectorReplicator( );
				replicator.UpdateBackpointers( this, m_Parent );
			}
		}

		[Category( "Custom Image Map Attributes" )]
		[Description( "Controls the Custom Map Area Script mode." )]
		[DefaultValue( SeriesCustomMapAreaAttributesMode.Default )]
		public SeriesCustomMapAreaAttributesMode CustomMapAreaAttributesMode
		{	
			get
			{
				return m_CustomMapAreaAttributesMode;
			}
			set
			{
				m_CustomMapAreaAttributesMode = value;
			}
		}

		[Category( "Cursors" )]
		[Description( "Specifies the default series cursor" )]
		[DefaultValue( CursorType.Default )]
		public CursorType DefaultCursor
		{	
			get
			{
				return m_DefaultCursor;
			}
			set
			{
				m_DefaultCursor = value;
			}
		}

		/// <summary>
		/// Used only while CustomMapAreaAttributesMode is Default.
		/// </summary>
		[Category( "Custom Image Map Attributes" )]
		[Description( "Specifies the default cusom image map area attributes applied to the serie data items." )]
		public string DefaultCustomMapAttributes
		{	
			get
			{
				return m_sDefaultCustomMapAreaAttributes;
			}
			set
			{
				m_sDefaultCustomMapAreaAttributes = value;
			}
		}

		[Category( "URLs" )]
		[Description( "Specifies the default OpenInNewWindow flag." )]
		[DefaultValue( true )]
		public bool DefaultOpenInNewWindow
		{	
			get
			{
				return m_bDefaultOpenInNewWindow;
			}
			set
			{
				m_bDefaultOpenInNewWindow = value;
			}
		}

		[Category( "URLs" )]
		[Description( "Specifies the default URL" )]
		public string DefaultURL
		{	
			get
			{
				return m_sDefaultURL;
			}
			set
			{
				m_sDefaultURL = value;
			}
		}

		[Category( "Data Series" )]
		[Description( "data series containing boolean values specifing whether the referenced urls must be opened in new windows" )]
		public DataSeries OpenInNewWindow
		{	
			get
			{
				return m_OpenInNewWindow;
			}
			set
			{
				DataSeries.ReplaceDataSeries( m_Parent, ref m_OpenInNewWindow, value );
				ReflectorReplicator replicator = new ReflectorReplicator( );
				replicator.UpdateBackpointers( this, m_Parent );
			}
		}

		[Category( "URLs" )]
		[Description( "Controls the mode in which OpenInNewWindow flags are assigned to the data points of the series" )]
		[DefaultValue( SeriesOpenInNewWindowMode.Default )]
		public SeriesOpenInNewWindowMode OpenInNewWindowMode
		{	
			get
			{
				return m_OpenInNewWindowMode;
			}
			set
			{
				m_OpenInNewWindowMode = value;
			}
		}

		/// <summary>
		/// Read only when TooltipMode is Formatted, where it is passed to the series' formatter
		/// together with the point index.
		/// </summary>
		[Category( "Tooltips" )]
		[Description( "Specifies the tootips format" )]
		public string TooltipFormat
		{
			get
			{
				return m_sTooltipFormat;
			}
			set
			{
				m_sTooltipFormat = value;
			}
		}

		[Category( "Tooltips" )]
		[Description( "Controls the tooptips mode." )]
		[DefaultValue( SeriesTooltipMode.Formatted )]
		public SeriesTooltipMode TooltipMode
		{
			get
			{
				return m_TooltipMode;
			}
			set
			{
				m_TooltipMode = value;
			}
		}

		[Category( "Data Series" )]
		[Description( "data series containing the data points tooltips" )]
		public DataSeries Tooltips
		{
			get
			{
				return m_Tooltips;
			}
			set
			{
				DataSeries.ReplaceDataSeries( m_Parent, ref m_Tooltips, value );
				ReflectorReplicator replicator = new ReflectorReplicator( );
				replicator.UpdateBackpointers( this, m_Parent );
			}
		}

		[Category( "URLs" )]
		[Description( "Controls the urls mode." )]
		[DefaultValue( SeriesURLMode.Default )]
		public SeriesURLMode URLMode
		{
			get
			{
				return m_URLMode;
			}
			// Changing the mode alone does not fill URLs. A non-Default mode with an empty URLs
			// series still returns DefaultURL.
			set
			{
				m_URLMode = value;
			}
		}

		[Category( "Data Series" )]
		[Description( "data series containing the data points URLs" )]
		public DataSeries URLs
		{	
			get
			{
				return m_URLs;
			}
			set
			{
				DataSeries.ReplaceDataSeries( m_Parent, ref m_URLs, value );
				ReflectorReplicator replicator = new ReflectorReplicator( );
				replicator.UpdateBackpointers( this, m_Parent );
			}
		}
		#endregion
	}

	/// <summary>
	/// Type converter that exposes the browsable properties of a SeriesInteractivity object,
	/// leaving out those in the "Data Series" category.
	/// </summary>
	[EditorBrowsable( EditorBrowsableState.Never )]
	internal class SeriesInteractivityConverter : ExpandableObjectConverter
	{
		/// <summary>
		/// Returns null when there is no context or value. Otherwise it returns the browsable
		/// properties minus those in the "Data Series" category, so Cursors, Tooltips, URLs and
		/// OpenInNewWindow are left out while CustomMapAreaAttributes, which uses another category,
		/// stays visible.
		/// </summary>
		public override PropertyDescriptorCollection GetProperties (ITypeDescriptorContext context, object value, Attribute[] attributes)
		{
			// validate arguments
			if(context == null || value == null)
				return null;

			// get the properties
			object newValue = (object)value;
			PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(newValue, 
				new Attribute[]{new BrowsableAttribute(true)});

			// set up a new collection
			PropertyDescriptorCollection newPdc = new PropertyDescriptorCollection(null);

			// iterate through the properties
			for(int i=0; i < pdc.Count; i++)
			{
				// An exception raised while inspecting one property is shown in a message box.
				// That property is skipped and the loop goes on with the rest.
				try 
				{
					PropertyDescriptor pd = pdc[i];
					if( !pd.Attributes.Contains( new CategoryAttribute( "Data Series" ) ) )
						newPdc.Add(pd);

				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
			}
 
			return newPdc;
		}

		/// <summary>
		/// Returning true lets a property grid expand the object into the filtered list built by
		/// GetProperties.
		/// </summary>
		public override bool GetPropertiesSupported(ITypeDescriptorContext context) 
		{
			return true;
		}
	}
}
