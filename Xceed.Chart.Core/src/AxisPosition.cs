/*
 * Records a value and a synchronize flag for an axis id, and keeps these records in a collection
 * the chart can search. AxisPosition carries a non-serialized parent link that Clone re-attaches
 * to the source's parent. AxisPositionCollection resolves ids through its Chart, which
 * UpdateBackpointers sets from the parent. The lookups of the active horizontal, vertical and
 * depth axis therefore need that call first.
 */
using System;
using System.ComponentModel;

using Xceed.Chart.Utilities;





namespace Xceed.Chart.Core
{
#region class AxisPosition

[Serializable]
[EditorBrowsable( EditorBrowsableState.Never )]
[System.Runtime.InteropServices.ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.AutoDual )]

//////////////////////////////////////////////////////////////////////////////////
///
///  AxisPosition
///
/// <exclude/>
///
//////////////////////////////////////////////////////////////////////////////////

internal class AxisPosition : ICloneable, IRebindable
{
	internal bool m_bSynchronize;
	internal double m_dValue;

	/// <summary>
	/// Left out of serialization; it is set through SetParent or UpdateBackpointers.
	/// </summary>
	[NonSerialized]
	internal IRebindableParent m_Parent;
	internal int m_SyncAxisId;


	public AxisPosition()
	{
		m_SyncAxisId = 0;
		m_dValue = 0.0;
		m_bSynchronize = false;
	}

	public AxisPosition( int nAxisId, double dValue, bool bSynchronize )
	{
		m_SyncAxisId = nAxisId;
		m_dValue = dValue;
		m_bSynchronize = bSynchronize;
	}


	[EditorBrowsable( EditorBrowsableState.Never )]
	public virtual void ClearBackpointers()
	{
		m_Parent = null;
	}


	/// <summary>
	/// The copy is made by ReflectorReplicator and then bound to the same parent as this instance.
	/// </summary>
	public object Clone()
	{
		ReflectorReplicator reflector = new ReflectorReplicator();
		AxisPosition axispos = (AxisPosition) reflector.Replicate( this );
		axispos.UpdateBackpointers( this.m_Parent );
		return axispos;
	}
	[EditorBrowsable( EditorBrowsableState.Never )]

	public virtual void CreateNonSerializedObjects()
	{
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
	}
};

#endregion

#region class AxisPositionCollection

[Serializable]
[EditorBrowsable( EditorBrowsableState.Never )]
[System.Runtime.InteropServices.ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.AutoDual )]

//////////////////////////////////////////////////////////////////////////////////
///
///  AxisPositionCollection
///
/// <exclude/>
///
//////////////////////////////////////////////////////////////////////////////////

internal class AxisPositionCollection : RebindableArrayList
{
	[NonSerialized]
	internal Chart m_Chart;





	public AxisPositionCollection() : base( typeof( AxisPosition ) )
	{
	}


	/// <summary>
	/// Returns the first synchronized entry whose id resolves to a HorizontalAxis, skipping ids the
	/// chart does not resolve, or null when none match. The Y and Z lookups below differ only in
	/// the axis type.
	/// </summary>
	internal AxisPosition GetActiveXAxis()
	{
		for ( int i = 0; i < this.Count; ++i )
		{
			AxisPosition pos = (AxisPosition) this[ i ];
			if ( pos.m_bSynchronize )
			{
				Axis axis = m_Chart.Axis( pos.m_SyncAxisId );
				if ( ( axis != null ) && ( axis is HorizontalAxis ) )
					return pos;
			}
		}
		return null;
	}

	internal AxisPosition GetActiveYAxis()
	{
		for ( int i = 0; i < this.Count; ++i )
		{
			AxisPosition pos = (AxisPosition) this[ i ];
			if ( pos.m_bSynchronize )
			{
				Axis axis = m_Chart.Axis( pos.m_SyncAxisId );
				if ( ( axis != null ) && ( axis is VerticalAxis ) )
					return pos;
			}
		}
		return null;
	}

	internal AxisPosition GetActiveZAxis()
	{
		for ( int i = 0; i < this.Count; ++i )
		{
			AxisPosition pos = (AxisPosition) this[ i ];
			if ( pos.m_bSynchronize )
			{
				Axis axis = m_Chart.Axis( pos.m_SyncAxisId );
				if ( ( axis != null ) && ( axis is DepthAxis ) )
					return pos;
			}
		}
		return null;
	}

	/// <summary>
	/// Returns the first entry with the id, or null; the synchronize flag is not checked here.
	/// </summary>
	internal AxisPosition GetByAxisId( int nAxisID )
	{
		for ( int i = 0; i < this.Count; ++i )
		{
			if ( ( (AxisPosition) this[ i ] ).m_SyncAxisId == nAxisID )
				return (AxisPosition) this[ i ];
		}
		return null;
	}

	/// <summary>
	/// Removes only the first entry with the id; later duplicates stay.
	/// </summary>
	internal void RemoveByAxisId( int nAxisID )
	{
		for ( int i = 0; i < this.Count; ++i )
		{
			if ( ( (AxisPosition) this[ i ] ).m_SyncAxisId == nAxisID )
			{
				this.RemoveAt( i );
				return;
			}
		}
	}



	[EditorBrowsable( EditorBrowsableState.Never )]
	public override void UpdateBackpointers( IRebindableParent parent )
	{
		base.UpdateBackpointers( parent );

		// The parent must convert to a Chart; the active-axis lookups depend on this field.
		m_Chart = (Chart) m_Parent.ConvertTo( typeof( Chart ) );
	}
};

#endregion

} // namespace Xceed.Chart.Core
