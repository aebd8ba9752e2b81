/*
 * Starts the application and keeps its per-user settings in the registry. OnStartup registers the
 * .omst file type and shows the splash screen. It then opens the settings key and loads it into
 * static UnitsConverter, Author and culture fields. Next it builds two toolboxes: one from
 * composed CommonElementBase exports, and one from axis XML files plus a power supply entry.
 * Finally it shows the main window and starts either the new-project wizard or the file named on
 * the command line. Save_Persist_Configuration writes the same fields back under the same subkey
 * and value names, so the two methods must stay in step on names and stored types.
 */
using DiagramDesigner;
using Calmerix.AxisElements;
using Calmerix.Helpers;
using Calmerix.Models;
using Calmerix.ViewModels;
using Calmerix.Views;
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Markup;
using Microsoft.Win32;

namespace Calmerix.Main
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App
    {
        #region fields

        /// <summary>
        /// Assigned in OnStartup and read through CalmerixRegistryKey by both persist methods. It
        /// stays null until then, so either method called earlier fails on the null key.
        /// </summary>
        private static RegistryKey _calmerixRegistryKey;

        #endregion

        #region properties

        /// <summary>
        /// Current language for combobox
        /// </summary>
        public static string CurrentLanguage 
        { 
            // Filled from the ToolLanguage subkey by Load_Persist_Configuration and later passed
            // to ChangeLanguage in OnStartup. It stays null when that subkey is absent.
            get; 
            set; 
        }

        #endregion

        /// <summary>
        /// App Booting.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnStartup(StartupEventArgs e)
        {
            // Sentinel checked at the end of OnStartup. While it is unchanged, the new-project
            // wizard opens; otherwise the first argument is opened as a project.
            var filename = "No filename given";
            // Only the first argument is used. When the shell runs the open command registered
            // below, Args[0] is the path substituted for %1.
            if(e.Args != null && e.Args.Length>0)
            {
                filename = e.Args[0].ToString();
            }

            //Loading Splash Screen
            base.OnStartup(e);

            // A failure to register the file type is shown to the user, but startup continues.
            try
            {
                Create_omst_FileAssociation();
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message);

            }

            
            // The bitmap is loaded as a resource of the entry assembly. Show(true) lets the splash
            // close on its own once the application has loaded, and Close below fades it out over
            // one second when the main window is ready.
            SplashScreen splashscreen = new SplashScreen("SplashScreenST.bmp");
            splashscreen.Show(true);

            //Loading Persist Configuration
            _calmerixRegistryKey = Registry.CurrentUser.CreateSubKey(@"Software\\OMRON\\MotorSizingTool");
            // Must run after the registry key above is assigned, since the loader reads
            // CalmerixRegistryKey and would throw on a null key.
            Load_Persist_Configuration();

            //Opening Toolbox View
            ToolBoxViewModel axisToolBoxViewModel = new ToolBoxViewModel();
            // Starts with an empty category map that the export loop below fills.
            axisToolBoxViewModel.ToolBoxItems = new System.Collections.Generic.Dictionary<string, GroupedToolBoxData>();
            //Opening MainWindow View
            MainWindowViewModel mainWindowViewModel = new MainWindowViewModel();
            // If the view model reports a database error, the process ends with exit code 0 before
            // any toolbox or window is built.
            if (mainWindowViewModel.DatabaseError)
            {
                Environment.Exit(0);
            }
            else
            {
                mainWindowViewModel.ToolBoxAxis = axisToolBoxViewModel;

                #region components creation

                // The catalog covers only the assembly that defines RotaryMotor, so only exports
                // from that assembly reach GetExports below.
                CompositionContainer container = new CompositionContainer(new AggregateCatalog { Catalogs = { new AssemblyCatalog(typeof(RotaryMotor).Assembly) } });

                try
                {
                    // ComposeParts satisfies imports on this App instance. If it throws, the error
                    // is shown and startup goes on.
                    container.ComposeParts(this);
                }
                catch (CompositionException ce)
                {
                    // MessageBoxManager gets Strings.PE_OK and is registered only around the
                    // WinForms Show call, then unregistered. Every WinForms message box in this
                    // class uses the same pattern.
                    MessageBoxManager.OK = Strings.PE_OK;
                    MessageBoxManager.Register();
                    System.Windows.Forms.DialogResult result;
                    result = System.Windows.Forms.MessageBox.Show(ce.ToString(), Strings.Error, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                    MessageBoxManager.Unregister();
                }

                #endregion

                #region Setting ToolBar with DesignCategory parameter

                // For each element on AxisElements assembly, class "CommonElementsBase" 

                GroupedToolBoxData newGrouped;

                // Exports are grouped by Category: the first export of a category creates its
                // group and later ones append to it. For example, exports with categories A, B, A
                // give two groups, A with two entries and B with one. The null argument is the
                // slot where file-based entries below pass their XML path.
                foreach (var lazy in container.GetExports<CommonElementBase>())
                {
                    if (!axisToolBoxViewModel.ToolBoxItems.ContainsKey(lazy.Value.Category))
                    {
                        newGrouped = new GroupedToolBoxData();
                        newGrouped.Category = lazy.Value.Category;
                        newGrouped.ToolBoxElements = new System.Collections.ObjectModel.ObservableCollection<DiagramDesigner.Helpers.ToolBoxData>();
                        axisToolBoxViewModel.ToolBoxItems.Add(lazy.Value.Category, newGrouped);
                    }
                    axisToolBoxViewModel.ToolBoxItems[lazy.Value.Category].ToolBoxElements.Add(
                                        new DiagramDesigner.Helpers.ToolBoxData(
                                        lazy.Value.ImageUri,
                                        lazy.Value.GetType(),
                                        lazy.Value.Title,
                                        null,
                                        lazy.Value.Title, 
                                        System.Windows.Visibility.Visible));
                }

                #endregion Setting ToolBar with DesignCategory parameter

                #region MachineToolBar

                Axis axisnew;
                string foldername;

                ToolBoxViewModel machineToolBoxViewModel = new ToolBoxViewModel();
                machineToolBoxViewModel.ToolBoxItems = new System.Collections.Generic.Dictionary<string, GroupedToolBoxData>();
                mainWindowViewModel.ToolBoxMachine = machineToolBoxViewModel;

                // The dictionary keys Axes and MyAxes are fixed while the displayed Category is
                // localized, so the loops below index the groups the same way in every language.
                machineToolBoxViewModel.ToolBoxItems.Add("Axes", new GroupedToolBoxData { Category = Strings.Axes, ToolBoxElements = new System.Collections.ObjectModel.ObservableCollection<DiagramDesigner.Helpers.ToolBoxData>() });
                machineToolBoxViewModel.ToolBoxItems.Add("MyAxes", new GroupedToolBoxData { Category = Strings.MyAxes, ToolBoxElements = new System.Collections.ObjectModel.ObservableCollection<DiagramDesigner.Helpers.ToolBoxData>() });
                
                try
                {
                    // Subfolders are searched too. A failure here, such as a missing folder,
                    // reports the error and ends the process, whereas a failure on a single file
                    // only reports that file and moves on.
                    var predefinedAxesPaths = Directory.GetFiles(PredefinedAxis.PredefinedAxesPath, "*.axis.xml", SearchOption.AllDirectories);
                    foreach (var item in predefinedAxesPaths)
                    {
                        try
                        {
                            // A file that loads as null is skipped without a message. Loaded axes
                            // store their file path (item) in the slot that export entries leave
                            // null.
                            axisnew = PredefinedAxis.LoadPredefinedAxis(item);
                            if (axisnew != null)
                            {
                                machineToolBoxViewModel.ToolBoxItems["Axes"].ToolBoxElements.Add(
                                new DiagramDesigner.Helpers.ToolBoxData(
                                    axisnew.ImageUri,
                                    axisnew.GetType(),
                                    axisnew.Title,
                                    item,
                                    axisnew.Title,
                                    System.Windows.Visibility.Visible));
                            }
                        }
                        catch (Exception ex)
                        {
                            // A corrupt file produces two dialogs: a WPF one with the exception
                            // text, then a WinForms one naming the file. The loop then continues
                            // with the next file.
                            System.Windows.MessageBox.Show(ex.Message);
                            MessageBoxManager.OK = Strings.PE_OK;
                            MessageBoxManager.Register();
                            System.Windows.Forms.DialogResult result;
                            result = System.Windows.Forms.MessageBox.Show(item + ": " + Strings.Error_Corrupt + System.Environment.NewLine + ex.Message, Strings.Error_Load, MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                            MessageBoxManager.Unregister();
                        }
                    }



                }
                catch (Exception ex)
                {
                    System.Windows.MessageBox.Show(ex.Message);
                    MessageBoxManager.OK = Strings.PE_OK;
                    MessageBoxManager.Register();
                    System.Windows.Forms.DialogResult result;
                    result = System.Windows.Forms.MessageBox.Show(PredefinedAxis.PredefinedAxesPath + ": " + Strings.Error_Corrupt + System.Environment.NewLine + ex.Message, Strings.Error_Load, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    MessageBoxManager.Unregister();
                    Environment.Exit(0);
                }

                //  ------------------------- MyAxes ---------------------

                try
                {
                    // User axes live in MotorSizingTool\AxesToolbox under the Personal folder. The
                    // folder is created when missing, so GetFiles below does not throw on first
                    // run.
                    foldername = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\MotorSizingTool\AxesToolbox\";

                    if (!Directory.Exists(foldername))
                    {
                        Directory.CreateDirectory(foldername);
                    }
                    string path = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\MotorSizingTool\AxesToolbox\";
                    var myAxesPaths = Directory.GetFiles(path, "*.axis.xml", SearchOption.AllDirectories);
                    var myAxesPathsClean = new System.Collections.Generic.List<string>();

                    foreach (var item in myAxesPaths)
                    {
                        // These are substring tests on the full path, so the listed generic files
                        // are dropped at any depth. A name that merely contains one of them is
                        // dropped too: Old_Generic_Belt.axis.xml is skipped, while MyBelt.axis.xml
                        // is kept.
                        if (!item.Contains("Generic_Ballscrew.axis.xml") && !item.Contains("Generic_Belt.axis.xml") &&
                            !item.Contains("Generic_Linear.axis.xml") &&
                            !item.Contains("Generic_R88LEA_AF0303.axis.xml") && !item.Contains("Generic_R88LEA_AF0306.axis.xml") &&
                            !item.Contains("Generic_R88LEA_AF0606.axis.xml") && !item.Contains("Generic_R88LEA_AF0609.axis.xml") &&
                            !item.Contains("Generic_R88LEA_AF0612.axis.xml") && !item.Contains("Generic_R88LEA_AF1112.axis.xml") &&
                            !item.Contains("Generic_R88LEA_AF1115.axis.xml") && !item.Contains("Generic_Rotary.axis.xml"))
                        {
                            myAxesPathsClean.Add(item);
                        }
                    }
                    if (myAxesPathsClean.Count > 0)
                    {
                        foreach (var item in myAxesPathsClean)
                        {
                            try
                            {
                                axisnew = PredefinedAxis.LoadMyAxes(item);
                                if (axisnew != null)
                                {
                                    // The image folder name is the file name without .axis.xml;
                                    // for example, Lift.axis.xml gives Lift. It is passed to the
                                    // loader together with the XML file's directory. Both image
                                    // helpers run before ImageUri is read for the toolbox entry.
                                    string CopyImageFolder = Path.GetFileName(item).Replace(".axis.xml", "");
                                    ImageHelper.LoadUriImageAxis(axisnew, CopyImageFolder, Path.GetDirectoryName(item));
                                    ImageHelper.CheckUriImageAxis(axisnew);
                                    machineToolBoxViewModel.ToolBoxItems["MyAxes"].ToolBoxElements.Add(
                                    new DiagramDesigner.Helpers.ToolBoxData(
                                        axisnew.ImageUri,
                                        axisnew.GetType(),
                                        axisnew.Title,
                                        item,
                                        axisnew.Title,
                                        System.Windows.Visibility.Visible));
                                }
                            }
                            catch (Exception ex)
                            {
                                System.Windows.MessageBox.Show(ex.Message);
                                MessageBoxManager.OK = Strings.PE_OK;
                                MessageBoxManager.Register();
                                System.Windows.Forms.DialogResult result;
                                result = System.Windows.Forms.MessageBox.Show(item + ": " + Strings.Error_Corrupt + System.Environment.NewLine + ex.Message, Strings.Error_Load, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                MessageBoxManager.Unregister();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure outside the per-file handling, such as creating the folder, ends
                    // the process, as in the predefined-axes case.
                    System.Windows.MessageBox.Show(ex.Message);
                    MessageBoxManager.OK = Strings.PE_OK;
                    MessageBoxManager.Register();
                    System.Windows.Forms.DialogResult result;
                    result = System.Windows.Forms.MessageBox.Show(PredefinedAxis.PredefinedAxesPath + ": " + Strings.Error_Corrupt + System.Environment.NewLine + ex.Message, Strings.Error_Load, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    MessageBoxManager.Unregister();
                    Environment.Exit(0);
                }

                #endregion MachineToolBar

                #region Power Supply ToolBar

                // Built from the machine toolbox and handed, together with it, to
                // chooseToolBoxMachine below.
                ToolBoxViewModel axisToolBoxViewModelPowerSupply = new ToolBoxViewModel(machineToolBoxViewModel);
                // Unlike the fixed Axes and MyAxes keys, this group is keyed by the localized
                // Strings.PowerSupply text. It holds one entry taken from a fresh PowerSupply
                // instance, with no file path.
                machineToolBoxViewModel.ToolBoxItems.Add(Strings.PowerSupply, new GroupedToolBoxData { Category = Strings.PowerSupply, ToolBoxElements = new System.Collections.ObjectModel.ObservableCollection<DiagramDesigner.Helpers.ToolBoxData>() });

                var powerSupply = new Calmerix.Models.PowerSupply();
                machineToolBoxViewModel.ToolBoxItems[Strings.PowerSupply].ToolBoxElements.Add(
                    new DiagramDesigner.Helpers.ToolBoxData(
                        powerSupply.ImageUri,
                        powerSupply.GetType(),
                        powerSupply.Title,
                        null,
                        powerSupply.Title,
                        System.Windows.Visibility.Visible));

                #endregion

                #region MainWindow Opening

                // The view model receives the window both as DataContext and through setWindow,
                // and this happens before the toolboxes are chosen and the window is shown.
                var mainWindow = new MainWindow();
                mainWindow.DataContext = mainWindowViewModel;
                mainWindowViewModel.setWindow(mainWindow);
                
                //Resets ToolBoxes
                mainWindowViewModel.chooseToolBoxMachine(machineToolBoxViewModel, axisToolBoxViewModelPowerSupply);

                // Fades the splash out over one second just before the main window appears.
                splashscreen.Close(TimeSpan.FromSeconds(1));
                mainWindow.Show();

                #endregion

                //Applying Persist Configuration
                mainWindowViewModel.ChangeLanguage(CurrentLanguage);

                // Runs after ChangeLanguage, so the region view reflects the persisted settings on
                // the visible window.
                mainWindowViewModel.UpdateRegionVisibility();

                //New or Open
                if (filename == "No filename given")
                {
                    mainWindowViewModel.New_Wizard();
                }
                else
                {
                    // Args[0] is passed as given, for example the full path the shell substitutes
                    // for %1.
                    mainWindowViewModel.OpenManage_Project(filename);
                }

            }
        }


        #region Methods

        /// <summary>
        /// Called after the registry writes below so the shell picks up the changed icons and open
        /// commands without a restart.
        /// </summary>
        [DllImport("shell32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern void SHChangeNotify(uint wEventId, uint uFlags, IntPtr dwItem1, IntPtr dwItem2);

        [DllImport("Kernel32.dll")]
        private static extern uint GetShortPathName(string lpszLongPath, [Out] StringBuilder lpszShortPath, uint cchBuffer);

        /// <summary>
        /// Returns true as soon as the per-user .omst class key exists, whatever it contains.
        /// Create_omst_FileAssociation creates that key at startup, so after a successful startup
        /// call this returns true.
        /// </summary>
        public static bool IsAssociated()
        {
            RegistryKey key = Registry.CurrentUser.OpenSubKey("Software\\Classes\\.omst", true);
            if (key == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Registers only under HKEY_CURRENT_USER. The extension key gets an icon and a perceived
        /// type, the application key gets open and edit commands plus an icon, and Explorer's
        /// UserChoice for .omst points to the application key. The icon and executable are expected
        /// in the application's base directory.
        /// </summary>
        public static void Associate()
        {
            RegistryKey omst = Registry.CurrentUser.CreateSubKey("Software\\Classes\\.omst");
            RegistryKey exe = Registry.CurrentUser.CreateSubKey("Software\\Classes\\Applications\\Omron.Mst.Main.exe");
            RegistryKey fileExt = Registry.CurrentUser.CreateSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\FileExts\\.omst");

            omst.CreateSubKey("DefaultIcon").SetValue("",AppDomain.CurrentDomain.BaseDirectory + "icon2.ico");
            omst.CreateSubKey("PerceivedType").SetValue("", "MST");

            // The exe path and %1 are both quoted, so a path with spaces stays one argument.
            exe.CreateSubKey("shell\\open\\command").SetValue("", "\"" + AppDomain.CurrentDomain.BaseDirectory + "Omron.Mst.Main.exe\" \"%1\"");
            exe.CreateSubKey("shell\\edit\\command").SetValue("", "\"" + AppDomain.CurrentDomain.BaseDirectory + "Omron.Mst.Main.exe\" \"%1\"");
            exe.CreateSubKey("DefaultIcon").SetValue("", AppDomain.CurrentDomain.BaseDirectory + "icon2.ico");

            fileExt.CreateSubKey("UserChoice").SetValue("Progid", "Applications\\Omron.Mst.Main.exe");

            //Refresh the Shell to update the associations on the fly
            SHChangeNotify(0x08000000, 0, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// Builds the per-user class chain: the default value of .omst names the MST class, which
        /// carries the icon and the open command. Each block starts again from Software, using
        /// CreateSubKey to make sure a level exists and OpenSubKey with true to open it writable.
        /// </summary>
        private void Create_omst_FileAssociation()
        {
            RegistryKey key = Registry.CurrentUser.OpenSubKey("Software", true);
            key.CreateSubKey("Classes");
            key = key.OpenSubKey("Classes", true);
            key.CreateSubKey(".omst");
            key = key.OpenSubKey(".omst", true);
            key.SetValue("", "MST");
            key.Close();

            RegistryKey key2 = Registry.CurrentUser.OpenSubKey("Software", true);
            key2.CreateSubKey("Classes");
            key2 = key2.OpenSubKey("Classes", true);
            key2.CreateSubKey("MST");
            key2 = key2.OpenSubKey("MST", true);
            key2.CreateSubKey("DefaultIcon");
            key2 = key2.OpenSubKey("DefaultIcon", true);
            key2.SetValue("", AppDomain.CurrentDomain.BaseDirectory + "icon2.ico");
            key2.Close();

            RegistryKey key3 = Registry.CurrentUser.OpenSubKey("Software", true);
            key3.CreateSubKey("Classes");
            key3 = key3.OpenSubKey("Classes", true);
            key3.CreateSubKey("MST");
            key3 = key3.OpenSubKey("MST", true);
            key3.CreateSubKey("shell");
            key3 = key3.OpenSubKey("shell", true);
            key3.CreateSubKey("open");
            key3 = key3.OpenSubKey("open", true);
            key3.CreateSubKey("command");
            key3 = key3.OpenSubKey("command", true);
            // The command is the base directory plus the executable name followed by a quoted %1,
            // so the opened file arrives as the first argument read in OnStartup.
            key3.SetValue("", AppDomain.CurrentDomain.BaseDirectory + "Omron.Mst.Main.exe \"%1\"");
            key3.Close();

            //Refresh the Shell to update the associations on the fly
            SHChangeNotify(0x08000000, 0, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// Looks up the text in the Strings resources under AxisErrors_ plus the enum member name;
        /// for example, a member Foo uses the key AxisErrors_Foo. A missing or blank resource falls
        /// back to the bare member name. The text is shown after Strings.InvalidAction as a
        /// warning.
        /// </summary>
        public static void Message_Error(AxisErrors error)
        {
            var error_name = Enum.GetName(error.GetType(),error);
            var assemblyName = "Calmerix.Properties.Strings";
            var resourceManager = new System.Resources.ResourceManager(assemblyName, typeof(Strings).Assembly);
            var mensaje = resourceManager.GetString("AxisErrors_" + error_name);

            var message = String.IsNullOrWhiteSpace(mensaje) ? error_name : mensaje;

            MessageBoxManager.OK = Strings.PE_OK;
            MessageBoxManager.Register();
            System.Windows.Forms.DialogResult result;
            result = System.Windows.Forms.MessageBox.Show(Strings.InvalidAction + " " + message, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            MessageBoxManager.Unregister();
        }
        #endregion

        /// <summary>
        /// Registry associated with this Application.
        /// </summary>
        public static RegistryKey CalmerixRegistryKey
        {
            get
            {
                return _calmerixRegistryKey;
            }
            set
            {
                if (_calmerixRegistryKey != value)
                {
                    _calmerixRegistryKey = value;
                }
            }
        }

        /// <summary>
        /// Sets the language of the Application to the param language.
        /// </summary>
        /// <param name="param"></param>
        public static void Set_Language(object param)
        {
            // A non-string param becomes null, and GetCultureInfo then throws. The culture is
            // applied to the localization engine, the thread's UI and formatting cultures, and the
            // default Language of every FrameworkElement. WPF accepts that metadata override only
            // once per type, so a second call in the same process throws at the last step, after
            // the cultures have already been switched.
            string language = param as string;

            System.Windows.FrameworkPropertyMetadata m = new System.Windows.FrameworkPropertyMetadata(
                XmlLanguage.GetLanguage(language));

            WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.Culture = (System.Globalization.CultureInfo)System.Globalization.CultureInfo.GetCultureInfo(language);
            System.Threading.Thread.CurrentThread.CurrentUICulture = (System.Globalization.CultureInfo.GetCultureInfo(language));
            System.Threading.Thread.CurrentThread.CurrentCulture = (System.Globalization.CultureInfo.GetCultureInfo(language));

            System.Windows.FrameworkElement.LanguageProperty.OverrideMetadata(typeof(System.Windows.FrameworkElement), m);
        }

        /// <summary>
        /// Loads the Persisted Configuration from the registry.
        /// </summary>
        public static void Load_Persist_Configuration()
        {
            // Only the three known subkeys are read; others are ignored. On first run, OnStartup
            // has just created an empty settings key, so the loop sees no subkeys and the defaults
            // stay. One catch covers the whole loop: fields set before an exception keep their new
            // values, the rest are skipped, and an information box reports the error.
            try
            {
                foreach (string keyName in CalmerixRegistryKey.GetSubKeyNames())
                {
                    switch (keyName)
                    {
                        case "ToolLanguage":
                            using (var toolLanguage = CalmerixRegistryKey.OpenSubKey(keyName))
                            {
                                var lang = toolLanguage.GetValue("Language");

                                // The stored culture name, for example en-US as written by
                                // Save_Persist_Configuration, is applied at once and kept for
                                // ChangeLanguage in OnStartup. A missing Language value makes
                                // ToString throw into the catch.
                                CurrentLanguage = lang.ToString();
                                Set_Language(CurrentLanguage);
                            }
                            break;
                        case "ToolSettings":
                            using (var ToolSettings = CalmerixRegistryKey.OpenSubKey(keyName))
                            {
                                var paramValue = ToolSettings.GetValue("Longitude");

                                // Each unit choice is saved as an int, stored as a DWORD, so
                                // GetValue returns a boxed int. Unboxing it straight into the enum
                                // works only while these enums keep int as their underlying type.
                                UnitsConverter._longitudeType = (LongitudeTypes)paramValue;
                                paramValue = ToolSettings.GetValue("Angle");

                                UnitsConverter._angleType = (AngleTypes)paramValue;
                                paramValue = ToolSettings.GetValue("Mass");

                                UnitsConverter._massType = (MassTypes)paramValue;
                                paramValue = ToolSettings.GetValue("Inertia");

                                UnitsConverter._inertiaType = (InertiaTypes)paramValue;
                                paramValue = ToolSettings.GetValue("Density");

                                UnitsConverter._densityType = (DensityTypes)paramValue;
                                paramValue = ToolSettings.GetValue("LinearSpeed");

                                UnitsConverter._linearSpeedType = (LinearSpeedTypes)paramValue;
                                paramValue = ToolSettings.GetValue("RotationalSpeed");

                                UnitsConverter._rotationalSpeedType = (RotationalSpeedTypes)paramValue;
                                paramValue = ToolSettings.GetValue("LinearAccel");

                                UnitsConverter._linearAccelType = (LinearAccelTypes)paramValue;
                                paramValue = ToolSettings.GetValue("AngularAccel");

                                UnitsConverter._angularAccelType = (AngularAccelTypes)paramValue;
                                paramValue = ToolSettings.GetValue("Force");

                                UnitsConverter._forceType = (ForceTypes)paramValue;
                                paramValue = ToolSettings.GetValue("Torque");

                                UnitsConverter._torqueType = (TorqueTypes)paramValue;
                                paramValue = ToolSettings.GetValue("Region");

                                

                                UnitsConverter._regionType = (RegionTypes)paramValue;
                                paramValue = ToolSettings.GetValue("InertiaMethod");

                                UnitsConverter._selectedInertiaCalculationCriteria = (InertiaMethodTypes)paramValue;
                                

                                paramValue = ToolSettings.GetValue("DBStepTime");

                                // Doubles are saved with SetValue, which stores their text form,
                                // so they come back as strings and are parsed with the current
                                // culture. For example, 0.001 is written and read as "0.001" under
                                // a culture whose decimal separator is a period.
                                UnitsConverter._dbStepTime = double.Parse(paramValue as string);

                                paramValue = ToolSettings.GetValue("DBIterations");
                                // An int is stored as a DWORD, so this value unboxes directly
                                // instead of being parsed.
                                UnitsConverter._dbIterations = (int)paramValue;

                                paramValue = ToolSettings.GetValue("AmbientTemperature");

                                UnitsConverter._ambientTemperature = double.Parse(paramValue as string);

                                
                                paramValue = ToolSettings.GetValue("CanExportToSS");
                                // Booleans are stored as the text True or False, which
                                // Convert.ToBoolean parses. A missing value (null) gives false
                                // instead of throwing.
                                UnitsConverter._canExport = Convert.ToBoolean(paramValue);

                                paramValue = ToolSettings.GetValue("CanEmbedImages");
                                UnitsConverter._canEmbedImages = Convert.ToBoolean(paramValue);

                                paramValue = ToolSettings.GetValue("Voltage100VAC");

                                // The three voltages make the same text round trip as DBStepTime.
                                UnitsConverter._voltage100VAC = double.Parse(paramValue as string);
                                paramValue = ToolSettings.GetValue("Voltage200VAC");

                                UnitsConverter._voltage200VAC = double.Parse(paramValue as string);
                                paramValue = ToolSettings.GetValue("Voltage400VAC");

                                UnitsConverter._voltage400VAC = double.Parse(paramValue as string);


                            }
                            break;

                        case "ProjectAuthor":
                            using (var ProjectAuthor = CalmerixRegistryKey.OpenSubKey(keyName))
                            {
                                // ToString on a missing author value throws, and loading ends
                                // through the catch.
                                var authorValue = ProjectAuthor.GetValue("Name");
                                Author._name = authorValue.ToString();
                                authorValue = ProjectAuthor.GetValue("Department");
                                Author._department =authorValue.ToString();
                                authorValue = ProjectAuthor.GetValue("Mail");
                                Author._mail = authorValue.ToString();
                            }
                            break;

                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Shown as information only; startup carries on with whatever was loaded.
                MessageBoxManager.OK = Strings.PE_OK;
                MessageBoxManager.Register();
                System.Windows.Forms.DialogResult result;
                result = System.Windows.Forms.MessageBox.Show(Strings.Error_Register + System.Environment.NewLine + ex.Message, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Information);
                MessageBoxManager.Unregister();
            }
        }

        /// <summary>
        /// Saves the Persisted Configuration to the registry.
        /// </summary>
        public static void Save_Persist_Configuration()
        {
            // CreateSubKey opens each subkey if it exists and creates it otherwise, and the using
            // statements close all three after writing. Nothing is caught here, so a null
            // CalmerixRegistryKey or a failed write reaches the caller.
            using(var ToolLanguage = CalmerixRegistryKey.CreateSubKey("ToolLanguage"))
            using(var ToolSettings = CalmerixRegistryKey.CreateSubKey("ToolSettings"))
            using(var ProjectAuthor = CalmerixRegistryKey.CreateSubKey("ProjectAuthor"))
            {

                // Stores the thread's formatting culture name, which Set_Language sets together
                // with the UI culture, so that Load can pass it back to Set_Language.
                ToolLanguage.SetValue("Language", System.Globalization.CultureInfo.CurrentCulture.Name);

                // Enum choices are cast to int so they are stored as DWORDs and unboxed back into
                // the enums on load.
                ToolSettings.SetValue("Longitude", (int)UnitsConverter._longitudeType);
                ToolSettings.SetValue("Angle", (int)UnitsConverter._angleType);
                ToolSettings.SetValue("Mass", (int)UnitsConverter._massType);
                ToolSettings.SetValue("Inertia", (int)UnitsConverter._inertiaType);
                ToolSettings.SetValue("Density", (int)UnitsConverter._densityType);
                ToolSettings.SetValue("LinearSpeed", (int)UnitsConverter._linearSpeedType);
                ToolSettings.SetValue("RotationalSpeed", (int)UnitsConverter._rotationalSpeedType);
                ToolSettings.SetValue("LinearAccel", (int)UnitsConverter._linearAccelType);
                ToolSettings.SetValue("AngularAccel", (int)UnitsConverter._angularAccelType);
                ToolSettings.SetValue("Force", (int)UnitsConverter._forceType);
                ToolSettings.SetValue("Torque", (int)UnitsConverter._torqueType);
                ToolSettings.SetValue("Region", (int)UnitsConverter._regionType);
                ToolSettings.SetValue("InertiaMethod", (int)UnitsConverter._selectedInertiaCalculationCriteria);
                // Doubles and booleans are neither int nor string, so SetValue stores their text
                // form, which Load parses back.
                ToolSettings.SetValue("DBStepTime", UnitsConverter._dbStepTime);
                ToolSettings.SetValue("DBIterations", UnitsConverter._dbIterations);
                ToolSettings.SetValue("AmbientTemperature", UnitsConverter._ambientTemperature);
                ToolSettings.SetValue("CanExportToSS", UnitsConverter._canExport);
                ToolSettings.SetValue("CanEmbedImages", UnitsConverter._canEmbedImages);
                ToolSettings.SetValue("Voltage100VAC", UnitsConverter._voltage100VAC);
                ToolSettings.SetValue("Voltage200VAC", UnitsConverter._voltage200VAC);
                ToolSettings.SetValue("Voltage400VAC", UnitsConverter._voltage400VAC);


                // SetValue rejects null, so a null author field throws here before the remaining
                // values are written.
                ProjectAuthor.SetValue("Name", Author._name);
                ProjectAuthor.SetValue("Department", Author._department);
                    
                ProjectAuthor.SetValue("Mail", Author._mail);
            }
        }
    }
}
