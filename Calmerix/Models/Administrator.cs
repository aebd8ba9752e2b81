/*
 * Holds a name, department and mail address for a project; the property grid edits it through
 * AdministratorEditor, and ToString shows only the name.
 */
namespace Calmerix.Models
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// The person who draws up a project.
    /// </summary>
    [Serializable]
    [Editor(typeof(AdministratorEditor), typeof(AdministratorEditor))]
    public class Administrator
    {
        public string Name { get; set; }

        public string Department { get; set; }

        public string Mail { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
