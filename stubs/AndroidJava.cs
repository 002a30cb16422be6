// Stand-in for Unity's Android bridge (AndroidJavaClass, AndroidJavaObject): each call prints as
// "android: Class.method(args)", a long string shown by its length, and returns the default
// value: the stand-in device has no apps installed.
using System;
using System.Linq;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		protected readonly string className;
		public AndroidJavaObject(string className) { this.className = className; }

		static string Show(object a) => a switch
		{
			null => "null",
			string s when s.Length > 60 => $"<string of {s.Length} chars>",
			string s => "\"" + s + "\"",
			_ => a.ToString()
		};

		void Print(string member, object[] args) =>
			Console.WriteLine($"android: {className}.{member}" + (args == null ? "" : "(" + string.Join(", ", args.Select(Show)) + ")"));

		public T GetStatic<T>(string fieldName) { Print(fieldName, null); return default; }
		public void CallStatic(string methodName, params object[] args) => Print(methodName, args);
		public T CallStatic<T>(string methodName, params object[] args) { Print(methodName, args); return default; }
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
