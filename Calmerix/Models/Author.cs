/*
 * Holds three static strings for name, department and mail, each starting empty.
 */
namespace Calmerix.Models
{
    using System;

    [Serializable]
    public static class Author
    {
        public static string _name = "";
        public static string _department = "";
        public static string _mail = "";
    }

}
