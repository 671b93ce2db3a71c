// Stand-in for Xceed.Chart.Utilities.ReflectorReplicator: copies chart object graphs and walks the children of a
// chart object to rebind, clear or recreate their backpointers.
// The children of an object are the values of its serialized fields and of its [ChildField] fields (with the items
// of the lists and arrays they hold); its IRebindableParent fields and its other [NonSerialized] fields are
// backpointers and caches.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Xceed.Chart.Utilities
{
	public class ReflectorReplicator
	{
		/// <summary>
		/// The copies made by Replicate, by original
		/// </summary>
		private Dictionary<object, object> m_Copies = new Dictionary<object, object>(new IdentityComparer());

		/// <summary>
		/// The backpointer and cache fields of the copies, set once the whole graph is copied
		/// </summary>
		private ArrayList m_arrNonSerializedFields = new ArrayList();

		public ReflectorReplicator()
		{
		}

		/// <summary>
		/// Returns a deep copy of obj: the chart objects, lists, tables and arrays it owns are copied (once each,
		/// so shared references stay shared); strings, values, framework objects (fonts, images, cultures...) and
		/// controls are shared. A [NonSerialized] field that is no [ChildField] keeps its value, or the copy of
		/// it when that object was copied too.
		/// </summary>
		public object Replicate(object obj)
		{
			object copy = Copy(obj, true);

			foreach(object[] entry in m_arrNonSerializedFields)
			{
				object value;
				if(m_Copies.TryGetValue(entry[2], out value))
					((FieldInfo)entry[1]).SetValue(entry[0], value);
			}

			return copy;
		}

		/// <summary>
		/// Sets the IRebindableParent backpointer fields of obj to parent (unless obj is its own parent) and
		/// rebinds the children of obj to parent
		/// </summary>
		public void UpdateBackpointers(object obj, IRebindableParent parent)
		{
			if(obj != parent)
			{
				foreach(FieldInfo field in GetFields(obj.GetType()))
				{
					if(field.FieldType == typeof(IRebindableParent))
						field.SetValue(obj, parent);
				}
			}

			foreach(IRebindable child in GetChildren(obj))
				child.UpdateBackpointers(parent);
		}

		/// <summary>
		/// Clears the IRebindableParent backpointer fields of obj and the backpointers of its children
		/// </summary>
		public void ClearBackpointers(object obj)
		{
			foreach(FieldInfo field in GetFields(obj.GetType()))
			{
				if(field.FieldType == typeof(IRebindableParent))
					field.SetValue(obj, null);
			}

			foreach(IRebindable child in GetChildren(obj))
				child.ClearBackpointers();
		}

		/// <summary>
		/// Calls CreateNonSerializedObjects on the children of obj that have it
		/// </summary>
		public void CreateNonSerializedObjects(object obj)
		{
			foreach(IRebindable child in GetChildren(obj))
			{
				MethodInfo method = child.GetType().GetMethod("CreateNonSerializedObjects", BindingFlags.Instance | BindingFlags.Public, null, Type.EmptyTypes, null);
				if(method != null)
					method.Invoke(child, null);
			}
		}

		private object Copy(object obj, bool bForce)
		{
			if(obj == null)
				return null;

			Type type = obj.GetType();
			if(type.IsValueType || obj is string || obj is Type || obj is Delegate || obj is MarshalByRefObject)
				return obj;

			object copy;
			if(m_Copies.TryGetValue(obj, out copy))
				return copy;

			if(type.IsArray)
			{
				Array source = (Array)obj;
				Array target = (Array)source.Clone();
				m_Copies[obj] = target;

				if(source.Rank == 1 && !type.GetElementType().IsValueType)
				{
					for(int i = 0; i < source.Length; i++)
						target.SetValue(Copy(source.GetValue(i), false), i);
				}
				return target;
			}

			if(obj is IDictionary && obj is ICloneable && IsFramework(type))
			{
				// a framework table (Hashtable, SortedList): its own copy, with the values copied
				IDictionary table = (IDictionary)((ICloneable)obj).Clone();
				m_Copies[obj] = table;

				foreach(object key in new ArrayList(table.Keys))
					table[key] = Copy(table[key], false);
				return table;
			}

			if(!bForce && IsFramework(type) && type != typeof(ArrayList) && !(type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)))
				return obj;

			copy = FormatterServices.GetUninitializedObject(type);
			m_Copies[obj] = copy;

			foreach(FieldInfo field in GetFields(type))
			{
				object value = field.GetValue(obj);
				bool bChild = field.IsDefined(typeof(ChildFieldAttribute), false);

				if(IsBackpointer(field))
				{
					field.SetValue(copy, value);
					if(value != null && !field.FieldType.IsValueType)
						m_arrNonSerializedFields.Add(new object[] { copy, field, value });
				}
				else
				{
					field.SetValue(copy, Copy(value, bChild));
				}
			}

			return copy;
		}

		/// <summary>
		/// Whether the field points back to a parent or holds a cache rather than a child
		/// </summary>
		private static bool IsBackpointer(FieldInfo field)
		{
			return field.FieldType == typeof(IRebindableParent) || (field.IsNotSerialized && !field.IsDefined(typeof(ChildFieldAttribute), false));
		}

		/// <summary>
		/// Whether the type is the framework's; of those only lists and tables are copied
		/// </summary>
		private static bool IsFramework(Type type)
		{
			string sAssembly = type.Assembly.GetName().Name;
			return type.Assembly == typeof(object).Assembly || sAssembly == "System" || sAssembly.StartsWith("System.");
		}

		/// <summary>
		/// The rebindable objects held by the serialized and [ChildField] fields of obj, directly or as
		/// items of a list or array
		/// </summary>
		private static ArrayList GetChildren(object obj)
		{
			ArrayList arrChildren = new ArrayList();

			foreach(FieldInfo field in GetFields(obj.GetType()))
			{
				if(IsBackpointer(field))
					continue;

				object value = field.GetValue(obj);

				if(value is IRebindable)
				{
					if(value != obj)
						arrChildren.Add(value);
				}
				else if(value is IList)
				{
					foreach(object item in (IList)value)
					{
						if(item is IRebindable && item != obj)
							arrChildren.Add(item);
					}
				}
			}

			return arrChildren;
		}

		private static ArrayList GetFields(Type type)
		{
			ArrayList arrFields = new ArrayList();

			for(; type != null; type = type.BaseType)
				arrFields.AddRange(type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));

			return arrFields;
		}

		/// <summary>
		/// Compares objects by reference, whatever their Equals
		/// </summary>
		private class IdentityComparer : IEqualityComparer<object>
		{
			bool IEqualityComparer<object>.Equals(object x, object y)
			{
				return x == y;
			}

			int IEqualityComparer<object>.GetHashCode(object obj)
			{
				return RuntimeHelpers.GetHashCode(obj);
			}
		}
	}
}
