using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Calmerix.Helpers
{
    /// <summary>
    /// Writes an object graph to a file and reads it back: Binary with the binary formatter,
    /// Document as an XML document of the same graph.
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
            return format == SerializedFormat.Binary ? new BinaryFormatter() : (IFormatter)new NetDataContractSerializer();
        }
    }
}
