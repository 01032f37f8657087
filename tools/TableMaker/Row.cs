// Rows of the game's own [Serializable] table classes. Their fields are mostly readonly or private,
// so a row is made as the game's loader would see it: a new instance (through its parameterless
// constructor when it has one, so its defaults are in place) with the named fields set.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace TableMaker
{
	public static class Row
	{
		const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		/// <summary>
		/// A T with the fields named by the properties of <paramref name="fields"/> (an anonymous object).
		/// </summary>
		public static T Make<T>(object fields = null)
		{
			return (T)Make(typeof(T), fields);
		}

		public static object Make(Type type, object fields = null)
		{
			object obj;
			if (type.IsValueType || type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
			{
				obj = Activator.CreateInstance(type, true);
			}
			else
			{
				obj = RuntimeHelpers.GetUninitializedObject(type);
			}
			Set(obj, fields);
			return obj;
		}

		/// <summary>
		/// A private type nested in the game's class (e.g. Info_Sound's sound rows).
		/// </summary>
		public static Type Nested(Type outer, string name)
		{
			Type t = outer.GetNestedType(name, BindingFlags.Public | BindingFlags.NonPublic);
			if (t == null)
			{
				throw new InvalidOperationException(outer.Name + "." + name + " not found");
			}
			return t;
		}

		public static void Set(object obj, object fields)
		{
			if (fields == null)
			{
				return;
			}
			foreach (PropertyInfo p in fields.GetType().GetProperties())
			{
				FieldInfo f = FindField(obj.GetType(), p.Name);
				if (f == null)
				{
					throw new InvalidOperationException(obj.GetType().FullName + " has no field " + p.Name);
				}
				f.SetValue(obj, Convert(p.GetValue(fields), f.FieldType, obj.GetType().Name + "." + p.Name));
			}
		}

		static FieldInfo FindField(Type type, string name)
		{
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, Fields) ?? t.GetField("<" + name + ">k__BackingField", Fields);
				if (f != null)
				{
					return f;
				}
			}
			return null;
		}

		/// <summary>
		/// Numbers to the field's number or enum type, arrays to the field's array or list type.
		/// </summary>
		public static object Convert(object value, Type to, string what)
		{
			if (value == null || to.IsInstanceOfType(value))
			{
				return value;
			}
			if (to.IsEnum)
			{
				return Enum.ToObject(to, value);
			}
			if (to.IsPrimitive && value is IConvertible)
			{
				return System.Convert.ChangeType(value, to);
			}
			if (value is IEnumerable items && !(value is string))
			{
				Type elem = to.IsArray ? to.GetElementType() : (to.IsGenericType && to.GetGenericTypeDefinition() == typeof(List<>) ? to.GetGenericArguments()[0] : null);
				if (elem != null)
				{
					List<object> list = new List<object>();
					foreach (object item in items)
					{
						list.Add(Convert(item, elem, what));
					}
					if (to.IsArray)
					{
						Array array = Array.CreateInstance(elem, list.Count);
						for (int i = 0; i < list.Count; i++)
						{
							array.SetValue(list[i], i);
						}
						return array;
					}
					IList result = (IList)Activator.CreateInstance(to);
					foreach (object item in list)
					{
						result.Add(item);
					}
					return result;
				}
			}
			throw new InvalidOperationException(what + ": cannot put a " + value.GetType().Name + " in a " + to.Name);
		}

		/// <summary>
		/// A size-fixed value array of the game (stats, growth rates) with its first values set.
		/// </summary>
		public static T Values<T, TVal>(params TVal[] values) where T : SizeFixedArray<TVal>, new()
		{
			T array = new T();
			for (int i = 0; i < values.Length; i++)
			{
				array[i] = values[i];
			}
			return array;
		}

		/// <summary>
		/// A dictionary of rows keyed by one of their values.
		/// </summary>
		public static Dictionary<TKey, TVal> Dic<TKey, TVal>(IEnumerable<TVal> rows, Func<TVal, TKey> key)
		{
			Dictionary<TKey, TVal> dic = new Dictionary<TKey, TVal>();
			foreach (TVal row in rows)
			{
				dic.Add(key(row), row);
			}
			return dic;
		}

		/// <summary>
		/// A Dictionary&lt;key, value&gt; of types named at run time (for the game's private row types).
		/// </summary>
		public static IDictionary Dic(Type key, Type value, params object[] keyValues)
		{
			IDictionary dic = (IDictionary)Activator.CreateInstance(typeof(Dictionary<,>).MakeGenericType(key, value));
			for (int i = 0; i + 1 < keyValues.Length; i += 2)
			{
				dic.Add(Convert(keyValues[i], key, "key"), keyValues[i + 1]);
			}
			return dic;
		}
	}
}
