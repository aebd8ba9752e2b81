/*
 * Describes a power supply as a 110 by 110 diagram item with a placeholder icon, a fixed title and
 * an editable name that notifies bindings when it changes; the name is also the text it shows in
 * lists.
 */
namespace Calmerix.Models
{
    using DiagramDesigner.Models;
    using System;
    using System.ComponentModel;

    /// <summary>
    /// A power supply on a machine diagram; axes are linked to it.
    /// </summary>
    [Serializable]
    public class PowerSupply : DiagramDesignerItemBase
    {
        private string _name;

        public PowerSupply()
        {
            Title = "Power_Supply";
            _name = "PowerSupply";
            ImageUri = new Uri("pack://application:,,,/Calmerix.AxisElements;component/Icons/Placeholder.png", UriKind.RelativeOrAbsolute);
            // Sets the item's size on the diagram through fields inherited from
            // DiagramDesignerItemBase.
            itemHeight = 110;
            itemWidth = 110;
        }

        [ReadOnly(true)]
        public int Id { get; set; }

        public string Name
        {
            get { return _name; }
            set
            {
                // An equal name raises no change notice, so setting the same name again does not
                // refresh bindings.
                if (_name != value)
                {
                    _name = value;
                    RaisePropertyChanged(() => Name);
                }
            }
        }

        [Browsable(false)]
        public string Title { get; set; }

        [Browsable(false)]
        public Uri ImageUri { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
