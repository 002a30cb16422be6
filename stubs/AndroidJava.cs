// Stand-in for Unity's Android bridge (AndroidJavaClass, AndroidJavaObject): each call prints as
// "android: Class.method(args)", a long string shown by its length (a Base64 PNG by the PNG's), and
// returns the default value: the stand-in device has no apps installed.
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
			string s when Png(s) is int n => $"<PNG of {n} bytes as base64>",
			string s when s.Length > 60 => $"<string of {s.Length} chars>",
			string s => "\"" + s + "\"",
			_ => a.ToString()
		};

		/// <summary>The length of the PNG that a Base64 string holds, or null.</summary>
		static int? Png(string s)
		{
			var bytes = new byte[s.Length];
			return Convert.TryFromBase64String(s, bytes, out int n) && n > 8 && bytes[1] == 'P' && bytes[2] == 'N' && bytes[3] == 'G' ? n : null;
		}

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
