/*
 * Holds editable parameter models for three kinds of motion-command point, plus plain holders for
 * computed trajectories and drawing data. The three command classes extend PointXYZ. Their
 * trajectory-time setters push a total into the inherited PointCycleTime, and their buffer-mode
 * and transition-mode setters store the value, re-run AvailableTransitionsFilter to recompute the
 * inherited IsBadConfigurationTransitionFilter flag, and then raise change notification. Category,
 * DisplayName and Browsable attributes control how properties show in a property grid, and
 * Browsable(false) hides coordinate system, IDs and outputs. The remaining classes only carry
 * values, zeroed by their constructors or filled from constructor arguments.
 */
using System;
using System.ComponentModel;
namespace Calmerix.Models
{
    /// <summary>
    /// Parameters and status outputs for a point driven by one trajectory time. The inherited
    /// PointCycleTime follows MTA_TrjTime, and the buffer/transition pair is checked against the
    /// inherited AvailablePointCombination.
    /// </summary>
    [Serializable]
    public class MoveTimeAbsolut : PointXYZ
    {
        #region Inputs
        //MOVE TIME ABSOLUTE Inputs
        private MotionCommandTypeInBufferMode _mta_buffermode;
        private MotionCommandTypeInTransitionMode _mta_transmode;
        private UInt32 _mta_csid;
        private UInt32 _mta_tool_id;
        private UInt32 _mta_TrjTime;
        /// <summary>
        /// Assigning through properties runs their setters, so MTA_TrjTime = 0 also sets
        /// PointCycleTime to 0. The filter runs twice: first after the buffer mode, while the
        /// transition field still holds its enum default, then after the transition mode. The final
        /// pass sees _mcAborting with _mcTMNone, which matches no rule and leaves the flag false.
        /// </summary>
        public MoveTimeAbsolut()
        {
            MTA_Direction = MotionCommandTypeInDirection._mcNoDirection;
            MTA_MaxVel = 0;
            MTA_MaxAcc = 0;
            MTA_TrjTime = 0;
            MTA_TrjType = MotionCommandTypeInTrayectoryTypeMTA._mcRBT_ModifiedSine;
            MTA_BufferMode = MotionCommandTypeInBufferMode._mcAborting;
            MTA_TransMode = MotionCommandTypeInTransitionMode._mcTMNone;
            MTA_TransParam_0 = 0;
        }

        // Cartesian
        [DisplayName("DIRECTION")]
        [Category("Inputs")]
        public MotionCommandTypeInDirection MTA_Direction { get; set; }
        [DisplayName("MAX VELOCITY [mm/s]")]
        [Category("Inputs")]
        public double MTA_MaxVel { get; set; }
        [DisplayName("MAX ACCELERATION [mm/^2]")]
        [Category("Inputs")]
        public double MTA_MaxAcc { get; set; }
        [Category("Inputs")]
        [DisplayName("TRAJECTORY TIME [ms]")]
        public UInt32 MTA_TrjTime
        {
            get { return _mta_TrjTime; }
            set
            {
                _mta_TrjTime = value;
                PointCycleTime = _mta_TrjTime;
            }
        }
        [DisplayName("TRAJECTORY TYPE")]
        [Category("Inputs")]
        public MotionCommandTypeInTrayectoryTypeMTA MTA_TrjType { get; set; }

        [DisplayName("CCORDSYSTEM")]
        [Browsable(false)]
        [Category("Inputs")]
        public MotionCommandTypeInCcordSystem MTA_CoordSystem { get; set; }

        [Category("Inputs")]
        [DisplayName("CSID")]
        [Browsable(false)]
        public UInt32 MTA_CSID
        {
            get { return _mta_csid; }
            set
            {
                if (value < 0 || value > NumOfConveyors) return;
                _mta_csid = value;
            }
        }
        [Browsable(false)]
        [Category("Inputs")]
        [DisplayName("TOOL ID")]
        public UInt32 MTA_TOOL_ID
        {
            get { return _mta_tool_id; }
            set
            {
                if (value < 0 || value > 15) return;
                _mta_tool_id = value;
            }
        }

        [DisplayName("BUFFERMODE")]
        [Category("Inputs")]
        public MotionCommandTypeInBufferMode MTA_BufferMode
        {
            get { return _mta_buffermode; }
            set
            {
                _mta_buffermode = value;
                AvailableTransitionsFilter();
                RaisePropertyChanged(() => MTA_BufferMode);
            }
        }
        
        [DisplayName("TRANSITION MODE")]
        [Category("Inputs")]
        public MotionCommandTypeInTransitionMode MTA_TransMode
        {
            get { return _mta_transmode; }
            set
            {
                _mta_transmode = value;
                AvailableTransitionsFilter();
                RaisePropertyChanged(() => MTA_TransMode);
            }
        }
        /// <summary>
        /// Plain value with no range check; its unit, millimetres or milliseconds, is stated only
        /// by the display name.
        /// </summary>
        [Category("Inputs")]
        [DisplayName("TRANSITION PARAMETERS[0]  [mm or ms]")]
        public double MTA_TransParam_0 { get; set; }

        #endregion

        #region Outputs
        //MOVE TIME ABSOLUTE Outputs
        [Browsable(false)]
        [Category("Outputs")]
        public bool BUSY { get; set; }
        /// <summary>
        /// Status outputs are hidden from the property grid and have no logic here; they are only
        /// stored.
        /// </summary>
        [Category("Outputs")]
        [Browsable(false)]
        public bool ERROR { get; set; }
        [Category("Outputs")]
        [Browsable(false)]
        public UInt16 ERROR_ID { get; set; }

        #endregion

        /// <summary>
        /// Resets the flag to false, then sets it true when any rule matches; no rule clears it, so
        /// the order of the checks does not change the result. _mcAborting needs _mcTMNone for
        /// every combination. _mcBuffered needs _mcTMNone only for UNKNOWN, Mta_Slc, So_Mta and
        /// So_Slc, and each blending mode needs _mcTMStartRemainingTime for those same four. For
        /// example, _mcBuffered with a transition and So_Slc is flagged, while the same pair with
        /// any other combination passes.
        /// </summary>
        public void AvailableTransitionsFilter()
        {
            this.IsBadConfigurationTransitionFilter = false;
            // _mcAborting with any transition other than _mcTMNone is flagged regardless of
            // AvailablePointCombination.
            if (_mta_buffermode == MotionCommandTypeInBufferMode._mcAborting && _mta_transmode != MotionCommandTypeInTransitionMode._mcTMNone)
            {
                //Its bad configuration
                this.IsBadConfigurationTransitionFilter = true;

            }
            // _mcBuffered with a transition is flagged only for the four listed combinations; any
            // other combination lets it pass.
            if (_mta_buffermode == MotionCommandTypeInBufferMode._mcBuffered && _mta_transmode != MotionCommandTypeInTransitionMode._mcTMNone)
            {
                //Its bad configuration

                if (AvailablePointCombination == Combinations.UNKNOWN || AvailablePointCombination == Combinations.Mta_Slc || AvailablePointCombination == Combinations.So_Mta || AvailablePointCombination == Combinations.So_Slc)
                {
                    this.IsBadConfigurationTransitionFilter = true;
                }

            }
            // The four blending checks that follow require _mcTMStartRemainingTime, but only for
            // UNKNOWN and Mta_Slc. For So_Mta and So_Slc the same rule is applied further down.
            if (_mta_buffermode == MotionCommandTypeInBufferMode._mcBlendingLow && _mta_transmode != MotionCommandTypeInTransitionMode._mcTMStartRemainingTime)
            {
                //Its bad configuration
                if (AvailablePointCombination == Combinations.UNKNOWN || AvailablePointCombination == Combinations.Mta_Slc)
                {
                    this.IsBadConfigurationTransitionFilter = true;
                }
            }
            if (_mta_buffermode == MotionCommandTypeInBufferMode._mcBlendingPrevious && _mta_transmode != MotionCommandTypeInTransitionMode._mcTMStartRemainingTime)
            {
                //Its bad configuration
                if (AvailablePointCombination == Combinations.UNKNOWN || AvailablePointCombination == Combinations.Mta_Slc)
                {
                    this.IsBadConfigurationTransitionFilter = true;
                }

            }
            if (_mta_buffermode == MotionCommandTypeInBufferMode._mcBlendingNext && _mta_transmode != MotionCommandTypeInTransitionMode._mcTMStartRemainingTime)
            {
                //Its bad configuration
                if (AvailablePointCombination == Combinations.UNKNOWN || AvailablePointCombination == Combinations.Mta_Slc)
                {
                    this.IsBadConfigurationTransitionFilter = true;
                }

            }
            if (_mta_buffermode == MotionCommandTypeInBufferMode._mcBlendingHigh && _mta_transmode != MotionCommandTypeInTransitionMode._mcTMStartRemainingTime)
            {
                //Its bad configuration
                if (AvailablePointCombination == Combinations.UNKNOWN || AvailablePointCombination == Combinations.Mta_Slc)
                {
                    this.IsBadConfigurationTransitionFilter = true;
                }

            }
            // For So_Mta and So_Slc, each of the four blending modes also requires
            // _mcTMStartRemainingTime.
            if (_mta_buffermode == MotionCommandTypeInBufferMode._mcBlendingLow && _mta_transmode != MotionCommandTypeInTransitionMode._mcTMStartRemainingTime)
            {
                //Its bad configuration
                if (AvailablePointCombination == Combinations.So_Mta || AvailablePointCombination == Combinations.So_Slc)
                {
                    this.IsBadConfigurationTransitionFilter = true;
                }        
            }
            if (_mta_buffermode == MotionCommandTypeInBufferMode._mcBlendingPrevious && _mta_transmode != MotionCommandTypeInTransitionMode._mcTMStartRemainingTime)
            {
                //Its bad configuration
                if (AvailablePointCombination == Combinations.So_Mta || AvailablePointCombination == Combinations.So_Slc)
                {
                    this.IsBadConfigurationTransitionFilter = true;
                }

            }
            if (_mta_buffermode == MotionCommandTypeInBufferMode._mcBlendingNext && _mta_transmode != MotionCommandTypeInTransitionMode._mcTMStartRemainingTime)
            {
                //Its bad configuration
                if (AvailablePointCombination == Combinations.So_Mta || AvailablePointCombination == Combinations.So_Slc)
                {
                    this.IsBadConfigurationTransitionFilter = true;
                }

            }
            if (_mta_buffermode == MotionCommandTypeInBufferMode._mcBlendingHigh && _mta_transmode != MotionCommandTypeInTransitionMode._mcTMStartRemainingTime)
            {
                //Its bad configuration
                if (AvailablePointCombination == Combinations.So_Mta || AvailablePointCombination == Combinations.So_Slc)
                {
                    this.IsBadConfigurationTransitionFilter = true;
                }

            }
        }
    }

    /// <summary>
    /// Parameters and outputs for a point whose cycle time is split into three trajectory phases.
    /// Unlike MoveTimeAbsolut, its transition filter ignores the point combination.
    /// </summary>
    [Serializable]
    public class SyncLinearConveyor : PointXYZ
    {
        #region Inputs
        private MotionCommandTypeInBufferMode _slc_buffermode;
        private MotionCommandTypeInTransitionMode _slc_transmode;
        /// <summary>
        /// Phase times whose sum is written to PointCycleTime whenever any one of them changes.
        /// </summary>
        private UInt32 _slc_TrjTime_T1;
        private UInt32 _slc_TrjTime_T2;
        private UInt32 _slc_TrjTime_T3;

        /// <summary>
        /// Setters limit the transition percentages to 0..100 and the rotation phases to 0..4.
        /// </summary>
        private UInt32 _slc_trjtrans_1;
        private UInt32 _slc_trjtrans_2;
        private UInt32 _slc_trjrotini;
        private UInt32 _slc_trjrotfin;
        private UInt32 _slc_csid;
        private UInt32 _slc_tool_id;
        /// <summary>
        /// Defaults set both transitions to 100 percent and the rotation phases to 1 and 4. Each T
        /// setter recomputes the sum, so after the three zero writes PointCycleTime is 0. Buffer
        /// mode is set before transition mode, so the last filter pass sees _mcAborting with
        /// _mcTMNone and leaves the flag false.
        /// </summary>
        public SyncLinearConveyor()
        {
            SLC_Direction = MotionCommandTypeInDirection._mcNoDirection;
            SLC_MaxVel = 0;
            SLC_MaxAcc = 0;
            SLC_TrjType = MotionCommandTypeInTrayectoryTypeSLC._mcFlatTrajModSine;
            SLC_TrjTime_T1 = 0;
            SLC_TrjTime_T2 = 0;
            SLC_TrjTime_T3 = 0;
            SLC_TrjTrans_1 = 100;
            SLC_TrjTrans_2 = 100;
            SLC_TrjRotIni = 1;
            SLC_TrjRotFin = 4;
            SLC_TrjDist_Z1 = 0;
            SLC_BufferMode = MotionCommandTypeInBufferMode._mcAborting;
            SLC_TransMode = MotionCommandTypeInTransitionMode._mcTMNone;
            SLC_TransParam_0 = 0;

            SLC_InSyncTime = 0;
        }

        /// <summary>
        /// Stores into the inherited _numConveyor only when the value is at most NumOfConveyors,
        /// and raises notification only then. A rejected value returns before notifying, so bound
        /// views keep the old number.
        /// </summary>
        public UInt32 NumConveyor
        {
            get { return _numConveyor; }

            set
            {
                if (value < 0 || value > NumOfConveyors) return;

                _numConveyor = value;

                RaisePropertyChanged(() => NumConveyor);

            }
        }

        [Category("Inputs")]
        [DisplayName("DIRECTION")]
        public MotionCommandTypeInDirection SLC_Direction { get; set; }

        [Category("Inputs")]
        [DisplayName("MAX VELOCITY [mm/s]")]
        public double SLC_MaxVel { get; set; }

        [DisplayName("MAX ACCELERATION [mm/s^2]")]
        [Category("Inputs")]
        public double SLC_MaxAcc { get; set; }

        [DisplayName("TRAJECTORY TYPE")]
        [Category("Inputs")]
        public MotionCommandTypeInTrayectoryTypeSLC SLC_TrjType { get; set; }
        [Category("Inputs")]
        [DisplayName("TRAJ TIME T1 [ms]")]
        public UInt32 SLC_TrjTime_T1
        {
            get { return _slc_TrjTime_T1; }
            set
            {
                _slc_TrjTime_T1 = value;
                PointCycleTime = _slc_TrjTime_T1 + SLC_TrjTime_T2 + SLC_TrjTime_T3;
            }
        }
        [Category("Inputs")]
        [DisplayName("TRAJ TIME T2 [ms]")]
        public UInt32 SLC_TrjTime_T2
        {
            get { return _slc_TrjTime_T2; }
            set
            {
                _slc_TrjTime_T2 = value;
                PointCycleTime = SLC_TrjTime_T1 + _slc_TrjTime_T2 + SLC_TrjTime_T3;
            }
        }
        [DisplayName("TRAJ TIME T3 [ms]")]
        [Category("Inputs")]
        public UInt32 SLC_TrjTime_T3
        {
            get { return _slc_TrjTime_T3; }
            set
            {
                _slc_TrjTime_T3 = value;
                PointCycleTime = SLC_TrjTime_T1 + SLC_TrjTime_T2 + _slc_TrjTime_T3;
            }
        }
        [DisplayName("TRAJ TRANSITION 1 [%]")]
        [Category("Inputs")]
        public UInt32 SLC_TrjTrans_1
        {
            get { return _slc_trjtrans_1; }
            set
            {
                if (value < 0 || value > 100) return;
                _slc_trjtrans_1 = value;
            }
        }
        [DisplayName("TRAJ TRANSITION 2 [%]")]
        [Category("Inputs")]
        public UInt32 SLC_TrjTrans_2
        {
            get { return _slc_trjtrans_2; }
            set
            {
                if (value < 0 || value > 100) return;
                _slc_trjtrans_2 = value;
            }
        }

        [Category("Inputs")]
        [DisplayName("TRAJ ROTATION INITIAL Ph")]
        public UInt32 SLC_TrjRotIni
        {
            get { return _slc_trjrotini; }
            set
            {
                if (value < 0 || value > 4) return;
                _slc_trjrotini= value;
            }
        }
        [DisplayName("TRAJ ROTATION FINAL Ph")]
        [Category("Inputs")]
        public UInt32 SLC_TrjRotFin
        {
            get { return _slc_trjrotfin; }
            set
            {
                if (value < 0 || value > 4) return;
                _slc_trjrotfin= value;
            }
        }
        /// <summary>
        /// Unlike the neighbouring integers, this value has no setter check, so any UInt32 is
        /// stored.
        /// </summary>
        [DisplayName("TRAJ DISTANCE 0 [mm]")]
        [Category("Inputs")]
        public UInt32 SLC_TrjDist_Z1 { get; set; }
        [Browsable(false)]
        [Category("Inputs")]
        [DisplayName("CCORDSYSTEM")]
        public MotionCommandTypeInCcordSystem SLC_CoordSystem { get; set; }

        [Category("Inputs")]
        [Browsable(false)]
        [DisplayName("CSID")]
        public UInt32 SLC_CSID
        {
            get { return _slc_csid; }
            set
            {
                if (value < 0 || value > NumOfConveyors) return;
                _slc_csid = value;
            }
        }
        [Browsable(false)]
        [Category("Inputs")]
        [DisplayName("TOOL ID")]
        public UInt32 SLC_TOOL_ID
        {
            get { return _slc_tool_id; }
            set
            {
                if (value < 0 || value > 15) return;
                _slc_tool_id = value;
            }
        }
        [Category("Inputs")]
        [DisplayName("BUFFERMODE")]
        public MotionCommandTypeInBufferMode SLC_BufferMode
        {
            get { return _slc_buffermode; }
            set
            {
                _slc_buffermode = value;
                AvailableTransitionsFilter();
                RaisePropertyChanged(() => SLC_BufferMode);
            }
        }
        [Category("Inputs")]
        [DisplayName("TRANSITION MODE")]
        public MotionCommandTypeInTransitionMode SLC_TransMode
        {
            get { return _slc_transmode; }
            set
            {
                _slc_transmode = value;

                AvailableTransitionsFilter();
                RaisePropertyChanged(() => SLC_TransMode);
            }
        }
        [DisplayName("TRANSITION PARAMETER [mm or ms]")]
        [Category("Inputs")]
        public double SLC_TransParam_0 { get; set; }

        /// <summary>
        /// Plain value, zero by default, with no check.
        /// </summary>
        [Category("Inputs")]
        [DisplayName("IN SYNC TIME [ms]")]
        public UInt32 SLC_InSyncTime { get; set; }
        #endregion
        #region Outputs
        //SyncLinearConveyor Outputs
        [Browsable(false)]
        [Category("Outputs")]
        public bool BUSY { get; set; }
        [Category("Outputs")]
        [Browsable(false)]
        public bool ERROR { get; set; }
        [Browsable(false)]
        [Category("Outputs")]
        public UInt16 ERROR_ID { get; set; }
        /// <summary>
        /// Hidden status values, including the sync flag, remaining time and phase, stored with no
        /// logic here.
        /// </summary>
        [Category("Outputs")]
        [Browsable(false)]
        public bool INSYNC { get; set; }
        [Category("Outputs")]
        [Browsable(false)]
        public UInt32 REMAIN_TIME { get; set; }
        [Category("Outputs")]
        [Browsable(false)]
        public UInt32 PHASE { get; set; }
        #endregion

        /// <summary>
        /// Uses the same reset-then-flag pattern as MoveTimeAbsolut's filter, but the flag depends
        /// only on the buffer/transition pair. _mcAborting and _mcBuffered need _mcTMNone, and the
        /// four blending modes need _mcTMStartRemainingTime. For example, _mcBlendingNext with
        /// _mcTMNone is flagged, while _mcBuffered with _mcTMNone is not. Buffer modes outside
        /// these six never set the flag.
        /// </summary>
        public void AvailableTransitionsFilter()
        {
            this.IsBadConfigurationTransitionFilter = false;

            if (_slc_buffermode == MotionCommandTypeInBufferMode._mcAborting && _slc_transmode != MotionCommandTypeInTransitionMode._mcTMNone)
            {
                //Its bad configuration
                this.IsBadConfigurationTransitionFilter = true;

            }
            if (_slc_buffermode == MotionCommandTypeInBufferMode._mcBuffered && _slc_transmode != MotionCommandTypeInTransitionMode._mcTMNone)
            {
                //Its bad configuration
                this.IsBadConfigurationTransitionFilter = true;

            }
            if (_slc_buffermode == MotionCommandTypeInBufferMode._mcBlendingLow && _slc_transmode != MotionCommandTypeInTransitionMode._mcTMStartRemainingTime)
            {
                //Its bad configuration
                this.IsBadConfigurationTransitionFilter = true;
            }
            if (_slc_buffermode == MotionCommandTypeInBufferMode._mcBlendingPrevious && _slc_transmode != MotionCommandTypeInTransitionMode._mcTMStartRemainingTime)
            {
                //Its bad configuration
                this.IsBadConfigurationTransitionFilter = true;

            }
            if (_slc_buffermode == MotionCommandTypeInBufferMode._mcBlendingNext && _slc_transmode != MotionCommandTypeInTransitionMode._mcTMStartRemainingTime)
            {
                //Its bad configuration
                this.IsBadConfigurationTransitionFilter = true;

            }
            if (_slc_buffermode == MotionCommandTypeInBufferMode._mcBlendingHigh && _slc_transmode != MotionCommandTypeInTransitionMode._mcTMStartRemainingTime)
            {
                //Its bad configuration
                this.IsBadConfigurationTransitionFilter = true;

            }

        }

    }
    /// <summary>
    /// Parameters for a sync-out point with a single trajectory time mirrored into PointCycleTime.
    /// It has no buffer or transition mode, so its own code never runs a transition filter or
    /// writes the inherited flag.
    /// </summary>
    [Serializable]
    public class SyncOut : PointXYZ
    {
        //SYNC OUT Inputs
        private UInt32 _so_TrjTime;

        public SyncOut()
        {
            SO_MaxVel = 0;
            SO_MaxAcc = 0;
            SO_StopType = MotionCommandTypeInSyncTopType._mcSyncStop;
            SO_TrjDistance = 0;
            SO_TrjTime = 0;

        }
        #region Inputs
        [DisplayName("MAX VELOCITY [mm/s]")]
        [Category("Inputs")]
        public double SO_MaxVel { get; set; }
        [Category("Inputs")]
        [DisplayName("MAX ACCELERATION [mm/s^2]")]
        public double SO_MaxAcc { get; set; }
        [DisplayName("SYNC STOP TYPE")]
        [Category("Inputs")]
        public MotionCommandTypeInSyncTopType SO_StopType { get; set; }
        [DisplayName("TRAJ DISTANCE [mm]")]
        [Category("Inputs")]
        public Double SO_TrjDistance { get; set; }
        [Category("Inputs")]
        [DisplayName("TRAJ TIME [ms]")]
        public UInt32 SO_TrjTime
        {
            get { return _so_TrjTime; }
            set
            {
                _so_TrjTime = value;
                PointCycleTime = SO_TrjTime;
            }
        }
        #endregion
        #region Outputs
        /// <summary>
        /// Hidden status outputs, stored without logic.
        /// </summary>
        [Category("Outputs")]
        [Browsable(false)]
        public bool Busy { get; set; }
        [Category("Outputs")]
        [Browsable(false)]
        public bool Error { get; set; }
        [Browsable(false)]
        [Category("Outputs")]
        public UInt16 ERROR_ID { get; set; }
        #endregion
    }
    #region OnOff
    /// <summary>
    /// Container for a computed Cartesian trajectory: summary timings plus the point list. The
    /// constructor creates the list empty, so callers can add to it without a null check unless the
    /// property is later replaced.
    /// </summary>
    [Serializable]
    public class DataCartesian_Ss
    {
        public DataCartesian_Ss()
        {
            CPUTaskTime = 0;
            NbrOfPoints = 0;
            RobotCycleTime = 0;
            ArrayDataCartesianSS = new System.Collections.ObjectModel.ObservableCollection<DataCartesianSsXYZRz>();
        }

        public double CPUTaskTime { get; set; }

        /// <summary>
        /// Stored separately from the list; nothing here keeps it equal to
        /// ArrayDataCartesianSS.Count.
        /// </summary>
        public double NbrOfPoints { get; set; }

        public double RobotCycleTime { get; set; }

        public System.Collections.ObjectModel.ObservableCollection<DataCartesianSsXYZRz> ArrayDataCartesianSS { get; set; }

    }
    /// <summary>
    /// One Cartesian trajectory sample. The constructor zeros the pose, and PointNbrLabel and
    /// TcpVelocity also start at the double default 0.
    /// </summary>
    [Serializable]
    public class DataCartesianSsXYZRz
    {
        public DataCartesianSsXYZRz()
        {
            CartesianPosX = 0;
            CartesianPosY = 0;
            CartesianPosZ = 0;
            CartesianPosRz = 0;
        }
        public double CartesianPosX { get; set; }

        public double CartesianPosY { get; set; }

        public double CartesianPosZ { get; set; }

        public double CartesianPosRz { get; set; }

        public double PointNbrLabel { get; set; }

        public double TcpVelocity { get; set; }
    }
    /// <summary>
    /// Joint-space counterpart of DataCartesian_Ss: the same timing fields, with a list of
    /// PointTheta123 samples created empty by the constructor.
    /// </summary>
    [Serializable]
    public class DataInverseCinematic_Ss
    {
        public DataInverseCinematic_Ss()
        {
            CPUTaskTime = 0;
            NbrOfPoints = 0;
            RobotCycleTime = 0;
            ArrayDataSS = new System.Collections.ObjectModel.ObservableCollection<PointTheta123>();
        }
        public double CPUTaskTime { get; set; }

        public double NbrOfPoints { get; set; }

        public double RobotCycleTime { get; set; }

        public System.Collections.ObjectModel.ObservableCollection<PointTheta123> ArrayDataSS { get; set; }


    }
    /// <summary>
    /// Three joint angles plus an Rz angle for one sample, all zero after construction.
    /// </summary>
    [Serializable]
    public class PointTheta123
    {
        public PointTheta123()
        {
            RobotTheta1 = 0;
            RobotTheta2 = 0;
            RobotTheta3 = 0;
            AngleRz = 0;

        }
        public double RobotTheta1 { get; set; }

        public double RobotTheta2 { get; set; }

        public double RobotTheta3 { get; set; }

        public double AngleRz { get; set; }

    }
    /// <summary>
    /// Plain 2D coordinate pair, zeroed by the constructor.
    /// </summary>
    [Serializable]
    public class PointXY
    {
        public PointXY()
        {
            X = 0;
            Y = 0;
        }
        public double X { get; set; }
        public double Y { get; set; }
    }
    /// <summary>
    /// Built only through its constructor, which maps Enable to Visibility and PosX/PosY to X/Y.
    /// </summary>
    public class PointView
    {
        public PointView(bool Enable, double PosX, double PosY)
        {
            this.Visibility = Enable;
            this.X = PosX;
            this.Y = PosY;
        }
        public bool Visibility { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
    }

    /// <summary>
    /// A line segment with start and end points in three coordinates, plus a visibility flag and an
    /// integer stroke thickness, all copied directly from the constructor arguments.
    /// </summary>
    public class LineDrawView2D
    {
        public LineDrawView2D(bool Enable, int strokeThickness, double StartX, double StartY, double StartZ,
             double EndX, double EndY, double EndZ)
        {
            this.Visibility = Enable;
            this.StrokeThickness = strokeThickness;
            this.Start_X = StartX;
            this.Start_Y = StartY;
            this.Start_Z = StartZ;
            this.End_X = EndX;
            this.End_Y = EndY;
            this.End_Z = EndZ;

        }
        public bool Visibility { get; set; }
        public int StrokeThickness { get; set; }
        public double Start_X { get; set; }
        public double Start_Y { get; set; }
        public double Start_Z { get; set; }
        public double End_X { get; set; }
        public double End_Y { get; set; }
        public double End_Z { get; set; }

    }
    /// <summary>
    /// Holds three arm values given at construction; the properties stay writable afterwards.
    /// </summary>
    public class RobotCrack
    {
        public RobotCrack(double Arm_0, double Arm_1, double Arm_2)
        {
            Arm0 = Arm_0;
            Arm1 = Arm_1;
            Arm2 = Arm_2;
        }
        public double Arm0 { set; get; }
        public double Arm1 { set; get; }
        public double Arm2 { set; get; }
    }
    #endregion
    /// <summary>
    /// Pairs a real-world position with a smaller display position derived from it by division.
    /// </summary>
    public class doubleDraw
    {
        private double _pos3D;

        private double _posReal;
        public doubleDraw()
        {
            Pos3D = 0;
            PosReal = 0;
        }
        /// <summary>
        /// Public divisor for Pos3D, 5 by default. Setting it to 0 makes Pos3D infinite, or NaN
        /// when PosReal is also 0, as double division gives.
        /// </summary>
        public double Scale3D = 5;
        /// <summary>
        /// The getter recomputes from PosReal on every read; for example, PosReal 50 with Scale3D 5
        /// yields 10. A value assigned through the setter is therefore overwritten on the next read
        /// and never reaches PosReal.
        /// </summary>
        public double Pos3D
        {

            get
            {
                _pos3D = PosReal / Scale3D;
                return _pos3D;
            }

            set
            {
                _pos3D = value;
            }
        }
        public double PosReal
        {
            get
            {
                return _posReal;
            }

            set
            {
                _posReal = value;
            }
        }

    }

}
