using System;
using System.Security.Permissions;

using NationalInstruments.DAQmx.Internal;

using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.DAQmx
{
    /// <summary>
    /// Groups a task's trigger settings. All seven trigger objects are created once in the
    /// constructor and share the owner task, so each getter returns the same instance for the life
    /// of this object.
    /// </summary>
    public class Triggers : MarshalByRefObject
    {


        #region Private Variables
        private StartTrigger m_pStartTrigger;
        private ReferenceTrigger m_pReferenceTrigger;
        private PauseTrigger m_pPauseTrigger;
        private AdvanceTrigger m_pAdvanceTrigger;
        private ArmStartTrigger m_pArmStartTrigger;
        private WatchdogExpirationTrigger m_pWatchdogExpirationTrigger;
        private HandshakeTrigger m_pHandshakeTrigger;
        internal Task m_owner;
        #endregion

        #region Private Methods
        /// <summary>
        /// Every child gets the same owner. This must run after m_owner is assigned, or the
        /// children would capture null.
        /// </summary>
        private void InitializeSubobjects()
        {
            m_pStartTrigger = new StartTrigger(m_owner);
            m_pReferenceTrigger = new ReferenceTrigger(m_owner);
            m_pPauseTrigger = new PauseTrigger(m_owner);
            m_pAdvanceTrigger = new AdvanceTrigger(m_owner);
            m_pArmStartTrigger = new ArmStartTrigger(m_owner);
            m_pWatchdogExpirationTrigger = new WatchdogExpirationTrigger(m_owner);
            m_pHandshakeTrigger = new HandshakeTrigger(m_owner);
        }
        #endregion

        #region Children Accessors
        /// <summary>
        /// Returns the settings related to a Start Trigger, used to begin a task after
        /// a specified condition occurs.  Used with another task's Reference Trigger
        /// as part of a Master-Slave Task Synchronization pair.
        /// </summary>
        /// <remarks>
        /// StartTrigger Properties:
        ///     Trigger Source
        ///     Trigger Edge (Rising , Falling)
        ///     Specify Number of Pre-Trigger Samples?
        ///         If Yes:  Samples
        ///     Retriggerable
        ///     Trigger When (Above High Level, Below Low Level, Entering Window, Leaving Window)
        ///         Level
        ///         Window Top
        ///         Window Bottom
        ///     Type
        ///     Analog Edge
        ///         Source
        ///         Slope
        ///             Trigger Edge
        ///                (if available based on device features)
        ///         Coupling
        ///         Immediate Level or Primary Window
        ///             Level
        ///                Windown Top
        ///                Window Bottom
        ///             Window Condition
        ///     Analog Window
        ///         Source
        ///         Slope
        ///             Trigger Edge
        ///                (if available based on device features)
        ///         Coupling
        ///         Immediate Level or Primary Window
        ///             Level
        ///                Window Top
        ///                Window Bottom
        ///             Window Condition
        ///     Digital Edge
        ///         Source
        ///         Edge
        ///     Digital Pattern
        ///         Source
        ///         Pattern
        ///         Matches
        /// </remarks>
        public StartTrigger StartTrigger
        {
            get { return m_pStartTrigger; }
        }

        /// <summary>
        /// Returns the settings related to a Reference Trigger, used to stop the acquisition
        /// after a specified condition. Used with another task's Start Trigger as part of
        /// a Master-Slave Task Synchronization pair.
        /// </summary>
        /// <remarks>
        /// ReferenceTrigger Properties:
        ///     Trigger Source
        ///     Trigger Edge (Rising , Falling)
        ///     Specify Number of Pre-Trigger Samples?
        ///         If Yes:  Samples
        ///     Final Desired Sample?
        ///     Ref Samples
        ///     Retriggerable
        ///     Trigger When (Above High Level, Below Low Level, Entering Window, Leaving Window)
        ///         Level
        ///         Window Top
        ///         Window Bottom
        ///     Type
        ///     Analog Edge
        ///         Source
        ///         Slope
        ///             Trigger Edge
        ///                (if available based on device features)
        ///         Coupling
        ///         Immediate Level or Primary Window
        ///             Level
        ///                Windown Top
        ///                Window Bottom
        ///             Window Condition
        ///     Analog Window
        ///         Source
        ///         Slope
        ///             Trigger Edge
        ///                (if available based on device features)
        ///         Coupling
        ///         Immediate Level or Primary Window
        ///             Level
        ///                Window Top
        ///                Window Bottom
        ///             Window Condition
        ///     Digital Edge
        ///         Source
        ///         Edge
        ///     Digital Pattern
        ///         Source
        ///         Pattern
        ///         Matches
        /// </remarks>
        public ReferenceTrigger ReferenceTrigger
        {
            get { return m_pReferenceTrigger; }
        }

        /// <summary>
        /// Returns the settings related to a Pause Trigger, used to pause and resume
        /// a task during data aquisition.
        /// </summary>
        /// <remarks>
        /// PauseTrigger Properties:
        ///     Trigger While
        ///         Specify Resume Source for Trigger While Source (Off)?
        ///             Specify Level as "Enabled" for Trigger While Source (Resume Trigger)?
        ///                 If Yes:  Synchronization Type and Resume Comparison (On Next Sample, At Device Data Rate)
        ///             Specify Conditions as Available for Trigger While Source (Resume Trigger)?
        ///                 If Yes:
        ///                     Trigger While Polarity (Active High, Active Low)
        ///                     Trigger While Source
        ///                     Specify Additional Resume Conditions, Opposite Sync Type, and Resume Comparison:
        ///                          Trigger Edge
        ///                          Specify Number of Pre-Trigger Samples?
        ///                             If Yes:  Samples
        ///                          Retriggerable
        ///                          Trigger When (Above High Level, Below Low Level, Entering Window, Leaving Window)
        ///                             Level
        ///                             Window Top
        ///                             Window Bottom
        ///                          Type
        ///                          Analog Level
        ///                             Source
        ///                             Slope
        ///                                 Trigger Edge
        ///                                    (if available based on device features)
        ///                             Coupling
        ///                             Immediate Level or Primary Window
        ///                                 Level
        ///                                    Windown Top
        ///                                    Window Bottom
        ///                                 Window Condition
        ///                          Analog Window
        ///                             Source
        ///                             Slope
        ///                                 Trigger Edge
        ///                                    (if available based on device features)
        ///                             Coupling
        ///                             Immediate Level or Primary Window
        ///                                 Level
        ///                                    Window Top
        ///                                    Window Bottom
        ///                                 Window Condition
        ///                          Digital Level
        ///                          Source
        ///                             Pattern
        ///                             Matches
        ///         If No:
        ///         Trigger While Polarity (Active High, Active Low)
        ///         Trigger While Source
        /// </remarks>
        public PauseTrigger PauseTrigger
        {
            get { return m_pPauseTrigger; }
        }

        /// <summary>
        /// Returns the settings related to an Advance Trigger, used to configure multiple functions of a multifunction
        /// device for data acquisition, so that one Session can repeatedly reinitiate itself for short
        /// periods of time.
        /// </summary>
        /// <remarks>
        /// AdvanceTrigger Properties:
        ///     Trigger On (Start of Count), (End of Count)
        ///         Specify Source for Trigger On?
        ///             If Yes:  Advance Source
        ///                For Advance Source Options:
        ///                   Edge Options: Active Edge, Analog Chan
        ///                   Pattern Options: Trigger When (Matches, Does Not Match), Analog Chan
        ///             If No:
        ///                Counter Advance Out Terminal
        ///    Trigger On Multi-Function Device
        ///        Specify Source for Trigger On?
        ///            If Yes:  Advance Source
        ///                For Advance Source Options:
        ///                   Edge Options: Active Edge
        ///                   Pattern Options: Trigger When (Matches, Does Not Match)
        ///            If No:
        ///                Counter Advance Out Terminal
        /// </remarks>
        public AdvanceTrigger AdvanceTrigger
        {
            get { return m_pAdvanceTrigger; }
        }

        /// <summary>
        /// Returns the settings related to an Arm Start Trigger, which defers a task's Start Trigger, so that
        /// a different task's Start Trigger may initiate the task's start actions.
        /// </summary>
        /// <remarks>
        /// ArmStartTrigger Properties:
        ///     Specify Trigger Source (Onboard Signal, IO Signal)
        ///         If Onboard Signal:
        ///             Destination Task (List of Session Handles)
        ///             Trigger On (Start or Stop button)
        ///         If IO Signal:
        ///             Trigger Edge (Rising, Falling)
        ///             Retriggerable
        /// </remarks>
        public ArmStartTrigger ArmStartTrigger
        {
            get { return m_pArmStartTrigger; }
        }

        /// <summary>
        /// Returns the settings related to a Watchdog Expiration Trigger, which allows a program outside
        /// of LabVIEW to use a Watchdog Expiration Condition as a Trigger and initiate a task without
        /// a user using the Start or Stop buttons.
        /// </summary>
        /// <remarks>
        /// WatchdogExpirationTrigger Properties:
        ///     Task Trigger On (Watchdog or Abort)
        /// </remarks>
        public WatchdogExpirationTrigger WatchdogExpirationTrigger
        {
            get { return m_pWatchdogExpirationTrigger; }
        }

        /// <summary>
        /// Returns the settings related to a Handshake Trigger, which allows two tasks to
        /// synchronize their operations with two signals.
        /// </summary>
        /// <remarks>
        /// HandshakeTrigger Properties:
        ///     Trigger Input Terminal
        ///     Requirement to Run
        /// </remarks>
        public HandshakeTrigger HandshakeTrigger
        {
            get { return m_pHandshakeTrigger; }
        }
        #endregion

        #region Constructors
        internal Triggers(
            Task par
        )
        {
            // The owner is assigned before InitializeSubobjects so each trigger is built with the
            // task.
            m_owner = par;
            InitializeSubobjects();
        }
        #endregion

        public override string ToString()
        {
            return this.GetType().Name;
        }

        #region Class Properties
        /// <summary>
        /// Is used to receive and deliver multiple triggers using I/O connected
        /// to one or more DAQ devices.
        /// </summary>
        /// <remarks>
        /// This property specifies that one, or more, Trigger Instance is to be applied to
        /// more than one DAQmx Device that is managed by a DAQmx Task.The Trigger
        /// Instance is "broadcast" using the PFI lines of a multi-function DAQ device
        /// to any compatible DAQ device specified as receiving that Trigger Instance. This
        /// is required when measurement operations spans across a multi-chassis application in
        /// which a multi-function DAQ device in one chassis can broadcast a Trigger Instance to
        /// other DAQ devices in another chassis.<br/>
        /// <br/>
        /// For example:
        /// A recent M-Series multi-function DAQ device can be used as a Trigger
        /// source to broadcast one of its Trigger Instances through its PFI terminals
        /// to distribute that Trigger Instance to all compatible DAQ devices specified as
        /// receiving that trigger instance.<br/>
        /// <br/>
        /// Triggers
        ///    1...N level
        ///    Requirement to Run parameter
        ///
        ///    Start
        ///       1 Start Trigger
        ///    Reference
        ///       1 Reference Trigger
        ///    Pause
        ///          1 Pause Trigger used to close an open valve
        ///    Advance
        ///          1 Attenuation Advance Trigger on Channel 1
        ///          1 Attenuation Advance Trigger on Channel 2
        ///    Watchdog Expiration
        ///       1 Watchdog Expiration Trigger
        /// </remarks>
        /// <seealso cref="NationalInstruments.DAQmx.TriggerSynchronizationType"/>
        public TriggerSynchronizationType SynchronizationType
        {
            get
            {
                // Reading requires a verified task, but there is no disposal check here, unlike
                // the watchdog members.
                m_owner.ThrowIfNotVerified();
                // The native sync type is cast to the public enum, so the two enums must keep
                // matching numeric values.
                SyncType temp = (SyncType)0;
                m_owner.m_pTask.GetTriggerSyncType(out temp);

                return (TriggerSynchronizationType)temp;
            }
            set
            {
                // The setter checks neither verification nor disposal, and casts the public enum
                // to the native type with no range check.
                m_owner.m_pTask.SetTriggerSyncType((SyncType)value);
            }
        }
        #endregion
    }
}
