// Stand-in for the Boo and UnityScript runtime libraries that decompiled UnityScript calls:
// Boo.Lang.Hash, Boo.Lang.Runtime.RuntimeServices, UnityScript.Lang.UnityRuntimeServices and UnityScript.Lang.Array.
using System;
using System.Collections;
using System.Reflection;

namespace Boo.Lang
{
	[Serializable]
	public class Hash : Hashtable
	{
		public Hash() { }
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		public static object SetProperty(object target, string name, object value)
		{
			if (target == null) throw new NullReferenceException("Object reference not set to an instance of an object: " + name);
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				PropertyInfo p = t.GetProperty(name, Members | BindingFlags.DeclaredOnly);
				if (p != null && p.CanWrite) { p.SetValue(target, Coerce(value, p.PropertyType)); return value; }
				FieldInfo f = t.GetField(name, Members | BindingFlags.DeclaredOnly);
				if (f != null) { f.SetValue(target, Coerce(value, f.FieldType)); return value; }
			}
			throw new MissingMemberException(target.GetType().Name, name);
		}

		public static object GetProperty(object target, string name)
		{
			if (target == null) throw new NullReferenceException("Object reference not set to an instance of an object: " + name);
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				PropertyInfo p = t.GetProperty(name, Members | BindingFlags.DeclaredOnly);
				if (p != null && p.CanRead) return p.GetValue(target);
				FieldInfo f = t.GetField(name, Members | BindingFlags.DeclaredOnly);
				if (f != null) return f.GetValue(target);
			}
			throw new MissingMemberException(target.GetType().Name, name);
		}

		public static bool ToBool(object value)
		{
			if (value == null) return false;
			if (value is bool) return (bool)value;
			if (value is string) return ((string)value).Length > 0;
			if (value is IConvertible) return Convert.ToDouble(value) != 0;
			if (value is UnityEngine.Object) return (UnityEngine.Object)value;
			return true;
		}

		public static bool UnboxBoolean(object value) { return (bool)value; }

		internal static object Coerce(object value, Type type)
		{
			if (value == null || type.IsInstanceOfType(value)) return value;
			return Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}

namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		public static object GetProperty(object target, string name) { return Boo.Lang.Runtime.RuntimeServices.GetProperty(target, name); }

		public static object Invoke(object target, string name, object[] args, Type scriptBaseType)
		{
			if (target == null) throw new NullReferenceException("Object reference not set to an instance of an object: " + name);
			// This stub invokes the first public method whose name and parameter count match,
			// converting each argument to that method's parameter type. Boo's runtime dispatch
			// instead chooses among overloads by the argument types.
			foreach (MethodInfo m in target.GetType().GetMethods())
			{
				ParameterInfo[] ps = m.GetParameters();
				if (m.Name != name || ps.Length != args.Length) continue;
				object[] converted = new object[args.Length];
				for (int i = 0; i < args.Length; i++) converted[i] = Boo.Lang.Runtime.RuntimeServices.Coerce(args[i], ps[i].ParameterType);
				return m.Invoke(target, converted);
			}
			throw new MissingMethodException(target.GetType().Name, name);
		}

		public static IEnumerator GetEnumerator(object target)
		{
			return target == null ? new object[0].GetEnumerator() : ((IEnumerable)target).GetEnumerator();
		}
	}

	[Serializable]
	public class Array : IEnumerable
	{
		ArrayList items = new ArrayList();
		public int length { get { return items.Count; } }
		public object this[int index] { get { return items[index]; } set { items[index] = value; } }
		public int Push(object value) { items.Add(value); return items.Count; }
		public void Clear() { items.Clear(); }
		public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
	}
}
