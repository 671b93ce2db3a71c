/*
 * Holds a series' legend settings: a mode, whose default is per-series, and a format string used
 * for data points. The parent and series back-pointers are not serialized and are restored through
 * the IRebindable methods. Clone copies through the replicator and then binds the copy to the same
 * parent, when there is one.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	[Serializable]
	[ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.AutoDual )]
	[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	public class SeriesLegend : ICloneable, IRebindable
	{
		public SeriesLegend()
		{
		}

		// Series BackPointer
		[NonSerialized]
		internal IRebindableParent m_Parent;
		[NonSerialized]
		internal SeriesBase m_Series;


		internal SeriesLegendMode m_Mode = SeriesLegendMode.Series;
		/// <summary>
		/// Has no initializer, so it stays null until Format is assigned.
		/// </summary>
		internal string m_sFormat;



		#region IRebindable Members

		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ClearBackpointers( )
		{
			m_Parent = null;			
			m_Series = null;			
		}
		
		/// <summary>
		/// The copy is unbound if this legend has no parent.
		/// </summary>
		public object Clone( )
		{
			ReflectorReplicator replicator = new ReflectorReplicator( );
			SeriesLegend sl = ( SeriesLegend )replicator.Replicate( this );

			// update the backpointers
			if ( m_Parent != null )
				sl.UpdateBackpointers( m_Parent );
			return sl;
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
			// The owning series is obtained by converting the parent to SeriesBase. The cast
			// throws if the result is a different type.
			m_Series = ( SeriesBase )m_Parent.ConvertTo( typeof( SeriesBase ));
		}

		#endregion

		#region Public Properties

		[Category( "General" )]
		[Description( "Defines the information which must be displayed for each data point if the Mode is set to DataPoints." )]
		public string Format
		{
			get
			{
				return m_sFormat;
			}
			set
			{
				m_sFormat = value;
			}
		}

		[Category( "General" )]
		[Description( "Determines the mode in which the legend is filled with information about the series." )]
		[DefaultValue( SeriesLegendMode.Series )]
		public SeriesLegendMode Mode
		{
			get
			{
				return m_Mode;
			}
			set
			{
				// The format is described as taking effect only in the DataPoints mode.
				m_Mode = value;
			}
		}

		#endregion
	}
}
