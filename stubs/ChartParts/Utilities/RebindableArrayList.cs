// Stand-in for Xceed.Chart.Utilities.RebindableArrayList: a typed list of chart objects that rebinds the
// backpointers of its items to itself and reaches the objects above it through its own parent.
using System;
using System.Collections;

namespace Xceed.Chart.Utilities
{
	[Serializable]
	public class RebindableArrayList : TypedArrayList, IRebindable, IRebindableParent
	{
		[NonSerialized]
		protected IRebindableParent m_Parent;

		/// <summary>
		/// Raised by FireOnChange
		/// </summary>
		[field: NonSerialized]
		public event EventHandler Change;

		public RebindableArrayList(Type type)
			: base(type)
		{
		}

		/// <summary>
		/// Adds the item and rebinds it to this list
		/// </summary>
		public override int Add(object value)
		{
			int nIndex = base.Add(value);
			IRebindable item = value as IRebindable;
			if(item != null)
				item.UpdateBackpointers(this);
			return nIndex;
		}

		/// <summary>
		/// Adds the item and leaves its backpointers as they are
		/// </summary>
		public int AddNoRebind(object value)
		{
			return base.Add(value);
		}

		public bool CanConvertTo(Type type)
		{
			return type.IsInstanceOfType(this) || (m_Parent != null && m_Parent.CanConvertTo(type));
		}

		public void ClearBackpointers()
		{
			m_Parent = null;
			new ReflectorReplicator().ClearBackpointers(this);
		}

		public object ConvertTo(Type type)
		{
			if(type.IsInstanceOfType(this))
				return this;

			if(m_Parent != null && m_Parent.CanConvertTo(type))
				return m_Parent.ConvertTo(type);

			return null;
		}

		public void CreateNonSerializedObjects()
		{
			new ReflectorReplicator().CreateNonSerializedObjects(this);
		}

		protected void FireOnChange()
		{
			if(Change != null)
				Change(this, EventArgs.Empty);
		}

		public IRebindableParent GetParent()
		{
			return m_Parent;
		}

		public virtual void UpdateBackpointers(IRebindableParent parent)
		{
			m_Parent = parent;
			new ReflectorReplicator().UpdateBackpointers(this, this);
		}
	}
}
