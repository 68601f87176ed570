// Stands in for Unity's Android Java bridge (AndroidJavaObject/AndroidJavaClass): there is no Java VM here, so each method call is printed as `[Android] class.method(args)` and answers the type's default (an object result is a new stand-in object); the install referrer is the store's one for an install without a campaign.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		internal readonly string className;

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
		}

		public void Call(string methodName, params object[] args)
		{
			Print(methodName, args);
		}

		public ReturnType Call<ReturnType>(string methodName, params object[] args)
		{
			Print(methodName, args);
			return Result<ReturnType>(methodName);
		}

		public void CallStatic(string methodName, params object[] args)
		{
			Print(methodName, args);
		}

		public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
		{
			Print(methodName, args);
			return Result<ReturnType>(methodName);
		}

		public FieldType GetStatic<FieldType>(string fieldName)
		{
			return Result<FieldType>(fieldName);
		}

		public void Dispose()
		{
		}

		ReturnType Result<ReturnType>(string memberName)
		{
			if (memberName == "getInstallReferrer" && typeof(ReturnType) == typeof(string))
				return (ReturnType)(object)"utm_source=google-play&utm_medium=organic";
			if (typeof(ReturnType) == typeof(AndroidJavaObject))
				return (ReturnType)(object)new AndroidJavaObject(className + "." + memberName);
			return default(ReturnType);
		}

		void Print(string methodName, object[] args)
		{
			List<string> parts = new List<string>();
			if (args != null)
				foreach (object a in args)
				{
					AndroidJavaObject o = a as AndroidJavaObject;
					parts.Add(a == null ? "null" : o != null ? o.className : Convert.ToString(a, System.Globalization.CultureInfo.InvariantCulture));
				}
			Console.WriteLine("[Android] " + className + "." + methodName + "(" + string.Join(", ", parts) + ")");
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}
}
