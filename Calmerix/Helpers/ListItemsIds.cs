using System.Collections.Generic;

namespace Calmerix.Helpers
{
    /// <summary>
    /// A set of ids in use, from which a new item takes the lowest free one.
    /// </summary>
    internal sealed class IdPool
    {
        private readonly List<int> _ids = new List<int>();

        public void Add(int id)
        {
            if (!_ids.Contains(id))
                _ids.Add(id);
        }

        public void Remove(int id)
        {
            _ids.Remove(id);
        }

        public void Clear()
        {
            _ids.Clear();
        }

        public int FindIdValue()
        {
            int id = 1;
            while (_ids.Contains(id))
                id++;
            return id;
        }
    }

    /// <summary>
    /// The ids of the axes and robots of the open project, so that a new item takes the lowest
    /// id that is free.
    /// </summary>
    public static class ListItemsIds
    {
        private static readonly IdPool Ids = new IdPool();

        public static void Add(int id) { Ids.Add(id); }

        public static void Remove(int id) { Ids.Remove(id); }

        public static void Clear() { Ids.Clear(); }

        public static int FindIdValue() { return Ids.FindIdValue(); }
    }

    /// <summary>
    /// The ids of the power supplies of the open project, given out as ListItemsIds does.
    /// </summary>
    public static class ListPowerSuppliesIds
    {
        private static readonly IdPool Ids = new IdPool();

        public static void Add(int id) { Ids.Add(id); }

        public static void Remove(int id) { Ids.Remove(id); }

        public static void Clear() { Ids.Clear(); }

        public static int FindIdValue() { return Ids.FindIdValue(); }
    }

    /// <summary>
    /// The names in use in the open project, so that no two items share a name.
    /// </summary>
    public static class ListItemsNames
    {
        private static readonly List<string> Names = new List<string>();

        /// <summary>
        /// Whether a rename frees the old name. A copy that is renamed leaves its original's
        /// name in use, so the callers turn this off around such renames.
        /// </summary>
        public static bool allowRemove = true;

        /// <summary>
        /// Takes a new name for an item that had the old one. Returns true, and records nothing,
        /// when the new name is in use already.
        /// </summary>
        public static bool Record(string newName, string oldName)
        {
            if (Names.Contains(newName))
                return true;
            Names.Add(newName);
            if (allowRemove && oldName != null)
                Names.Remove(oldName);
            return false;
        }

        public static void Remove(string name)
        {
            Names.Remove(name);
        }

        public static void Clear()
        {
            Names.Clear();
        }
    }

    /// <summary>
    /// The rules that names must follow to be written into the project file.
    /// </summary>
    public static class XMLValuesRules
    {
        /// <summary>
        /// A name holds letters, digits, spaces and the marks _ - . ( ), and is not blank.
        /// </summary>
        public static bool IsName(string value)
        {
            return !string.IsNullOrWhiteSpace(value)
                && System.Text.RegularExpressions.Regex.IsMatch(value, @"^[\p{L}\p{N} _\-\.\(\)]+$");
        }
    }
}
