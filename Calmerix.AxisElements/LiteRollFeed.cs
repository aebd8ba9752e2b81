using System;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Windows;
using Calmerix.Helpers;

namespace Calmerix.AxisElements
{
    /// <summary>
    /// Rollfeed especializado em ser usado na PropertyGrid Lite.
    /// </summary>
    [Serializable()]
    public class LiteRollFeed : RollFeed
    {
        /// <summary>
        /// Construtor da classe.
        /// </summary>
        public LiteRollFeed() : base()
        {
            // The Lite roll feed uses its own stability-ratio bounds of 30 to 60.
            _minStabilityratio = 30;
            _maxStabilityratio = 60;
        }

        /// <summary>
        /// O ToolTip Element padrão.
        /// Todas as classes associadas forneceram o mesmo ToolTip Element.
        /// </summary>
        public ToolTipElementRollFeed ToolTipElement
        {
            // This needs _parent to be a RollFeed; any other parent gives a NullReferenceException
            // from the cast.
            get { return (_parent as RollFeed).ToolTipElement; }
        }

        /// <summary>
        /// Nome do elemento.
        /// </summary>
        public override string Name
        {
            // The name is stored only on the parent, so this decorator and the parent always show
            // the same name.
            get { return _parent.Name; }
            set
            {
                _parent.Name = value;
                RaisePropertyChanged(() => Name);
            }
        }


        /// <summary>
        /// Inércia do Drive roller.
        /// Os valores da Inércia do slave serão iguais.
        /// </summary>
        [Units(UnitsTypes.Momentum_of_inertia, UnitsActions.Modify)]
        public Inertia DriveRollerInertia
        {
            // Edits go to the parent's drive roller and are then copied onto its slave roller, so
            // the Lite grid treats both rollers as one identical pair.
            get { return (_parent as RollFeed).DriveRollerInertia; }
            set
            {
                // The grid rows follow the new drive roller from here on.
                DriveRollerInertia.PropertyChanged -= UpdateInertia;
                (_parent as RollFeed).DriveRollerInertia = value;
                (_parent as RollFeed).DriveRollerInertia.CopyTo((_parent as RollFeed).SlaveRollerInertia);
                DriveRollerInertia.PropertyChanged += UpdateInertia;
                UpdateInertia(this, null);
            }
        }

        /// <summary>
        /// Inércia do slave roller.
        /// </summary>
        [Units(UnitsTypes.Momentum_of_inertia, UnitsActions.Modify)]
        public SlaveLiteInertia SlaveRollerInertia
        {
            // This is a new read-only wrapper around the drive inertia on every read, so the slave
            // shown here always mirrors the drive roller.
            get { return new SlaveLiteInertia(DriveRollerInertia); }
        }


        /// <summary>
        /// Massa do material que será alimentado.
        /// </summary>
        [Units(UnitsTypes.Mass, UnitsActions.DontConvert)]
        public double FeedMaterialMass
        {
            get { return (_parent as RollFeed).FeedMaterialMass; }
            set
            {
                (_parent as RollFeed).FeedMaterialMass = value;
                RaisePropertyChanged(() => FeedMaterialMass);
            }
        }

        /// <summary>
        /// Coeficiente de fricção.
        /// </summary>
        public double FrictionCoefficient
        {
            get { return (_parent as RollFeed).FrictionCoefficient; }
            set
            {
                (_parent as RollFeed).FrictionCoefficient = value;
                RaisePropertyChanged(() => FrictionCoefficient);
            }
        }

        /// <summary>
        /// Cria um decorator para o elemento em questão.
        /// </summary>
        public override void createDecoratorForLitePropertyGrid(CommonElementBase parent)
        {
            // The base call comes first; the casts below read _parent.
            base.createDecoratorForLitePropertyGrid(parent);
            (_parent as RollFeed).TransmissionEfficiencyBrake = 100;
            (_parent as RollFeed).TransmissionEfficiencyMotor = 100;
            // This copies the parent's inclination into the decorator so the Lite grid starts from
            // the parent's value.
            Inclination = (_parent as RollFeed).Inclination;

            // The getter returns the parent's Inertia object, so this handler listens to the
            // parent's drive roller. It re-raises both roller properties so the mirrored slave
            // view refreshes too.
            DriveRollerInertia.PropertyChanged += new PropertyChangedEventHandler(UpdateInertia);
        }

        /// <summary>
        /// This forwards any change of the drive inertia as a change of both rollers.
        /// </summary>
        private void UpdateInertia(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(() => DriveRollerInertia);
            RaisePropertyChanged(() => SlaveRollerInertia);
        }
    }
}
