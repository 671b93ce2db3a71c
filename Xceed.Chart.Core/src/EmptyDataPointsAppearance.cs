/*
 * Holds how empty data points are drawn: a fill effect, line properties, markers and a display
 * mode, plus a back reference to an owning parent. The constructor fills the members and then lets
 * ReflectorReplicator create any non-serialized objects. Cloning and rebinding go through the same
 * replicator, and a clone is reattached to the original's parent when one is set.
 */
using System;
using System.ComponentModel;
using Xceed.Chart.Utilities;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Core
{
	[Serializable]
	[System.Runtime.InteropServices.ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.AutoDual )]
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	public class EmptyDataPointsAppearance : ICloneable, IRebindable
	{
		#region members

		internal FillEffect m_FillEffect;
		internal LineProperties m_LineProps;
		internal Markers m_Markers = new Markers();
		internal EmptyDataPointsAppearanceMode m_Mode;
		/// <summary>
		/// Marked non-serialized, so this is null after deserialization until SetParent or
		/// UpdateBackpointers supplies a parent.
		/// </summary>
		[NonSerialized] internal IRebindableParent m_Parent;

		#endregion //members

		#region constructor

		[EditorBrowsable( EditorBrowsableState.Never )]
		public EmptyDataPointsAppearance()
		{
			m_Markers.Visible = true;
			m_Mode = EmptyDataPointsAppearanceMode.Normal;
			m_FillEffect = new FillEffect();
			m_LineProps = new LineProperties();

			// Runs last, after all members exist, so the replicator sees the filled object.
			CreateNonSerializedObjects();
		}
		
		#endregion //constructor

		#region interface properties

		/// <summary>
		///  Control the fill effect of the empty data points
		/// </summary>
		[Description( "Controls the fill effect applied to the empty data points when the Mode is set to DifferentAppearance" )]
		[Category( "Empty Data Points Appearance" )]
		public FillEffect FillEffect
		{
			get
			{
				return m_FillEffect;
			}
			set
			{
				m_FillEffect = value;
			}
		}
		/// <summary>
		///  Control the line properties of the empty data points
		/// </summary>
		[Description( "Controls the line properties applied to the empty data points when the Mode is set to DifferentAppearance" )]
		[Category( "Empty Data Points Appearance" )]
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
		///  Control the Markers of the EmptyDataPoints
		/// </summary>
		[Description( "Controls the appearance of the empty data points markers when the Mode is set to Marker" )]
		[Category( "Empty Data Points Appearance" )]
		public Markers Markers
		{
			get
			{
				return m_Markers;
			}
			set
			{
				m_Markers = value;
			}
		}


		/// <summary>
		///  Empty Data Points mode
		/// </summary>
		[DefaultValue( EmptyDataPointsAppearanceMode.Normal )]
		[Description( "Specifies the way in which empty data points are visualized" )]
		[Category( "Empty Data Points Appearance" )]
		public EmptyDataPointsAppearanceMode Mode
		{
			get
			{
				return m_Mode;
			}
			set
			{
				m_Mode = value;
			}
		}
		#endregion

		#region interface methods
		
		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void ClearBackpointers()
		{
			// Only this object's own parent reference is cleared; child objects are not touched
			// here.
			m_Parent = null;
		}

		#endregion

		#region ICloneable Members

		public object Clone()
		{
			ReflectorReplicator Replicator = new ReflectorReplicator();
			EmptyDataPointsAppearance Other = (EmptyDataPointsAppearance)Replicator.Replicate(this);

			// The reflected copy is rebound to the same parent so it behaves like the original
			// inside the owner. Without a parent, the copy stays unbound.
			if( m_Parent != null )
				Other.UpdateBackpointers( m_Parent );

			return Other;
		}

		#endregion

		#region IRebindable Members

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void CreateNonSerializedObjects()
		{
			new ReflectorReplicator().CreateNonSerializedObjects( this );
		}


		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual IRebindableParent GetParent()
		{
			return m_Parent;
		}


		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void SetParent( IRebindableParent parent )
		{
			m_Parent = parent;
		}


		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void UpdateBackpointers( IRebindableParent parent )
		{
			m_Parent = parent;
			// Sets this object's parent first, then lets the replicator pass the parent on through
			// the object's members.
			new ReflectorReplicator().UpdateBackpointers( this, parent );
		}

		#endregion
	}
}
