using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Calmerix.AxisElements;
using Calmerix.Models;
using DiagramDesigner.Models;

namespace Calmerix.Helpers
{
    /// <summary>
    /// The axes that the program offers ready made, from the folder beside it, and the axes that
    /// the user saved.
    /// </summary>
    public static class PredefinedAxis
    {
        /// <summary>
        /// The folder of the predefined axes, beside the program, with its separator: the
        /// callers add the file name to it.
        /// </summary>
        public static string PredefinedAxesPath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PredefinedAxes") + Path.DirectorySeparatorChar; }
        }

        /// <summary>
        /// An axis described in a PredefinedAxis document: its title, then its elements from the
        /// motor to the load, each with its place on the diagram and the settings that differ
        /// from a new element; each element is connected to the one after it. Any other file
        /// gives null.
        /// </summary>
        public static Axis LoadPredefinedAxis(string path)
        {
            XDocument document;
            try
            {
                document = XDocument.Load(path);
            }
            catch (Exception)
            {
                return null;
            }
            XElement root = document.Root;
            if (root == null || root.Name != "PredefinedAxis")
                return null;

            var axis = new Axis((string)root.Attribute("Title")) { Title = (string)root.Attribute("Title") };
            ElementsBase previous = null;
            foreach (XElement item in root.Elements("Element"))
            {
                Type type = typeof(ElementsBase).Assembly.GetType("Calmerix.AxisElements." + (string)item.Attribute("Type"), true);
                var element = (ElementsBase)Activator.CreateInstance(type);
                element.Left = (double)item.Attribute("Left");
                element.Top = (double)item.Attribute("Top");
                foreach (XElement setting in item.Elements("Set"))
                    Set(element, (string)setting.Attribute("Property"), (string)setting.Attribute("Value"));
                axis.AddElement(element);
                if (previous != null)
                {
                    axis.ConnectElements(previous, element);
                    axis.Items.Add(new ConnectorModel(new FullyCreatedConnectorInfo(previous, ConnectorOrientation.Right), new FullyCreatedConnectorInfo(element, ConnectorOrientation.Left)));
                }
                previous = element;
            }
            return axis;
        }

        /// <summary>
        /// Sets a property of an element, or of an object that a property holds (Wheel.Mass).
        /// </summary>
        private static void Set(object target, string property, string value)
        {
            string[] path = property.Split('.');
            for (int i = 0; i < path.Length - 1; i++)
                target = target.GetType().GetProperty(path[i]).GetValue(target);
            var info = target.GetType().GetProperty(path[path.Length - 1]);
            Type type = info.PropertyType;
            object converted = type.IsEnum ? Enum.Parse(type, value) : Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            info.SetValue(target, converted);
        }

        /// <summary>
        /// An axis that the user saved.
        /// </summary>
        public static Axis LoadMyAxes(string path)
        {
            return ObjectSerializer<Axis>.Load(path, SerializedFormat.Binary);
        }
    }
}
