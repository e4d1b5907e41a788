using NationalInstruments.ModularInstruments.DrateMex.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.ModularInstruments.DrateMex
{
    /// <summary>
    /// Represents a series of methods and properties that configure,
    /// monitor, and control script triggering for the specified NI-FGEN session.
    /// </summary>
    public sealed class FgenScriptTrigger : FgenSubObject
    {
        /// <summary>
        /// The trigger sub-objects are created once and shared for the life of this object.
        /// </summary>
        private readonly FgenDigitalEdgeScriptTrigger _digitalEdgeScriptTrigger;
        private readonly FgenDigitalLevelScriptTrigger _digitalLevelScriptTrigger;
        private readonly FgenSoftwareEdgeScriptTrigger _softwareEdgeScriptTrigger;
        
        /// <summary>
        /// All three sub-objects use the same session as this object.
        /// </summary>
        internal FgenScriptTrigger(DrateMex session)
            : base(session)
        {
            _digitalEdgeScriptTrigger = new FgenDigitalEdgeScriptTrigger(session);
            _digitalLevelScriptTrigger = new FgenDigitalLevelScriptTrigger(session);
            _softwareEdgeScriptTrigger = new FgenSoftwareEdgeScriptTrigger(session);
        }
        
        /// <summary>
        /// Configures the digital edge script trigger.
        /// </summary>
        public FgenDigitalEdgeScriptTrigger DigitalEdge
        {
            get
            {
                // The disposal check runs before the cached instance is returned.
                Session.ThrowIfDisposed();
                return _digitalEdgeScriptTrigger;
            }
        }
        
        /// <summary>
        /// Configures the digital level script trigger.
        /// </summary>
        public FgenDigitalLevelScriptTrigger DigitalLevel
        {
            get
            {
                // The disposal check runs before the cached instance is returned.
                Session.ThrowIfDisposed();
                return _digitalLevelScriptTrigger;
            }
        }
        
        /// <summary>
        /// Configures the software edge script trigger.
        /// </summary>
        public FgenSoftwareEdgeScriptTrigger SoftwareEdge
        {
            get
            {
                // The disposal check runs before the cached instance is returned.
                Session.ThrowIfDisposed();
                return _softwareEdgeScriptTrigger;
            }
        }
        
        ///<summary>
        /// Gets the terminal where the script trigger is exported.
        ///</summary>
        ///<value>
        ///Supported values are RTSIn, PXI_STARX and PXI_TRIGY.
        /// RTSIn - Specifies that the trigger signal is exported to the RTSI line specified by n.
        /// PXI_STARX - Specifies that the trigger signal is exported to the the star trigger line.
        /// PXI_TRIGY - Specifies that the trigger signal is exported to the PXI trigger line specified by y.
        ///Refer to device-specific help for additional values supported for this attribute.
        ///</value>
        ///<exception cref="IviDriverRuntime.IviDriverInducedException">
        ///     Thrown when operation with instrument driver fails.
        ///</exception>
        /// <seealso cref="FgenScriptTrigger.SetOutputTerminal(string,string)" />
        public string GetOutputTerminal(string triggerId)
        {
            using (Session.Utility.Lock())
            {
                // The trigger id is used as the repeated-capability name where other methods use a
                // channel name.
                return Session.Impl.GetAttributeString(triggerId, FgenPropertyId.ExportedScriptTriggerOutputTerminal);
            }
        }
        
        ///<summary>
        /// Sets the terminal where the script trigger is exported.
        ///</summary>
        ///<value>
        ///Supported values are RTSIn, PXI_STARX and PXI_TRIGY.
        /// RTSIn - Specifies that the trigger signal is exported to the RTSI line specified by n.
        /// PXI_STARX - Specifies that the trigger signal is exported to the the star trigger line.
        /// PXI_TRIGY - Specifies that the trigger signal is exported to the PXI trigger line specified by y.
        ///Refer to device-specific help for additional values supported for this attribute.
        ///</value>
        ///<exception cref="IviDriverRuntime.IviDriverInducedException">
        ///     Thrown when operation with instrument driver fails.
        ///</exception>
        /// <seealso cref="FgenScriptTrigger.GetOutputTerminal(string)" />
        public void SetOutputTerminal(string triggerId, string outputTerminal)
        {
            using (Session.Utility.Lock())
            {
                // The terminal string is passed unchecked.
                Session.Impl.SetAttributeString(triggerId, FgenPropertyId.ExportedScriptTriggerOutputTerminal, outputTerminal);
            }
        }
        
        ///<summary>
        /// Gets the type of trigger to use for a particular script trigger.
        ///</summary>
        ///<value>
        ///Supported values are TriggerType.None, TriggerType.DigitalEdge, TriggerType.DigitalLevel and TriggerType.Software
        /// TriggerType.None- The function generator does not wait for a trigger to proceed with script execution.
        /// TriggerType.DigitalEdge- When the device receives the wait command, the edge corresponding to the value of the DigitalEdge source and edge settings sets a hold on script execution until the device detects the proper edge on the trigger line.
        /// TriggerType.DigitalLevel- When the device receives the wait command, the device halts the script until the device detects the state specified in the DigitalLevel active level setting on the trigger line.
        /// TriggerType.Software - When the device receives the wait command, the device waits until the trigger receives a software command to proceed with script generation.
        ///Refer to device-specific help for additional values supported for this attribute.
        ///</value>
        ///<exception cref="IviDriverRuntime.IviDriverInducedException">
        ///     Thrown when operation with instrument driver fails.
        ///</exception>
        public TriggerType GetTriggerType(string triggerId)
        {
            using (Session.Utility.Lock())
            {
                // The int from the driver is cast to TriggerType without validation.
                return (TriggerType)Session.Impl.GetAttributeInt32(triggerId, FgenPropertyId.ScriptTriggerType);
            }
        }
        
        ///<summary>
        /// Sets the type of trigger to use for a particular script trigger.
        ///</summary>
        ///<value>
        ///Supported values are TriggerType.None, TriggerType.DigitalEdge, TriggerType.DigitalLevel and TriggerType.Software
        /// TriggerType.None- The function generator does not wait for a trigger to proceed with script execution.
        /// TriggerType.DigitalEdge- When the device receives the wait command, the edge corresponding to the value of the DigitalEdge source and edge settings sets a hold on script execution until the device detects the proper edge on the trigger line.
        /// TriggerType.DigitalLevel- When the device receives the wait command, the device halts the script until the device detects the state specified in the DigitalLevel active level setting on the trigger line.
        /// TriggerType.Software - When the device receives the wait command, the device waits until the trigger receives a software command to proceed with script generation.
        ///Refer to device-specific help for additional values supported for this attribute.
        ///</value>
        ///<exception cref="IviDriverRuntime.IviDriverInducedException">
        ///     Thrown when operation with instrument driver fails.
        ///</exception>
        public void SetTriggerType(string triggerId, TriggerType triggerType)
        {
            using (Session.Utility.Lock())
            {
                // The enum's int value reaches the driver, so TriggerType numbering must match the
                // driver.
                Session.Impl.SetAttributeInt32(triggerId, FgenPropertyId.ScriptTriggerType, (int)triggerType);
            }
        }
        
        /// <summary>
        /// Removes the selected script trigger.
        /// </summary>
        public void Disable(string triggerId)
        {
            using (Session.Utility.Lock())
            {
                // The trigger id is passed through unchecked.
                Session.Impl.DisableScriptTrigger(triggerId);
            }
        }
    }
    
    ///<Summary>Represents a series of methods that configure and send the software edge
    ///script trigger for the specified NI-FGEN session.</Summary>
    public sealed class FgenSoftwareEdgeScriptTrigger : FgenSubObject
    {
        /// <summary>
        /// This object is stateless and shares the session lock with all other sub-objects.
        /// </summary>
        internal FgenSoftwareEdgeScriptTrigger(DrateMex session)
            : base(session)
        {
        }
        
        ///<summary>
        /// Configures the software edge trigger you specify in the triggerId.
        ///</summary>
        ///<param name="triggerId">
        /// The script trigger to configure.
        ///</param>
        ///<exception cref="System.ArgumentNullException">
        ///     Thrown when one or more required arguments are null.
        ///</exception>
        public void Configure(string triggerId)
        {
            using (Session.Utility.Lock())
            {
                // This configures only the given trigger id.
                Session.Impl.ConfigureSoftwareEdgeScriptTrigger(triggerId);
            }
        }
        
        ///<summary>
        /// Sends a software trigger to the device.
        /// To determine the script trigger type, use the <see cref="FgenScriptTrigger.GetTriggerType(string)" />.
        ///</summary>
        ///<exception cref="IviDriverRuntime.IviDriverInducedException">
        ///     Thrown when operation with instrument driver fails.
        ///</exception> 
        /// <seealso cref="FgenScriptTrigger.GetTriggerType(string)" />
        public void Send(string triggerId)
        {
            using (Session.Utility.Lock())
            {
                // The fixed first argument selects the script-trigger kind, and triggerId picks
                // which script trigger fires. Changing the constant sends a different trigger
                // kind.
                Session.Impl.SendSoftwareEdgeTrigger(103, triggerId);
            }
        }
    }
    
    ///<Summary>Represents a series of methods that configure and send the software edge
    ///start trigger for the specified NI-FGEN session.</Summary>
    public sealed class FgenSoftwareEdgeStartTrigger : FgenSubObject
    {
        /// <summary>
        /// This object is stateless. The start trigger takes no id.
        /// </summary>
        internal FgenSoftwareEdgeStartTrigger(DrateMex session)
            : base(session)
        {
        }

        ///<summary>
        /// Configures the instrument to initiate waveform generation when the instrument receives a software trigger.
        ///</summary>
        ///<exception cref="IviDriverRuntime.IviDriverInducedException">
        ///     Thrown when operation with instrument driver fails.
        ///</exception> 
        public void Configure()
        {
            using (Session.Utility.Lock())
            {
                // This must run before Send for the software start trigger to take effect. Nothing
                // here enforces that order.
                Session.Impl.ConfigureSoftwareEdgeStartTrigger();
            }
        }
        
        ///<Summary>Sends a software start trigger to the device.</Summary>
        ///<exception cref="IviDriverRuntime.IviDriverInducedException">
        ///     Thrown when operation with instrument driver fails.
        ///</exception> 
        public void Send()
        {
            using (Session.Utility.Lock())
            {
                // This uses a different fixed kind value from the script trigger and an empty id,
                // because the start trigger has no repeated-capability name.
                Session.Impl.SendSoftwareEdgeTrigger(1004, string.Empty);
            }
        }
    }
}
