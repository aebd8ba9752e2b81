using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Calmerix.Helpers
{
    /// <summary>
    /// Writes an object graph to a file and reads it back: Binary with the binary formatter,
    /// Document as an XML document of the same graph. Reading makes only the types that the
    /// program writes, so a file from elsewhere cannot make any other type.
    /// </summary>
    public static class ObjectSerializer<T>
    {
        public static void Save(T item, string path, SerializedFormat format)
        {
            using (var stream = new FileStream(path, FileMode.Create, FileAccess.Write))
                Formatter(format).Serialize(stream, item);
        }

        public static T Load(string path, SerializedFormat format)
        {
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read))
                return (T)Formatter(format).Deserialize(stream);
        }

        private static IFormatter Formatter(SerializedFormat format)
        {
            return format == SerializedFormat.Binary ? new BinaryFormatter { Binder = new ModelBinder() } : (IFormatter)new NetDataContractSerializer { Binder = new ModelBinder() };
        }

        /// <summary>
        /// Lets through the program's own types and, of the framework's, primitives, enums,
        /// strings, dates, URIs and the generic collections of those; any other type is refused
        /// before an object of it is made.
        /// </summary>
        private class ModelBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // The document format names mscorlib "0".
                Type type = assemblyName == "0" ? typeof(object).Assembly.GetType(typeName) : Type.GetType(typeName + ", " + assemblyName);
                if (type == null || !IsModel(type))
                    throw new SerializationException("The file holds a type that the program does not write: " + typeName);
                return type;
            }

            private static bool IsModel(Type type)
            {
                if (type.IsArray)
                    return IsModel(type.GetElementType());
                if (type.IsGenericType && !type.IsGenericTypeDefinition)
                    return IsModel(type.GetGenericTypeDefinition()) && type.GetGenericArguments().All(IsModel);
                return type.Assembly.GetName().Name.StartsWith("Calmerix") || type.IsPrimitive || type.IsEnum
                    || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime) || type == typeof(TimeSpan) || type == typeof(Uri)
                    || type.Namespace == "System.Collections.Generic" || type.Namespace == "System.Collections.ObjectModel";
            }
        }
    }
}
