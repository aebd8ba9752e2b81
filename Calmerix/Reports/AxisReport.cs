/*
 * Builds the printable summary of one axis from its Axis model. The constructor reads the motor,
 * drive, filter, accessories and mechanical elements once into row lists. It also fixes the paths
 * of four graph images in the TEMP folder, creates one check entry per report section, and builds
 * a sizing results table. Everything is gathered at construction, so later changes to the Axis do
 * not show here. The IsChecked setter fans out to the section checks, and the per-section
 * IsChecked getters read them back by type so a view can show or hide each section.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calmerix;
using Calmerix.AxisElements;
using DiagramDesigner.Models;
using System.Windows;
using Calmerix.DataBase;
using Calmerix.Models;
using Calmerix.Helpers;

namespace Calmerix.Reports
{
    /// <summary>
    /// Settable properties notify bindings through RaisePropertyChanged; the list properties expose
    /// the same list instances the constructor filled.
    /// </summary>
    public class AxisReport : NotificationObject
    {

        #region Component

        /// <summary>
        /// Used in this class only during construction, to seed the name and image path, count
        /// splitters and read the parts.
        /// </summary>
        private Axis _axis;
        private int _axisNumber;
        private string _name;

        /// <summary>
        /// Part list rows; a quantity of 0 marks an unselected motor or drive.
        /// </summary>
        private List<AccessoryReport> _accessoriesReport = new List<AccessoryReport>();
        private SizingResultsDataReport _SizingResultTable;

        private List<ItemReport> _itemsReports = new List<ItemReport>();

        #endregion

        #region Constructors

        /// <summary>
        /// machineNumber is used only for the temp image file names and the sizing table;
        /// axisNumber is used for those and is also stored for display.
        /// </summary>
        public AxisReport(Axis axis, int machineNumber, int axisNumber)
        {
            _axis = axis;
            _name = _axis.Name;
            _axisNumber = axisNumber;

            _accessoriesReport.Clear();
            _itemsReports.Clear();
            _graphReports.Clear();

            _axisImagePath = _axis.PictureRenderedPath;

            // Example: a splitter with NumberOfSplitters = 3 gives a selected motor row quantity
            // 3, and a ticked accessory with Quantity 2 gets quantity 6.
            int axisCounter = 1; //if splitter, more than one axis dynamic is multiplied to spare calculations

            // Only the first Splitter counts, and the match is by exact type, so a subclass of
            // Splitter is not picked up here.
            if (_axis.Items.Any(c => c.GetType() == typeof(Splitter)))
            {
                axisCounter = (_axis.Items.First(c => c.GetType() == typeof(Splitter)) as Splitter).NumberOfSplitters;
            }

            if (_axis.SelectedMotor != null)
            {
                // Rotary motors are listed by ModelLong; any other movement type is listed by
                // ModelBase.
                _accessoriesReport.Add(new AccessoryReport(Strings.Rep_Motor, _axis.SelectedMotor.MovementType == MotorMovement.Rotary.ToString() ? _axis.SelectedMotor.ModelLong : _axis.SelectedMotor.ModelBase, axisCounter));

            }
            else
            {
                _accessoriesReport.Add(new AccessoryReport(Strings.Rep_Motor, Strings.unselected, 0));
            }

            // With no motor selected, or with MotorFamilyID 9, no drive or filter rows are added
            // at all.
            if (_axis.SelectedMotor != null && _axis.SelectedMotor.MotorFamilyID != 9)
            {
                if (_axis.SelectedDrive != null)
                {
                    _accessoriesReport.Add(new AccessoryReport(Strings.Rep_Drive, _axis.SelectedDrive.Model, axisCounter));
                    string _localFilter;
                    // The filter model comes from the column for the global region setting:
                    // Europe, America, or the global column for any other region. A null column
                    // counts as no filter.
                    if (UnitsConverter._regionType == RegionTypes.Europe)
                    {
                        _localFilter = _axis.SelectedDrive.FilterEurope == null ? string.Empty : _axis.SelectedDrive.FilterEurope;
                    }
                    else if (UnitsConverter._regionType == RegionTypes.America)

                    {
                        _localFilter = _axis.SelectedDrive.FilterAmerica == null ? string.Empty : _axis.SelectedDrive.FilterAmerica;
                    }
                    else
                    {
                        _localFilter = _axis.SelectedDrive.FilterGlobal == null ? string.Empty : _axis.SelectedDrive.FilterGlobal;
                    }

                    // An empty filter name adds no row, unlike a missing drive, which still adds
                    // an unselected filter row with quantity 0.
                    if (_localFilter != string.Empty)
                    {
                        _accessoriesReport.Add(new AccessoryReport(Strings.Rep_DriveFilter, _localFilter, axisCounter));
                    }

                }
                else
                {
                    _accessoriesReport.Add(new AccessoryReport(Strings.Rep_Drive, Strings.unselected, 0));
                    _accessoriesReport.Add(new AccessoryReport(Strings.Rep_DriveFilter, Strings.unselected, 0));
                }
            }

            // Accessories are listed only for rotary motors, and only the ticked ones, with their
            // quantity scaled by the splitter count.
            if (_axis.SelectedMotor != null && _axis.SelectedMotor.MovementType == MotorMovement.Rotary.ToString())
            {

                foreach (databaseAccessory accessory in this._axis.AxisAccessories)
                {
                    if (accessory.IsChecked)
                    {
                        _accessoriesReport.Add(new AccessoryReport(accessory.Name, accessory.ModelSelected, axisCounter * accessory.Quantity));
                    }
                }
            }

            int itemCounter = 0;
            // Elements are numbered 1, 2, 3… in axis order. Items that are not ElementsBase, and
            // items whose exact type is Profile or Plotter, are skipped without using up a number,
            // so the numbers stay consecutive.
            foreach (DiagramDesignerElementsBase item in _axis.Items)
            {

                if (item is ElementsBase && item.GetType() != typeof(Profile) && item.GetType() != typeof(Plotter))
                {

                    ElementsBase element = item as ElementsBase;
                    itemCounter++;
                    _itemsReports.Add(new ItemReport(element, itemCounter));
                }
            }

            // Example: machine 1, axis 2 gives %TEMP%\Machine1Axis2, so the first graph is
            // Machine1Axis2Speed.png. If TEMP is unset, the null concatenates as an empty string.
            // The images are only referenced here, not created.
            string tempFilePath = System.Environment.GetEnvironmentVariable("TEMP") + "\\Machine" + machineNumber + "Axis" + axisNumber;

            // _graphReports and _checkReports are declared further down, but field initializers
            // run before the constructor body, so both lists already exist here.
            _graphReports.Add(new GraphReport("Speed vs Time", tempFilePath + "Speed.png"));
            _graphReports.Add(new GraphReport("Torque vs Time", tempFilePath + "Torque.png"));
            _graphReports.Add(new GraphReport("Power vs Time", tempFilePath + "Power.png"));
            _graphReports.Add(new GraphReport("Torque vs Speed", tempFilePath + "MnGraph.png"));

            /* Title + Checks */
            _checkReports.Add(new CheckReport(Strings.Rep_PartList, AxisCheckType.PartList));
            // There is one check per AxisCheckType, from PartList through SizingResults, and the
            // *IsChecked getters find each one by its type.
            _checkReports.Add(new CheckReport(Strings.Rep_Graphs, AxisCheckType.Graphs));
            _checkReports.Add(new CheckReport(Strings.Rep_MecElements, AxisCheckType.MecElements));
            _checkReports.Add(new CheckReport(Strings.Rep_DisplayFormulae, AxisCheckType.DisplayFormulae));
            _checkReports.Add(new CheckReport(Strings.Rep_SizingResult, AxisCheckType.SizingResults));

            _SizingResultTable = new SizingResultsDataReport(axis, machineNumber, axisNumber);

        }

        /* PROPERTIES */
        /*********************************************************************************************************/
           
        /* COLUMN */

            public SizingResultsDataReport SizingResultTable
        {
            get { return _SizingResultTable; }
        }

        /* AXIS NAME */

        public string Name
        {
            get
            {
                // A null name is replaced by an empty string, and that string is stored, so
                // bindings never receive null.
                if (_name == null)
                {
                    _name = "";
                }
                return _name;
            }
            set
            {
                _name = value;
                RaisePropertyChanged(() => Name);
            }
        }

        /* AXIS NUMBER */

        public int AxisNumber
        {
            get
            {
                return _axisNumber;
            }
            set
            {
                _axisNumber = value;
                RaisePropertyChanged(() => AxisNumber);
            }
        }


        /* ACCESSORIES REPORT */
        public List<AccessoryReport> AccessoriesReport
        {
            get
            {
                return _accessoriesReport;
            }
        }

        /* GRAPH REPORT */
        private List<GraphReport> _graphReports = new List<GraphReport>();
        public List<GraphReport> GraphReports
        {
            get
            {
                return _graphReports;
            }
        }

        /* CHECK REPORT */
        private List<CheckReport> _checkReports = new List<CheckReport>();
        public List<CheckReport> CheckReports
        {
            get
            {
                return _checkReports;
            }
        }
        
        /* ITEMS REPORT */
            public List<ItemReport> ItemReports
        {
            get
            {
                return _itemsReports;
            }
        }

        /* IsChecked */
        private bool _isChecked;
            /// <summary>
            /// Ticking or clearing the axis sets every section check to the same value, except
            /// DisplayFormulae. That check is cleared either way and has to be ticked on its own
            /// afterwards.
            /// </summary>
            public bool IsChecked
        {
            get
            {
                return _isChecked;
            }
            set
            {
                _isChecked = value;

                //CheckAll for all checks
                foreach (CheckReport check in CheckReports)
                {
                    if (check.Type != AxisCheckType.DisplayFormulae)
                    {
                        check.IsChecked = _isChecked;
                    }
                    else
                    {
                        check.IsChecked = false;
                    }
                }
                RaisePropertyChanged(() => IsChecked);
            }
        }

        /* Check RequiredIsChecked*/
        public bool PartListIsChecked
        {

            get
            {
                // The constructor creates exactly one PartList check, so this getter simply
                // mirrors that entry's IsChecked; the other section getters work the same way.
                if (CheckReports.Any(x => x.Type == AxisCheckType.PartList && x.IsChecked))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        public bool GraphIsChecked
        {

            get
            {
                if (CheckReports.Any(x => x.Type == AxisCheckType.Graphs && x.IsChecked))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        public bool MecElementsIsChecked
        {

            get
            {
                if (CheckReports.Any(x => x.Type == AxisCheckType.MecElements && x.IsChecked))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        public bool SizingResultIsChecked
        {

            get
            {
                if (CheckReports.Any(x => x.Type == AxisCheckType.SizingResults && x.IsChecked))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

       public string AxisLabel
        {
            get
            {
                return Strings.Rep_Axis;
            }
        }

        /* Image Path */
        private string _axisImagePath;
        public string AxisImagePath
        {
            get
            {
                // Follows the same null-to-empty rule as Name; the constructor seeds it from the
                // axis's PictureRenderedPath.
                if(_axisImagePath == null)
                {
                    _axisImagePath = "";
                }
                return  _axisImagePath;
            }
            set
            {
                _axisImagePath = value;
                RaisePropertyChanged(() => AxisImagePath);
            }
        }

        /// <summary>
        /// Unlike the other sections, this one is never turned on by the axis-wide IsChecked
        /// setter.
        /// </summary>
        public bool DisplayFormulaeIsChecked
        {

            get
            {
                if (CheckReports.Any(x => x.Type == AxisCheckType.DisplayFormulae && x.IsChecked))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        #endregion

        /*********************************************************************************************************/
    }

}
