using DiagramDesigner;
using System.Collections.Generic;

namespace Calmerix.ViewModels
{
    /// <summary>
    /// A toolbox: its groups of entries, by key.
    /// </summary>
    public class ToolBoxViewModel : BaseViewModel
    {
        public ToolBoxViewModel()
        {
        }

        /// <summary>
        /// A toolbox with the groups that the one given has now.
        /// </summary>
        public ToolBoxViewModel(ToolBoxViewModel toolBox)
        {
            ToolBoxItems = new Dictionary<string, GroupedToolBoxData>(toolBox.ToolBoxItems);
        }

        public Dictionary<string, GroupedToolBoxData> ToolBoxItems { get; set; }
    }
}
