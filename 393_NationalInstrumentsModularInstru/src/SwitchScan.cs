namespace NationalInstruments.ModularInstruments.GaldaLor
{
    using System.Security;
    using System.Threading;
    using NationalInstruments.ModularInstruments.GaldaLor.Internal;
    
    /// <summary>Represents the GALDALOR&#160;scan object.</summary>
    public sealed class SwitchScan : SwitchSubObject, Ivi.Swtch.IIviSwtchScan
    {
        #region Construction
        /// <summary>
        /// Every public member below runs its driver call inside Session.Utility.Lock(), and the
        /// using block releases the lock. Calls from different threads on one session therefore run
        /// one at a time. Only the internal constructor exists, so instances come from the owning
        /// session.
        /// </summary>
        internal SwitchScan(GaldaLor session) : base(session) { }
        #endregion Construction
        #region Methods
        /// <summary>Configures the scan list. If a scan is in progress, this method aborts the scan before configuring the list.</summary>
        /// <param name="scanList">Specifies the scan list. Refer to the Scan List Syntax section in the <see href = "galdalor.chm::/NI_SWITCH_Concepts.html" target = "_blank">GALDALOR Help</see> for syntax.</param> 
        /// <param name="scanMode">Specifies if the switch module waits for a trigger before making each internal connection in the scan list or between each entry (including breaks) in the scan list.</param> 
        public void ConfigureList(string scanList, SwitchScanMode scanMode)
        {
            using (Session.Utility.Lock())
            {
                // The scan mode goes to the driver as its integer value, so SwitchScanMode members
                // must carry the driver's codes. The list string is passed on unchecked.
                Session.Impl.ConfigureScanList(scanList, (int)scanMode);
            }
        }

        /// <summary>Configures the scan trigger, scan advanced output, and scan delay.</summary>
        /// <param name="scanDelay">Specifies the amount of time to wait after triggering before changing channel connections.</param> 
        /// <param name="triggerInput">Specifies the scan trigger source. If the module does not have trigger inputs, use Immediate.</param> 
        /// <param name="advancedOutput">Specifies the destination of the advanced output.</param> 
        public void ConfigureTrigger(PrecisionTimeSpan scanDelay, string triggerInput, string advancedOutput)
        {            
            // Both strings are checked for null and then for empty before the lock is taken. A bad
            // argument fails without waiting on another thread that holds the session.
            SwitchParameterCheck.ValidateNotNull<string>(triggerInput, "triggerInput");
            SwitchParameterCheck.ValidateNotEmpty(triggerInput, "triggerInput");
            SwitchParameterCheck.ValidateNotNull<string>(advancedOutput, "advancedOutput");
            SwitchParameterCheck.ValidateNotEmpty(advancedOutput, "advancedOutput");
            using (Session.Utility.Lock())
            {
                // The delay is sent as a double count of seconds, so 0.5 s becomes 0.5. The two
                // names are turned into the driver's integer codes by their mapping classes.
                Session.Impl.ConfigureScanTrigger(scanDelay.TotalSeconds, 
                    SwitchScanTriggerInputMapping.GetTriggerInputIntValueFromStringKey(triggerInput),
                    SwitchScanAdvancedOutputMapping.GetAdvancedOutputIntValueFromStringKey(advancedOutput));
            }
        }

        /// <summary>Configures routing triggers on the switch device.</summary>
        /// <param name="triggerInputConnector">The connector that receives the trigger for the switch device.</param> 
        /// <param name="triggerInputBusLine">The switch device bus line that receives the trigger from the connector.</param>         
        /// <param name="invert">Specifies if the trigger is inverted.</param> 
        public void RouteTriggerInput(string triggerInputConnector, string triggerInputBusLine, bool invert)
        {
            // Same checks as ConfigureTrigger, done outside the lock for the same reason.
            SwitchParameterCheck.ValidateNotNull<string>(triggerInputConnector, "triggerInputConnector");
            SwitchParameterCheck.ValidateNotEmpty(triggerInputConnector, "triggerInputConnector");
            SwitchParameterCheck.ValidateNotNull<string>(triggerInputBusLine, "triggerInputBusLine");
            SwitchParameterCheck.ValidateNotEmpty(triggerInputBusLine, "triggerInputBusLine");
            using (Session.Utility.Lock())
            {
                // Connector and bus line are translated by separate mapping classes. The invert
                // flag is passed through unchanged.
                Session.Impl.RouteTriggerInput(
                    SwitchScanTriggerInputConnectorMapping.GetTriggerInputConnectorIntValueFromStringKey(triggerInputConnector),
                    SwitchScanTriggerInputBusLineMapping.GetTriggerInputBusLineIntValueFromStringKey(triggerInputBusLine),
                    invert);
            }
        }

        /// <summary>Configures routing advanced outputs on the switch device.</summary>
        /// <param name="scanAdvancedOutputConnector">Specifies the destination of the advanced output.</param> 
        /// <param name="scanAdvancedOutputBusLine">The switch device bus line that transmits the scan advanced output to the connector.</param>           
        /// <param name="invert">Specifies if the advanced output is inverted.</param> 
        public void RouteScanAdvancedOutput(string scanAdvancedOutputConnector, string scanAdvancedOutputBusLine, bool invert)
        {
            // Same validation pattern as RouteTriggerInput, applied to the advanced output names.
            SwitchParameterCheck.ValidateNotNull<string>(scanAdvancedOutputConnector, "scanAdvancedOutputConnector");
            SwitchParameterCheck.ValidateNotEmpty(scanAdvancedOutputConnector, "scanAdvancedOutputConnector");
            SwitchParameterCheck.ValidateNotNull<string>(scanAdvancedOutputBusLine, "scanAdvancedOutputBusLine");
            SwitchParameterCheck.ValidateNotEmpty(scanAdvancedOutputBusLine, "scanAdvancedOutputBusLine");
            using (Session.Utility.Lock())
            {
                Session.Impl.RouteScanAdvancedOutput(
                    SwitchScanAdvancedOutputConnectorMapping.GetAdvancedOutputConnectorIntValueFromStringKey(scanAdvancedOutputConnector),
                    SwitchScanAdvancedOutputBusLineMapping.GetAdvancedOutputBusLineIntValueFromStringKey(scanAdvancedOutputBusLine),
                    invert);
            }
        }

        /// <summary>Scans the scan list.</summary>
        /// <param name="scanList">Specifies the scan list. Refer to the Scan List Syntax section in the <see href = "galdalor.chm::/NI_SWITCH_Concepts.html" target = "_blank">GALDALOR Help</see> for syntax.</param> 
        /// <param name="initiation">Specifies the scan initiation.</param> 
        public void Scan(string scanList, SwitchScanInitiation initiation)
        {
            using (Session.Utility.Lock())
            {
                // Initiation is narrowed to short here, while scan mode elsewhere goes as int, so
                // SwitchScanInitiation values must fit in a short.
                Session.Impl.Scan(scanList, (short)initiation);
            }
        }

        /// <summary>Terminates the scan in progress.</summary>        
        public void Abort()
        {            
            using(Session.Utility.Lock())
            {
                // Abort takes the same session lock. If another thread is inside a locked call
                // such as WaitForScanComplete, Abort waits until that call returns.
                Session.Impl.AbortScan();
            }
        }

        /// <summary>Start scanning the scan list.</summary>        
        public void Initiate()
        {            
            using(Session.Utility.Lock())
            {
                Session.Impl.InitiateScan();
            }
        }

        /// <summary>Sends a software trigger to the module that is waiting for a trigger within a scan.</summary>        
        public void SendSoftwareTrigger()
        {            
            using(Session.Utility.Lock())
            {
                Session.Impl.SendSoftwareTrigger();
            }
        }

        /// <summary>Waits for the scan to complete. If the scan does not complete within the time you specify, this method aborts the scan.</summary>
        /// <param name="maximumTime">Specifies the maximum amount of time to wait. Specifying -1 waits indefinitely. </param> 
        public void WaitForScanComplete(PrecisionTimeSpan maximumTime)
        {
            using (Session.Utility.Lock())
            {
                // The timeout is passed as whole seconds, and the cast truncates toward zero. For
                // example, 2.9 s becomes 2 and anything under 1 s becomes 0, while -1 s stays -1.
                Session.Impl.WaitForScanComplete((int)maximumTime.TotalSeconds);
            }
        }

        /// <summary>Commits the pending configuration changes to the device.</summary>
        public void Commit()
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.Commit();
            }
        }
        #endregion Methods

        #region Properties
        /// <summary>Gets and sets the scan list.</summary>
        [SwitchCAttributeIdentity(1250020)]
        public string List
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // List reads and writes the scan list property directly, with no validation.
                    // Unlike ConfigureList, it leaves the scan mode untouched.
                    return Session.Properties.GetString(SwitchPropertyId.ScanList);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetString(SwitchPropertyId.ScanList, value);
                }
            }
        }

        /// <summary>Gets and sets the scan mode.</summary>
        [SwitchCAttributeIdentity(1250021)]
        public SwitchScanMode Mode
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // Casting an int to an enum never throws. A code with no matching
                    // SwitchScanMode member comes back as an unnamed enum value.
                    return (SwitchScanMode)Session.Properties.GetInt(SwitchPropertyId.ScanMode);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetInt(SwitchPropertyId.ScanMode, (int)value);
                }
            }
        }

        /// <summary>Gets and sets a value that allows the switch to scan the scan list repeatedly.</summary>
        [SwitchCAttributeIdentity(1250026)]
        public bool Continuous
        {
            get
            {
                using(Session.Utility.Lock())
                {
                    return Session.Properties.GetBool(SwitchPropertyId.ContinuousScan);
                }
            }
            set
            {
                using(Session.Utility.Lock())
                {
                    Session.Properties.SetBool(SwitchPropertyId.ContinuousScan, value);
                }
            }
        }

        /// <summary>Gets and sets the source of the scan trigger on the switch module.</summary>
        [SwitchCAttributeIdentity(1250022)]
        public string TriggerInput
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The driver stores an integer code, and the mapping turns it back into the
                    // same kind of name the setter accepts.
                    int intTriggerInput = Session.Properties.GetInt(SwitchPropertyId.TriggerInput);
                    return SwitchScanTriggerInputMapping.GetTriggerInputStringValueFromIntKey(intTriggerInput);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // Only emptiness is checked here, and the check runs inside the lock, unlike
                    // ConfigureTrigger.
                    SwitchParameterCheck.ValidateNotEmpty(value, "value");
                    int intTriggerInput = SwitchScanTriggerInputMapping.GetTriggerInputIntValueFromStringKey(value);
                    Session.Properties.SetInt(SwitchPropertyId.TriggerInput, intTriggerInput);
                }
            }
        }

        /// <summary>Gets and sets the destination of the advanced output of the switch module.</summary>
        [SwitchCAttributeIdentity(1250023)]
        public string AdvancedOutput
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    int intScanAdvancedOutput = Session.Properties.GetInt(SwitchPropertyId.AdvancedOutput);
                    return SwitchScanAdvancedOutputMapping.GetAdvancedOutputStringValueFromIntKey(intScanAdvancedOutput);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // Same check-then-map order as TriggerInput, using the advanced output
                    // mapping.
                    SwitchParameterCheck.ValidateNotEmpty(value, "value");
                    int intScanAdvancedOutput = SwitchScanAdvancedOutputMapping.GetAdvancedOutputIntValueFromStringKey(value);
                    Session.Properties.SetInt(SwitchPropertyId.AdvancedOutput, intScanAdvancedOutput);
                }
            }
        }

        /// <summary>Gets a value indicating whether the switch module is currently scanning.</summary>
        [SwitchCAttributeIdentity(1250024)]
        public bool IsScanning
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The value reflects the moment of the read and can change as soon as the lock
                    // is released.
                    return Session.Properties.GetBool(SwitchPropertyId.IsScanning);
                }
            }
        }

        /// <summary>Gets and sets the amount of time to wait after triggering before changing channel connections.</summary>
        [SwitchCAttributeIdentity(1250025)]
        public PrecisionTimeSpan Delay
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The delay is stored as double seconds. The getter wraps that number, and the
                    // setter sends TotalSeconds, so 1.5 s round-trips as 1.5.
                    return new PrecisionTimeSpan(Session.Properties.GetDouble(SwitchPropertyId.ScanDelay));
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetDouble(SwitchPropertyId.ScanDelay, value.TotalSeconds);
                }
            }
        }

        /// <summary>Gets a value indicating whether the module is waiting for a trigger.</summary>
        [SwitchCAttributeIdentity(1150004)]
        public bool IsWaitingForTrigger
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetBool(SwitchPropertyId.IsWaitingForTrig);
                }
            }
        }

        /// <summary>Gets and sets whether to enable digital filtering in that the module filters out perturbations in the scan trigger signal.</summary>
        [SwitchCAttributeIdentity(1150016)]
        public bool DigitalFilterEnable
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetBool(SwitchPropertyId.DigitalFilterEnable);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetBool(SwitchPropertyId.DigitalFilterEnable, value);
                }
            }
        }

        /// <summary>Gets and sets the polarity of the trigger input for the module. </summary>
        [SwitchCAttributeIdentity(1150010)]
        public SwitchTriggerInputPolarity TriggerInputPolarity
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // Same unchecked enum cast as Mode. An unknown driver code yields an unnamed
                    // SwitchTriggerInputPolarity value.
                    return (SwitchTriggerInputPolarity)Session.Properties.GetInt(SwitchPropertyId.TriggerInputPolarity);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetInt(SwitchPropertyId.TriggerInputPolarity, (int)value);
                }
            }
        }

        /// <summary>Gets and sets the edge type on which to assert the handshake for scan advanced output.</summary>
        [SwitchCAttributeIdentity(1150013)]
        public int HandshakingInitiation
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // Exposed as a raw int with no enum, so any integer is passed to the driver
                    // unchanged.
                    return Session.Properties.GetInt(SwitchPropertyId.HandshakingInitiation);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetInt(SwitchPropertyId.HandshakingInitiation, value);
                }
            }
        }

        /// <summary>Gets and sets the polarity of the advanced output is asserted from the module. </summary>
        /// <returns>Returns a <see cref="SwitchAdvancedPolarity"></see> enumeration value.</returns>
        [SwitchCAttributeIdentity(1150011)]
        public SwitchAdvancedPolarity AdvancedPolarity
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // Same unchecked enum cast as Mode, here for SwitchAdvancedPolarity.
                    return (SwitchAdvancedPolarity)Session.Properties.GetInt(SwitchPropertyId.ScanAdvancedPolarity);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetInt(SwitchPropertyId.ScanAdvancedPolarity, (int)value);
                }
            }
        }
        #endregion Properties
        #region IVI Interface extended methods
        /// <summary>Gets and sets the amount of time the switch device should wait before the module scans the next entry in the scan list or before the next trigger.</summary>
        Ivi.Driver.PrecisionTimeSpan Ivi.Swtch.IIviSwtchScan.Delay
        {
            // Converts between the IVI and NationalInstruments PrecisionTimeSpan types, then goes
            // through the public Delay property, which does the locking.
            [SecuritySafeCritical]
            get { return SwitchUtility.ConvertFromNIPrecisionTimeSpanToIviPrecisionTimeSpan(Delay); }

            [SecuritySafeCritical]
            set
            {
                Delay = SwitchUtility.ConvertFromIviPrecisionTimeSpanToNIPrecisionTimeSpan(value);
            }
        }

        /// <summary>Commands the session to terminate its current scan.</summary>
        [SecuritySafeCritical]
        void Ivi.Swtch.IIviSwtchScan.Abort()
        {
            // The explicit IVI members only forward to the public members, so locking and
            // validation happen there.
            Abort();
        }

        /// <summary>Configures the scan list and the scan mode.</summary>
        /// <param name="list">Specifies the list of connections to scan.</param>
        /// <param name="mode">Specifies how the switch module is to scan the scan list between calls within the session based on events.</param>
        [SecuritySafeCritical]
        void Ivi.Swtch.IIviSwtchScan.ConfigureList(string list, Ivi.Swtch.ScanMode mode)
        {
            // The two scan-mode enums share their numbers, so the IVI value is cast across.
            ConfigureList(list, (SwitchScanMode)mode);
        }

        /// <summary>This method configures the scan trigger, the scan advanced output, and the scan delay.</summary>
        /// <param name="scanDelay">Specifies the amount of time to wait after triggering before changing channel connections.</param>
        /// <param name="triggerInput">Specifies the scan trigger source. If the module does not have trigger inputs, you must specify Immediate to tell the switch to ignore triggers in the scan list.</param>
        /// <param name="scannerAdvancedOutput">Specifies the destination of the scanner advanced output. If you do not need advanced handshaking, specify ScanAdvancedOutput.None.</param>
        [SecuritySafeCritical]
        void Ivi.Swtch.IIviSwtchScan.ConfigureTrigger(Ivi.Driver.PrecisionTimeSpan scanDelay, string triggerInput, string scannerAdvancedOutput)
        {
            // The IVI timespan is converted first. The strings then get the same null and empty
            // checks as a direct ConfigureTrigger call.
            ConfigureTrigger(SwitchUtility.ConvertFromIviPrecisionTimeSpanToNIPrecisionTimeSpan(scanDelay), triggerInput, scannerAdvancedOutput);
        }

        /// <summary>Gets and sets a value indicating whether the switch scans the scan list continuously.</summary>
        bool Ivi.Swtch.IIviSwtchScan.Continuous
        {
            [SecuritySafeCritical]
            get { return Continuous; }

            [SecuritySafeCritical]
            set
            {
                Continuous = value;
            }
        }

        /// <summary>Commands the session to initiate a scan.  When the <B>Mode</B> property is set to WaitForTriggerAfterEveryScanEntry or WaitForTriggerAfterEveryConnection, the first scan entry is run in this control.</summary>
        [SecuritySafeCritical]
        void Ivi.Swtch.IIviSwtchScan.Initiate()
        {
            Initiate();
        }

        /// <summary>Gets and sets the source of the scan trigger.</summary>
        string Ivi.Swtch.IIviSwtchScan.Input
        {
            [SecuritySafeCritical]
            get { return TriggerInput; }

            [SecuritySafeCritical]
            set
            {
                // The IVI name Input maps to TriggerInput, so it takes the same emptiness check
                // and mapping.
                TriggerInput = value;
            }
        }

        /// <summary>Gets a value indicating whether the switch is scanning.</summary>
        bool Ivi.Swtch.IIviSwtchScan.IsScanning
        {
            [SecuritySafeCritical]
            get { return IsScanning; }
        }

        /// <summary>Gets and sets the scan list.</summary>
        string Ivi.Swtch.IIviSwtchScan.List
        {
            [SecuritySafeCritical]
            get { return List; }

            [SecuritySafeCritical]
            set
            {
                List = value;
            }
        }

        /// <summary>Gets and sets the mode in which the switch scans the scan list.</summary>
        Ivi.Swtch.ScanMode Ivi.Swtch.IIviSwtchScan.Mode
        {
            [SecuritySafeCritical]
            get { return (Ivi.Swtch.ScanMode)Mode; }

            [SecuritySafeCritical]
            set
            {
                Mode = (SwitchScanMode)value;
            }
        }
        
        /// <summary>Gets the number of the columns of the switch device.</summary>
        int Ivi.Swtch.IIviSwtchScan.NumberOfColumns
        {
            // Rows and columns come from ModuleCharacteristics rather than from scan properties,
            // and no lock is taken here.
            [SecuritySafeCritical]
            get { return Session.ModuleCharacteristics.NumberOfColumns; }
        }

        /// <summary>Gets the number of the rows of the switch device.</summary>
        int Ivi.Swtch.IIviSwtchScan.NumberOfRows
        {
            [SecuritySafeCritical]
            get { return Session.ModuleCharacteristics.NumberOfRows; }
        }

        /// <summary>Gets and sets the destination of the scanner advanced output of the switch device.</summary>
        string Ivi.Swtch.IIviSwtchScan.ScannerAdvancedOutput
        {
            // ScannerAdvancedOutput is the IVI name for AdvancedOutput and shares its mapping and
            // check.
            [SecuritySafeCritical]
            get { return AdvancedOutput; }

            [SecuritySafeCritical]
            set
            {
                AdvancedOutput = value;
            }
        }

        /// <summary>Commands the session to send a software trigger.</summary>
        [SecuritySafeCritical]
        void Ivi.Swtch.IIviSwtchScan.SendSoftwareTrigger ()
        {
            SendSoftwareTrigger();
        }

        /// <summary>Waits until the switch is finished scanning the scan list.</summary>
        /// <param name="maximumTime">Specifies the maximum amount of time to wait for the switch to complete the scan.</param>
        [SecuritySafeCritical]
        void Ivi.Swtch.IIviSwtchScan.WaitForScanComplete(Ivi.Driver.PrecisionTimeSpan maximumTime)
        {
            // After conversion, the public method truncates the timeout to whole seconds.
            WaitForScanComplete(SwitchUtility.ConvertFromIviPrecisionTimeSpanToNIPrecisionTimeSpan(maximumTime));
        }

        #endregion IVI Interface extended methods
    }
}
