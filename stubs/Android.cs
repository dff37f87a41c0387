// Stand-in for Unity's Android bridge (not Unity's code): there is no Android side here, so a static
// field gives a new object and a static call prints the class, the method and its arguments. Also
// the empty GameCenter namespace that a script imports.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		protected readonly string className;

		public AndroidJavaObject(string className) { this.className = className; }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }

		public T GetStatic<T>(string fieldName)
		{
			return (T)(object)new AndroidJavaObject(className + "." + fieldName);
		}

		public void CallStatic(string methodName, params object[] args)
		{
			Console.WriteLine("Android " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
		}
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
	/// <summary>Stand-in: only so that the namespace exists.</summary>
	public class GameCenterPlatform { }
}
