// Stand-in for Xceed.Chart.Utilities.TypedArrayList: an ArrayList that holds items of one type.
using System;
using System.Collections;

namespace Xceed.Chart.Utilities
{
	[Serializable]
	public class TypedArrayList : ArrayList
	{
		protected string m_sName;
		protected Type m_Type;

		public TypedArrayList(Type type)
			: this(type.Name, type)
		{
		}

		public TypedArrayList(string name, Type type)
		{
			m_sName = name;
			m_Type = type;
		}

		public override object this[int index]
		{
			get { return base[index]; }
			set
			{
				CheckType(value);
				base[index] = value;
			}
		}

		public override int Add(object value)
		{
			CheckType(value);
			return base.Add(value);
		}

		public override void AddRange(ICollection c)
		{
			foreach(object value in c)
				CheckType(value);
			base.AddRange(c);
		}

		public override void Insert(int index, object value)
		{
			CheckType(value);
			base.Insert(index, value);
		}

		public override object Clone()
		{
			// a shallow copy of the same type; the item array the copy shares with this list is
			// replaced by setting two different capacities, one of which always reallocates it
			TypedArrayList list = (TypedArrayList)MemberwiseClone();
			list.Capacity = Count + 1;
			list.Capacity = Count + 2;
			return list;
		}

		/// <summary>
		/// Returns the index of the first item equal to n, or -1
		/// </summary>
		public int FindInt(int n)
		{
			for(int i = 0; i < Count; i++)
			{
				if((int)base[i] == n)
					return i;
			}
			return -1;
		}

		public double GetMaxValueDbl()
		{
			double dMax = double.MinValue;
			foreach(object value in this)
				dMax = Math.Max(dMax, CommonFunctions.ToDouble(value));
			return dMax;
		}

		public double GetMinValueDbl()
		{
			double dMin = double.MaxValue;
			foreach(object value in this)
				dMin = Math.Min(dMin, CommonFunctions.ToDouble(value));
			return dMin;
		}

		protected void CheckType(object value)
		{
			if(value != null && !m_Type.IsInstanceOfType(value))
				throw new ArgumentException("The " + m_sName + " list holds " + m_Type.Name + " items, not " + value.GetType().Name);
		}
	}
}
