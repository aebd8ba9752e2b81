/*
 * Runs xUnit checks over the shipped catalogue XML tables, enum names and resource texts, motor
 * torque limits, report unit conversion, project files, id and name bookkeeping, and robot paths
 * and result files. Several tests set static members such as Catalogue.Brakes,
 * Catalogue.RobotModels, the UnitsConverter unit fields, ListItemsIds and ListItemsNames. The unit
 * fields are saved and restored around their test, and the id and name lists are cleared before
 * use. Files are written to temporary paths, or to a shipped table that a finally block writes
 * back. Classes that build elements derive from WithPackScheme, so the pack scheme is registered
 * before any element exists.
 */
using System;
using System.IO;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.Reflection;
using System.Resources;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Linq;
using Calmerix.AxisElements;
using Calmerix.DataBase;
using Calmerix.Domain;
using Calmerix.Helpers;
using Calmerix.Models;
using Calmerix.Reports;
using Xunit;

namespace Calmerix.Tests
{
    public class CatalogueTests
    {
        [Fact]
        public void ShippedTablesLoadAndTheirLinksPointAtRows()
        {
            // These four tables are kept because the link checks below cross-reference them; the
            // other tables are only checked for content.
            databaseMotorModel[] motors = Catalogue.Read<databaseMotorModels>("MotorModels.xml").MotorModel;
            databaseThirdParty[] thirdParties = Catalogue.Read<databaseThirdParties>("ThirdParties.xml").ThirdParty;
            databaseDriveModel[] drives = Catalogue.Read<databaseDriveModels>("DriveModels.xml").DriveModel;
            databaseLinkTable[] links = Catalogue.Read<databaseLinkTables>("LinkTables.xml").LinkTable;
            Assert.NotEmpty(Catalogue.Read<databaseNames>("Names.xml").Name);
            Assert.Contains(Catalogue.Read<databaseControllerModels>("ControllerModels.xml").ControllerModel, c => c.Name.StartsWith("NJ"));
            // The rated voltage ids must be exactly 1, 2 and 3, in that order.
            Assert.Equal(new ushort[] { 1, 2, 3 }, Catalogue.Read<databaseRatedVoltages>("RatedVoltages.xml").RatedVoltage.Select(v => v.RatedVoltageID));

            // The accessories and families hold WPF values, so their ids are read from the XML.
            var accessoryIds = XDocument.Load(Path.Combine(Catalogue.Folder, "Accessories.xml")).Descendants("AccessoryID").Select(x => (ushort)(int)x).ToList();
            // xUnit's Subset takes the expected subset first, so every family id in the file must
            // be one of these five; duplicates collapse in the hash set.
            var familyIds = XDocument.Load(Path.Combine(Catalogue.Folder, "MotorFamilies.xml")).Descendants("MotorFamilyID").Select(x => (int)x).ToList();
            Assert.Subset(familyIds.ToHashSet(), new[] { 2, 7, 9, 10, 11 }.ToHashSet());

            // A link may point at a motor in either the own or the third-party table, so both id
            // lists are joined before the lookup.
            var motorIds = motors.Select(m => m.MotorModelID).Concat(thirdParties.Select(m => m.MotorModelID)).ToList();
            Assert.All(links, l =>
            {
                Assert.Contains(l.MotorModelID, motorIds);
                Assert.Contains(drives, d => d.DriveModelID == l.DriveModelID);
                // An accessory id of 0 is accepted without looking it up in the accessory table.
                Assert.True(l.AccessoryID == 0 || accessoryIds.Contains(l.AccessoryID));
            });
            // Each own motor needs at least one link whose accessory id is 0; third-party motors
            // are not held to this.
            Assert.All(motors, m => Assert.Contains(links, l => l.MotorModelID == m.MotorModelID && l.AccessoryID == 0));
            Assert.All(motors, m => Assert.Contains(m.MotorFamilyID, familyIds));
        }

        [Fact]
        public void BrakedMotorIsOrderedAndFoundUnderItsBrakeCode()
        {
            // Sets the static brake table before the braked motor's names are read; it stays set
            // after this test.
            Catalogue.Brakes = Catalogue.Read<databaseBrakes>("Brakes.xml").Brake;
            databaseMotorModel[] motors = Catalogue.Read<databaseMotorModels>("MotorModels.xml").MotorModel;
            // Motors 1 and 2 must share a base model but differ in short name, so the brake shows
            // only in the short and long names.
            databaseMotorModel plain = motors.Single(m => m.MotorModelID == 1), braked = motors.Single(m => m.MotorModelID == 2);
            // With encoder code T chosen, the expected long name carries that code before the
            // brake suffix: SM-A0100-30T-B.
            braked.MotorEncoderSelected = Catalogue.Read<databaseMotorEncoders>("MotorEncoders.xml").MotorEncoder.Single(e => e.EncoderCode == "T");
            Assert.Equal(plain.ModelBase, braked.ModelBase);
            Assert.NotEqual(plain.ModelShort, braked.ModelShort);
            Assert.Equal("SM-A0100-30T-B", braked.ModelLong);
        }

        [Fact]
        public void ThirdPartyTableIsCopiedWrittenAndReadBack()
        {
            databaseThirdParties table = Catalogue.Read<databaseThirdParties>("ThirdParties.xml");
            // The test relies on the copy being separate: table keeps the original values, which
            // the finally block writes back.
            databaseThirdParties edited = ModelHelper.DeepClone(table);
            edited.ThirdParty[0].Ke = 0.7;
            try
            {
                // This overwrites the shipped table file; the finally block restores it even when
                // an assertion fails.
                Catalogue.Write("ThirdParties.xml", edited);
                databaseThirdParties read = Catalogue.Read<databaseThirdParties>("ThirdParties.xml");
                Assert.Equal(0.7, read.ThirdParty[0].Ke);
                // Comparing the model bases checks that the write kept every row, in the same
                // order.
                Assert.Equal(table.ThirdParty.Select(m => m.ModelBase), read.ThirdParty.Select(m => m.ModelBase));
            }
            finally
            {
                Catalogue.Write("ThirdParties.xml", table);
            }
        }

        [Fact]
        public void MissingTableIsAnError()
        {
            Assert.Throws<FileNotFoundException>(() => Catalogue.Read<databaseNames>("Missing.xml"));
        }
    }

    public class StatusTests
    {
        [Fact]
        public void EachValueIsNamedOnceAndTheStatusTextsAreFound()
        {
            // A count of distinct values equal to the name count means no two names share a value;
            // for example, A = 1 and B = 1 would give two names but one value.
            foreach (Type type in new[] { typeof(AxisStatus), typeof(AxisErrors), typeof(MachineStatus), typeof(AxisRole), typeof(MovementType), typeof(DirectionType), typeof(InertiaMethodTypes) })
                Assert.Equal(Enum.GetNames(type).Length, Enum.GetValues(type).Cast<object>().Distinct().Count());
            // The texts are read from the program's resources as the report looks them up (a
            // ResourceManager on the program's assembly needs PresentationCore under Mono).
            using (var texts = new ResourceSet(typeof(Strings).Assembly.GetManifestResourceStream("Calmerix.Properties.Strings.resources")))
            {
                // Every AxisStatus member needs a resource text under the key "AxisStatus_"
                // followed by its name.
                foreach (AxisStatus status in Enum.GetValues(typeof(AxisStatus)))
                    Assert.NotNull(texts.GetString("AxisStatus_" + Enum.GetName(typeof(AxisStatus), status)));
                Assert.Equal("Empty axis", texts.GetString("AxisStatus_" + Enum.GetName(typeof(AxisStatus), AxisStatus.Axis_Empty)));
            }
            // Each display name that names a resource is a property of that resource.
            foreach (var field in new[] { typeof(AxisStatus), typeof(AxisErrors), typeof(MachineStatus), typeof(RobotStatus), typeof(RobotTemplate), typeof(SerializedFormat), typeof(SupplyType), typeof(TypeOfProject) }.SelectMany(t => t.GetFields(BindingFlags.Public | BindingFlags.Static)))
            {
                // For enums, public static fields are the members. A member whose display name
                // points at a resource type must match a public static property of that type; the
                // failure message names the type and member.
                var display = field.GetCustomAttribute<DisplayAttribute>();
                if (display?.ResourceType != null)
                    Assert.True(display.ResourceType.GetProperty(display.Name, BindingFlags.Public | BindingFlags.Static) != null, field.DeclaringType.Name + "." + field.Name);
            }
        }
    }

    public class JudgementTests : WithPackScheme
    {
        /// <summary>
        /// The motor turning at a constant speed, 100 rad/s unless given, for a second with the
        /// load torque given.
        /// </summary>
        private static RotaryMotor MotorCarrying(double torque, double speed = 100)
        {
            // Builds a motor driving one rotational load, checks that the link is accepted, and
            // gives the load a flat 1 s profile.
            var motor = new RotaryMotor();
            var load = new RotationalBlock();
            Assert.True(motor.SetNextElement(load));
            // Eleven samples at 0, 0.1, … 1.0 s; position is speed × t, so at the default 100
            // rad/s the load reaches 100 rad at 1 s.
            var time = Enumerable.Range(0, 11).Select(i => i / 10.0).ToList();
            load.InProfile = new ProfileType
            {
                Time = time,
                Position = time.Select(t => speed * t).ToList(),
                Speed = time.Select(t => speed).ToList(),
                Acceleration = time.Select(t => 0.0).ToList(),
                Torque = time.Select(t => torque).ToList()
            };
            // The update starts from the load with this direction; the motor returned is then
            // judged on that load profile.
            load.UpdateElement(DirectionType.Right_to_Left);
            return motor;
        }

        [Fact]
        public void MomentaryContinuousAndThermalLimitsFollowTheCycleTorque()
        {
            // Takes the first catalogue row with base SM-A0400-30; the limits quoted below belong
            // to that row.
            databaseMotorModel catalogued = Catalogue.Read<databaseMotorModels>("MotorModels.xml").MotorModel.First(m => m.ModelBase == "SM-A0400-30");
            // Rated 1.27 N·m up to 3000 rpm, peak 4.46 N·m up to 4000 rpm; 100 rad/s is 955 rpm.
            RotaryMotor light = MotorCarrying(1.0);
            // 1.0 N·m is below the rated 1.27 N·m, so it fits both curves and the thermal overload
            // check is false.
            Assert.True(ModelHelper.IsMotorInsideMomentaryArea(catalogued, light));
            Assert.True(ModelHelper.IsMotorInsideContinuosArea(catalogued, light));
            Assert.False(ModelHelper.CalculateOverloadLevel(catalogued, light));

            // 2.0 N·m is above the rated 1.27 N·m but below the peak 4.46 N·m. It stays in the
            // momentary area, leaves the continuous one and overloads the motor.
            RotaryMotor heavy = MotorCarrying(2.0);
            Assert.True(ModelHelper.IsMotorInsideMomentaryArea(catalogued, heavy));
            Assert.False(ModelHelper.IsMotorInsideContinuosArea(catalogued, heavy));
            Assert.True(ModelHelper.CalculateOverloadLevel(catalogued, heavy));

            // 5.0 N·m exceeds the 4.46 N·m peak.
            Assert.False(ModelHelper.IsMotorInsideMomentaryArea(catalogued, MotorCarrying(5.0)));

            // Backwards at 5000 rpm the curves have fallen to 3.48 and 1.02 N·m, as forwards.
            double backwards = -5000 * Math.PI / 30;
            // -5000 × π / 30 ≈ -523.6 rad/s. There, 3.6 N·m exceeds the 3.48 N·m momentary limit
            // and 1.1 N·m exceeds the 1.02 N·m continuous limit.
            Assert.False(ModelHelper.IsMotorInsideMomentaryArea(catalogued, MotorCarrying(3.6, backwards)));
            Assert.False(ModelHelper.IsMotorInsideContinuosArea(catalogued, MotorCarrying(1.1, backwards)));
        }
    }

    public class ReportTests : WithPackScheme
    {
        [Fact]
        public void PartOfAnElementIsReportedInTheChosenUnits()
        {
            // The unit choices are static, so they are saved here and restored in the finally
            // block for later tests.
            LongitudeTypes length = UnitsConverter._longitudeType;
            MassTypes mass = UnitsConverter._massType;
            try
            {
                UnitsConverter._longitudeType = LongitudeTypes.Mm;
                UnitsConverter._massType = MassTypes.g;
                var load = new CylinderLoad();
                // Exactly one report row may end in " mm:" and exactly one in " g:", because
                // Single throws on none or on several.
                var rows = new ItemReport(load, 1).PropertiesReport;
                // The element's diameter times 1000 is expected in the mm row, so 0.05 would read
                // 50. The mass works the same way for the g row, checked to 6 and 3 decimal
                // places.
                Assert.Equal(load.ElementInertia.ExternalDiameter * 1000, double.Parse(rows.Single(r => r.PropertyName.EndsWith(" mm:")).Value), 6);
                Assert.Equal(load.ElementInertia.Mass * 1000, double.Parse(rows.Single(r => r.PropertyName.EndsWith(" g:")).Value), 3);
            }
            finally
            {
                UnitsConverter._longitudeType = length;
                UnitsConverter._massType = mass;
            }
        }
    }

    public class ProjectTests : WithPackScheme
    {
        [Fact]
        public void ProjectFileKeepsItsMachinesAndController()
        {
            var project = new Project { Name = "Line 1", MyTypeOfProject = TypeOfProject.Full };
            var machine = new Machine("Press") { Id = 3 };
            machine.Controller.Model = new ModelController { Name = "NX controller", Model = "NX-4" };
            project.Machines.Add(machine);
            // GetTempFileName creates an empty file, and each write below replaces it.
            string path = Path.GetTempFileName();
            try
            {
                // The first round trip goes through ProjectFile; the second uses ObjectSerializer
                // in Document format on the same path.
                ProjectFile.Write(project, path);
                Project read = new ProjectFile().getProject(path);
                Assert.Equal("Line 1", read.Name);
                Assert.Equal("Press", read.Machines.Single().Name);
                Assert.Equal("NX-4", read.Machines.Single().Controller.Model.Model);

                ObjectSerializer<Project>.Save(project, path, SerializedFormat.Document);
                Assert.Equal("Press", ObjectSerializer<Project>.Load(path, SerializedFormat.Document).Machines.Single().Name);

                // A file that holds a type the program does not write is refused before it is read.
                using (var stream = File.Create(path))
                    new BinaryFormatter().Serialize(stream, new System.Text.StringBuilder("Press"));
                // The file holds a binary-serialized StringBuilder, which getProject must refuse
                // with SerializationException.
                Assert.Throws<SerializationException>(() => new ProjectFile().getProject(path));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void NewItemsTakeTheLowestFreeIdAndAFreeName()
        {
            // The id list is static, so it is cleared first. After adding 1, 2 and 3 and removing
            // 2, the lowest free id is 2, not 4.
            ListItemsIds.Clear();
            ListItemsIds.Add(1);
            ListItemsIds.Add(2);
            ListItemsIds.Add(3);
            ListItemsIds.Remove(2);
            Assert.Equal(2, ListItemsIds.FindIdValue());

            ListItemsNames.Clear();
            // Record returns false when it takes a new name and true when the name is already
            // taken. Renaming Axis001 to Axis002 frees Axis001, so it can be taken again.
            Assert.False(ListItemsNames.Record("Axis001", null));
            Assert.True(ListItemsNames.Record("Axis001", null));
            Assert.False(ListItemsNames.Record("Axis002", "Axis001"));
            Assert.False(ListItemsNames.Record("Axis001", null));

            // Spaces and parentheses are allowed in names; angle brackets and a blank name are
            // refused.
            Assert.True(XMLValuesRules.IsName("Axis 1 (left)"));
            Assert.False(XMLValuesRules.IsName("Axis<1>"));
            Assert.False(XMLValuesRules.IsName(" "));
        }
    }

    public class RobotResultTests : WithPackScheme
    {
        [Fact]
        public void RobotTakesTheLimitsOfItsCatalogueModel()
        {
            // Sorting both sides means every RobotModel name has exactly one catalogue row, with
            // no extra rows.
            Catalogue.RobotModels = Catalogue.Read<databaseRobotModels>("RobotModels.xml").RobotModel;
            Assert.Equal(Enum.GetNames(typeof(RobotModel)).OrderBy(x => x), Catalogue.RobotModels.Select(x => x.Model).OrderBy(x => x));
            databaseRobotModel row = Catalogue.RobotModels.Single(x => x.Model == "CR_UGD4XL_R");
            var robot = new Robotics { Model = RobotModel.CR_UGD4XL_R };
            // Setting Model must copy these four limits from the matching catalogue row.
            Assert.Equal(new[] { row.VelAngMax, row.AccAngMax, row.AccMaxTCP, row.ToolLoad }, new[] { robot.VelAngMax, robot.AccAngMax, robot.AccMaxTCP, robot.ToolLoad });
            // The row's tool load must also be positive.
            Assert.True(row.ToolLoad > 0);
        }

        [Fact]
        public void PathOfTheThreeMoveKindsIsHandedToTheSimulator()
        {
            var robot = new Robotics();
            // The path lists one time per point, in list order, joined by semicolons. A move takes
            // its own time (20), a conveyor sync sums its three phases (8 + 4 + 4 = 16), and a
            // sync out takes 8.
            robot.RobotArrayListPoints.Add(new MoveTimeAbsolut { MTA_TrjTime = 20, Load = 1 });
            robot.RobotArrayListPoints.Add(new SyncLinearConveyor { SLC_TrjTime_T1 = 8, SLC_TrjTime_T2 = 4, SLC_TrjTime_T3 = 4 });
            robot.RobotArrayListPoints.Add(new SyncOut { SO_TrjTime = 8 });
            Assert.Equal("20;16;8", robot.PathForSimulator());
        }

        [Fact]
        public void BlendingAfterASyncOutNeedsTheRemainingTimeTransition()
        {
            // After a sync out, low blending with the start-height transition is flagged as a bad
            // configuration; the remaining-time transition is accepted.
            var move = new MoveTimeAbsolut
            {
                AvailablePointCombination = Combinations.So_Mta,
                MTA_BufferMode = MotionCommandTypeInBufferMode._mcBlendingLow,
                MTA_TransMode = MotionCommandTypeInTransitionMode._mcTMStartHeight
            };
            Assert.True(move.IsBadConfigurationTransitionFilter);
            move.MTA_TransMode = MotionCommandTypeInTransitionMode._mcTMStartRemainingTime;
            Assert.False(move.IsBadConfigurationTransitionFilter);
        }

        [Fact]
        public void ResultFileIsReadInItsFieldOrderAndRoundTrips()
        {
            string path = Path.GetTempFileName();
            try
            {
                // Each section has a header line and one row per point, two here as NbrOfPoints
                // says, and the file ends with End. The M1–M3 and Srot columns feed the inverse
                // kinematics rows; X to Rz, PointNbr and TcpVelocity feed the Cartesian rows.
                File.WriteAllText(path, "CPUTaskTime;NbrOfPoints;RobotCycleTime\n4;2;0.008\nX;Y;Z;Rz\n1;2;3;4\n5;6;7;8\n"
                    + "M1;M2;M3;Srot\n10;20;30;40\n11;21;31;41\nPointNbr\n1\n2\nTcpVelocity\n0.5\n0.6\nEnd\n");
                var robot = new Robotics();
                robot.LoadResults(path);
                // RobotCycleTime gives Cycle_Time 0.008. The second Cartesian row gets Z = 7,
                // label 2 and speed 0.6, and the first Srot value of 40 lands in AngleRz.
                Assert.Equal(2, robot.RobotDataCartesianSS.NbrOfPoints);
                Assert.Equal(0.008, robot.Cycle_Time);
                Assert.Equal(7, robot.RobotDataCartesianSS.ArrayDataCartesianSS[1].CartesianPosZ);
                Assert.Equal(2, robot.RobotDataCartesianSS.ArrayDataCartesianSS[1].PointNbrLabel);
                Assert.Equal(0.6, robot.RobotDataCartesianSS.ArrayDataCartesianSS[1].TcpVelocity);
                Assert.Equal(40, robot.RobotDataInverseCinematicSS.ArrayDataSS[0].AngleRz);

                string saved = Path.GetTempFileName();
                // Saving and loading into a new robot must keep the values: M3 of the second row
                // (31) and Rz of the first point (4).
                robot.SaveResults(saved);
                var copy = new Robotics();
                copy.LoadResults(saved);
                File.Delete(saved);
                Assert.Equal(31, copy.RobotDataInverseCinematicSS.ArrayDataSS[1].RobotTheta3);
                Assert.Equal(4, copy.RobotDataCartesianSS.ArrayDataCartesianSS[0].CartesianPosRz);

                // This file stops after the Cartesian section with no End line, and loading it
                // must throw InvalidDataException.
                File.WriteAllText(path, "CPUTaskTime;NbrOfPoints;RobotCycleTime\n4;2;0.008\nX;Y;Z;Rz\n1;2;3;4\n");
                Assert.Throws<InvalidDataException>(() => new Robotics().LoadResults(path));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
