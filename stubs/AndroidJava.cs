// Stand-in for the engine's Java bridge: a "Java class" is the class of that full name in this
// assembly, reached by reflection; a missing class or method throws.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        internal readonly object instance;
        readonly Type type;

        internal AndroidJavaObject(object instance, Type type)
        {
            this.instance = instance;
            this.type = type;
        }

        /// <summary> Objects come back wrapped, as the engine hands them to C#. </summary>
        internal static object Wrap(object value)
        {
            return value == null || value is string || value.GetType().IsPrimitive ? value : new AndroidJavaObject(value, value.GetType());
        }

        T Invoke<T>(string name, BindingFlags flags, object[] args)
        {
            object[] unwrapped = args.Select(a => a is AndroidJavaObject o ? o.instance : a).ToArray();
            return (T)Wrap(type.InvokeMember(name, flags | BindingFlags.Public, null, instance, unwrapped));
        }

        public T Call<T>(string methodName, params object[] args)
        {
            return Invoke<T>(methodName, BindingFlags.InvokeMethod | BindingFlags.Instance, args);
        }

        public T GetStatic<T>(string fieldName)
        {
            return Invoke<T>(fieldName, BindingFlags.GetField | BindingFlags.Static, new object[0]);
        }

        public void CallStatic(string methodName, params object[] args)
        {
            CallStatic<object>(methodName, args);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return Invoke<T>(methodName, BindingFlags.InvokeMethod | BindingFlags.Static, args);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(null, typeof(AndroidJavaClass).Assembly.GetType(className, true)) { }
    }

    /// <summary> A C# listener for a Java interface: the Android side calls its methods by name. </summary>
    public class AndroidJavaProxy
    {
        public AndroidJavaProxy(string javaInterface) { }

        public object Invoke(string methodName, params object[] args)
        {
            return GetType().InvokeMember(methodName, BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public,
                null, this, args.Select(AndroidJavaObject.Wrap).ToArray());
        }
    }
}
