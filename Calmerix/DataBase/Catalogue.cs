using System;
using System.IO;
using System.Xml.Serialization;

namespace Calmerix.DataBase
{
    /// <summary>
    /// The catalogue files that ship with the program, in the DataBase folder beside it, each
    /// one table read with the XmlSerializer.
    /// </summary>
    public static class Catalogue
    {
        /// <summary>
        /// The controller models, which the controllers of the model read.
        /// </summary>
        public static databaseControllerModel[] ControllerModels { get; set; }

        /// <summary>
        /// The brakes, whose codes the catalogue motors' model codes take.
        /// </summary>
        public static databaseBrake[] Brakes { get; set; }

        /// <summary>
        /// The robot models, whose limits the robots take.
        /// </summary>
        public static databaseRobotModel[] RobotModels { get; set; }

        public static string Folder
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DataBase"); }
        }

        /// <summary>
        /// Reads a table of the catalogue; a missing or unreadable file throws.
        /// </summary>
        public static T Read<T>(string fileName)
        {
            using (var stream = File.OpenRead(Path.Combine(Folder, fileName)))
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
        }

        /// <summary>
        /// Writes a table of the catalogue back, as the third-party motors are kept.
        /// </summary>
        public static void Write<T>(string fileName, T table)
        {
            using (var stream = File.Create(Path.Combine(Folder, fileName)))
                new XmlSerializer(typeof(T)).Serialize(stream, table);
        }
    }
}
