namespace Calmerix.Models
{
    using Calmerix.Helpers;
    using DiagramDesigner.Models;
    using System;
    using System.ComponentModel;
    using System.Linq;

    /// <summary>
    /// The controller of a machine: its name, its model from the catalogue, its supply, and the
    /// number of axes that the model drives. LiteController and FullController wrap a controller
    /// for the property grid of a Lite or a Full project.
    /// </summary>
    [Serializable]
    public class Controller : DiagramDesignerItemBase
    {
        protected Controller _parent;
        private string _name;
        private ModelController _model;
        private SupplyType _supply;
        private int _numberOfAxes;
        private Uri _imageUri;

        public Controller()
        {
            _name = "Controller";
            _model = ModelController.FromCatalogue(null);
            _supply = SupplyType.AC_100to240V;
            _numberOfAxes = DataBase.Catalogue.ControllerModels?.FirstOrDefault()?.NumberOfAxes ?? 16;
            _imageUri = new Uri("pack://application:,,,/Calmerix.AxisElements;component/Icons/Placeholder.png", UriKind.RelativeOrAbsolute);
            itemHeight = 110;
            itemWidth = 110;
        }

        public Controller(Controller parent)
            : this()
        {
            _parent = parent;
            Left = parent.Left;
            Top = parent.Top;
        }

        /// <summary>
        /// The controller that this one wraps for the property grid, if any.
        /// </summary>
        [Browsable(false)]
        public Controller Parent
        {
            get { return _parent; }
        }

        public virtual string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    RaisePropertyChanged(() => Name);
                }
            }
        }

        /// <summary>
        /// The model from the catalogue; it sets how many axes the controller drives.
        /// </summary>
        public virtual ModelController Model
        {
            get { return _model; }
            set
            {
                if (_model != value)
                {
                    _model = value;
                    var catalogued = DataBase.Catalogue.ControllerModels?.FirstOrDefault(x => x.Model == value?.Model);
                    if (catalogued != null)
                        NumberOfAxes = catalogued.NumberOfAxes;
                    RaisePropertyChanged(() => Model);
                }
            }
        }

        public virtual SupplyType Supply
        {
            get { return _supply; }
            set
            {
                if (_supply != value)
                {
                    _supply = value;
                    RaisePropertyChanged(() => Supply);
                }
            }
        }

        [ReadOnly(true)]
        public virtual int NumberOfAxes
        {
            get { return _numberOfAxes; }
            set
            {
                if (_numberOfAxes != value)
                {
                    _numberOfAxes = value;
                    RaisePropertyChanged(() => NumberOfAxes);
                }
            }
        }

        [Browsable(false)]
        public virtual Uri ImageUri
        {
            get { return _imageUri; }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
