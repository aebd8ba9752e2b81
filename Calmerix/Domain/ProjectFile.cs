using System;
using System.IO;
using System.Linq;
using System.Text;
using Calmerix.Helpers;
using Calmerix.Models;

namespace Calmerix.Domain
{
    /// <summary>
    /// The project file: the whole project, written with the binary formatter.
    /// </summary>
    public class ProjectFile : PersistenceProject
    {
        public Project getProject(string fileName)
        {
            return ObjectSerializer<Project>.Load(fileName, SerializedFormat.Binary);
        }

        public static void Write(Project project, string fileName)
        {
            ObjectSerializer<Project>.Save(project, fileName, SerializedFormat.Binary);
        }

        /// <summary>
        /// Writes a line for each axis of the project with a drive: its machine, its name, and
        /// its drive's model, product code and vendor id.
        /// </summary>
        public static ExportSSErrors ExportDrives(Project project, string fileName)
        {
            if (project == null)
                return ExportSSErrors.ERROR_NULL_PROJECT;
            try
            {
                var text = new StringBuilder("Machine;Axis;Drive;ProductCode;VendorId" + Environment.NewLine);
                foreach (Machine machine in project.Machines)
                    foreach (Axis axis in ModelHelper.FindAxesInMachine(machine).Where(a => a.SelectedDrive != null))
                        text.AppendLine(string.Join(";", machine.Name, axis.Name, axis.SelectedDrive.Model, axis.SelectedDrive.ProductCode, axis.SelectedDrive.VendorId));
                File.WriteAllText(fileName, text.ToString());
                return ExportSSErrors.EXPORT_OK;
            }
            catch (IOException)
            {
                return ExportSSErrors.ERROR;
            }
        }
    }
}
