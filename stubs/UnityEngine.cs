// Stand-in for Unity's Android bridge, not the engine: it calls no Java. It prints each call it
// would pass on to Java, "<class>.<method>(<args>)", and "<name> disposed" for each handle released.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        protected readonly string name;

        internal AndroidJavaObject(string name)
        {
            this.name = name;
        }

        public override string ToString() => name;

        public void Dispose() => Console.WriteLine(name + " disposed");
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }

        public void CallStatic(string methodName, params object[] args) =>
            Console.WriteLine($"{name}.{methodName}({string.Join(", ", args)})");

        // The returned object stands for the static field, named "<class>.<field>".
        public FieldType GetStatic<FieldType>(string fieldName) =>
            (FieldType)(object)new AndroidJavaObject(name + "." + fieldName);
    }
}
