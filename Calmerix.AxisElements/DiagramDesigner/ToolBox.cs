using System;
using System.Collections.ObjectModel;
using System.Windows;
using Calmerix.Helpers;

namespace DiagramDesigner.Helpers
{
    /// <summary>
    /// One toolbox entry: the image and title shown, the type of item that a drop creates, and
    /// the file that the new item loads.
    /// </summary>
    public class ToolBoxData : NotificationObject
    {
        private Visibility _visibility;

        public ToolBoxData(Uri imageUri, Type type, string title, string contentFile, string toolTip, Visibility visibility)
        {
            ImageUri = imageUri;
            Type = type;
            Title = title;
            ContentFile = contentFile;
            ToolTip = toolTip;
            _visibility = visibility;
        }

        public Uri ImageUri { get; private set; }

        public Type Type { get; private set; }

        public string Title { get; private set; }

        public string ContentFile { get; private set; }

        public string ToolTip { get; private set; }

        public Visibility Visibility
        {
            get { return _visibility; }
            set
            {
                if (_visibility != value)
                {
                    _visibility = value;
                    RaisePropertyChanged(() => Visibility);
                }
            }
        }
    }
}

namespace DiagramDesigner
{
    /// <summary>
    /// A toolbox group: its category title and its entries.
    /// </summary>
    public class GroupedToolBoxData : NotificationObject
    {
        private Visibility _visibility = Visibility.Visible;

        public string Category { get; set; }

        public ObservableCollection<Helpers.ToolBoxData> ToolBoxElements { get; set; }

        public Visibility Visibility
        {
            get { return _visibility; }
            set
            {
                if (_visibility != value)
                {
                    _visibility = value;
                    RaisePropertyChanged(() => Visibility);
                }
            }
        }
    }
}
