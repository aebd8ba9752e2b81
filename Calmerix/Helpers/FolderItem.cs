/*
 * A bindable node pairing a display name with an untyped child collection; each setter raises a
 * change notification only when the assigned value differs.
 */
using System.Collections;
using System.ComponentModel;
using Calmerix.ViewModels;

namespace Calmerix.Helpers
{
    public class FolderItem : BaseViewModel
    {
        private string name;
        private IEnumerable items;

        public string Name
        {
            get { return name; }
            set
            {
                if (value == name) return;
                name = value;
                RaisePropertyChanged(() => Name);
            }
        }

        [Browsable(false)]
        public IEnumerable FolderItems
        {
            get { return items; }
            set
            {
                // Because FolderItems is an IEnumerable, this compares references, so assigning a
                // different collection with identical contents still raises a notification.
                if (value == items) return;
                items = value;
                RaisePropertyChanged(() => FolderItems);
            }
        }

        public override string ToString()
        {
            return $"{GetType().Name}: {Name}";
        }
    }
}
