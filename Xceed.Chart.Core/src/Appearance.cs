/*
 * Chooses line properties and fill effects for each data point of a series, using one of three
 * modes. Series mode returns null. DataPoints mode cycles through user-filled data series and
 * falls back to defaults for gaps. Predefined mode cycles through a shared static colour table.
 * DataPoint.DetermineLineAppearance and DetermineFillAppearance call the per-index getters with
 * the point's index. The back-pointers are not serialized and are restored through the IRebindable
 * methods; fill lookups dereference both m_Parent and m_Series, so UpdateBackpointers must have
 * run first. AppearanceConverter hides the two data series properties when the object is expanded
 * in a property grid.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.ComponentModel;

using Xceed.Chart.Utilities;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Core
{
	[
	Serializable,
	TypeConverter( typeof( AppearanceConverter ) ),
    ClassInterface( ClassInterfaceType.AutoDual )
	]
	public class Appearance : ICloneable, IRebindable
	{
		#region NonSerialized members
		/// <summary>
		/// Owner supplied through SetParent or UpdateBackpointers; it is null after
		/// ClearBackpointers, and GetFillEffectForIndex requires it.
		/// </summary>
		[NonSerialized]
		internal IRebindableParent m_Parent;
		/// <summary>
		/// Series derived from m_Parent.ConvertTo in UpdateBackpointers; the Predefined and
		/// DataPoints fill paths read its chart control.
		/// </summary>
		[NonSerialized]
		internal SeriesBase m_Series;

		/// <summary>
		/// Shared by every instance and filled once by the static constructor with 48 entries; both
		/// Predefined lookups index it modulo its count.
		/// </summary>
		[NonSerialized]
		static TypedArrayList s_arrColors = null;
		/// <summary>
		/// Example of the wrap-around: index 50 with 48 entries uses 50 % 48 = 2, the third colour
		/// added.
		/// </summary>
		static Appearance()
		{
			s_arrColors = new TypedArrayList( "Predefined Colors", typeof(Color) );
			
			s_arrColors.Add( Color.FromArgb( 255, 128, 128 ) );
			s_arrColors.Add( Color.FromArgb( 255, 255, 128 ) );
			s_arrColors.Add( Color.FromArgb( 128, 255, 128 ) );
			s_arrColors.Add( Color.FromArgb( 128, 255, 255 ) );
			s_arrColors.Add( Color.FromArgb( 0, 128, 255 ) );
			s_arrColors.Add( Color.FromArgb( 255, 128, 192 ) );
			
			s_arrColors.Add( Color.FromArgb( 255, 0, 0 ) );
			s_arrColors.Add( Color.FromArgb( 255, 255, 0 ) );
			s_arrColors.Add( Color.FromArgb( 0, 255, 64 ) );
			s_arrColors.Add( Color.FromArgb( 0, 255, 255 ) );
			s_arrColors.Add( Color.FromArgb( 0, 128, 192 ) );
			s_arrColors.Add( Color.FromArgb( 128, 128, 192 ) );
			
			s_arrColors.Add( Color.FromArgb( 255, 0, 255 ) );
			s_arrColors.Add( Color.FromArgb( 128, 64, 64 ) );
			s_arrColors.Add( Color.FromArgb( 255, 128, 64 ) );
			s_arrColors.Add( Color.FromArgb( 0, 255, 0 ) );
			s_arrColors.Add( Color.FromArgb( 255, 128, 255 ) );
			s_arrColors.Add( Color.FromArgb( 0, 128, 128 ) );
			
			s_arrColors.Add( Color.FromArgb( 0, 64, 128 ) );
			s_arrColors.Add( Color.FromArgb( 128, 128, 255 ) );
			s_arrColors.Add( Color.FromArgb( 128, 0, 64 ) );
			s_arrColors.Add( Color.FromArgb( 125, 255, 0 ) );
			s_arrColors.Add( Color.FromArgb( 255, 0, 128 ) );
			s_arrColors.Add( Color.FromArgb( 128, 0, 0 ) );
			
			s_arrColors.Add( Color.FromArgb( 255, 128, 0 ) );
			s_arrColors.Add( Color.FromArgb( 0, 255, 128 ) );
			s_arrColors.Add( Color.FromArgb( 0, 128, 0 ) );
			s_arrColors.Add( Color.FromArgb( 0, 128, 64 ) );
			s_arrColors.Add( Color.FromArgb( 0, 0, 255 ) );
			s_arrColors.Add( Color.FromArgb( 0, 0, 160 ) );
			
			s_arrColors.Add( Color.FromArgb( 128, 0, 128 ) );
			s_arrColors.Add( Color.FromArgb( 128, 0, 255 ) );
			s_arrColors.Add( Color.FromArgb( 64, 0, 0 ) );
			s_arrColors.Add( Color.FromArgb( 128, 64, 0 ) );
			s_arrColors.Add( Color.FromArgb( 0, 64, 0 ) );
			s_arrColors.Add( Color.FromArgb( 0, 64, 64 ) );
			
			s_arrColors.Add( Color.FromArgb( 0, 0, 128 ) );
			s_arrColors.Add( Color.FromArgb( 0, 0, 64 ) );
			s_arrColors.Add( Color.FromArgb( 64, 0, 64 ) );
			s_arrColors.Add( Color.FromArgb( 64, 0, 128 ) );
			s_arrColors.Add( Color.FromArgb( 0, 0, 0 ) );
			s_arrColors.Add( Color.FromArgb( 128, 128, 0 ) );
			
			s_arrColors.Add( Color.FromArgb( 128, 128, 64 ) );
			s_arrColors.Add( Color.FromArgb( 128, 128, 128 ) );
			s_arrColors.Add( Color.FromArgb( 64, 128, 128 ) );
			s_arrColors.Add( Color.FromArgb( 192, 192, 192 ) );
			s_arrColors.Add( Color.FromArgb( 64, 0, 64 ) );
			s_arrColors.Add( Color.FromArgb( 255, 255, 255 ) );
		}
		#endregion // NonSerialized members

		#region IRebindable
		[ EditorBrowsable(EditorBrowsableState.Never) ]
        public virtual void ClearBackpointers()
		{
			// Own back-pointers are cleared first; the replicator then handles nested objects.
			m_Parent = null;
			m_Series = null;

			ReflectorReplicator rr = new ReflectorReplicator();
			rr.ClearBackpointers( this );
		}

		public object Clone()
		{
			ReflectorReplicator rr = new ReflectorReplicator();
			// The copy is rebound only when this instance has a parent, because UpdateBackpointers
			// dereferences the parent it is given.
			Appearance newAppr = (Appearance) rr.Replicate( this );
			if( m_Parent != null )
				newAppr.UpdateBackpointers(m_Parent);

			return newAppr;
		}

		[ EditorBrowsableAttribute(EditorBrowsableState.Never) ]
        public virtual void CreateNonSerializedObjects()
		{
			ReflectorReplicator rr = new ReflectorReplicator();
			rr.CreateNonSerializedObjects( this );
		}

		[ EditorBrowsableAttribute(EditorBrowsableState.Never) ]
        public virtual IRebindableParent GetParent()
		{
			return m_Parent;
		}

		[ EditorBrowsableAttribute(EditorBrowsableState.Never) ]
        public virtual void SetParent(IRebindableParent parent)
		{
			m_Parent = parent;
		}

		[ EditorBrowsableAttribute(EditorBrowsableState.Never) ]
        public virtual void UpdateBackpointers(IRebindableParent parent)
		{
			// parent must be non-null, since it is used straight away to derive m_Series; nested
			// objects are rebound afterwards with the same parent.
			m_Parent = parent;
			m_Series = (SeriesBase)m_Parent.ConvertTo(typeof(SeriesBase));
			
			ReflectorReplicator rr = new ReflectorReplicator();
			rr.UpdateBackpointers( this, parent );
		}
		#endregion

		#region Private members
		/// <summary>
		/// Per-point entries used only in DataPoints mode; they are read by index modulo Count, and
		/// null entries fall back to the defaults below.
		/// </summary>
		internal DataSeries m_LineProperties = new DataSeries(DataSeriesType.LineProperties, "Line Properties", DataSeriesMask.LineProperties);
		internal DataSeries m_FillEffects = new DataSeries(DataSeriesType.FillEffect, "Fill Effect", DataSeriesMask.FillEffects);

		/// <summary>
		/// Used in DataPoints mode when the matching data series is empty or the selected entry is
		/// null.
		/// </summary>
		internal LineProperties m_DefaultLineProps = new LineProperties( 1, Color.Black );
		internal FillEffect m_DefaultFillEffect = new FillEffect( Color.Red );

		/// <summary>
		/// Initial values match the DefaultValue attributes on LineMode and FillMode below.
		/// </summary>
		internal AppearanceLineMode m_LineMode = AppearanceLineMode.Series;
		internal AppearanceFillMode m_FillMode = AppearanceFillMode.Series;
		#endregion

		#region Public members
		[ EditorBrowsableAttribute(EditorBrowsableState.Never) ]
		public Appearance()
		{
			// Runs the same non-serialized setup that a deserialized instance goes through.
			CreateNonSerializedObjects();
		}

		[
		Description("Defines the way in which line properties are applied on the series data points.."),
		Category("General"),
		DefaultValue(AppearanceLineMode.Series)
		]
		public AppearanceLineMode LineMode
		{
			get
			{
				return m_LineMode;
			}
			set
			{
				m_LineMode = value;
			}
		}

		[
		Description("Defines the way in which fill effects are applied on the series data points."),
		Category("General"),
		DefaultValue(AppearanceFillMode.Series)
		]
		public AppearanceFillMode FillMode
		{
			get
			{
				return m_FillMode;
			}
			set
			{
				m_FillMode = value;
			}
		}

		[
		Description("The default line properties. Used when the Mode property is set to DataPoints, but the user has not specified any data point Line properties"),
		Category("Default Appearance")
		 ]
		public LineProperties DefaultLineProps
		{
			get
			{
				return m_DefaultLineProps;
			}
			set
			{
				m_DefaultLineProps = value;
			}
		}

		[
		Description("The default fill effect. Used when the Mode property is set to DataPoints, but the user has not specified any data point Fill Effects"),
		Category("Default Appearance")
		 ]
		public FillEffect DefaultFillEffect
		{
			get
			{
				return m_DefaultFillEffect;
			}
			set
			{
				m_DefaultFillEffect = value;
			}
		}

		[
		Description("Data series containing line properties."),
		Category("Data Series")
		 ]
		public DataSeries LineProperties
		{
			get
			{
				return m_LineProperties;
			}
			set
			{
				// The replacement series is swapped in with the parent, then the whole object is
				// rebound so the new series gets its back-pointers.
				DataSeries.ReplaceDataSeries( m_Parent, ref m_LineProperties, value);
				
				ReflectorReplicator rr = new ReflectorReplicator();
				rr.UpdateBackpointers( this, m_Parent );
			}
		}

		[
		Description("Data series containing fill effects."),
		Category("Data Series")
		 ]
		public DataSeries FillEffects
		{
			get
			{
				return m_FillEffects;
			}
			set
			{
				// Same replace-then-rebind sequence as the LineProperties setter.
				DataSeries.ReplaceDataSeries( m_Parent, ref m_FillEffects, value);
				
				ReflectorReplicator rr = new ReflectorReplicator();
				rr.UpdateBackpointers( this, m_Parent );
			}
		}
		#endregion Public members

		#region Internal methods
		/// <summary>
		/// Example in DataPoints mode: with 3 entries, index 7 reads entry 7 % 3 = 1. If that entry
		/// is null, or the series is empty, m_DefaultLineProps is returned. Series mode and any
		/// unmatched mode return null.
		/// </summary>
		internal LineProperties GetLinePropsForIndex( int index )
		{
			switch( m_LineMode )
			{
				case AppearanceLineMode.Series:
				{
					return null;
				}
				
				case AppearanceLineMode.DataPoints:
				{
					if( m_LineProperties.Count != 0 )
					{
						LineProperties lp = (LineProperties) m_LineProperties[index%m_LineProperties.Count];
						
						if( lp == null )
							return m_DefaultLineProps;
						
						return lp;
					}
					
					return m_DefaultLineProps;
				}
				
				case AppearanceLineMode.Predefined:
				{
					// A new object of width 1 is built on every call, so changes made to it do not
					// persist between calls.
					return new LineProperties( 1, (Color) s_arrColors[index%s_arrColors.Count] );
				}
			}
			
			return null;
		}

		internal FillEffect GetFillEffectForIndex( int index )
		{
			FillEffect fe = null;
			
			// Runs before the mode switch, so m_Parent must be set even when the Series mode
			// returns null.
			ChartControlBase cc = (ChartControlBase) m_Parent.ConvertTo( typeof(ChartControlBase) );

			switch( m_FillMode )
			{
				case AppearanceFillMode.Series:
				{
					return null;
				}
				
				case AppearanceFillMode.DataPoints:
				{
					if( m_FillEffects.Count != 0 )
					{
						fe = (FillEffect) m_FillEffects[index%m_FillEffects.Count];
					
						if( fe == null )
						{
							// The shared default is rebound to the series' chart control on every
							// return, so it always carries the current series' binding.
							m_DefaultFillEffect.UpdateBackpointers( (IRebindableParent)m_Series.m_ChartControl );
							return m_DefaultFillEffect;
						}

						fe.UpdateBackpointers( (IRebindableParent)m_Series.m_ChartControl );
						return fe;
					}
					
					m_DefaultFillEffect.UpdateBackpointers( (IRebindableParent)m_Series.m_ChartControl );
					return m_DefaultFillEffect;
				}
				
				case AppearanceFillMode.Predefined:
				{
					// A fresh fill is built per call, bound to the chart control before its solid
					// colour is set from the cycled table.
					fe = new FillEffect();
					fe.UpdateBackpointers( (IRebindableParent)m_Series.m_ChartControl );
					fe.SetSolidColor( (Color) s_arrColors[index%s_arrColors.Count] );
					
					return fe;
				}
			}
			
			return fe;
		}
		#endregion Internal methods
	}

	[ EditorBrowsableAttribute(EditorBrowsableState.Never) ]
	internal class AppearanceConverter: ExpandableObjectConverter
	{
		public override System.ComponentModel.PropertyDescriptorCollection GetProperties(
			ITypeDescriptorContext context, 
			object value, 
			Attribute[] attributes)
		{
			// Without a context or value there is nothing to describe, and null is returned
			// instead of an empty collection.
			if( context == null || value == null )
				return null;
			
			object comp = (object) value;
			PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(comp, new Attribute[] { new System.ComponentModel.BrowsableAttribute(true)});
			PropertyDescriptorCollection rv = new PropertyDescriptorCollection(null);

			for( int i = 0 ; i < properties.Count ; i++ )
			{
				try
				{
					PropertyDescriptor property = properties[i];

						
					// Drops properties in the "Data Series" category, so LineProperties and
					// FillEffects are not shown when expanded, while the mode and default
					// properties are.
					if( !property.Attributes.Contains(new CategoryAttribute("Data Series") ) )
					{
						rv.Add( property );
					}
				}
				catch( Exception ex )
				{
					// A failure on one property is shown in a message box and the loop continues
					// with the rest.
					System.Windows.Forms.MessageBox.Show( ex.Message );
				}
			}

			return rv;
		}

		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return true;
		}
	}
}
