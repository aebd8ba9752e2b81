using System;
using System.ComponentModel;
using Calmerix.Helpers;

namespace DiagramDesigner.Models
{
    /// <summary>
    /// Anything that lies on a diagram: items and the connectors between them.
    /// </summary>
    [Serializable]
    public abstract class DiagramDesignerElementsBase : NotificationObject
    {
        private bool _isSelected;

        [Browsable(false)]
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (_isSelected != value)
                {
                    _isSelected = value;
                    RaisePropertyChanged(() => IsSelected);
                }
            }
        }
    }

    /// <summary>
    /// An item placed on a diagram, at Left/Top with its size; ContentFile is the file that a
    /// toolbox entry carried when the item was dropped.
    /// </summary>
    [Serializable]
    public abstract class DiagramDesignerItemBase : DiagramDesignerElementsBase
    {
        private double _left;
        private double _top;
        private bool _showConnectors;
        public double itemHeight = 65;
        public double itemWidth = 65;

        [Browsable(false)]
        public double Left
        {
            get { return _left; }
            set
            {
                if (_left != value)
                {
                    _left = value;
                    RaisePropertyChanged(() => Left);
                }
            }
        }

        [Browsable(false)]
        public double Top
        {
            get { return _top; }
            set
            {
                if (_top != value)
                {
                    _top = value;
                    RaisePropertyChanged(() => Top);
                }
            }
        }

        [Browsable(false)]
        public double ItemHeight
        {
            get { return itemHeight; }
            set
            {
                if (itemHeight != value)
                {
                    itemHeight = value;
                    RaisePropertyChanged(() => ItemHeight);
                }
            }
        }

        [Browsable(false)]
        public double ItemWidth
        {
            get { return itemWidth; }
            set
            {
                if (itemWidth != value)
                {
                    itemWidth = value;
                    RaisePropertyChanged(() => ItemWidth);
                }
            }
        }

        [Browsable(false)]
        public bool ShowConnectors
        {
            get { return _showConnectors; }
            set
            {
                if (_showConnectors != value)
                {
                    _showConnectors = value;
                    RaisePropertyChanged(() => ShowConnectors);
                }
            }
        }

        [Browsable(false)]
        public string ContentFile { get; set; }
    }

    public enum ConnectorOrientation
    {
        None,
        Left,
        Top,
        Right,
        Bottom
    }

    /// <summary>
    /// One end of a connector.
    /// </summary>
    [Serializable]
    public abstract class ConnectorInfoBase : NotificationObject
    {
        protected ConnectorInfoBase(ConnectorOrientation orientation)
        {
            Orientation = orientation;
        }

        public ConnectorOrientation Orientation { get; private set; }
    }

    /// <summary>
    /// A connector end that is attached to an item, on the given side of it.
    /// </summary>
    [Serializable]
    public class FullyCreatedConnectorInfo : ConnectorInfoBase
    {
        public FullyCreatedConnectorInfo(DiagramDesignerItemBase dataItem, ConnectorOrientation orientation)
            : base(orientation)
        {
            DataItem = dataItem;
        }

        public DiagramDesignerItemBase DataItem { get; private set; }
    }

    /// <summary>
    /// A line from the connector of one item to the connector of another. It follows its items:
    /// when either moves, its end points change.
    /// </summary>
    [Serializable]
    public class ConnectorModel : DiagramDesignerElementsBase
    {
        public ConnectorModel(FullyCreatedConnectorInfo sourceConnectorInfo, ConnectorInfoBase sinkConnectorInfo)
        {
            SourceConnectorInfo = sourceConnectorInfo;
            SinkConnectorInfo = sinkConnectorInfo;
            sourceConnectorInfo.DataItem.PropertyChanged += ConnectorViewModel_PropertyChanged;
            if (sinkConnectorInfo is FullyCreatedConnectorInfo sink)
                sink.DataItem.PropertyChanged += ConnectorViewModel_PropertyChanged;
        }

        public FullyCreatedConnectorInfo SourceConnectorInfo { get; private set; }

        public ConnectorInfoBase SinkConnectorInfo { get; private set; }

        public void ConnectorViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Left" || e.PropertyName == "Top" || e.PropertyName == "ItemWidth" || e.PropertyName == "ItemHeight")
            {
                RaisePropertyChanged(() => SourceConnectorInfo);
                RaisePropertyChanged(() => SinkConnectorInfo);
            }
        }
    }
}

namespace DiagramDesigner.ViewModels
{
    /// <summary>
    /// A view model that a diagram canvas shows.
    /// </summary>
    public interface IDiagramViewModel
    {
    }
}
