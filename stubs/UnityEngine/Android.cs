// Stand-in for Unity's Android Java bridge: there is no Java VM. Objects are recorded with their
// class name, calls and field reads are recorded on them and return default values; a Java
// object asked for is a new stand-in object named after the member that gave it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		/// <summary>The class this object was made from.</summary>
		public string ClassName { get; private set; }
		/// <summary>The calls and reads made on it, as "name(args)", in order.</summary>
		public List<string> Calls { get; } = new List<string>();

		public AndroidJavaObject(string className, params object[] args)
		{
			ClassName = className;
			Record("<init>", args);
		}

		public void Call(string methodName, params object[] args) { Record(methodName, args); }
		public T Call<T>(string methodName, params object[] args) { Record(methodName, args); return Result<T>(methodName); }
		public T Get<T>(string fieldName) { Record(fieldName, null); return Result<T>(fieldName); }
		public T GetStatic<T>(string fieldName) { Record(fieldName, null); return Result<T>(fieldName); }

		public void Dispose() { }

		private T Result<T>(string member)
		{
			if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(ClassName + "." + member);
			return default(T);
		}

		private void Record(string name, object[] args)
		{
			Calls.Add(args == null ? name : name + "(" + string.Join(", ", Array.ConvertAll(args, a => a == null ? "null" : a.ToString())) + ")");
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
