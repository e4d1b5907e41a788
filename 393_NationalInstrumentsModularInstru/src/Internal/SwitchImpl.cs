namespace NationalInstruments.ModularInstruments.GaldaLor.Internal
{
    /// <summary>
    /// Wraps one driver session. Each operation forwards to SwitchNativeMethods with Handle and
    /// turns the returned status into an exception, warning events, or both.
    /// </summary>
    internal sealed class SwitchImpl : SwitchSubObject, System.IDisposable
    {
        /// <summary>
        /// Makes Dispose(bool) act only once; later calls return without touching Handle.
        /// </summary>
        bool _disposed; // to detect redundant calls

        #region Private Properties

        /// <summary>
        /// Every native call passes Handle.ToUInt32(), and each constructor assigns Handle before
        /// any other driver call is made through it.
        /// </summary>
        internal SwitchHandle Handle { get; set; }

        #endregion

        #region Constructor and Initialization
        internal SwitchImpl(GaldaLor switchSession, string resourceName, bool idQuery, bool ResetDevice, string optionString)
            : base(switchSession)
        {
            // The session must be open before the cached flags are read, since that read goes
            // through Handle.
            InitWithOptions(resourceName, idQuery, ResetDevice, optionString);
            // Both driver settings are read once, here. CheckAndRaiseInterChangeWarning and
            // CheckAndRaiseCoercionWarning consult only these cached properties. A later change to
            // either driver setting affects event raising only if the matching property is updated
            // as well.
            this.InitializeInterchangeCheckAndCoercionProperty();
        }

        internal SwitchImpl(GaldaLor switchSession, string resourceName, string topology, bool simulate, bool resetDevice)
            : base(switchSession)
        {
            this.InitWithTopology(resourceName, topology, simulate, resetDevice);
            this.InitializeInterchangeCheckAndCoercionProperty();
        }

        internal SwitchImpl(GaldaLor switchSession, System.IntPtr instrumentHandle)
            : base(switchSession)
        {
            // The caller's handle is wrapped with false, while the two constructors that open
            // their own session pass true.
            this.Handle = new SwitchHandle(instrumentHandle, false);
            string driverAttribute = string.Empty;
            try
            {
                // Reading this attribute is the validity test for the handle. Any exception from
                // the read, including one built from a driver error, is rethrown as InvalidHandle
                // with the original as the inner exception.
                driverAttribute = this.GetAttributeViString(string.Empty, 1050302);
            }
            catch (System.Exception ex)
            {
                throw SwitchExceptionBuilder.InvalidHandle("instrumentHandle", ex);
            }

            const string galdaLorPrefix = "galdaLor";
            // The match is exact and case-sensitive. Any other value, including one that differs
            // only in case, is rejected without an inner exception.
            if (!driverAttribute.Equals(galdaLorPrefix, System.StringComparison.Ordinal))
                throw SwitchExceptionBuilder.InvalidHandle("instrumentHandle", null);
            // Runs only after the handle has passed the check above, because it reads attributes
            // through that handle.
            this.InitializeInterchangeCheckAndCoercionProperty();
        }

        /// <summary>
        /// Initializes the interchange check and coercion property.
        /// By querying from driver and initializing simply reduces accessing and querying from the driver
        /// if client queried for these properties.
        /// </summary>
        private void InitializeInterchangeCheckAndCoercionProperty()
        {
            bool boolValue;
            // Only the general test is used because these two reads are what set the flags. The
            // interchange and coercion checks are left out rather than run against values that are
            // not set yet.
            this.TestForErrorAndGeneralWarning(SwitchNativeMethods.GetAttributeViBoolean(this.Handle.ToUInt32(), string.Empty, 1050021, out boolValue));
            this.InterchangeCheckPropertyEnabled = boolValue;
            
            this.TestForErrorAndGeneralWarning(SwitchNativeMethods.GetAttributeViBoolean(this.Handle.ToUInt32(), string.Empty, 1050006, out boolValue));
            this.RecordCoercionsPropertyEnabled = boolValue; 

        }
        
        /// <summary>
        /// Sets the IVI session handle (instrument handle) appropriate for the attribute to the value specified.
        /// </summary>
        internal void SetAttributeViSession(string channelName, int AttributeID, System.IntPtr handle)
        {
            // Runs the full test, so the interchange and coercion checks also follow this call.
            this.TestForErrorAndAllWarning(SwitchNativeMethods.SetAttributeViSession(this.Handle.ToUInt32(), channelName, AttributeID, handle));
        }

        /// <summary>
        /// If enabled, the instrument driver performs interchangeability checking to give you warnings from the instrument driver. If you set this property and client has registered to InterchangeCheck related events,
        ///  an event is generated each time you perform a state-changing operation that causes the instrument to be out of compliance.
        /// </summary>
        internal bool InterchangeCheckPropertyEnabled { get; set; }

        /// <summary>
        /// If enabled, the instrument driver records when its users pass coerced values to properties and methods.If you set this property and client has registered to InterchangeCheck related events, 
        /// an event is generated each time a user passes a value that the driver coerces.
        /// </summary>
        internal bool RecordCoercionsPropertyEnabled { get; set; }

        #endregion

        #region Native Methods

        #region Default IIviDriverOperation Implementation Methods
        /// <summary>
        /// Aborts a scan.
        /// </summary>
        internal void AbortScan()
        {
            this.TestForErrorAndAllWarning(SwitchNativeMethods.AbortScan(this.Handle.ToUInt32()));
            
        }

        /// <summary>
        /// Verifies that a possible path exists between two channels on an instrument.
        /// The instrument driver does not change the path.
        /// </summary>
        /// <returns></returns>
        internal SwitchPathCapability CanConnect(string channel1, string channel2)
        {
            int pathCapability;
           
            this.TestForErrorAndAllWarning(SwitchNativeMethods.CanConnect(this.Handle.ToUInt32(), channel1, channel2, out pathCapability));
          
            // The int is cast without validation, so a value the enum does not define passes
            // through unchanged.
            return (SwitchPathCapability)pathCapability;
        }

        /// <summary>
        /// Clears the error information of the session.
        /// </summary>
        internal void ClearError()
        {
            this.TestForErrorAndAllWarning(SwitchNativeMethods.ClearError(this.Handle.ToUInt32()));
        }

        /// <summary>
        /// Clears the interchangeability warnings that IviSwtch_GetNextInterchangeWarning returns.
        /// </summary>
        internal void ClearInterchangeWarnings()
        {
            // This is also called from CheckAndRaiseInterChangeWarning, so it must not start the
            // interchange and coercion checks itself.
            this.TestForErrorAndGeneralWarning(SwitchNativeMethods.ClearInterchangeWarnings(this.Handle.ToUInt32()));
            
        }

        /// <summary>
        ///  Caches the IVI attributes on all instances of their respective components  that you have changed since the last Commit or Reset operation.
        /// </summary>
        internal void Commit()
        {
            this.TestForErrorAndAllWarning(SwitchNativeMethods.Commit(this.Handle.ToUInt32()));
        }

        /// <summary>
        /// Sets the instrument to take measurements on a certain set of channels 
        ///  one at a time, in the order you specify in the scanList parameter.
        /// </summary>
        internal void ConfigureScanList(string scanList, int scanMode)
        {
            this.TestForErrorAndAllWarning(SwitchNativeMethods.ConfigureScanList(this.Handle.ToUInt32(), scanList, scanMode));
        }

        /// <summary>
        /// Configures the scan trigger.
        /// Sets the trigger input, the response to the trigger input, and the advanced output of the switch module.
        /// </summary>
        internal void ConfigureScanTrigger(double scanDelay, int triggerInput, int scanAdvancedOutput)
        {
            this.TestForErrorAndAllWarning(SwitchNativeMethods.ConfigureScanTrigger(this.Handle.ToUInt32(), scanDelay, triggerInput, scanAdvancedOutput));
        }


        /// <summary>
        /// A path between the two channels specified will be created.
        /// If channel2 is a configuration channel, a path will be formed between channel 1 and the configuration channel.
        /// </summary>
        internal void Connect(string channel1, string channel2)
        {
            this.TestForErrorAndAllWarning(SwitchNativeMethods.Connect(this.Handle.ToUInt32(), channel1, channel2));
        }

        /// <summary>
        /// Establishes one or more paths indicated in the connectionList parameter.
        /// </summary>
        internal void ConnectMultiple(string connectionList)
        {
            this.TestForErrorAndAllWarning(SwitchNativeMethods.ConnectMultiple(this.Handle.ToUInt32(), connectionList));
        }

        /// <summary>
        /// Removes all established paths and opens all switches.
        /// </summary>
        internal void Disable()
        {
            this.TestForErrorAndAllWarning(SwitchNativeMethods.Disable(this.Handle.ToUInt32()));
        }

        /// <summary>
        /// Disconnects channel1 from channel2.
        /// Paths formed between channel2 and configuration channels remain undisturbed;
        ///    however, paths shared between channel1 and other channels are removed.
        /// </summary>
        internal void Disconnect(string channel1, string channel2)
        {
            this.TestForErrorAndAllWarning(SwitchNativeMethods.Disconnect(this.Handle.ToUInt32(), channel1, channel2));
        }

        /// <summary>
        /// Terminates established paths indicated in the disconnectionList parameter.
        /// </summary>
        internal void DisconnectMultiple(string disconnectionList)
        {
            this.TestForErrorAndAllWarning(SwitchNativeMethods.DisconnectMultiple(this.Handle.ToUInt32(), disconnectionList));
        }

        /// <summary>
        /// Removes all established paths.
        /// </summary>
        internal void DisconnectAll()
        {
            this.TestForErrorAndAllWarning(SwitchNativeMethods.DisconnectAll(this.Handle.ToUInt32()));
        }

        /// <summary>
        /// Takes the ErrorCode returned by the instrument driver methods, interprets it, and returns it as a user - readable string.
        /// </summary>
        internal string ErrorMessage(int errorCode, out int status)
        {
            string errorMessage;
            
            // The status is handed back, not tested. This method runs while an error or warning is
            // already being described, and testing it would re-enter the same error handling.
            status = SwitchNativeMethods.ErrorMessage(this.Handle.ToUInt32(), errorCode, out errorMessage);

            return errorMessage;
        }

        /// <summary>
        /// Returns the instrument driver error number and error description string, which were set as the result of the owned switch session.
        /// Typically error queries are performed in the Error Exception method.
        /// </summary>
        internal Ivi.Driver.ErrorQueryResult ErrorQuery()
        {
            int errcode; string strerror;
            // The status of the query itself is ignored, and the result is built from whatever the
            // out parameters hold.
            SwitchNativeMethods.ErrorQuery(this.Handle.ToUInt32(), out errcode, out strerror);
            return new Ivi.Driver.ErrorQueryResult(errcode, strerror);
        }
        #endregion
        #region Common IIviDriverAttributesControl Implementation Methods
        /// <summary>
        /// Gets the value attribute of Boolean.
        /// </summary>
        internal System.Boolean GetAttributeViBoolean(string channelName, int attributeID)
        {
            bool attributeValue;

            // On a warning status the events fire and the value is still returned; only a negative
            // status prevents the return.
            this.TestForErrorAndAllWarning(SwitchNativeMethods.GetAttributeViBoolean(this.Handle.ToUInt32(), channelName, attributeID, out attributeValue));

            return attributeValue;
        }

        /// <summary>
        /// Gets the value attribute of Int32.
        /// </summary>
        internal System.Int32 GetAttributeViInt32(string channelName, int attributeID)
        {
            int attributeValue;

            this.TestForErrorAndAllWarning(SwitchNativeMethods.GetAttributeViInt32(this.Handle.ToUInt32(), channelName, attributeID, out attributeValue));

            return attributeValue;
        }

        /// <summary>
        /// Gets the value attribute of Double.
        /// </summary>
        internal System.Double GetAttributeViReal64(string channelName, int attributeID)
        {
            double attributeValue;

            this.TestForErrorAndAllWarning(SwitchNativeMethods.GetAttributeViReal64(this.Handle.ToUInt32(), channelName, attributeID, out attributeValue));

            return attributeValue;
        }

        /// <summary>
        /// Gets the value attribute of Session.
        /// </summary>
        internal System.IntPtr GetAttributeViSession(string channelName, int attributeID)
        {
            System.IntPtr attributeValue;

            this.TestForErrorAndAllWarning(SwitchNativeMethods.GetAttributeViSession(this.Handle.ToUInt32(), channelName, attributeID, out attributeValue));

            return attributeValue;
        }

        /// <summary>
        /// Gets the value attribute of String.
        /// </summary>
        internal string GetAttributeViString(string channelName, int attributeID)
        {
            string attributeValue;
           
            this.TestForErrorAndAllWarning(SwitchNativeMethods.GetAttributeViString(this.Handle.ToUInt32(), channelName, attributeID, out attributeValue));
           
            return attributeValue;
        }

        /// <summary>
        /// Returns the channel name that is in the channel table at an index you specify.
        /// </summary>
        internal string GetChannelName(int index)
        {
            string channelName;

            this.TestForErrorAndAllWarning(SwitchNativeMethods.GetChannelName(this.Handle.ToUInt32(), index, out channelName));

            return channelName;
        }

        /// <summary>
        /// Returns the next coercion record for this session.
        /// </summary>
        internal string GetNextCoercionRecord()
        {
            string coercionString;
          
            // Only the general test is used here. CheckAndRaiseCoercionWarning calls this method,
            // and the full test would re-enter the coercion check from inside itself.
            this.TestForErrorAndGeneralWarning(SwitchNativeMethods.GetNextCoercionRecord(this.Handle.ToUInt32(), out coercionString));
           
            return coercionString;
        }

        /// <summary>
        /// Returns the next interchangeability warning.
        /// Repeatedly invoking this function
        ///    retrieves all the interchangeability warnings that IVI Switch has recorded until that point.
        /// </summary>
        /// <returns></returns>
        internal string GetNextInterchangeWarning()
        {
            string interChangeWarningString;
            
            // Only the general test is used here. CheckAndRaiseInterChangeWarning calls this
            // method, and the full test would call CheckAndRaiseInterChangeWarning again. That
            // would recurse without end while the flag is on and a handler is registered.
            this.TestForErrorAndGeneralWarning(SwitchNativeMethods.GetNextInterchangeWarning(this.Handle.ToUInt32(), out interChangeWarningString));

            return interChangeWarningString;
        }
        #endregion
        #region Class Specific Methods
        /// <summary>
        /// Obtains a string describing the current path between the two channels.
        /// </summary>
        internal string GetPath(string channel1, string channel2)
        {
            string path;
           
            this.TestForErrorAndAllWarning(SwitchNativeMethods.GetPath(this.Handle.ToUInt32(), channel1, channel2, out path));
           
            return path;
        }

        /// <summary>
        /// Returns the number of relays on a device.
        /// If multiple invertible relays are given, the size comes back as the total number of relays in all cases.
        /// </summary>
        internal int GetRelayCount(string relayName)
        {
            int relayCount;
           
            this.TestForErrorAndAllWarning(SwitchNativeMethods.GetRelayCount(this.Handle.ToUInt32(), relayName, out relayCount));
           
            return relayCount;
        }

        /// <summary>
        /// Returns the relay name that is in the relay list at an index you specify.
        /// </summary>
        internal string GetRelayName(int index)
        {
            string relayName;
            
            this.TestForErrorAndAllWarning(SwitchNativeMethods.GetRelayName(this.Handle.ToUInt32(), index, out relayName));
           
            return relayName;
        }

        /// <summary>
        /// Returns the position of the specified relay from the last relay operation.
        /// </summary>
        internal SwitchRelayPosition GetRelayPosition(string relayName)
        {
            int relayPosition;
            
            this.TestForErrorAndAllWarning(SwitchNativeMethods.GetRelayPosition(this.Handle.ToUInt32(), relayName, out relayPosition));
           
            // As in CanConnect, an undefined position value is returned as a plain cast, not
            // rejected.
            return (SwitchRelayPosition)relayPosition;
        }

        /// <summary>
        /// Initiates the scanning operation described by scanList, asynchronously.
        /// This method does not wait for the operation to complete before returning.
        /// </summary>
        internal void InitiateScan()
        {
            this.TestForErrorAndAllWarning(SwitchNativeMethods.InitiateScan(this.Handle.ToUInt32()));
        }


        #region Initialize
        internal void InitWithOptions(string resourceName, bool iDQuery, bool resetDevice, 
                                    string optionsString)
        {
            // Which session the viSession is needed
            uint newSession;

            // The status is kept until Handle has been assigned, because reporting it needs the
            // new session.
            int retStatus = SwitchNativeMethods.InitWithOptions(resourceName, iDQuery, 
                resetDevice, optionsString, out newSession);
            // The handle is wrapped before the status is tested because the error lookup reads
            // through this.Handle. Testing first would leave Handle unset when the driver reports
            // a failure. Under the default unchecked context, the (int) cast wraps a session value
            // above int.MaxValue instead of throwing; for example, 2147483648 becomes -2147483648.
            Handle = new SwitchHandle(new System.IntPtr((int) newSession), true);
            TestForErrorAndAllWarning(retStatus);
        }

        /// <summary>
        /// Initializes the software to control an instrument, optionally reset it.
        /// If you use this function to initialize multiple instruments, you can create multiple sessions.
        /// </summary>
        internal void InitWithTopology(string resourceName, string topology, bool simulate, bool resetDevice)
        {
            uint newSession;
            int retStatus = SwitchNativeMethods.InitWithTopology(resourceName, topology, simulate,
                resetDevice, out newSession);
            // Same order as InitWithOptions. Handle must be assigned before the status is tested,
            // so that building the exception has a session to query.
            Handle = new SwitchHandle(new System.IntPtr((int)newSession), true);
            TestForErrorAndAllWarning(retStatus);
        }
        #endregion
        
        /// <summary>
        /// Invalidates the cached values of all attributes for this instrument driver.
        /// This will force the driver to get new values for the attributes from the instrument the next time it needs them.
        /// </summary>
        internal void InvalidateAllAttributes()
        {
            this.TestForErrorAndAllWarning(SwitchNativeMethods.InvalidateAllAttributes(this.Handle.ToUInt32()));
        }

        /// <summary>
        /// Switches either the non-invertible relays in a topology, or the single-pole relays, to either the Normally Open (for non-invertible relays) or Common (for single-pole relays) position.
        /// </summary>
        internal void RelayControl(string relayNames, int relayAction)
        {
            this.TestForErrorAndAllWarning(SwitchNativeMethods.RelayControl(this.Handle.ToUInt32(), relayNames, relayAction));
        }

        /// <summary>
        /// Takes the following actions.
        /// •	Applies power-on values defined by the switch module.
        /// •	Commits these settings.
        /// •	Clears settling times.
        /// •	Clears error codes and messages.
        /// </summary>
        internal void Reset()
        {
            this.TestForErrorAndAllWarning(SwitchNativeMethods.Reset(this.Handle.ToUInt32()));
        }

        /// <summary>
        /// ResetInterchangeCheck clears the history kept for IviSwtch_InterchangeCheck setting.
        /// </summary>
        internal void ResetInterchangeCheck()
        {
            this.TestForErrorAndAllWarning(SwitchNativeMethods.ResetInterchangeCheck(this.Handle.ToUInt32()));
        }

        /// <summary>
        /// ResetWithDefaults resets the instrument and applies driver-defined initial settings.
        /// </summary>
        internal void ResetWithDefaults()
        {
            this.TestForErrorAndAllWarning(SwitchNativeMethods.ResetWithDefaults(this.Handle.ToUInt32()));
        }

        /// <summary>
        /// Returns the driver and firmware revisions of your switch module.
        /// </summary>
        internal SwitchRevisionQueryResult RevisionQuery()
        {
            string driverRevision;
            string firmwareRevision;
           
            this.TestForErrorAndAllWarning(SwitchNativeMethods.RevisionQuery(this.Handle.ToUInt32(), out driverRevision, out firmwareRevision));
           
            return new SwitchRevisionQueryResult(driverRevision, firmwareRevision);
        }

        /// <summary>
        /// Creates a route between the advanced output connector from the switch module and a bus line from PXI trigger line 1 through 7 on your PXI(e) chassis.
        /// If Route Scan Advanced Output is called with scanAdvancedOutputBusLine set to a value other than 0, the switch can become the master timing resource of the chassis.
        /// To route signals on the chassis back plane between PXI slots, use RouteTriggerInput.
        /// </summary>
        internal void RouteScanAdvancedOutput(int scanAdvancedOutputConnector, int scanAdvancedOutputBusLine, bool invert)
        {
            this.TestForErrorAndAllWarning(SwitchNativeMethods.RouteScanAdvancedOutput(this.Handle.ToUInt32(), scanAdvancedOutputConnector, scanAdvancedOutputBusLine, invert));
        }

        /// <summary>
        /// Creates a route between the specified trigger input connector of the switch module and a PXI trigger line on your PXI(e) chassis (bus line).
        /// This enables signals connected to the specified input connector to be routed to the switch module's trigger input.
        /// The switch module's trigger input is configured with the Configure Scan Trigger VI.
        /// </summary>
        internal void RouteTriggerInput(int triggerInputConnector, int triggerInputBusLine, bool invert)
        {
            this.TestForErrorAndAllWarning(SwitchNativeMethods.RouteTriggerInput(this.Handle.ToUInt32(), triggerInputConnector, triggerInputBusLine, invert));
        }

        /// <summary>
        /// Performs a series of connections or disconnections as described in the scanList parameter.
        /// Specifically, Scan loops through each entry in the scanList parameter, 
        ///    processing the commands per the Configure Scan List method.
        ///  If no entries appear in the scan list, an error is generated: E_NISW_EMPTY_SCAN_LIST.
        /// </summary>
        internal void Scan(string scanList, short initiation)
        {
            this.TestForErrorAndAllWarning(SwitchNativeMethods.Scan(this.Handle.ToUInt32(), scanList, initiation));
        }

        /// <summary>
        /// Runs the instrument's self test routine and returns the test result(s).
        /// </summary>
        internal Ivi.Driver.SelfTestResult SelfTest()
        {
            string message;
            short result;
           
            this.TestForErrorAndAllWarning(SwitchNativeMethods.SelfTest(this.Handle.ToUInt32(), out result, out message));
           
            return new Ivi.Driver.SelfTestResult(result, message);
        }

        /// <summary>
        /// This method causes the software start trigger to occur.
        /// The trigger input of the device must be set to SwitchTriggerInput.Software.
        /// </summary>
        internal void SendSoftwareTrigger()
        {
            this.TestForErrorAndAllWarning(SwitchNativeMethods.SendSoftwareTrigger(this.Handle.ToUInt32()));
        }

        /// <summary>
        /// Sets the value of the Boolean attribute you specify.
        /// </summary>
        internal void SetAttributeViBoolean(string channelName, int attributeID, System.Boolean attributeValue)
        {
            this.TestForErrorAndAllWarning(SwitchNativeMethods.SetAttributeViBoolean(this.Handle.ToUInt32(), channelName, attributeID, attributeValue));
        }

        /// <summary>
        /// Sets the value the Int32 attribute you specify.
        /// </summary>
        internal void SetAttributeViInt32(string channelName, int attributeID, System.Int32 attributeValue)
        {
            this.TestForErrorAndAllWarning(SwitchNativeMethods.SetAttributeViInt32(this.Handle.ToUInt32(), channelName, attributeID, attributeValue));
        }

        /// <summary>
        /// Sets the value of the Double attribute you specify.
        /// </summary>
        internal void SetAttributeViReal64(string channelName, int attributeID, System.Double attributeValue)
        {
            this.TestForErrorAndAllWarning(SwitchNativeMethods.SetAttributeViReal64(this.Handle.ToUInt32(), channelName, attributeID, attributeValue));
        }

        /// <summary>
        /// Sets the value of the String attribute you specify.
        /// </summary>
        internal void SetAttributeViString(string channelName, int attributeID, string attributeValue)
        {
            this.TestForErrorAndAllWarning(SwitchNativeMethods.SetAttributeViString(this.Handle.ToUInt32(), channelName, attributeID, attributeValue));
        }

        /// <summary>
        /// Sets all the paths indicated in the pathList parameter.
        /// </summary>
        internal void SetPath(string pathList)
        {
            this.TestForErrorAndAllWarning(SwitchNativeMethods.SetPath(this.Handle.ToUInt32(), pathList));
        }

        /// <summary>
        /// If settling occurs after latching a relay on the module,
        /// waits for the duration of the settling.
        /// </summary>
        internal void WaitForDebounce(int maximumTime)
        {
            this.TestForErrorAndAllWarning(SwitchNativeMethods.WaitForDebounce(this.Handle.ToUInt32(), maximumTime));
        }

        /// <summary>
        /// Waits for the scan to complete, then returns.
        /// The scan Initiate parameter must be set to True for this command to support completion.
        /// </summary>
        internal void WaitForScanComplete(int maximumTime)
        {
            this.TestForErrorAndAllWarning(SwitchNativeMethods.WaitForScanComplete(this.Handle.ToUInt32(), maximumTime));
        }
        #endregion
        #endregion

        #region Internal Error Methods
        /// <summary>
        /// Returns the session's last recorded code and text. The caller decides what to do with
        /// the status.
        /// </summary>
        internal SwitchErrorQueryResult GetError(out int status)
        {
            string message;
            int errorCode;
            
            // The status is returned untested for the same reason. GetErrorQueryResult uses it to
            // decide whether to fall back to the thread-level error.
            status = SwitchNativeMethods.GetError(this.Handle.ToUInt32(), out errorCode, out message);
            
            return new SwitchErrorQueryResult(errorCode, message);
        }

        // Test status for failure.  If failure, then cause exception to be thrown.
        // If warning, then cause event to be fired.
        internal void TestForErrorAndAllWarning(int status)
        {
            // The general test runs first. On an error it throws, so interchange and coercion
            // warnings are raised only after operations that did not fail.
            TestForErrorAndGeneralWarning(status);
            TestForInterchangeAndCoercionWarning();
        }

        // Test status for failure.  If failure, then cause exception to be thrown.
        // If warning, then cause event to be fired.
        internal void TestForErrorAndGeneralWarning(int status)
        {
            // Only the sign of status matters: negative is an error, positive is a warning, and
            // zero passes silently. The code and text in the resulting exception or warning come
            // from the error the session recorded, not from this value.
            if (status < 0)
            {
                // With false, GetException never takes its early null return, so an exception is
                // always built here.
                throw this.GetException(false);
            }
            else if (status > 0)
            {
                // GetWarning throws instead of returning when the session's recorded code is
                // negative, so a positive status can still end in an exception. RaiseWarningEvents
                // reads Session.DriverOperation without the null checks the interchange and
                // coercion paths make.
                RaiseWarningEvents(this.GetWarning(false));
            }
        }

        // This function used instead of TestForErrorAndAllWarning
        // in cases where you want the interchange check and 
        // coercion warnings raised, but not the general warnings.
        internal void TestForInterchangeAndCoercionWarning()
        {
            this.CheckAndRaiseInterChangeWarning();
            this.CheckAndRaiseCoercionWarning();
        }

        private void CheckAndRaiseCoercionWarning()
        {
            // With no session or DriverOperation there is nobody to notify, so the check returns
            // before querying the driver.
            if (this.Session == null || this.Session.DriverOperation == null)
                return;

            // Nothing is fetched unless the cached flag is on and a handler is registered. At most
            // one coercion record is read per call; any further records are left for later
            // operations.
            if (this.RecordCoercionsPropertyEnabled && this.Session.DriverOperation.IsCoercionEventRegistered)
            {
                string coercionErrorString = this.GetNextCoercionRecord();
                if (!string.IsNullOrEmpty(coercionErrorString))
                {
                    // The driver-specific event and the IVI event receive the same text, in this
                    // order.
                    this.Session.DriverOperation.RaiseCoercionWarningEvent(coercionErrorString);
                    this.Session.DriverOperation.RaiseIIviCoercionWarningEvent(coercionErrorString);
                }
            }
        }

        private void CheckAndRaiseInterChangeWarning()
        {
            if (this.Session == null || this.Session.DriverOperation == null)
                return;

            // Both conditions must hold before the driver is queried, so with no handler
            // registered the check costs no native call.
            if (this.InterchangeCheckPropertyEnabled && this.Session.DriverOperation.IsInterchangeCheckEventRegistered)
            {
                string interChangeWarningString = this.GetNextInterchangeWarning();
                if (!string.IsNullOrEmpty(interChangeWarningString))
                {
                    // The queue is cleared after a single warning is read. Each operation
                    // therefore raises at most one interchange warning, and any others recorded
                    // with it are dropped before the events fire.
                    this.ClearInterchangeWarnings();
                    this.Session.DriverOperation.RaiseInterchangeCheckWarningEvent(interChangeWarningString);
                    this.Session.DriverOperation.RaiseIIviInterChangeCheckWarning(interChangeWarningString);
                }
            }
        }

        /// <summary>
        /// Gets a SwitchWarning object.  The warning is an object containing
        /// the last error code returned by the C instrument driver and its
        /// corresponding error message.
        /// 
        /// Use returnNullIfDescriptionEmpty = true if you do not want to raise the 
        /// warning if no description is returned. 
        /// In most cases use returnNullIfDescriptionEmpty = false, but
        /// in the case of Dispose, use returnNullIfDescriptionEmpty = true
        /// because the user can't be expected to handle these warnings
        /// </summary>
        internal SwitchWarning GetWarning(bool returnNullIfDescriptionEmpty)
        {
            SwitchErrorQueryResult result = this.GetErrorQueryResult();
            string errorMessage = result.ErrorMessage;

            // A negative recorded code means the last driver event was an error. It is thrown
            // instead of returned, and its text carries the warning-code label.
            if (result.ErrorCode < 0)
            {
                // Since this function is only trying to return warnings,
                // if we get an error create and throw the exception.
                string description = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}{2}: {3}",
                    errorMessage, System.Environment.NewLine, SwitchExceptionBuilder.GetResourceString("xWarningCode"),
                    result.ErrorCode);
                throw CreateException(result.ErrorCode, description);
            }

            // Only a true argument can yield null. With false, a warning with an empty message is
            // still built and raised.
            if (returnNullIfDescriptionEmpty && string.IsNullOrEmpty(errorMessage))
                return null;

            int warningCode = result.ErrorCode;
            // The text is the driver message, a new line, the "xWarningCode" resource string, ": "
            // and the code; for example, a code of 1 ends in ": 1".
            string warningDescription = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}{2}: {3}",
                errorMessage, System.Environment.NewLine, SwitchExceptionBuilder.GetResourceString("xWarningCode"), warningCode);
            return SwitchWarning.CreateWarning(warningCode, warningDescription);
        }

        /// <summary>
        /// This raises driver specific warning/IVI warning events.
        /// </summary>
        /// <param name="warning"></param>
        internal void RaiseWarningEvents(SwitchWarning warning)
        {
            this.Session.DriverOperation.RaiseSpecificDriverWarningEvent(warning);
            this.Session.DriverOperation.RaiseIIviDriverOperationWarningEvent(warning);
        }

        /// <summary>
        /// Calls Driver to get error description for last error.  Then returns
        /// an appropriate driver exception depending on the value of the last
        /// error code.
        /// 
        /// Use returnNullIfDescriptionEmpty = true if you do not want an execption
        /// thrown if no description is returned. If exceptions are being supressed, and 
        /// there is no description, and true is not passed then it may cause window
        /// messages to come to MDF that can't be handled properly.
        /// </summary>
        internal System.Exception GetException(bool returnNullIfDescriptionEmpty)
        {
            // The exception describes the error the driver recorded for this session, read through
            // GetError. The status the failing call returned is not used here.
            SwitchErrorQueryResult result = this.GetErrorQueryResult();
            string errorMessage = result.ErrorMessage;
            int errorCode = result.ErrorCode;

            // Only a true argument can yield null, so callers passing true must check for null
            // before throwing.
            if (returnNullIfDescriptionEmpty && string.IsNullOrEmpty(errorMessage))
                return null;

            // Better to return a "reasonable" message, then null or an empty string.
            string description = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}{2}: {3}", errorMessage, System.Environment.NewLine, SwitchExceptionBuilder.GetResourceString("xErrorCode"), errorCode);

            // The text is the driver message, a new line, the "xErrorCode" resource string, ": "
            // and the code as a signed decimal. For example, 0xBFFA2004 prints as -1074126844.
            return CreateException(errorCode, description);          
        }

        /// <summary>
        /// Gets the error code and error message from IVI for an error code returned from an IVI function.
        /// This method should be used for an error code returned by a function making IVI calls.
        /// 
        /// If a function makes no IVI calls and the error code returned is an IVI Error Code 
        /// (i.e.  0xBFFA0900 - 0xBFFAOFFF), then use GetStaticErrorQueryResult.
        /// </summary>
        internal SwitchErrorQueryResult GetErrorQueryResult()
        {
            SwitchErrorQueryResult result;

            // Ignored status does not have any importance.
            // IMPORTANT NOTE: The ErrorCode returned from the function call can be different then
            // the ErrorCode returned from the function GetError.  That is why we want to return the 
            // ErrorCode that is passed to the function.
            int status;

            // GetError's own status picks the source. If reading the session's error fails, for
            // example because the session is unusable, the thread-level error is used instead.
            result = this.GetError(out status);

            if (status < 0)
            {
                // The thread-level lookup replaces the whole result, both code and text.
                result = this.GetErrorMessageForCurrentExecutionThread(status);
            }

            return result;
        }

        /// <summary>
        /// Gets the error code and error message from IVI for the current execution thread
        /// </summary>
        internal SwitchErrorQueryResult GetErrorMessageForCurrentExecutionThread(int errorCode)
        {
            // The result depends on the calling thread, so this must run on the same thread as the
            // call that failed.
            string errorMessage;
            // When we pass the 0 session we are trying to retrieve the description for the
            // current execution thread.
            SwitchNativeMethods.GetError(0, out errorCode, out errorMessage);

            return new SwitchErrorQueryResult(errorCode, errorMessage);

        }

        /// <summary>
        /// Use this function by passing a warning or error code obtained from	directly from IVI function. 
        /// You are passing the error code so the driver can use the passed in code without
        /// having to query IVI to get back the error code.
        /// 
        /// An example of where would use this function would be in the TestForError
        /// function. The status is model parameter returned by all instrument
        /// functions. Since it has already been passed back, the driver simply passes
        /// it to the GetStaticException constructor to retrieve the associated IVI
        /// description from IVI.
        /// 
        /// Use returnNullIfDescriptionEmpty = true if you do not want an execption
        /// thrown if no description is returned. If exceptions are being supressed, and 
        /// there is no description, and true is not passed then it may cause window
        /// messages to come to MDF that can't be handled properly.
        /// </summary>
        internal System.Exception GetStaticException(int errorCode, bool returnNullIfDescriptionEmpty)
        {
            // We can ignore the status here.  The only reason status is returned
            // is to tell you whether there was a status.  The description will
            // be "empty" either way, and hence we will always need to call
            // GetErrorMessageForCurrentExecutionThread to try to get the description.
            SwitchErrorQueryResult result = this.GetStaticErrorQueryResult(errorCode);
            // The code may differ from the one passed in when the description lookup failed and
            // the thread-level error was used instead.
            string errorMessage = result.ErrorMessage;
            int newErrorCode = result.ErrorCode;

            // In the case of Dispose we return null if the description is empty.  In any
            // other case a valid description should have been returned.
            if (returnNullIfDescriptionEmpty && string.IsNullOrEmpty(errorMessage))
            {
                return null;
            }
            else
            {
                // Better to return a "reasonable" message, then null or an empty string.
                string description = string.Format(System.Globalization.CultureInfo.InvariantCulture,
                                                "{0}{1}{2}: {3}",
                                                errorMessage,
                                                System.Environment.NewLine,
                                                SwitchExceptionBuilder.GetResourceString("xErrorCode"),
                                                newErrorCode);
     
                return CreateException(newErrorCode, description);
            }
        }

        /// <summary>
        /// Use this function by passing a warning or error code obtained from	directly from IVI function. 
        /// You are passing the error code so the driver can use the passed in code without
        /// having to query IVI to get back the error code.
        /// 
        /// An example of where would use this function would be in the TestForError
        /// function. The status is model parameter returned by all instrument
        /// functions. Since it has already been passed back, the driver simply passes
        /// it to the GetStaticException constructor to retrieve the associated IVI
        /// description from IVI.
        /// 
        /// </summary>
        internal SwitchErrorQueryResult GetStaticErrorQueryResult(int errorCode)
        {
            SwitchErrorQueryResult result;
            int errorReturnStatus;
            string errorDescription;
            // The only reason status is returned is to see whether GetStaticErrorQueryResult was successful.
            // In this situation we know the error code is sucessfully returned, and even if not, there
            // is still a "standard" fallback description in GetStaticErrorQueryResult.
            errorDescription = this.ErrorMessage(errorCode, out errorReturnStatus);

            // For cases like IVISWTCH_INVALID_STATUS, we need to query inorder to get the 
            // status description for the current execution thread.
            if (errorReturnStatus < 0)
            {
                // The description lookup itself failed, so the thread-level error replaces both
                // the code and the text.
                result = this.GetErrorMessageForCurrentExecutionThread(errorReturnStatus);
            }
            else
            {
                // Keeps the code the caller passed in and pairs it with the driver's description.
                result = new SwitchErrorQueryResult(errorCode, errorDescription);
            }

            return result;

        }

        /// <summary>
        /// Gets a SwitchWarning object.  The warning is an object containing
        /// the last error code returned by the C instrument driver and its
        /// corresponding error message.
        /// 
        /// Use this function by passing a warning returned directly from   IVI function. 
        /// You are passing the warning code so the driver can use the passed in code without
        /// having to query IVI to get back the warning code.
        /// 
        /// Use returnNullIfDescriptionEmpty = true if you do not want to raise the 
        /// warning if no description is returned. If exceptions are being supressed, and 
        /// there is no description, and true is not passed then it may cause window
        /// messages to come to MDF that can't be handled properly.
        /// 
        /// In most cases use returnNullIfDescriptionEmpty = false, but
        /// in the case of Dispose, use returnNullIfDescriptionEmpty = true
        /// because the user can't be expected to handle these warnings.
        /// </summary>
        internal SwitchWarning GetStaticWarning(int warningCode, bool returnNullIfDescriptionEmpty)
        {
            SwitchErrorQueryResult result= this.GetStaticErrorQueryResult(warningCode);
            string errorMessage = result.ErrorMessage;

            // Unless the lookup failed, ErrorCode equals warningCode here, so passing a negative
            // code always throws rather than yielding a warning.
            if (result.ErrorCode < 0)
            {
                // Since this function is only trying to return warnings,
                // if we get an error create and throw the exception.
                string description = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}{2}: {3}",
                    errorMessage, System.Environment.NewLine, SwitchExceptionBuilder.GetResourceString("xWarningCode"),
                    result.ErrorCode);
                throw CreateException(result.ErrorCode, description);
            }

            // In the case of Dispose we return null if the description is empty.  In any
            // other case a valid description should have been returned.
            if (returnNullIfDescriptionEmpty && string.IsNullOrEmpty(errorMessage))
                return null;

            int newWarningCode = result.ErrorCode;
            string description2 = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}{2}: {3}",
                errorMessage, System.Environment.NewLine, SwitchExceptionBuilder.GetResourceString("xWarningCode"),
                newWarningCode);
            return SwitchWarning.CreateWarning(newWarningCode, description2);
        }

        internal static System.Exception CreateException(int status, string description)
        {
            // Maps a negative driver status to an exception type. Any code not listed, including
            // zero and positive values, falls to the default UncategorizedError. Entries that
            // return UncategorizedError therefore behave the same as leaving them out; only the
            // other cases change the outcome.
            switch (status)
            {
                // These hex literals exceed int.MaxValue and are uint, so unchecked is required to
                // turn them into int case constants. For example, 0xBFFA0000 becomes -1074135040.
                case unchecked((int)0xBFFA0000):
                case unchecked((int)0xBFFA0001):
                    return SwitchExceptionBuilder.UncategorizedError(description);
                case unchecked((int)0xBFFA0002):
                case unchecked((int)0xBFFA0003):
                case unchecked((int)0xBFFA0004):
                    return SwitchExceptionBuilder.IOException(description);
                case unchecked((int)0xBFFA0005):
                case unchecked((int)0xBFFA0006):
                case unchecked((int)0xBFFA0007):
                case unchecked((int)0xBFFA0008):
                    return SwitchExceptionBuilder.UncategorizedError(description);
                case unchecked((int)0xBFFA0009):
                    return SwitchExceptionBuilder.OperationNotSupported(description);
                case unchecked((int)0xBFFA000A):
                case unchecked((int)0xBFFA000B):
                    return SwitchExceptionBuilder.UncategorizedError(description);
                case unchecked((int)0xBFFA000C):
                    return SwitchExceptionBuilder.OperationNotSupported(description);
                case unchecked((int)0xBFFA000D):
                case unchecked((int)0xBFFA000E):
                case unchecked((int)0xBFFA000F):
                case unchecked((int)0xBFFA0010):
                    return SwitchExceptionBuilder.UncategorizedError(description);
                case unchecked((int)0xBFFA0011):
                case unchecked((int)0xBFFA0012):
                    return SwitchExceptionBuilder.OperationNotSupported(description);
                case unchecked((int)0xBFFA0013):
                case unchecked((int)0xBFFA0014):
                case unchecked((int)0xBFFA0015):
                case unchecked((int)0xBFFA0016):
                case unchecked((int)0xBFFA0017):
                case unchecked((int)0xBFFA0018):
                case unchecked((int)0xBFFA0019):
                case unchecked((int)0xBFFA001A):
                case unchecked((int)0xBFFA001B):
                case unchecked((int)0xBFFA001C):
                case unchecked((int)0xBFFA001D):
                case unchecked((int)0xBFFA001E):
                case unchecked((int)0xBFFA001F):
                    return SwitchExceptionBuilder.UncategorizedError(description);
                case unchecked((int)0xBFFA0020):
                    return SwitchExceptionBuilder.UnknownChannelName(description);
                case unchecked((int)0xBFFA0021):
                case unchecked((int)0xBFFA0022):
                    return SwitchExceptionBuilder.UncategorizedError(description);
                case unchecked((int)0xBFFA0023):
                case unchecked((int)0xBFFA0024):
                    return SwitchExceptionBuilder.IOException(description);
                case unchecked((int)0xBFFA0025):
                    return SwitchExceptionBuilder.UncategorizedError(description);
                case unchecked((int)0xBFFA0026):
                case unchecked((int)0xBFFA0027):
                case unchecked((int)0xBFFA0028):
                case unchecked((int)0xBFFA0029):
                    return SwitchExceptionBuilder.IOException(description);
                case unchecked((int)0xBFFA002A):
                case unchecked((int)0xBFFA002B):
                case unchecked((int)0xBFFA002C):
                    return SwitchExceptionBuilder.UnsupportedValue(description);
                case unchecked((int)0xBFFA002D):
                case unchecked((int)0xBFFA002E):
                case unchecked((int)0xBFFA002F):
                case unchecked((int)0xBFFA0030):
                case unchecked((int)0xBFFA0031):
                case unchecked((int)0xBFFA0032):
                case unchecked((int)0xBFFA0033):
                case unchecked((int)0xBFFA0034):
                case unchecked((int)0xBFFA0035):
                case unchecked((int)0xBFFA0036):
                    return SwitchExceptionBuilder.UncategorizedError(description);
                case unchecked((int)0xBFFA0037):
                    return SwitchExceptionBuilder.FileNotFound(description);
                case unchecked((int)0xBFFA0038):
                    return SwitchExceptionBuilder.IOException(description);
                case unchecked((int)0xBFFA0039):
                case unchecked((int)0xBFFA003A):
                case unchecked((int)0xBFFA003B):
                case unchecked((int)0xBFFA003C):
                case unchecked((int)0xBFFA003D):
                    return SwitchExceptionBuilder.UncategorizedError(description);
                case unchecked((int)0xBFFA003E):
                case unchecked((int)0xBFFA003F):
                    return SwitchExceptionBuilder.UnknownChannelName(description);
                case unchecked((int)0xBFFA0040):
                case unchecked((int)0xBFFA0041):
                case unchecked((int)0xBFFA0042):
                case unchecked((int)0xBFFA0043):
                    return SwitchExceptionBuilder.UncategorizedError(description);
                case unchecked((int)0xBFFA0044):
                    return SwitchExceptionBuilder.ChannelNameRequired(description);
                case unchecked((int)0xBFFA0045):
                    return SwitchExceptionBuilder.UnknownChannelName(description);
                case unchecked((int)0xBFFA0046):
                    return SwitchExceptionBuilder.OperationNotValid(description);
                case unchecked((int)0xBFFA0047):
                    return SwitchExceptionBuilder.ChannelNameRequired(description);
                case unchecked((int)0xBFFA0048):
                    return SwitchExceptionBuilder.UncategorizedError(description);
                case unchecked((int)0xBFFA0049):
                    return SwitchExceptionBuilder.MissingOptionName(description);
                case unchecked((int)0xBFFA004A):
                    return SwitchExceptionBuilder.BadOptionValue(description);
                case unchecked((int)0xBFFA004B):
                    return SwitchExceptionBuilder.BadOptionName(description);
                case unchecked((int)0xBFFA004C):
                    return SwitchExceptionBuilder.BadOptionValue(description);
                case unchecked((int)0xBFFA004D):
                case unchecked((int)0xBFFA004E):
                case unchecked((int)0xBFFA004F):
                case unchecked((int)0xBFFA0050):
                    return SwitchExceptionBuilder.UncategorizedError(description);
                case unchecked((int)0xBFFA0051):
                    return SwitchExceptionBuilder.InvalidValue(description);
                case unchecked((int)0xBFFA0052):
                case unchecked((int)0xBFFA0053):
                    return SwitchExceptionBuilder.UncategorizedError(description);
                case unchecked((int)0xBFFA0054):
                    return SwitchExceptionBuilder.UnknownChannelName(description);
                case unchecked((int)0xBFFA1001):
                    return SwitchExceptionBuilder.TriggerNotSoftware(description);

                // A separate block begins here. Codes in the gaps between blocks, such as
                // 0xBFFA0055 or 0xBFFA2017, reach the default case.
                case unchecked((int)0xBFFA2001):
                    return SwitchExceptionBuilder.InvalidSwitchPath(description);
                case unchecked((int)0xBFFA2002):
                    return SwitchExceptionBuilder.InvalidScanList(description);
                case unchecked((int)0xBFFA2003):
                    return SwitchExceptionBuilder.ResourceInUse(description);
                case unchecked((int)0xBFFA2004):
                    return SwitchExceptionBuilder.EmptyScanList(description);
                case unchecked((int)0xBFFA2005):
                    return SwitchExceptionBuilder.EmptySwitchPath(description);
                case unchecked((int)0xBFFA2006):
                    return SwitchExceptionBuilder.ScanInProgress(description);
                case unchecked((int)0xBFFA2007):
                    return SwitchExceptionBuilder.NoScanInProgress(description);
                case unchecked((int)0xBFFA2008):
                    return SwitchExceptionBuilder.NoSuchPath(description);
                case unchecked((int)0xBFFA2009):
                    return SwitchExceptionBuilder.IsConfigurationChannelException(description);
                case unchecked((int)0xBFFA200A):
                    return SwitchExceptionBuilder.NotAConfigurationChannel(description);
                case unchecked((int)0xBFFA200B):
                    return SwitchExceptionBuilder.AttemptToConnectSources(description);
                case unchecked((int)0xBFFA200C):
                    return SwitchExceptionBuilder.ExplicitConnectionExists(description);
                case unchecked((int)0xBFFA200D):
                case unchecked((int)0xBFFA200E):
                    return SwitchExceptionBuilder.UncategorizedError(description);
                case unchecked((int)0xBFFA200F):
                    return SwitchExceptionBuilder.ChannelDuplicatedInLeg(description);
                case unchecked((int)0xBFFA2010):
                    return SwitchExceptionBuilder.ChannelDuplicatedInPath(description);
                case unchecked((int)0xBFFA2011):
                    return SwitchExceptionBuilder.PathNotFound(description);
                case unchecked((int)0xBFFA2012):
                    return SwitchExceptionBuilder.UncategorizedError(description);
                case unchecked((int)0xBFFA2013):
                    return SwitchExceptionBuilder.CannotConnectDirectly(description);
                case unchecked((int)0xBFFA2014):
                    return SwitchExceptionBuilder.ChannelsAlreadyConnected(description);
                case unchecked((int)0xBFFA2015):
                    return SwitchExceptionBuilder.CannotConnectToItself(description);
                case unchecked((int)0xBFFA2016):
                    return SwitchExceptionBuilder.MaxTimeExceeded(description);

                case unchecked((int)0xBFFA4001):
                    return SwitchExceptionBuilder.UncategorizedError(description);
                case unchecked((int)0xBFFA4002):
                    return SwitchExceptionBuilder.ArgumentException(description);
                case unchecked((int)0xBFFA4003):
                    return SwitchExceptionBuilder.OperationNotValid(description);
                case unchecked((int)0xBFFA4004):
                case unchecked((int)0xBFFA4005):
                    return SwitchExceptionBuilder.UncategorizedError(description);
                case unchecked((int)0xBFFA4006):
                    return SwitchExceptionBuilder.IOTimeout(description);
                case unchecked((int)0xBFFA4007):
                case unchecked((int)0xBFFA4008):
                    return SwitchExceptionBuilder.UnsupportedValue(description);
                case unchecked((int)0xBFFA4009):
                case unchecked((int)0xBFFA400A):
                    return SwitchExceptionBuilder.UncategorizedError(description);
                case unchecked((int)0xBFFA400B):
                    return SwitchExceptionBuilder.ArgumentException(description);
                case unchecked((int)0xBFFA400C):
                case unchecked((int)0xBFFA400D):
                    return SwitchExceptionBuilder.UnsupportedValue(description);
                case unchecked((int)0xBFFA400E):
                case unchecked((int)0xBFFA400F):
                    return SwitchExceptionBuilder.UncategorizedError(description);
                case unchecked((int)0xBFFA4010):
                case unchecked((int)0xBFFA4011):
                    return SwitchExceptionBuilder.ArgumentException(description);
                case unchecked((int)0xBFFA4012):
                    return SwitchExceptionBuilder.BadOptionValue(description);
                case unchecked((int)0xBFFA4013):
                    return SwitchExceptionBuilder.UnsupportedValue(description);
                case unchecked((int)0xBFFA4014):
                case unchecked((int)0xBFFA4015):
                case unchecked((int)0xBFFA4016):
                    return SwitchExceptionBuilder.UncategorizedError(description);
                case unchecked((int)0xBFFA4017):
                    return SwitchExceptionBuilder.UnsupportedValue(description);
                case unchecked((int)0xBFFA4018):
                case unchecked((int)0xBFFA4019):
                case unchecked((int)0xBFFA401A):
                case unchecked((int)0xBFFA401B):
                case unchecked((int)0xBFFA401C):
                case unchecked((int)0xBFFA401D):
                case unchecked((int)0xBFFA401E):
                case unchecked((int)0xBFFA401F):
                case unchecked((int)0xBFFA4020):
                case unchecked((int)0xBFFA4021):
                case unchecked((int)0xBFFA4022):
                case unchecked((int)0xBFFA4023):
                case unchecked((int)0xBFFA4024):
                case unchecked((int)0xBFFA4025):
                    return SwitchExceptionBuilder.UncategorizedError(description);

                // Any status not listed above, whatever its range, is reported as
                // UncategorizedError with the same description.
                default:
                    return SwitchExceptionBuilder.UncategorizedError(description);
            }
        }

        #region IDisposable Members

        /// <summary>
        /// This Dispose(bool disposing) impl executes in two distinct scenarios.  If Disposing
        /// equals true, the method has been called directly or indirectly by a user's code.
        /// Managed and unmanaged resources can be disposed.  When Disposing equals false, the
        /// method has been called by the runtime from inside the finalizer and managed resources
        /// should not be referenced because of non-predictable finalized order.
        /// </summary>
        public void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (!_disposed)
            {
                // If disposing equals true, dispose all managed and unmanaged resources.
                if (disposing)
                {
                    // Handle is released only when disposing is true. A call with false still sets
                    // _disposed, so a later Dispose(true) releases nothing.
                    if (this.Handle != null)
                    {
                        this.Handle.Dispose();
                    }
                }

                // Note disposing has been done.
                _disposed = true;
            }
        }

        /// <summary>
        /// This dispose method is supported for IVIDriver Base.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        public void Dispose()
        {
            // Do not change this code. Put clean up code in Dispose(bool disposing) above.
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        #endregion
        #endregion
    }
}
