/*
 * Two wrappers present one parent Controller to a property grid. Each overridden property forwards
 * its get and set to _parent, so both wrappers edit the same underlying data. LiteController marks
 * Name, Model, Supply and NumberOfAxes read-only and raises no change notifications, giving a
 * view-only presentation. FullController leaves Name, Model and Supply editable and raises
 * PropertyChanged after each write so bound controls refresh. Both wrappers hide ImageUri from the
 * grid and expose it only through a getter.
 */
namespace Calmerix.Models
{
    using Calmerix.Helpers;
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable]
    public class LiteController : Controller
    {
        /// <summary>
        /// Every overridden member below reads and writes through _parent, so this wrapper keeps no
        /// values of its own for them.
        /// </summary>
        public LiteController(Controller parent) :base(parent)
        { }

        [ReadOnly(true)]
        public override string Name
        {
            get
            {
                return _parent.Name;
            }

            set
            {
                _parent.Name = value;
            }
        }

        [ReadOnly(true)]
        public override ModelController Model
        {
            get
            {
                return _parent.Model;
            }

            set
            {
                _parent.Model = value;
            }
        }

        [ReadOnly(true)]
        public override SupplyType Supply
        {
            get
            {
                return _parent.Supply;
            }
            set
            {
                _parent.Supply = value;
            }
        }

        [ReadOnly(true)]
        public override int NumberOfAxes
        {
            get
            {
                return _parent.NumberOfAxes;
            }
            set
            {
                _parent.NumberOfAxes = value;
            }
        }

        [Browsable(false)]
        public override Uri ImageUri
        {
            get
            {
                return _parent.ImageUri;
            }
        }
    }

    [Serializable]
    public class FullController : Controller
    {
        public FullController(Controller parent) : base(parent)
        { }

        public override string Name
        {
            get
            {
                return _parent.Name;
            }

            set
            {
                _parent.Name = value;
                // Raised after the write to _parent so that listeners read the new value; the
                // lambda identifies which property changed.
                base.RaisePropertyChanged(() => Name);
            }
        }

        public override ModelController Model
        {
            get
            {
                return _parent.Model;
            }

            set
            {
                _parent.Model = value;
                base.RaisePropertyChanged(() => Model);
            }
        }

        public override SupplyType Supply
        {
            get
            {
                return _parent.Supply;
            }
            set
            {
                _parent.Supply = value;
                base.RaisePropertyChanged(() => Supply);
            }
        }

        /// <summary>
        /// ReadOnly only blocks editing in the grid; a set from code still forwards to _parent and
        /// raises the notification.
        /// </summary>
        [ReadOnly(true)]
        public override int NumberOfAxes
        {
            get
            {
                return _parent.NumberOfAxes;
            }

            set
            {
                _parent.NumberOfAxes = value;
                base.RaisePropertyChanged(() => NumberOfAxes);
            }
        }

        [Browsable(false)]
        public override Uri ImageUri
        {
            get
            {
                return _parent.ImageUri;
            }
        }
    }
}
