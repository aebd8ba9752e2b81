/*
 * Opens or re-selects document tabs for the main window and changes the UI language. OpenTabView
 * and OpenPlotsView share one pattern. They look in OpenDocuments for a view of the requested kind
 * already bound to the given object. They create and append a view only if none exists, recording
 * it in RecentAddedDocumentView, and then make it the ActiveDocument. For an axis in a Lite
 * project, a newly created tab also rebuilds the motor's element chain from Lite elements and
 * attaches a plotter. ChangeLanguage applies the first language silently and afterwards asks
 * before applying it and exiting the project.
 */
using DiagramDesigner.Models;
using Calmerix.AxisElements;
using Calmerix.Helpers;
using Calmerix.Models;
using Calmerix.Views;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Forms;

namespace Calmerix.ViewModels
{
    public partial class MainWindowViewModel : BaseViewModel
    {
        #region "methods"

        /// <summary>
        /// open a tabview with the param object
        /// </summary>
        /// <param name="param"></param>
        /// <since>13-06-2012</since>
        public void OpenTabView(object param)
        {
            // Any exception in the branches below is caught and shown as a message box rather than
            // passed on. This includes the NullReferenceException that param.GetType() throws when
            // param is null.
            try
            {
                // Branches compare the exact runtime type, so an instance of a subclass of Axis,
                // Machine, Robotics or PowerSupply matches no branch and the call does nothing.
                if (param.GetType() == typeof(Axis))
                {
                    Axis axis = param as Axis;

                    // Collects the open axis tabs. The same Where/Cast sequence is repeated for
                    // each document kind below.
                    List<AxisDocumentViews> listOfAvailableViews = OpenDocuments.Where(x => x.GetType() == typeof(AxisDocumentViews)).ToList().Cast<AxisDocumentViews>().ToList();

                    bool isNewAxisView = false;

                    AxisDocumentViews doc;
                    // Only a tab created here is recorded in RecentAddedDocumentView and flagged
                    // as new. An existing tab for the same axis is just made active again.
                    if (!listOfAvailableViews.Any(x => x.AsociatedAxis == axis))
                    {
                        doc = new AxisDocumentViews(this, axis);
                        RecentAddedDocumentView = doc;
                        OpenDocuments.Add(doc);
                        isNewAxisView = true;
                    }
                    else
                    {
                        doc = listOfAvailableViews.First(x => x.AsociatedAxis == axis);
                    }

                    ActiveDocument = doc;

                    // The conversion to simplified elements runs only when the tab is created
                    // here, so reopening an existing tab never converts the chain twice. An axis
                    // without a motor has nothing to convert, and one that holds the simplified
                    // plotter was converted before it was saved.
                    if (doc.vm.Projects.First().MyTypeOfProject == TypeOfProject.Lite && axis.IsFisrtTimeLite
                        && doc.AssociatedMotor != null && !doc.Items.Any(x => x is LitePlotter))
                        if (isNewAxisView)
                        {
                            // Walks the chain from the motor through NextElement, so elementList
                            // holds the motor first and then each following element in connection
                            // order.
                            List<ElementsBase> elementList = new List<ElementsBase>();
                            ElementsBase motor = doc.AssociatedMotor;
                            elementList.Add(motor);
                            while (motor.NextElement != null)
                            {
                                motor = motor.NextElement;
                                elementList.Add(motor);
                            }
                            ElementsBase liteElement = null;
                            // Only the first LinearMass of an axis whose title contains R88LEA
                            // gets the R88LEA-specific Lite class. Later ones become plain
                            // LiteLinearMass.
                            bool firstLinearMassR88LEA = true;
                            for (int i = 0; i < elementList.Count; i++)
                            {
                                // Matches on the short class name, mapping each original element
                                // type to its Lite counterpart. Motor has no case and is kept as
                                // it is.
                                switch ((elementList[i]).GetType().Name)
                                {
                                    case "Ballscrew": liteElement = new LiteBallscrew(); break;
                                    case "RackPinion": liteElement = new LiteRackPinion(); break;
                                    case "NutRotating": liteElement = new LiteNutRotating(); break;
                                    case "BeltConveyor": liteElement = new LiteBeltConveyor(); break;
                                    case "RollFeed": liteElement = new LiteRollFeed(); break;
                                    case "Suspension": liteElement = new LiteSuspension(); break;
                                    case "PinionRack": liteElement = new LitePinionRack(); break;
                                    case "PinionRackMovingPinion": liteElement = new LitePinionRackMovingPinion(); break;
                                    case "WinderUnwinder": liteElement = new LiteWinderUnwinder(); break;
                                    case "ReductionGear": liteElement = new LiteReductionGear(); break;
                                    case "Gear": liteElement = new LiteGear(); break;
                                    case "BeltTransmission": liteElement = new LiteBeltTransmission(); break;
                                    case "CylinderLoad": liteElement = new LiteCylinderLoad(); break;
                                    case "Excentric": liteElement = new LiteExcentric(); break;
                                    case "RotationalBlock": liteElement = new LiteRotationalBlock(); break;
                                    case "LinearMass":
                                        if (doc.AsociatedAxis.Title.Contains("R88LEA") && firstLinearMassR88LEA)
                                        {
                                            liteElement = new LiteLinearMassR88LEA();
                                            firstLinearMassR88LEA = false;
                                        }
                                        else
                                        {
                                            liteElement = new LiteLinearMass();
                                        }
                                        break;
                                    case "Profile":
                                        // The Profile is kept rather than replaced. It is taken
                                        // out of Items (the second loop adds it back) and flagged
                                        // as Lite. Its instructions are removed from the last one
                                        // down to index 1, so with at least one instruction only
                                        // the first remains.
                                        liteElement = elementList[i];
                                        doc.Items.Remove(elementList[i]);
                                        (liteElement as Profile).IsLiteFlag = true;
                                        for (int j = (liteElement as Profile).Instructions.Count - 1; j != default(int); j--) //Starts with j != 0, so the other control register to not been removed
                                            (liteElement as Profile).Instructions.RemoveAt(j);
                                        elementList[i] = liteElement;
                                        break;
                                }

                                // Every other element is replaced by its Lite object. The original
                                // leaves Items, the Lite object builds its property-grid decorator
                                // from it, and the list slot then points to the Lite object, so
                                // the second loop adds and connects that one.
                                if (!(elementList[i] is Motor) && !(elementList[i] is Profile))
                                {
                                    doc.Items.Remove(elementList[i]);
                                    liteElement.createDecoratorForLitePropertyGrid(elementList[i]);
                                    elementList[i] = liteElement;
                                }
                            }

                            //THIS IS A PATCH TO BE BACKWARDS COMPATIBLE WITH OLD USER FILES

                            for (int i = 1; i < elementList.Count; i++)  //Starts with i=1, so the first element (the motor) have not a 200 step
                            {
                                if (i != 0)                        // for normal lite
                                {
                                    if (elementList[i - 1] is Profile)
                                    {
                                        // Spreads elements horizontally. After a Profile the
                                        // offset is i*400, after any other non-motor element it is
                                        // (i-1)*200, and right after the motor there is none. For
                                        // a chain of motor, Gear, Ballscrew, the Gear keeps its
                                        // Left and the Ballscrew moves 200 to the right.
                                        elementList[i].Left = elementList[i].Left + (i) * 400;  //Increase smoothing x2 (a profile leaved aside)
                                    }
                                    else if (!(elementList[i - 1] is Motor))
                                    {
                                        elementList[i].Left = elementList[i].Left + (i - 1) * 200;
                                    }
                                }
                                // Adds each element after the motor to Items and links it to its
                                // predecessor, rebuilding the chain from the Lite objects. The
                                // motor itself stays in Items unchanged.
                                doc.Items.Add(elementList[i]);
                                doc.AsociatedAxis.ConnectElements(elementList[i - 1], elementList[i]);
                            }

                            // First throws when Items holds no Profile, and the outer catch turns
                            // that into a message box.
                            Profile profile = doc.Items.First(x => x is Profile) as Profile;

                            Plotter plotter = new Plotter();
                            doc.Items.Add(plotter);
                            // Places the plotter at the profile's right edge and 200 units below
                            // its bottom.
                            plotter.Left = profile.Left + profile.itemWidth;
                            plotter.Top = profile.Top + profile.ItemHeight + 200;

                            profile.IsFull = false;

                            //Create plotterConnector and join the plotter con the profile like is done on MachineTBIndex

                            ConnectorModel lineModel = new ConnectorModel(
                                new FullyCreatedConnectorInfo(profile, ConnectorOrientation.Bottom),
                                new FullyCreatedConnectorInfo(plotter, ConnectorOrientation.Top));

                            // The connector's source is the profile, so the plotter is bound to
                            // the profile.
                            plotter.ElementConnectedTo = lineModel.SourceConnectorInfo.DataItem as CommonElementBase;

                            doc.Items.Add(lineModel);

                            // The plain Plotter only serves as the source for the LitePlotter's
                            // decorator and is then swapped for it in Items. The connector added
                            // above was built with the plain Plotter.
                            LitePlotter litePlotter = new LitePlotter();
                            litePlotter.createDecoratorForLitePropertyGrid(plotter);
                            doc.Items.Remove(plotter);
                            doc.Items.Add(litePlotter);

                            //(END OF BACKWARDS COMPATIBLE PATCH)

                            if (doc.AsociatedAxis.Title.Contains("R88LEA"))
                            {
                                // Axes whose title contains R88LEA run ShowSelectedMotorCommand.
                                // All others run ShowValidsCommand.
                                doc.ShowSelectedMotorCommand.Execute(null);
                            }
                            else
                            {
                                doc.ShowValidsCommand.Execute(null);
                            }
                        }

                    // Runs for reused tabs too. A ProfileViewModel is built for the first Profile
                    // in Items with a new ProfileView, and this method does not keep the instance.
                    if (doc.Items.Any(x => x is Profile))
                    {
                        Profile profile = (doc.Items.First(x => x is Profile) as Profile);
                        new ProfileViewModel(profile, doc.AsociatedAxis, new ProfileView());
                    }

                }
                else if (param.GetType() == typeof(Machine))
                {
                    // The project kind is read from the first project and stored in
                    // lastTypeProjectOpened. First throws when Projects is empty.
                    lastTypeProjectOpened = Projects.First().MyTypeOfProject;
                    if (lastTypeProjectOpened == TypeOfProject.Lite)
                    {
                        // Wraps the controller in a LiteController built from the existing one
                        // only when it is not one already, so opening the machine again does not
                        // wrap it twice.
                        if (!((param as Machine).Controller is LiteController))
                            (param as Machine).Controller = new LiteController((param as Machine).Controller); //Creates  with existing WL
                        // A Lite project hides the axis toolbox and shows the Lite machine
                        // toolbox, raising the change so bindings pick it up.
                        setVisibilityOfAxisToolBox(false);
                        ToolBoxMachine = this.tbLite;
                        // Windows[0] is the application's first window, whose title gets the Lite
                        // or Full label in front of the app title.
                        System.Windows.Application.Current.Windows[0].Title = Strings.MainApp_Lite + " " + Strings.MainApp_Title;
                        RaisePropertyChanged(() => ToolBoxMachine);
                    }
                    else
                        System.Windows.Application.Current.Windows[0].Title = Strings.MainApp_Full + " " + Strings.MainApp_Title;

                    Machine machine = param as Machine;

                    List<MachineDocumentViews> openedDocuments = OpenDocuments.Where(x => x.GetType() == typeof(MachineDocumentViews)).ToList().Cast<MachineDocumentViews>().ToList();

                    MachineDocumentViews doc;
                    if (!openedDocuments.Any(x => x.AsociatedMachine == machine))
                    {
                        doc = new MachineDocumentViews(this, machine);
                        RecentAddedDocumentView = doc;
                        OpenDocuments.Add(doc);
                    }
                    else
                    {
                        doc = openedDocuments.First(x => x.AsociatedMachine == machine);
                    }

                    ActiveDocument = doc;

                    // Notifies bindings of TextNewProject once the machine tab is active.
                    RaisePropertyChanged(() => TextNewProject);
                }
                else if (param.GetType() == typeof(Robotics))
                {
                    Robotics robot = param as Robotics;

                    List<RobotDocumentViews> openedViews = OpenDocuments.Where(x => x.GetType() == typeof(RobotDocumentViews)).ToList().Cast<RobotDocumentViews>().ToList();

                    RobotDocumentViews doc;
                    // Same find-or-create pattern as for axes, keyed on AsociateRobot.
                    if (!openedViews.Any(x => x.AsociateRobot == robot))
                    {
                        doc = new RobotDocumentViews(this, robot);
                        RecentAddedDocumentView = doc;
                        OpenDocuments.Add(doc);
                    }
                    else
                    {
                        doc = openedViews.First(x => x.AsociateRobot == robot);
                    }

                    ActiveDocument = doc;
                }
                else if (param.GetType() == typeof(PowerSupply))
                {
                    // Power supply tabs open only in Europe, the region whose toolbox offers
                    // power supplies. Otherwise the call does nothing.
                    if (UnitsConverter._regionType == RegionTypes.Europe)
                    {
                        PowerSupply powerSupply = param as PowerSupply;

                        List<PowerSupplyDocumentViews> availableViews =
                            OpenDocuments.Where(x => x.GetType() == typeof(PowerSupplyDocumentViews)).ToList().Cast
                                <PowerSupplyDocumentViews>().ToList();

                        PowerSupplyDocumentViews doc;
                        // Same find-or-create pattern, keyed on AsociatedPowerSupply.
                        if (!availableViews.Any(x => x.AsociatedPowerSupply == powerSupply))
                        {
                            doc = new PowerSupplyDocumentViews(this, powerSupply);
                            RecentAddedDocumentView = doc;
                            OpenDocuments.Add(doc);
                        }
                        else
                        {
                            doc = availableViews.First(x => x.AsociatedPowerSupply == powerSupply);
                        }

                        ActiveDocument = doc;
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Open a tabview for plotping purpurses
        /// </summary>
        /// <param name="param"></param>
        public void OpenPlotsView(object param)
        {
            // Unlike OpenTabView, this uses is, so any subclass of ElementsBase gets a
            // PlotsViewsModel tab. Any other param goes to the robot branch, and exceptions are
            // not caught here.
            if (param is ElementsBase)
            {
                var element = param as ElementsBase;

                List<PlotsViewsModel> openedViews = OpenDocuments.Where(x => x.GetType() == typeof(PlotsViewsModel)).ToList().Cast<PlotsViewsModel>().ToList();

                PlotsViewsModel doc;
                if (!openedViews.Any(x => x.AssociatedElement == element))
                {
                    doc = new PlotsViewsModel(this, element);
                    RecentAddedDocumentView = doc;
                    OpenDocuments.Add(doc);
                }
                else
                {
                    doc = openedViews.First(x => x.AssociatedElement == element);
                }

                ActiveDocument = doc;
            }
            else
            {
                // The as cast gives null for a param that is not Robotics, and the search then
                // looks for a view whose AssociatedElement is null.
                var elementRobot = param as Robotics;

                List<PlotsViewsRobot> openedViews = OpenDocuments.Where(x => x.GetType() == typeof(PlotsViewsRobot)).ToList().Cast<PlotsViewsRobot>().ToList();

                PlotsViewsRobot doc;
                if (!openedViews.Any(x => x.AssociatedElement == elementRobot))
                {
                    doc = new PlotsViewsRobot(this, elementRobot);
                    RecentAddedDocumentView = doc;
                    OpenDocuments.Add(doc);
                }
                else
                {
                    doc = openedViews.First(x => x.AssociatedElement == elementRobot);
                }

                ActiveDocument = doc;
            }
        }

        /// <summary>
        /// Change the language of the app
        /// </summary>
        /// <param name="param"></param>
        public void ChangeLanguage(object param)
        {
            // The language is stored before any question, so the property keeps the new value even
            // when the user answers No.
            this.CurrentLanguage = param as string;

            // On the first call the language is applied without asking, and _firstTime is cleared
            // so that later calls ask.
            if (_firstTime) //The app is charged for first time, change the language without alert
            {
                this.ApplyLanguage();
                _firstTime = false;
                return;
            }

            // The localized button labels are registered only around the Show call. The Yes button
            // is labeled with the OK string.
            MessageBoxManager.Yes = Strings.PE_OK;
            MessageBoxManager.No = Strings.PE_No;
            MessageBoxManager.Cancel = Strings.PE_Cancel;
            MessageBoxManager.Register();
            DialogResult dialog = System.Windows.Forms.MessageBox.Show(Strings.QuestionLanguage, Strings.MainApp_Language, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
            MessageBoxManager.Unregister();

            if (dialog == System.Windows.Forms.DialogResult.No)
            {
                return;
            }
            else
            {
                // Confirming applies the language and then exits the project with
                // ExitFrom.From_ChangeLanguage.
                this.ApplyLanguage();
                Exit_Project(ExitFrom.From_ChangeLanguage);
            }
        }

        /// <summary>
        /// Euclid's algorithm by remainders: the larger value is reduced modulo the smaller until
        /// one is 0, and the other is returned. For gcd(12, 18), b becomes 6, then a becomes 0, so
        /// 6 is returned. gcd(0, 0) returns 0.
        /// </summary>
        private ulong gcd(ulong a, ulong b)
        {
            while (a != 0 && b != 0)
            {
                if (a > b)
                {
                    a %= b;
                }
                else
                {
                    b %= a;
                }
            }

            if (a != 0)
            {
                return a;
            }

            return b;
        }

        private ulong lcm(ulong a, double b)
        {
            // Convert.ToUInt64 rounds to the nearest integer and throws for negative or too-large
            // values. The method returns the least common multiple of a and that rounded value, 0
            // when either is 0.
            ulong b2 = Convert.ToUInt64(b);
            // Divides before multiplying to keep the intermediate value smaller. For lcm(4, 6.0):
            // 4 / gcd(4, 6) * 6 = 2 * 6 = 12.
            return a == 0 || b2 == 0 ? 0 : a / gcd(a, b2) * b2;
        }

        /// <summary>
        /// Returns the denominator of a small fraction lying within 0.000001 of the fractional part
        /// of value. NaN, and values within that tolerance of a whole number, return 1.
        /// </summary>
        private ulong smartScalingFactor(double value)
        {
            if (double.IsNaN(value))
                return 1;

            double tol = 0.000001;

            //get fractional part
            int whole = (int)Math.Floor(value);
            // Floor keeps frac in [0, 1) for negative values too. For -0.25, whole is -1 and frac
            // is 0.75.
            double frac = value;
            frac = frac - whole;


            if (frac < tol)
            {
                return 1;
            }
            if (1.0 - tol < frac)
            {
                return 1;
            }


            //The lower fraction is 0/1
            ulong lower_n = 0;
            ulong lower_d = 1;

            //The upper fraction is 1/1
            ulong upper_n = 1;
            ulong upper_d = 1;

            int middle_n = 0;
            ulong resultd = 0;

            // Stern–Brocot search: the mediant of the lower bound 0/1 and the upper bound 1/1
            // replaces whichever bound is on its side of frac, until the mediant lies within tol.
            // For 2.5 (frac 0.5), the first mediant 1/2 is accepted and 2 is returned. For frac
            // 0.333333, 1/2 is too high and becomes the upper bound, then 1/3 is accepted and 3 is
            // returned.
            while (true)
            {
                //The middle fraction is (lower_n + upper_n) / (lower_d + upper_d)
                resultd = lower_d + upper_d;

                // The tests multiply by the denominator instead of dividing. They check whether
                // middle_n / resultd is above frac + tol or below frac - tol.
                middle_n = (int)(lower_n + upper_n);
                //If the middle fraction is close enough to frac, then we're done.
                if (resultd * (frac + tol) < middle_n)
                {
                    //The middle fraction is too high: make it the new upper bound

                    upper_n = (uint)middle_n;
                    upper_d = resultd;

                }
                else if (middle_n < (frac - tol) * resultd)
                {
                    //The middle fraction is too low: make it the new lower bound
                    lower_n = (uint)middle_n;
                    lower_d = resultd;

                }
                else
                {
                    break; //else we found it
                }

            }   //end while

            return resultd;
        }
        #endregion
    }
}
