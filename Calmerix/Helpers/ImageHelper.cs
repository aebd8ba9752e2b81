using System;
using System.IO;
using Calmerix.Models;

namespace Calmerix.Helpers
{
    /// <summary>
    /// The picture of an axis. A saved axis can take its picture along, in a folder beside its
    /// file named after the axis.
    /// </summary>
    public static class ImageHelper
    {
        /// <summary>
        /// An axis whose picture file is gone shows the picture of a new axis.
        /// </summary>
        public static void CheckUriImageAxis(Axis axis)
        {
            if (axis.ImageUri == null || (axis.ImageUri.IsFile && !File.Exists(axis.ImageUri.LocalPath)))
                axis.ImageUri = new Axis("Default").ImageUri;
        }

        /// <summary>
        /// Points an axis whose picture file is gone at the copy in the folder of the name given
        /// under the folder given, when that copy is there.
        /// </summary>
        public static void LoadUriImageAxis(Axis axis, string imageFolder, string basePath)
        {
            if (axis.ImageUri == null || !axis.ImageUri.IsFile || File.Exists(axis.ImageUri.LocalPath))
                return;
            string copy = Path.Combine(basePath, imageFolder, Path.GetFileName(axis.ImageUri.LocalPath));
            if (File.Exists(copy))
                axis.ImageUri = new Uri(copy);
        }

        /// <summary>
        /// Copies the picture file of an axis into the folder named after it, beside the folder
        /// that it is being saved in.
        /// </summary>
        public static void SaveUriImageAxis(Axis axis)
        {
            if (axis.ImageUri == null || !axis.ImageUri.IsFile || !File.Exists(axis.ImageUri.LocalPath))
                return;
            string folder = Path.Combine(GlobalParams.SaveLoadPath, axis.Name);
            Directory.CreateDirectory(folder);
            File.Copy(axis.ImageUri.LocalPath, Path.Combine(folder, Path.GetFileName(axis.ImageUri.LocalPath)), true);
        }
    }
}
