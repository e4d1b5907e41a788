namespace NationalInstruments.DAQmx
{
    using System;
    using System.Collections.Generic;
    using System.Security.Permissions;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using NationalInstruments.Restricted;
    using ParseUtilities = NationalInstruments.DAQmx.Internal.ParseUtilities;

    /// <summary>
    /// Represents a National Instruments Data Acquisition (DAQ) system.
    /// </summary>
    [SecurityPermission(SecurityAction.InheritanceDemand, UnmanagedCode = true)]
    [SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
    public partial class DaqSystem : MarshalByRefObject, ISynchronizeCallbacks, ISupportSynchronizationContext
    {
        /// <summary>
        /// Lazy gives thread-safe creation on first access, so every caller shares one instance and
        /// one logger.
        /// </summary>
        private static readonly Lazy<DaqSystem> s_localSystem = new Lazy<DaqSystem>(CreateLocalSystem);
        /// <summary>
        /// Keys the warning handlers inside the callback manager; one key is shared by all
        /// instances.
        /// </summary>
        private static readonly object s_warningEventKey = new object();

        private readonly CallbackManager m_callbackManager;
        private readonly object m_lock;

        private readonly Api.Internal.ILogger m_logger;
        private readonly Internal.NameControl m_nameControl;

        private DaqSystem()
        {
            m_callbackManager = new CallbackManager();
            m_lock = new object();

            // The logger holds this instance, so driver warnings raised during construction
            // already route to OnDaqWarning.
            LoggerImpl logger = new LoggerImpl(this);
            m_logger = logger;
            m_nameControl = new Internal.NameControl(logger);

            string runtimeEnvironmentName = Internal.CEIPUtilities.GetRuntimeEnvironmentName();
            string runtimeEnvironmentVersion = Internal.CEIPUtilities.GetRuntimeEnvironmentVersion();
            string environmentVersion = "";
            string metadata = "";
            // Runs once per process through the Lazy singleton; the two empty strings are passed
            // as given.
            Api.Internal.DaqSystem.SetRuntimeEnvironment(runtimeEnvironmentName, runtimeEnvironmentVersion, environmentVersion, metadata, m_logger);
        }

        private static DaqSystem CreateLocalSystem()
        {
            return new DaqSystem();
        }

        /// <summary>
        /// Gets an instance of <see cref="DaqSystem"/> class that has information about a local DAQ system.
        /// </summary>
        public static DaqSystem Local
        {
            get { return s_localSystem.Value; }
        }

        #region DAQSYS

        /// <summary>
        /// Returns an array that contains the names of all global channels available on the
        /// system.
        /// </summary>
        public string[] GlobalChannels
        {
            get
            {
                string value = null;
                Api.Internal.DaqSystem.GetSysGlobalChans(out value, m_logger);
                return ParseUtilities.SplitCommaSeparatedList(value);
            }
        }

        /// <summary>
        /// Returns an array of all the names for all custom scales in the system.
        /// </summary>
        public string[] Scales
        {
            get
            {
                string value = null;
                Api.Internal.DaqSystem.GetSysScales(out value, m_logger);
                return ParseUtilities.SplitCommaSeparatedList(value);
            }
        }

        /// <summary>
        /// Returns an array of all task names in the system.
        /// </summary>
        public string[] Tasks
        {
            get
            {
                string value = null;
                Api.Internal.DaqSystem.GetSysTasks(out value, m_logger);
                return ParseUtilities.SplitCommaSeparatedList(value);
            }
        }

        /// <summary>
        /// Returns an array of all the device names in the system.
        /// </summary>
        public string[] Devices
        {
            get
            {
                string value = null;
                Api.Internal.DaqSystem.GetSysDevNames(out value, m_logger);
                return ParseUtilities.SplitCommaSeparatedList(value);
            }
        }

        /// <summary>
        /// Returns the major version number of DAQmx in the system in use.
        /// </summary>
        public long DriverMajorVersion
        {
            get
            {
                uint value;
                Api.Internal.DaqSystem.GetSysNIDAQMajorVersion(out value, m_logger);
                return value;
            }
        }

        /// <summary>
        /// Returns the minor version number of DAQmx in the system in use.
        /// </summary>
        public long DriverMinorVersion
        {
            get
            {
                uint value;
                Api.Internal.DaqSystem.GetSysNIDAQMinorVersion(out value, m_logger);
                return value;
            }
        }

        /// <summary>
        /// Returns the update number of DAQmx in the system in use.
        /// </summary>
        public long DriverUpdateVersion
        {
            get
            {
                uint value;
                Api.Internal.DaqSystem.GetSysNIDAQUpdateVersion(out value, m_logger);
                return value;
            }
        }

        /// <summary>
        /// Gets the physical channels with the specified type and access.
        /// </summary>
        /// <param name="physicalChannelTypes">The type of the physical channels.</param>
        /// <param name="physicalChannelAccess">The access of the physical channels.</param>
        /// <returns>An array of physical channel names that match the requested settings.</returns>
        public string[] GetPhysicalChannels(PhysicalChannelTypes physicalChannelTypes, PhysicalChannelAccess physicalChannelAccess)
        {
            // Type and access flags are OR-ed into a single filter, so the two enums' bits must
            // not overlap.
            return m_nameControl.GetPhysicalChannels((Internal.PhysicalChannelFilters)physicalChannelTypes | (Internal.PhysicalChannelFilters)physicalChannelAccess);
        }

        /// <summary>
        /// Gets the terminals in the system of the specified types.
        /// </summary>
        /// <param name="terminalTypes">The types of terminals.</param>
        /// <returns>An array of terminals of the specified types.</returns>
        public string[] GetTerminals(TerminalTypes terminalTypes)
        {
            return m_nameControl.GetTerminals((Internal.TerminalFilters)terminalTypes);
        }

        /// <overloads>
        /// Returns information about a task that was saved to disk.
        /// </overloads>
        /// <summary>
        /// Returns information about a task that was previously saved with DAQmx Save Task.
        /// </summary>
        /// <param name="persistedName">String of the name of the task to find more information about.</param>
        /// <returns>A <see cref="SavedTaskInfo"/> instance of the task information.</returns>
        public SavedTaskInfo GetSavedTaskInfo(string persistedName)
        {
            // The name is trimmed before comparison, so surrounding spaces match, and the trimmed
            // name is what gets stored.
            persistedName = ParseUtilities.Trim(persistedName);
            // The list is fetched from the driver on every call, so a task saved moments ago is
            // found.
            string[] validNames = Tasks;
            foreach (string validName in validNames)
            {
                // Matching ignores case, but the caller's spelling is kept, not the spelling from
                // the task list.
                if (persistedName.Equals(validName, StringComparison.CurrentCultureIgnoreCase))
                {
                    return new SavedTaskInfo(persistedName, m_logger);
                }
            }

            Internal.StatusDescription description = Internal.StatusDescription.Create()
                .AddUsage(Resources.UsageTypes.InvalidTaskName, persistedName)
                .AddUsage(Resources.UsageTypes.ValidValues, validNames);
            // When no name matches, the error lists every valid name for the caller.
            throw Internal.ExceptionBuilder.DaqExceptionWithCode(-200088, description);
        }

        /// <summary>
        /// Returns information about a channel that was previously saved.
        /// </summary>
        /// <param name="persistedName">The name of the channel to return more information about.</param>
        /// <returns>Returns a <see cref="SavedChannelInfo"/> instance of the channel information.</returns>
        public SavedChannelInfo GetSavedChannelInfo(string persistedName)
        {
            persistedName = ParseUtilities.Trim(persistedName);
            string[] validNames = GlobalChannels;
            foreach (string validName in validNames)
            {
                if (persistedName.Equals(validName, StringComparison.CurrentCultureIgnoreCase))
                {
                    return new SavedChannelInfo(persistedName, m_logger);
                }
            }

            Internal.StatusDescription description = Internal.StatusDescription.Create()
                .AddUsage(Resources.UsageTypes.ChannelName, persistedName)
                .AddUsage(Resources.UsageTypes.ValidValues, validNames);
            throw Internal.ExceptionBuilder.DaqExceptionWithCode(-200882, description);
        }

        /// <summary>
        /// Returns information about a scale that was previously saved.
        /// </summary>
        /// <param name="persistedName">The name of the scale to return more information about.</param>
        /// <returns>Returns a <see cref="SavedScaleInfo"/> instance of the scale information.</returns>
        public SavedScaleInfo GetSavedScaleInfo(string persistedName)
        {
            persistedName = ParseUtilities.Trim(persistedName);
            string[] validNames = Scales;
            foreach (string validName in validNames)
            {
                if (persistedName.Equals(validName, StringComparison.CurrentCultureIgnoreCase))
                {
                    return new SavedScaleInfo(persistedName, m_logger);
                }
            }

            Internal.StatusDescription description = Internal.StatusDescription.Create()
                .AddUsage(Resources.UsageTypes.ScaleName, persistedName)
                .AddUsage(Resources.UsageTypes.ValidValues, validNames);
            throw Internal.ExceptionBuilder.DaqExceptionWithCode(-200378, description);
        }

        #region switch properties

        /// <summary>
        /// Gets an array that contains the names of all switch channels available on the
        /// system.
        /// </summary>
        [Obsolete("This property is obsolete.")]
        public string[] SwitchChannels
        {
            get { return m_nameControl.GetSwitches(Internal.SwitchFilters.Channel); }
        }

        /// <summary>
        /// Gets an array that contains the names of all switch relays available on the system.
        /// </summary>
        [Obsolete("This property is obsolete.")]
        public string[] SwitchRelays
        {
            get { return m_nameControl.GetSwitches(Internal.SwitchFilters.Relay); }
        }

        /// <summary>
        /// Gets the list of topologies of switches in the system.
        /// </summary>
        [Obsolete("This property is obsolete.")]
        public string[] SwitchTopologies
        {
            get { return m_nameControl.GetSwitches(Internal.SwitchFilters.Topology); }
        }
        #endregion

        /// <overloads>
        /// Saves a task.
        /// </overloads>
        /// <summary>
        /// Saves a task.
        /// </summary>
        /// <param name="task">The task to save on disk.</param>
        public void SaveTask(Task task)
        {
            // An empty persisted name is passed through, leaving naming to the driver.
            SaveTask(task, "", SaveOptions.Default);
        }

        /// <summary>
        /// Saves a task with additional properties.
        /// </summary>
        /// <param name="task">The task to save.</param>
        /// <param name="author">The author of the task.</param>
        /// <param name="options">Specifies which options to save.</param>
        public void SaveTask(Task task, string author, SaveOptions options)
        {
            SaveTaskAs(task, "", author, options);
        }

        /// <summary>
        /// Saves a task with a different name.
        /// </summary>
        /// <param name="task">The task to save.</param>
        /// <param name="persistedName">Specifies the name to save the task under.</param>
        public void SaveTaskAs(Task task, string persistedName)
        {
            SaveTaskAs(task, persistedName, "", SaveOptions.Default);
        }

        /// <summary>
        /// Saves a task with a different name and with additional properties.
        /// </summary>
        /// <param name="task">The task to save.</param>
        /// <param name="persistedName">Specifies the name to save the task under.</param>
        /// <param name="author">The author of the task.</param>
        /// <param name="options">Specifies which options to save.</param>
        public void SaveTaskAs(Task task, string persistedName, string author, SaveOptions options)
        {
            // Throws a null reference if task is null; there is no argument check.
            task.m_pTask.SaveTask(persistedName, author, Module1.ToSaveOptionsFlags(options));
        }
        #region delete task

        /// <summary>
        /// Deletes the specified task from disk.
        /// </summary>
        /// <param name="persistedName">Specifies the name of the task to delete.</param>
        public void DeleteTask(string persistedName)
        {
            Api.Internal.DaqSystem.DeleteSavedTask(persistedName, m_logger);
        }
        #endregion

        /// <overloads>
        /// Saves a global channel.
        /// </overloads>
        /// <summary>
        /// Saves a global channel.
        /// </summary>
        /// <param name="channel">Specifies the channel to save as a global channel.</param>
        public void SaveGlobalChannel(Channel channel)
        {
            SaveGlobalChannel(channel, "", SaveOptions.Default);
        }

        /// <summary>
        /// Saves a global channel with additional properties.
        /// </summary>
        /// <param name="channel">Specifies the channel to save.</param>
        /// <param name="author">The author of the global channel.</param>
        /// <param name="options">Specifies which options to save. </param>
        public void SaveGlobalChannel(Channel channel, string author, SaveOptions options)
        {
            SaveGlobalChannelAs(channel, "", author, options);
        }

        /// <summary>
        /// Saves a global channel with a different name.
        /// </summary>
        /// <param name="channel">Specifies the channel to save.</param>
        /// <param name="persistedName">Specifies the name to save the channel under.</param>
        public void SaveGlobalChannelAs(Channel channel, string persistedName)
        {
            SaveGlobalChannelAs(channel, persistedName, "", SaveOptions.Default);
        }

        /// <summary>
        /// Saves a global channel with a different name and with additional properties.
        /// </summary>
        /// <param name="channel">Specifies the channel to save.</param>
        /// <param name="persistedName">Specifies the name to save the channel under.</param>
        /// <param name="author">Specifies the author of the global channel.</param>
        /// <param name="options">Specifies which options to save. </param>
        public void SaveGlobalChannelAs(Channel channel, string persistedName, string author, SaveOptions options)
        {
            // The channel is saved through the task that owns it, so the owning task must still be
            // valid.
            channel.m_owner.m_pTask.SaveGlobalChan(channel.m_channelString, persistedName, author, Module1.ToSaveOptionsFlags(options));
        }

        #region delete globalchannel

        /// <summary>
        /// Deletes the specified global channel from disk.
        /// </summary>
        /// <param name="persistedName">Specifies the name of the global channel to delete.</param>
        public void DeleteGlobalChannel(string persistedName)
        {
            Api.Internal.DaqSystem.DeleteSavedGlobalChan(persistedName, m_logger);
        }
        #endregion

        /// <overloads>
        /// Saves a scale.
        /// </overloads>
        /// <summary>
        /// Saves a scale.
        /// </summary>
        /// <param name="scale">The scale to save.</param>
        public void SaveScale(Scale scale)
        {
            SaveScale(scale, "", SaveOptions.Default);
        }

        /// <summary>
        /// Saves a scale with additional properties.
        /// </summary>
        /// <param name="scale">The scale to save.</param>
        /// <param name="author">The author of the scale.</param>
        /// <param name="options">Specifies which options to save. </param>
        public void SaveScale(Scale scale, string author, SaveOptions options)
        {
            SaveScaleAs(scale, "", author, options);
        }

        /// <summary>
        /// Saves a scale with a different name.
        /// </summary>
        /// <param name="scale">The scale to save.</param>
        /// <param name="persistedName">Specifies the name to save the scale under.</param>
        public void SaveScaleAs(Scale scale, string persistedName)
        {
            SaveScaleAs(scale, persistedName, "", SaveOptions.Default);
        }

        /// <summary>
        /// Saves a scale with a different name and with additional properties.
        /// </summary>
        /// <param name="scale">The scale to save.</param>
        /// <param name="persistedName">Specifies the name to save the scale under.</param>
        /// <param name="author">The author of the scale.</param>
        /// <param name="options">Specifies which options to save. </param>
        public void SaveScaleAs(Scale scale, string persistedName, string author, SaveOptions options)
        {
            Api.Internal.DaqSystem.SaveScale(scale.m_name, persistedName, author, Module1.ToSaveOptionsFlags(options), m_logger);
        }

        /// <summary>
        /// Loads the specified saved scale to an instance of the Scale class.
        /// </summary>
        /// <param name="persistedName">Specifies the name of the scale to load.</param>
        /// <returns>Returns an instance of a derived class of Scale that is of the type specified by persistedName.</returns>
        public Scale LoadScale(string persistedName)
        {
            Api.Internal.ScaleType scaleType = 0;
            // Type is read from the driver; a type not handled below ends in an unknown scale type
            // error.
            Api.Internal.DaqSystem.GetScaleType(persistedName, out scaleType, m_logger);
            switch (scaleType)
            {
                case DAQmx.Api.Internal.ScaleType.Linear:
                    return new LinearScale(persistedName);
                case DAQmx.Api.Internal.ScaleType.MapRanges:
                    return new RangeMapScale(persistedName);
                case DAQmx.Api.Internal.ScaleType.Polynomial:
                    return new PolynomialScale(persistedName);
                case DAQmx.Api.Internal.ScaleType.Table:
                    return new TableScale(persistedName);
            }
            throw Internal.ExceptionBuilder.UnknownScaleType();
        }

        #region delete scale

        /// <summary>
        /// Deletes the specified scale from disk.
        /// </summary>
        /// <param name="persistedName">Specifies the name of the scale to delete.</param>
        public void DeleteScale(string persistedName)
        {
            Api.Internal.DaqSystem.DeleteSavedScale(persistedName, m_logger);
        }
        #endregion

        #endregion

        #region DEVICE

        /// <summary>
        /// Creates an instance of a <see cref="Device"/> that represents the device specified by deviceName.
        /// </summary>
        /// <param name="deviceName">Specifies the name of the device this instance should represent.</param>
        /// <returns>Returns an instance of <see cref="Device"/> object that represents the device specified by deviceName.</returns>
        public Device LoadDevice(string deviceName)
        {
            deviceName = ParseUtilities.Trim(deviceName);
            // Fails with the list of valid device names when the name is unknown, ignoring case.
            ThrowIfDeviceDoesNotExist(deviceName);
            return new Device(deviceName, m_logger);
        }

        /// <summary>
        /// Creates an instance of a <see cref="SwitchChannel"/> object that represents the channel specified by switchChannelName.
        /// </summary>
        /// <param name="switchChannelName">Specifies the name of the switch channel.</param>
        [Obsolete("This method is obsolete.")]
        public SwitchChannel LoadSwitchChannel(string switchChannelName)
        {
            return new SwitchChannel(switchChannelName, m_logger);
        }

        /// <summary>
        /// Creates an instance of a <see cref="PhysicalChannel"/> object that represents the channel specified by physicalChannelName.
        /// </summary>
        /// <param name="physicalChannelName">Specifies the name of the physical channel.</param>
        public PhysicalChannel LoadPhysicalChannel(string physicalChannelName)
        {
            physicalChannelName = ParseUtilities.Trim(physicalChannelName);
            // Accepts exactly one existing channel; an empty name, a list or a range is rejected.
            ThrowIfPhysicalChannelDoesNotExist(physicalChannelName);
            return new PhysicalChannel(physicalChannelName, m_logger);
        }

        #region addnetworkdevice

        /// <overloads>
        /// Creates a network device that is part of this system and the network.
        /// </overloads>
        /// <summary>
        /// Creates a network device that is part of this system and the network.
        /// </summary>
        /// <param name="ipAddress">The IP address of the new network device.</param>
        /// <param name="deviceName">The new name you want to assign to the network device.</param>
        /// <param name="timeout">
        /// The amount of time in seconds to attempt to connect to the device specified by ipAddress.
        /// To specify this input in milliseconds, use 
        /// <see cref="NationalInstruments.DAQmx.Internal.DaqConstants.ThirtyTwoBitTimeoutMillisecond"/>.
        /// </param>
        public Device AddNetworkDevice(string ipAddress, string deviceName, double timeout)
        {
            return AddNetworkDevice(ipAddress, deviceName, false, timeout);
        }

        /// <overloads>
        /// Creates a network device that is part of this system and the network.
        /// </overloads>
        /// <summary>
        /// Creates a network device that is part of this system and the network.
        /// </summary>
        /// <param name="ipAddress">The IP address of the new network device.</param>
        /// <param name="deviceName">The new name you want to assign to the network device.</param>
        /// <param name="attemptReservation">
        /// A Boolean that determines whether or not to attempt to reserve 
        /// the network device.
        /// </param>
        /// <param name="timeout">
        /// The amount of time in seconds to attempt to connect to the device specified by ipAddress.
        /// To specify this input in milliseconds, use 
        /// <see cref="NationalInstruments.DAQmx.Internal.DaqConstants.ThirtyTwoBitTimeoutMillisecond"/>.
        /// </param>
        public Device AddNetworkDevice(string ipAddress, string deviceName, [MarshalAs(UnmanagedType.U1)] bool attemptReservation, double timeout)
        {
            string assignedDeviceName = null;
            Api.Internal.DaqSystem.AddNetworkDevice(ipAddress, deviceName, attemptReservation ? Api.Internal.Tristate.True : Api.Internal.Tristate.False, timeout, out assignedDeviceName, m_logger);
            // The returned device uses the name the driver assigned, which can differ from
            // deviceName.
            return new Device(assignedDeviceName, m_logger);
        }
        #endregion

        #endregion

        #region SWITCH

        #region connectchannels

        /// <overloads>
        /// Connects the specified switch channels.
        /// </overloads>
        /// <summary>
        /// Connects the specified switch channels.
        /// </summary>
        /// <param name="switchChannel1">
        /// Specifies the first channel in the connection.
        /// You can specify a channel alias defined in MAX.  
        /// The alias name is not case-sensitive.
        /// </param>
        /// <param name="switchChannel2">
        /// Specifies the second channel in the connection.
        /// You can specify a channel alias defined in MAX.  
        /// The alias name is not case-sensitive.
        /// </param>
        /// <param name="waitForSettling">
        /// Specifies whether to wait for the switch channels to settle after making connections.  
        /// If this parameter is True, the VI will not continue executing until switch settling is complete; 
        /// if it is set to False, the VI returns immediately.
        /// </param>
        [Obsolete("This method is obsolete.")]
        public void ConnectSwitchChannels(string switchChannel1, string switchChannel2, [MarshalAs(UnmanagedType.U1)] bool waitForSettling)
        {
            Api.Internal.DaqSystem.SwitchConnect(switchChannel1, switchChannel2, waitForSettling ? Api.Internal.Tristate.True : Api.Internal.Tristate.False, m_logger);
        }

        /// <summary>
        /// Connects the switch channels you specify in connectionList.
        /// </summary>
        /// <param name="connectionList">
        /// Specifies the channel connection list.  
        /// connectionList can contain multiple semicolon-delineated (;) connection expressions in the following format:  
        /// [channel 0] => [channel 1]; [channel 2] => [channel 3]; ... [channel n] => [channel n+1]
        /// Specifies the switch channels you want to connect.
        /// You can specify a channel alias defined in MAX.  
        /// The alias name is not case-sensitive.  
        /// To specify more than one connection to make, separate connection expressions with 
        /// semicolons (;) as in the following example:   
        /// SWDevice2/ch0->SWDevice2/scanbus0/cjtemp0;   
        /// SWDevice2/COMMON0+ SWDevice2/com2b;   
        /// SWDevice2/ch31 + SWDevice2/CJTemp1; 
        /// </param>
        /// <param name="waitForSettling">
        /// True if this VI should wait for the switch channels to settle after making connections.  
        /// If True, this VI will not continue executing until switch settling is complete.  
        /// If False, this VI returns immediately.
        /// </param>
        [Obsolete("This method is obsolete.")]
        public void ConnectSwitchChannels(string connectionList, [MarshalAs(UnmanagedType.U1)] bool waitForSettling)
        {
            Api.Internal.DaqSystem.SwitchConnectMulti(connectionList, waitForSettling ? Api.Internal.Tristate.True : Api.Internal.Tristate.False, m_logger);
        }
        #endregion

        #region disconnect
        /// <overloads>
        /// Disconnects the specified switch channels.
        /// </overloads>
        /// <summary>
        /// Disconnects the specified switch channels.
        /// </summary>
        /// <param name="switchChannel1">
        /// Specifies the first channel in the connection.  
        /// You can specify a channel alias defined in MAX.  
        /// The alias name is not case-sensitive.
        /// </param>
        /// <param name="switchChannel2">
        /// Specifies the second channel in the connection.  
        /// You can specify a channel alias defined in MAX.  
        /// The alias name is not case-sensitive.
        /// </param>
        /// <param name="waitForSettling">
        /// Specifies whether to wait for the switch channels to settle after making disconnections.  
        /// If True, this VI will not continue executing until switch settling is complete.  
        /// If False, this VI returns immediately.
        /// </param>
        [Obsolete("This method is obsolete.")]
        public void DisconnectSwitchChannels(string switchChannel1, string switchChannel2, [MarshalAs(UnmanagedType.U1)] bool waitForSettling)
        {
            Api.Internal.DaqSystem.SwitchDisconnect(switchChannel1, switchChannel2, waitForSettling ? Api.Internal.Tristate.True : Api.Internal.Tristate.False, m_logger);
        }

        /// <summary>
        /// Disconnects the switch channels you specify.
        /// </summary>
        /// <param name="disconnectionList">
        /// Specifies the channel disconnection list.  
        /// disconnectionList can contain multiple semicolon-delineated(;) connection expressions in the following format
        /// [channel 0] -/> [channel 1]; [channel 2] -/> [channel 3]; ... [channel n] -/> [channel n+1].  
        /// You can specify a channel alias defined in MAX.  
        /// The alias name is not case-sensitive.  
        /// To specify more than one disconnection to make, separate connection expressions with semicolons (;) as in the following example:   
        /// SWDevice2/ch0 -/> SWDevice2/scanbus0/cjtemp0;   
        /// SWDevice2/COMMON0 -/> SWDevice2/com2b;   
        /// SWDevice2/ch31 -/> SWDevice2/CJTemp1;
        /// </param>
        /// <param name="waitForSettling">
        /// Specifies whether to wait for the switch channels to settle after making disconnections.  
        /// If True, this VI will not continue executing until switch settling is complete.  
        /// If False, this VI returns immediately.
        /// </param>
        [Obsolete("This method is obsolete.")]
        public void DisconnectSwitchChannels(string disconnectionList, [MarshalAs(UnmanagedType.U1)] bool waitForSettling)
        {
            Api.Internal.DaqSystem.SwitchDisconnectMulti(disconnectionList, waitForSettling ? Api.Internal.Tristate.True : Api.Internal.Tristate.False, m_logger);
        }

        /// <summary>
        /// Resets the switch device indicated by switchDevice to its revert topology and clears the states of all relays on the device.
        /// </summary>
        /// <param name="switchDevice">Specifies the switch device to reset to its revert topology.</param>
        /// <param name="waitForSettling">
        /// Specifies whether to wait for the switch channels to settle after making disconnections.  
        /// If True, this VI will not continue executing until switch settling is complete.  
        /// If False, this VI returns immediately.
        /// </param>
        [Obsolete("This method is obsolete.")]
        public void DisconnectAll(string switchDevice, [MarshalAs(UnmanagedType.U1)] bool waitForSettling)
        {
            Api.Internal.DaqSystem.SwitchDisconnectAll(switchDevice, waitForSettling ? Api.Internal.Tristate.True : Api.Internal.Tristate.False, m_logger);
        }
        #endregion

        /// <overloads>
        /// Returns the list of channel connections (path) for the specified switch channels.
        /// </overloads>
        /// <summary>
        /// Returns the list of channel connections (path) for the specified switch channels.
        /// </summary>
        /// <param name="switchChannel1">
        /// Specifies the first channel in the connection.  
        /// You can specify a channel alias defined in MAX.  
        /// The alias name is not case-sensitive.
        /// </param>
        /// <param name="switchChannel2">
        /// Specifies the second channel in the connection.  
        /// You can specify a channel alias defined in MAX.  
        /// The alias name is not case-sensitive.
        /// </param>
        [Obsolete("This method is obsolete.")]
        public string SwitchFindPath(string switchChannel1, string switchChannel2)
        {
            return SwitchFindPath(switchChannel1, switchChannel2, Api.Internal.SwitchPathStatus.PathUnsupported);
        }

        /// <summary>
        /// Returns the list of channel connections (path) for the specified switch channels.
        /// </summary>
        /// <param name="switchChannel1">
        /// Specifies the first channel in the connection.  
        /// You can specify a channel alias defined in MAX.  
        /// The alias name is not case-sensitive.
        /// </param>
        /// <param name="switchChannel2">
        /// Specifies the second channel in the connection.  
        /// You can specify a channel alias defined in MAX.  
        /// The alias name is not case-sensitive.
        /// </param>
        /// <param name="switchPathStatus">
        /// Receives the status of the path.  
        /// Possible values are:
        /// PathAvailable = 0
        /// PathExists = 1
        /// PathUnsupported = 2
        /// PathResourceInUse = 3
        /// </param>
        [Obsolete("This method is obsolete.")]
        public string SwitchFindPath(string switchChannel1, string switchChannel2, [Out] Enum switchPathStatus)
        {
            string switchChannelList = null;
            Api.Internal.SwitchPathStatus switchPathStatusInternal = 0;
            // The status from the driver is discarded and never written to the switchPathStatus
            // argument.
            Api.Internal.DaqSystem.SwitchFindPath(switchChannel1, switchChannel2, out switchChannelList, out switchPathStatusInternal , m_logger);
            return switchChannelList;
        }

        /// <summary>
        /// Opens the switch relays in the list of switch relays.
        /// </summary>
        /// <param name="relays">A list of switch relays that you wish to open.</param>
        /// <param name="waitForSettling">
        /// Specifies whether to wait for the switch channels to settle after opening relays.  
        /// If TRUE, this VI will not continue executing until switch settling is complete.  
        /// If FALSE, this VI returns immediately.
        /// </param>
        [Obsolete("This method is obsolete.")]
        public void OpenSwitchRelays(string relays, [MarshalAs(UnmanagedType.U1)] bool waitForSettling)
        {
            Api.Internal.DaqSystem.SwitchOpenRelays(relays, waitForSettling ? Api.Internal.Tristate.True : Api.Internal.Tristate.False, m_logger);
        }

        /// <summary>
        /// Closes the switch relays in the list of switch relays.
        /// </summary>
        /// <param name="relays">A string that contains a comma-separated list of switch relays you wish to close.</param>
        /// <param name="waitForSettling">
        /// Specifies whether to wait for the switch channels to settle after closing relays.  
        /// If TRUE, this VI will not continue executing until switch settling is complete.  
        /// If FALSE, this VI returns immediately.
        /// </param>
        [Obsolete("This method is obsolete.")]
        public void CloseSwitchRelays(string relays, [MarshalAs(UnmanagedType.U1)] bool waitForSettling)
        {
            Api.Internal.DaqSystem.SwitchCloseRelays(relays, waitForSettling ? Api.Internal.Tristate.True : Api.Internal.Tristate.False, m_logger);
        }

        #region get relay counts
        /// <overloads>
        /// Returns the count of operations for the specified switch relays.
        /// </overloads>
        /// <summary>
        /// Returns the count of operations for the specified switch relay.
        /// </summary>
        /// <param name="relay">Specifies the name of a single switch relay.</param>
        [Obsolete("This method is obsolete.")]
        public long GetSwitchRelayCount(string relay)
        {
            uint value;
            Api.Internal.DaqSystem.SwitchGetSingleRelayCount(relay, out value, m_logger);
            return value;
        }

        /// <summary>
        /// Returns the count of operations for the specified switch relays.
        /// </summary>
        /// <param name="relays">
        /// Specifies and array containing the names of the relays. 
        /// </param>
        [Obsolete("This method is obsolete.")]
        public long[] GetSwitchRelayCounts(string relays)
        {
            uint[] temporaryArray;
            uint length;
            Api.Internal.DaqSystem.SwitchGetMultiRelayCount(relays, out temporaryArray, out length, m_logger);
            // The driver buffer is trimmed to the count it reports; the cast assumes the count
            // fits in an int.
            Array.Resize(ref temporaryArray, (int)length);
            // Counts are widened from uint to long so the public type can hold every value.
            return Array.ConvertAll(temporaryArray, delegate (uint element) { return (long)element; });
        }
        #endregion

        #region get relaypos func
        /// <overloads>
        /// Returns the position of the specified relay.
        /// </overloads>
        /// <summary>
        /// Returns the position of the specified relay.
        /// </summary>
        /// <param name="relay">A single switch relay specification.</param>
        [Obsolete("This method is obsolete.")]
        public SwitchRelayPosition GetSwitchRelayPosition(string relay)
        {
            uint value;
            Api.Internal.DaqSystem.SwitchGetSingleRelayPos(relay, out value, m_logger);
            // The raw value is cast to the enum unchecked, so an unknown value passes through as a
            // number.
            return (SwitchRelayPosition)value;
        }

        /// <summary>
        /// Returns the position of the specified relays.
        /// </summary>
        /// <param name="relays">Array of switch relays.</param>
        [Obsolete("This method is obsolete.")]
        public SwitchRelayPosition[] GetSwitchRelayPositions(string relays)
        {
            uint[] temporaryArray;
            uint length;
            Api.Internal.DaqSystem.SwitchGetMultiRelayPos(relays, out temporaryArray, out length, m_logger);
            Array.Resize(ref temporaryArray, (int)length);
            return Array.ConvertAll(temporaryArray, delegate (uint element) { return (SwitchRelayPosition)element; });
        }
        #endregion

        #endregion

        #region ROUTING

        /// <overloads>
        /// Establishes a route between two signal terminals on your device.
        /// </overloads>
        /// <summary>
        /// Establishes a route between two signal terminals on your device.
        /// </summary>
        /// <param name="sourceTerminal">Specifies the name of the signal terminal to route a signal from.</param>
        /// <param name="destinationTerminal">Specifies the name of the signal terminal to route a signal to.</param>
        public void ConnectTerminals(string sourceTerminal, string destinationTerminal)
        {
            ConnectTerminals(sourceTerminal, destinationTerminal, SignalRoutingModifiers.None);
        }

        /// <summary>
        /// Establishes a route between two signal terminals on your device, possibly with a signal modifier.
        /// </summary>
        /// <param name="sourceTerminal">Specifies the name of the signal terminal to route a signal from.</param>
        /// <param name="destinationTerminal">Specifies the name of the signal terminal to route a signal to.</param>
        /// <param name="signalModifiers">Specifies which parameters of the signal to modify.</param>
        public void ConnectTerminals(string sourceTerminal, string destinationTerminal, SignalRoutingModifiers signalModifiers)
        {
            Api.Internal.DaqSystem.ConnectTerms(sourceTerminal, destinationTerminal, (Api.Internal.SignalModifiers)signalModifiers, m_logger);
        }

        /// <summary>
        /// Disconnects the two signal terminals if they are connected.
        /// </summary>
        /// <param name="sourceTerminal">Specifies the name of the source terminal.</param>
        /// <param name="destinationTerminal">Specifies the name of the destination terminal to be disconnected from
        /// the source terminal.</param>
        public void DisconnectTerminals(string sourceTerminal, string destinationTerminal)
        {
            Api.Internal.DaqSystem.DisconnectTerms(sourceTerminal, destinationTerminal, m_logger);
        }

        /// <summary>
        /// Forces an output terminal into an Hi-Z state until a future call to ConnectTerminals() is called.
        /// </summary>
        /// <param name="outputTerminal">Specifies the name of the terminal that is an output terminal that 
        /// is desired to be forced into HI-Z.</param>  
        public void TristateOutputTerminal(string outputTerminal)
        {
            Api.Internal.DaqSystem.TristateOutputTerm(outputTerminal, m_logger);
        }

        #endregion

        #region WARNINGS

        /// <summary>
        /// Clears the last warning a method that raised the <see cref="DaqWarning"/> event returned.
        /// </summary>
        public void ClearLastDaqWarning()
        {
            // Replaces the stored warning with an empty message and code 0, rather than setting it
            // to null.
            Internal.Warnings.Get().Warning = new DaqWarningEventArgs("", 0);
        }

        /// <summary>
        /// Raised when the hardware encounters an exceptional situation during the operation of DAQmx.
        /// </summary>
        /// <remarks>
        /// Hardware exceptions can include:
        /// 
        /// An overflow occurred.
        /// The sample rate you requested was too fast for the hardware.
        /// </remarks>
        public event DaqWarningEventHandler DaqWarning
        {
            add
            {
                // The lock matches the one used when raising, so changes to the handler list never
                // overlap a dispatch.
                lock (m_lock)
                {
                    m_callbackManager.AddEventHandler(s_warningEventKey, value);
                }
            }
            remove
            {
                lock (m_lock)
                {
                    m_callbackManager.RemoveEventHandler(s_warningEventKey, value);
                }
            }
        }

        /// <summary>
        /// Returns the last warning.
        /// </summary>
        /// <remarks>
        /// A method that raised the <see cref="DaqWarning"/> event returns the warning related to the operation.
        /// Calling <see cref="ClearLastDaqWarning"/> clears the last warning.
        /// </remarks>
        public DaqWarningEventArgs LastDaqWarning
        {
            get
            {
                return Internal.Warnings.Get().Warning;
            }
        }

        [Obsolete("The IsReadOrWriteLate property is deprecated. Please use the "
            + "Timing.SinglePoint.WaitForNextSampleClock method instead.")]
        public bool IsReadOrWriteLate
        {
            [return : MarshalAs(UnmanagedType.U1)]
            get
            {
                // Always reports false.
                return false;
            }
        }
        #endregion

        #region Behaviors

        /// <summary>
        /// Designates the object that synchronizes dispatching asynchronous events to the UI thread.
        /// </summary>
        [Obsolete("Use SynchronizeCallbacks to specify that the object marshals callbacks across threads appropriately.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual ISynchronizeInvoke SynchronizingObject
        {
            get
            {
                // Always null, and the setter ignores its value; use SynchronizeCallbacks.
                return null;
            }
            set
            {
            }
        }

        /// <summary>
        /// Gets whether the object uses a <see cref="ISynchronizeInvoke"/> to marshal calls 
        /// to the appropriate thread before attempting to raise an event.
        /// </summary>
        public virtual bool SynchronizeCallbacks
        {
            [return : MarshalAs(UnmanagedType.U1)]
            get
            {
                return m_callbackManager.SynchronizeCallbacks;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                m_callbackManager.SynchronizeCallbacks = value;
            }
        }
        #endregion

        #region State On Power Up

        /// <summary>
        /// Configures a device to power on in the state specified by channels and state. 
        /// channels parameter can contain the names of multiple devices, but state parameter must contain only the state of all the available digital lines 
        /// and the available pull up/pull down resistors on a single device.
        /// </summary>
        /// <param name="deviceName">the name of the devices</param>
        /// <param name="channels">the names of physical channels</param>
        /// <param name="states">the states on power up</param>
        public void SetDevicePowerUpState(string deviceName, string[] channels, DigitalPullUpPullDownResistorState[] states)
        {
            int length;

            if (channels == null)
            {
                throw Internal.ExceptionBuilder.ArgumentNull("channels");
            }
            if (states == null)
            {
                throw Internal.ExceptionBuilder.ArgumentNull("states");
            }
            length = channels.Length;
            if (length != states.Length)
            {
                Internal.StatusDescription description = Internal.StatusDescription.Create()
                    .AddUsage(Resources.UsageTypes.ParameterName, "channels")
                    .AddUsage(Resources.UsageTypes.ParameterName, "states");
                throw Internal.ExceptionBuilder.DaqExceptionWithCode(-200672, description);
            }
            // An empty pair passes the length check, so it is rejected separately; the same code
            // is used for a device mismatch.
            if (length == 0)
            {
                throw Internal.ExceptionBuilder.DaqExceptionWithCode(-200648);
            }

            string deviceFromChannels = null, checkChannel = null;
            // Only the first channel is parsed for its device; other entries may name other
            // devices and are passed on unchecked.
            Internal.ParseUtilities.ParseNameToComponents(channels[0], out deviceFromChannels, out checkChannel);

            // deviceName is not null-checked, so a null name throws here as a null reference
            // rather than as an argument error.
            if (!deviceName.Equals(deviceFromChannels, StringComparison.OrdinalIgnoreCase))
            {
                throw Internal.ExceptionBuilder.DaqExceptionWithCode(-200648);
            }

            // Empty entries are removed from the name list but not from states, so states and
            // names fall out of step if any name is empty.
            string allChannels = string.Join(",", Array.FindAll(channels, (item) => !string.IsNullOrEmpty(item)));
            Converter<DigitalPullUpPullDownResistorState, Api.Internal.PullUpPullDownStates> convert = (digitalPullUpPullDownResistorState) =>
            {
                switch (digitalPullUpPullDownResistorState)
                {
                    case DigitalPullUpPullDownResistorState.Tristated:
                        return Api.Internal.PullUpPullDownStates.Tristated;
                    case DigitalPullUpPullDownResistorState.PullDown:
                        return Api.Internal.PullUpPullDownStates.PullDown;
                    case DigitalPullUpPullDownResistorState.PullUp:
                        return Api.Internal.PullUpPullDownStates.PullUp;
                    case DigitalPullUpPullDownResistorState.DoNotCare:
                    // Unknown enum values fall back to DoNotCare so a cast integer never reaches
                    // the driver unmapped.
                    default:
                        return Api.Internal.PullUpPullDownStates.DoNotCare;
                }
            };
            var convertedStates = Array.ConvertAll(states, convert);
            Api.Internal.DaqSystem.SetDigitalPullUpPullDownStatesEx(allChannels, convertedStates, m_logger);
        }

        /// <summary>
        /// To be used with analog SiliconMX devices only.
        /// Configures a device to power on in the state specified by channels, modes and states parameters. 
        /// channels parameter can contain the names of multiple devices.
        /// </summary>
        /// <param name="deviceName">the name of the devices</param>
        /// <param name="voltageChannels">the names of physical channels</param>
        /// <param name="voltageValues">the state value on power up</param>
        /// <param name="currentChannels">the name of current physical channels</param>
        /// <param name="currentValues">the state values</param>
        public void SetDevicePowerUpState(string deviceName, string[] voltageChannels, double[] voltageValues, string[] currentChannels, double[] currentValues)
        {
            // Each pair must be both null or both set with equal lengths; one set without the
            // other, or unequal lengths, is a size mismatch.
            if ((voltageChannels != null && voltageValues == null) || (voltageChannels == null && voltageValues != null)
               || (voltageValues != null && voltageChannels.Length != voltageValues.Length))
            {
                Internal.StatusDescription description = Internal.StatusDescription.Create()
                    .AddUsage(Resources.UsageTypes.ParameterName, "voltageChannels")
                    .AddUsage(Resources.UsageTypes.ParameterName, "voltageValues");
                throw Internal.ExceptionBuilder.DaqExceptionWithCode(-200672, description);
            }
            if ((currentChannels != null && currentValues == null) || (currentChannels == null && currentValues != null)
                || (currentValues != null && currentChannels.Length != currentValues.Length))
            {
                Internal.StatusDescription description = Internal.StatusDescription.Create()
                    .AddUsage(Resources.UsageTypes.ParameterName, "currentChannels")
                    .AddUsage(Resources.UsageTypes.ParameterName, "currentValues");
                throw Internal.ExceptionBuilder.DaqExceptionWithCode(-200672, description);
            }
            // At least one of the two pairs must be supplied; both pairs absent is reported as a
            // missing channels argument.
            if (voltageChannels == null && currentChannels == null)
            {
                throw Internal.ExceptionBuilder.ArgumentNull("channels");
            }

            int numOfVoltageChannels = 0;
            int numOfCurrentChannels = 0;
            string deviceFromChannels = null, checkChannel = null;

            string allChannels = "";

            // Counts come from the value arrays; the earlier checks make them equal to the channel
            // array lengths whenever both are given.
            numOfVoltageChannels = voltageValues != null ? voltageValues.Length : 0;
            numOfCurrentChannels = currentValues != null ? currentValues.Length : 0;

            var numOfTotalChannels = numOfCurrentChannels + numOfVoltageChannels;
            var allStates = new double[numOfTotalChannels];

            if (voltageChannels != null && voltageChannels.Length > 0)
            {
                deviceFromChannels = null;
                checkChannel = null;
                Internal.ParseUtilities.ParseNameToComponents(voltageChannels[0], out deviceFromChannels, out checkChannel);

                // Only the first channel's device is compared with deviceName; later channels are
                // not checked.
                if (!deviceName.Equals(deviceFromChannels, StringComparison.OrdinalIgnoreCase))
                {
                    throw Internal.ExceptionBuilder.DaqExceptionWithCode(-200648);
                }

                // Empty or null names are dropped from the joined list but their values stay in
                // allStates, so an empty name shifts every later value onto the wrong channel.
                allChannels = string.Join(",", Array.FindAll(voltageChannels, (item) => !string.IsNullOrEmpty(item)));

                Array.Copy(voltageValues, 0, allStates, 0, numOfVoltageChannels);
            }
            if (currentChannels != null && currentChannels.Length > 0)
            {
                deviceFromChannels = null;
                checkChannel = null;
                Internal.ParseUtilities.ParseNameToComponents(currentChannels[0], out deviceFromChannels, out checkChannel);

                if (!deviceName.Equals(deviceFromChannels, StringComparison.OrdinalIgnoreCase))
                {
                    throw Internal.ExceptionBuilder.DaqExceptionWithCode(-200648);
                }

                // Current names follow voltage names with a comma only when voltage names exist,
                // keeping the joined list in the same order as allStates.
                allChannels = (!string.IsNullOrEmpty(allChannels) ? allChannels + "," : allChannels)
                    + string.Join(",", Array.FindAll(currentChannels, (item) => !string.IsNullOrEmpty(item)));

                // Current values start at offset numOfVoltageChannels, right after the voltage
                // values.
                Array.Copy(currentValues, 0, allStates, numOfVoltageChannels, numOfCurrentChannels);
            }

            AOPowerUpOutputBehavior[] allModes = new AOPowerUpOutputBehavior[numOfTotalChannels];
            for (int index = 0; index < allModes.Length; ++index)
            {
                // Voltage values were copied first, so index order decides the mode: with two
                // voltage and three current values, indices 0 and 1 are Voltage and 2 to 4 are
                // Current.
                allModes[index] = index < numOfVoltageChannels ? AOPowerUpOutputBehavior.Voltage : AOPowerUpOutputBehavior.Current;
            }

            SetAnalogPowerUpStatesWithOutputType(allChannels, allStates, allModes);
        }

        /// <summary>
        /// To be used with digital SiliconMX devices only.
        /// Configures a device to power on in the state specified by channels and state. 
        /// channels parameter can contain the names of multiple channels, 
        /// but state parameter must contain only the state all the available digital lines and the available pull up/pull down resistors on a single device.
        /// </summary>
        /// <param name="deviceName">the name of the devices</param>
        /// <param name="virtualChannels">the names of physical channels</param>
        /// <param name="powerUpStates">the states on power up</param>
        public void SetDevicePowerUpState(string deviceName, string[] virtualChannels, DigitalPowerUpState[] powerUpStates)
        {
            if (virtualChannels == null)
            {
                throw Internal.ExceptionBuilder.ArgumentNull("virtualChannels");
            }
            if (powerUpStates == null)
            {
                throw Internal.ExceptionBuilder.ArgumentNull("powerUpStates");
            }
            int length = virtualChannels.Length;
            if (length != powerUpStates.Length)
            {
                Internal.StatusDescription description = Internal.StatusDescription.Create()
                    .AddUsage(Resources.UsageTypes.ParameterName, "virtualChannels")
                    .AddUsage(Resources.UsageTypes.ParameterName, "powerUpStates");
                throw Internal.ExceptionBuilder.DaqExceptionWithCode(-200672, description);
            }
            if (length == 0)
            {
                throw Internal.ExceptionBuilder.DaqExceptionWithCode(-200648);
            }

            string deviceFromChannels = null, checkChannel = null;
            Internal.ParseUtilities.ParseNameToComponents(virtualChannels[0], out deviceFromChannels, out checkChannel);

            if (!deviceName.Equals(deviceFromChannels, StringComparison.OrdinalIgnoreCase))
            {
                throw Internal.ExceptionBuilder.DaqExceptionWithCode(-200648);
            }

            string allChannels = string.Join(",", Array.FindAll(virtualChannels, (item) => !string.IsNullOrEmpty(item)));
            Converter<DigitalPowerUpState, Api.Internal.PowerUpStates> convert = (digitalPowerUpStates) =>
            {
                switch (digitalPowerUpStates)
                {
                    case DigitalPowerUpState.High:
                        return Api.Internal.PowerUpStates.High;
                    case DigitalPowerUpState.Low:
                        return Api.Internal.PowerUpStates.Low;
                    case DigitalPowerUpState.Tristate:
                    // Unknown values fall back to tristated.
                    default:
                        return Api.Internal.PowerUpStates.Tristate;
                }
            };
            var convertedStates = Array.ConvertAll(powerUpStates, convert);
            Api.Internal.DaqSystem.SetDigitalPowerUpStatesEx(allChannels, convertedStates, m_logger);
        }

        /// <summary>
        /// Get the state the selected DAQ device will power up in. 
        /// If you have multiple SiliconMX devices with both digital 
        /// and analog channels, this method will output all the channels and states that will be used at power on.
        /// </summary>
        /// <param name="deviceName">the name of the devices</param>
        /// <param name="channels">the names of physical channels</param>
        /// <param name="states">the states on power up</param>
        public void GetDevicePowerUpState(string deviceName, out string[] channels, out DigitalPullUpPullDownResistorState[] states)
        {
            string allChannels = null;
            Api.Internal.DaqSystem.GetDevDOLines(deviceName, out allChannels, m_logger);

            channels = Internal.ParseUtilities.SplitCommaSeparatedList(allChannels);

            // Sized from the listed lines; arraySize tells the driver the buffer capacity.
            var pullupPullDownStatesInternal = new Api.Internal.PullUpPullDownStates[(uint)channels.Length];

            var arraySize = (uint)channels.Length;
            Api.Internal.DaqSystem.GetDigitalPullUpPullDownStatesEx(allChannels, pullupPullDownStatesInternal, ref arraySize, m_logger);

            Converter<Api.Internal.PullUpPullDownStates, DigitalPullUpPullDownResistorState> convert = (pullupPullDownStateInternal) =>
            {
                switch (pullupPullDownStateInternal)
                {
                    case Api.Internal.PullUpPullDownStates.PullUp:
                        return DigitalPullUpPullDownResistorState.PullUp;
                    case Api.Internal.PullUpPullDownStates.PullDown:
                        return DigitalPullUpPullDownResistorState.PullDown;
                    case Api.Internal.PullUpPullDownStates.DoNotCare:
                        return DigitalPullUpPullDownResistorState.DoNotCare;
                    case Api.Internal.PullUpPullDownStates.Tristated:
                    // Any state not recognised from the driver is reported as tristated.
                    default:
                        return DigitalPullUpPullDownResistorState.Tristated;
                }
            };
            states = Array.ConvertAll(pullupPullDownStatesInternal, convert);
        }

        /// <summary>
        /// To be used with analog SiliconMX devices only.
        /// Gets the state the selected DAQ device will power up in. 
        /// If you have multiple SiliconMX devices with both digital and 
        /// analog channels, this method will output all the channels and states that will be used at power on.
        /// </summary>
        /// <param name="deviceName">the name of the devices</param>
        /// <param name="voltageChannels">the names of physical channels</param>
        /// <param name="voltageValues">the state values on power up</param>
        /// <param name="currentChannels">the names of physical channels</param>
        /// <param name="currentValues">the state values on power up</param>
        public void GetDevicePowerUpState(string deviceName, out string[] voltageChannels, out double[] voltageValues, out string[] currentChannels, out double[] currentValues)
        {
            string channels = null;
            double[] states = null;
            AOPowerUpOutputBehavior[] modes = null;
            uint channelSize = 0;
            int numberOfVoltageChannels, numberOfCurrentChannels;

            Api.Internal.DaqSystem.GetDevAOPhysicalChans(deviceName, out channels, m_logger);
            string[] allChannels = Internal.ParseUtilities.SplitCommaSeparatedList(channels);
            channelSize = (uint)allChannels.Length;

            states = new double[channelSize];
            modes = new AOPowerUpOutputBehavior[channelSize];

            // The arrays allocated above are replaced by this call, which allocates its own from
            // the count the driver returns.
            GetAnalogPowerUpStatesWithOutputType(channels, out states, out modes);

            // Channels whose mode is neither current nor voltage, such as high impedance, are
            // counted in neither group and are dropped from all four outputs.
            numberOfCurrentChannels = Array.FindAll(modes, (mode) => mode == AOPowerUpOutputBehavior.Current).Length;
            numberOfVoltageChannels = Array.FindAll(modes, (mode) => mode == AOPowerUpOutputBehavior.Voltage).Length;
            voltageChannels = new string[numberOfVoltageChannels];
            voltageValues = new double[numberOfVoltageChannels];
            currentChannels = new string[numberOfCurrentChannels];
            currentValues = new double[numberOfCurrentChannels];

            uint currentIndex = 0;
            uint voltageIndex = 0;
            // Loops over the names parsed from the device list; this assumes the driver returned
            // one state per listed channel, in the same order.
            for (uint i = 0; i < channelSize; ++i)
            {
                if (modes[i] == AOPowerUpOutputBehavior.Current)
                {
                    currentChannels[currentIndex] = allChannels[i];
                    currentValues[currentIndex++] = states[i];
                }
                else if (modes[i] == AOPowerUpOutputBehavior.Voltage)
                {
                    voltageChannels[voltageIndex] = allChannels[i];
                    voltageValues[voltageIndex++] = states[i];
                }
            }
        }

        /// <summary>
        /// To be used with digital SiliconMX devices only.
        /// Gets the state the selected DAQ device will power up in. 
        /// If you have multiple SiliconMX devices with both digital and 
        /// analog channels, this method will output all the channels and states that will be used at power on.
        /// </summary>
        /// <param name="deviceName">the name of the devices</param>
        /// <param name="channels">the names of physical channels</param>
        /// <param name="states">the states on power up</param>
        public void GetDevicePowerUpState(string deviceName, out string[] channels, out DigitalPowerUpState[] states)
        {
            string allChannels = null;
            Api.Internal.DaqSystem.GetDevDOLines(deviceName, out allChannels, m_logger);

            channels = Internal.ParseUtilities.SplitCommaSeparatedList(allChannels);

            var powerUpStateInternal = new Api.Internal.PowerUpStates[(uint)channels.Length];

            var arraySize = (uint)channels.Length;
            Api.Internal.DaqSystem.GetDigitalPowerUpStatesEx(allChannels, powerUpStateInternal, ref arraySize, m_logger);

            Converter<Api.Internal.PowerUpStates, DigitalPowerUpState> convert = (internalState) =>
            {
                switch (internalState)
                {
                    case Api.Internal.PowerUpStates.High:
                        return DigitalPowerUpState.High;
                    case Api.Internal.PowerUpStates.Low:
                        return DigitalPowerUpState.Low;
                    case Api.Internal.PowerUpStates.Tristate:
                    default:
                        return DigitalPowerUpState.Tristate;
                }
            };
            states = Array.ConvertAll(powerUpStateInternal, convert);
        }

        /// <summary>
        /// To be used with digital SiliconMX devices only.
        /// Configures the logic family that the selected device will power up to. 
        /// If you have multiple SiliconMX devices, you must set logic family on each device independently.
        /// </summary>
        /// <param name="deviceName">the name of the devices</param>
        /// <param name="logicFamily">the logic family of the devices</param>
        public void SetLogicFamilyPowerUpState(string deviceName, LogicFamily logicFamily)
        {
            Api.Internal.DaqSystem.SetDigitalLogicFamilyPowerUpState(deviceName, (Api.Internal.LogicFamily)logicFamily, m_logger);
        }

        /// <summary>
        /// To be used with digital SiliconMX devices only.
        /// Gets the logic family the selected device will power up to. 
        /// If you have multiple SiliconMX devices, you must get logic family from each device independently.
        /// </summary>
        /// <param name="deviceName">the devices to query</param>
        /// <returns>the logic family of the devices</returns>
        public LogicFamily GetLogicFamilyPowerUpState(string deviceName)
        {
            Api.Internal.LogicFamily value = 0;
            Api.Internal.DaqSystem.GetDigitalLogicFamilyPowerUpState(deviceName, out value, m_logger);
            return (LogicFamily)value;
        }

        /// <summary>
        /// To be used with analog SiliconMX devices only.
        /// Set the state the device will power up in. 
        /// If you have multiple SiliconMX devices with both digital and analog channels, 
        /// you must configure them independently. 
        /// It is best to configure devices so that they do not affect test circuits if 
        /// they are powered on/off, or if the cRIO controller is rebooted.
        /// </summary>
        /// <param name="channels">The channel(s) to configure the state for. 
        /// Refer to above table for acceptable syntax combinations</param>
        /// <param name="states">The state to apply at powerup.</param>
        /// <param name="modes">Indicates if the output will function as a voltage or current output at power up.</param>
        public void SetAnalogPowerUpStatesWithOutputType(string channels, double[] states, AOPowerUpOutputBehavior[] modes)
        {
            if (channels == null)
            {
                throw Internal.ExceptionBuilder.ArgumentNull("channels");
            }
            if (states == null)
            {
                throw Internal.ExceptionBuilder.ArgumentNull("states");
            }
            if (modes == null)
            {
                throw Internal.ExceptionBuilder.ArgumentNull("modes");
            }

            int currentChannelCount = states.Length;
            // Only states and modes are compared; the number of names in the channels string is
            // not checked here.
            if (currentChannelCount != modes.Length)
            {
                Internal.StatusDescription description = Internal.StatusDescription.Create()
                    .AddUsage(Resources.UsageTypes.ParameterName, "states")
                    .AddUsage(Resources.UsageTypes.ParameterName, "modes");
                throw Internal.ExceptionBuilder.DaqExceptionWithCode(-200672, description);
            }

            var powerUpStates = new Api.Internal.AOPowerUpState[currentChannelCount];
            for (int index = 0; index < powerUpStates.Length; ++index)
            {
                powerUpStates[index].State = states[index];
                switch (modes[index])
                {
                    case AOPowerUpOutputBehavior.Voltage:
                        powerUpStates[index].ChannelType = Api.Internal.AOPowerUpOutputBehaviorInternal.Voltage;
                        break;
                    case AOPowerUpOutputBehavior.Current:
                        powerUpStates[index].ChannelType = Api.Internal.AOPowerUpOutputBehaviorInternal.Current;
                        break;
                    case AOPowerUpOutputBehavior.HighImpedance:
                        powerUpStates[index].ChannelType = Api.Internal.AOPowerUpOutputBehaviorInternal.HighImpedance;
                        break;
                    default:
                        // A mode outside the three listed values is rejected before anything
                        // reaches the driver, so no partial configuration is written.
                        throw Internal.ExceptionBuilder.DaqExceptionWithCode(-201054);
                }

            }

            Api.Internal.DaqSystem.SetAnalogPowerUpStatesWithOutputType(channels, powerUpStates, m_logger);
        }

        /// <summary>
        /// To be used with analog SiliconMX devices only.
        /// Get the state the device will power up in. 
        /// If you have multiple SiliconMX devices with both digital and analog channels, 
        /// this method will output all the channels and states that will be used at power on
        /// </summary>
        /// <param name="channels">The channel(s) to get the state of. 
        /// Refer to above table for acceptable syntax combinations</param>
        /// <param name="states">The states to get.</param>
        /// <param name="modes">Indicates if the output is functioning as a voltage or current output at power up.</param>
        public void GetAnalogPowerUpStatesWithOutputType(string channels, out double[] states, out AOPowerUpOutputBehavior[] modes)
        {
            if (channels == null)
            {
                throw Internal.ExceptionBuilder.ArgumentNull("channels");
            }

            // The colon syntax is expanded to count channels, so a range like a/ao0:3 counts as
            // four entries when sizing the buffer.
            uint channelCount = (uint)Internal.ParseUtilities.ParseColonSyntaxStringToList(channels).Count;

            var powerUpStates = new Api.Internal.AOPowerUpState[channelCount];
            // channelCount is passed by reference, so after this call it can be smaller than the
            // parsed count, and the output arrays below are sized from the returned count, not
            // from the parsed list.
            Api.Internal.DaqSystem.GetAnalogPowerUpStatesWithOutputType(channels, powerUpStates, ref channelCount, m_logger);

            states = new double[channelCount];
            modes = new AOPowerUpOutputBehavior[channelCount];
            for (int index = 0; index < channelCount; ++index)
            {
                states[index] = powerUpStates[index].State;
                switch (powerUpStates[index].ChannelType)
                {
                    case Api.Internal.AOPowerUpOutputBehaviorInternal.Voltage:
                        modes[index] = AOPowerUpOutputBehavior.Voltage;
                        break;
                    case Api.Internal.AOPowerUpOutputBehaviorInternal.Current:
                        modes[index] = AOPowerUpOutputBehavior.Current;
                        break;
                    case Api.Internal.AOPowerUpOutputBehaviorInternal.HighImpedance:
                        modes[index] = AOPowerUpOutputBehavior.HighImpedance;
                        break;
                    default:
                        // An unknown channel type from the driver is reported as an error rather
                        // than mapped to a default, unlike the digital converters.
                        throw Internal.ExceptionBuilder.DaqExceptionWithCode(-201054);
                }
            }
        }
        #endregion

        #region CDAQ

        /// <summary>
        /// Performs an automatic detection and connection of the synchronization bus cables on a CompactDAQ chassis.
        /// </summary>
        /// <param name="deviceRequested">the name of chassis that the slave modules are connected to.</param>
        /// <param name="timeout">The maximum amount of time, in seconds, to try establishing the synchronization bus connections.</param>
        public string AutoConfigureCDaqSynchronizationConnections(string deviceRequested, double timeout)
        {
            string result = null;
            // The configured connections are read back in a separate call after the auto-configure
            // call completes.
            Api.Internal.DaqSystem.AutoConfigureCDAQSyncConnections(deviceRequested, timeout, m_logger);
            result = null;
            Api.Internal.DaqSystem.GetAutoConfiguredCDAQSyncConnections(out result, m_logger);
            return result;
        }

        /// <summary>
        /// Retrieves which ports are disconnected.
        /// </summary>
        /// <param name="deviceRequested">the name of chassis that the slave modules are connected to.</param>
        /// <param name="timeout">The maximum amount of time, in seconds, to try establishing the synchronization bus connections.</param>
        /// <param name="disconnectedPortsFound">indicates if there are disconnecting ports</param>
        public string GetDisconnectedCDaqSynchronizationPorts(string deviceRequested, double timeout, out bool disconnectedPortsFound)
        {
            string result = null;
            int variable;
            Api.Internal.DaqSystem.AreConfiguredCDAQSyncPortsDisconnected(deviceRequested, timeout, out variable, m_logger);
            // Any nonzero flag means disconnected ports exist; only then is the port list fetched.
            if (variable != 0)
            {
                disconnectedPortsFound = true;
            }
            else
            {
                disconnectedPortsFound = false;
                // When no ports are disconnected, the result is an empty string, not null.
                return "";
            }
            result = null;
            Api.Internal.DaqSystem.GetDisconnectedCDAQSyncPorts(out result, m_logger);
            return result;
        }

        /// <summary>
        /// Determines the devices that you want manual connection. 
        /// You can specify to include ports that were successfully connected using the auto-connection method.
        /// </summary>
        /// <param name="portList">the ports to be connected</param>
        public void AddCDaqSynchronizationConnection(string portList)
        {
            Api.Internal.DaqSystem.AddCDAQSyncConnection(portList, m_logger);
        }

        /// <summary>
        /// Determines the devices that you want manual disconnect.
        /// </summary>
        /// <param name="portList">the ports to be disconnected</param>
        public void RemoveCDaqSynchronizationConnection(string portList)
        {
            Api.Internal.DaqSystem.RemoveCDAQSyncConnection(portList, m_logger);
        }

        #endregion

        #region ID PIN

        /// <summary>
        /// Writes a bitstream to the specified ID Pin memory on the specified device.
        /// </summary>
        /// <param name="deviceName">The name of the device that you want to write to.</param>
        /// <param name="idPinName">The ID Pin that the ID Pin memory is associated with. This ID Pin must be on the specified device.</param>
        /// <param name="data">Contains user-specific configuration data written to ID Pin nonvolatile memory. Note: DAQmx limits the size of this array to 56 bytes.</param>
        /// <param name="formatCode">Format code of an ID Pin module to be programmed with the written bitstream. You can only write to a module that has a matching format code as the specified device.</param>
        public void WriteIDPinMemory(string deviceName, string idPinName, byte[] data, uint formatCode)
        {
            if (deviceName == null)
            {
                throw Internal.ExceptionBuilder.ArgumentNull("deviceName");
            }
            if (idPinName == null)
            {
                throw Internal.ExceptionBuilder.ArgumentNull("idPinName");
            }
            if (data == null)
            {
                // The reported argument name is "bitstream", not the parameter name "data".
                throw Internal.ExceptionBuilder.ArgumentNull("bitstream");
            }

            // No size check is done here; the limit described above is left to the driver.
            Api.Internal.DaqSystem.WriteIDPinMemory(deviceName, idPinName, data, formatCode, m_logger);
        }

        /// <summary>
        /// Reads the specified memory of the specified ID Pin on the specified device. This function is supported on PXle-5402.
        /// </summary>
        /// <param name="deviceName">The name of the device whose ID Pin memory you want to read.</param>
        /// <param name="idPinName">The ID Pin associated with the specified ID Pin memory. This ID Pin must be on the specified device.</param>
        /// <param name="data">Returns user-specific configuration data stored by an instrument driver or host application.</param>
        /// <param name="formatCode">Format code of the ID Pin module with which this bitstream is programmed.</param>
        public void ReadIDPinMemory(string deviceName, string idPinName, out byte[] data, out uint formatCode)
        {
            if (deviceName == null)
            {
                throw Internal.ExceptionBuilder.ArgumentNull("deviceName");
            }
            if (idPinName == null)
            {
                throw Internal.ExceptionBuilder.ArgumentNull("idPinName");
            }
            uint bitstreamTemporaryArraySize = 0;

            // Passing null as the buffer makes this a size query; formatCode is assigned here and
            // again by the second read.
            Api.Internal.DaqSystem.ReadIDPinMemory(deviceName, idPinName, null, out bitstreamTemporaryArraySize, out formatCode, m_logger);

            // The first read passes no buffer, only to learn the size; the buffer is sized from
            // the error field of the last recorded warning, so that first call must report the
            // needed byte count through the logger's warning path, and a stale or cleared warning
            // would give a wrong size.
            var data_temp = new byte[Internal.Warnings.Get().Warning.Error];
            data = data_temp;

            // Second read fills the buffer sized above; data already refers to the same array, so
            // the bytes appear in the caller's out value without another copy.
            Api.Internal.DaqSystem.ReadIDPinMemory(deviceName, idPinName, data_temp, out bitstreamTemporaryArraySize, out formatCode, m_logger);
        }

        #endregion

        #region Internal

        internal Internal.NameControl NameControl
        {
            get
            {
                return m_nameControl;
            }
        }
        internal Api.Internal.ILogger Logger
        {
            get
            {
                return m_logger;
            }
        }

        private void ThrowIfDeviceDoesNotExist(string deviceName)
        {
            string[] validNames = Devices;
            foreach (string validName in validNames)
            {
                if (deviceName.Equals(validName, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }
            }

            Internal.StatusDescription description = Internal.StatusDescription.Create()
                .AddUsage(Resources.UsageTypes.DeviceSpecified, deviceName)
                .AddUsage(Resources.UsageTypes.ValidValues, validNames);
            throw Internal.ExceptionBuilder.DaqExceptionWithCode(-200220, description);
        }

        private void ThrowIfPhysicalChannelDoesNotExist(string physicalChannelName)
        {
            // Colon ranges are expanded first, so a single name that covers several channels is
            // caught by the count check at the end.
            List<string> channelList = Internal.ParseUtilities.ParseColonSyntaxStringToList(physicalChannelName);
            if (channelList.Count == 0)
            {
                throw Internal.ExceptionBuilder.DaqExceptionWithCode(-200099);
            }

            //
            // Get the distinct device names used in the channels.
            //
            HashSet<string> devicesWithChannels = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (string channelName in channelList)
            {
                string deviceNameInChannel = null;
                string physicalChannelId = null;
                Internal.ParseUtilities.ParseNameToComponents(channelName, out deviceNameInChannel, out physicalChannelId);
                // The set ignores case, so "Dev1" and "dev1" count as one device.
                devicesWithChannels.Add(deviceNameInChannel);
            }

            //
            // Ensure the device names are valid.
            //
            HashSet<string> validNames = new HashSet<string>(Devices, StringComparer.OrdinalIgnoreCase);
            HashSet<string> validChannels = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (var deviceName in devicesWithChannels)
            {
                if (!validNames.Contains(deviceName))
                {
                    Internal.StatusDescription description = Internal.StatusDescription.Create()
                        .AddUsage(Resources.UsageTypes.DeviceSpecified, deviceName)
                        .AddUsage(Resources.UsageTypes.SuggestedDevices, validNames);
                    throw Internal.ExceptionBuilder.DaqExceptionWithCode(-200220, description);
                }
                // The full list of all physical channels is fetched for every device named, not
                // only the channels of that device.
                validChannels.UnionWith(m_nameControl.GetPhysicalChannels(Internal.PhysicalChannelFilters.All));
            }

            //
            // Ensure the channel names are valid.
            //
            foreach (string name in channelList)
            {
                // Each expanded name must match a known physical channel, ignoring case.
                if (!validChannels.Contains(name))
                {
                    Internal.StatusDescription description = Internal.StatusDescription.Create()
                        .AddUsage(Resources.UsageTypes.PhysicalChannelName, name);
                    throw Internal.ExceptionBuilder.DaqExceptionWithCode(-200170, description);
                }
            }

            //
            // Ensure there is only a single physical channel name.
            //
            if (channelList.Count > 1)
            {
                Internal.StatusDescription description = Internal.StatusDescription.Create()
                    .AddUsage(Resources.UsageTypes.PhysicalChannelName, physicalChannelName);
                throw Internal.ExceptionBuilder.DaqExceptionWithCode(-200792, description);
            }
        }

        #endregion

        #region EVENTS

        protected internal void OnDaqWarning(DaqWarningEventArgs e)
        {
            // The warning is stored before handlers run, so LastDaqWarning is set even when no
            // handler is attached.
            Internal.Warnings.Get().Warning = e;
            // The count is read without the lock; a handler added after this test misses this
            // warning.
            if (m_callbackManager.GetHandlerCount(s_warningEventKey) != 0)
            {
                // Raising under the same lock as add and remove keeps the handler list stable
                // while it is dispatched.
                lock (m_lock)
                {
                    m_callbackManager.RaiseEvent(s_warningEventKey, this, e);
                }
            }
        }
        #endregion

        private sealed class LoggerImpl : Api.Internal.ILogger
        {
            private DaqSystem m_parent;

            public LoggerImpl(DaqSystem parent)
            {
                m_parent = parent;
            }

            public void Warn(int code, string message)
            {
                // Every driver warning passed to the logger becomes a DaqWarning event and the
                // stored last warning.
                m_parent.OnDaqWarning(new DaqWarningEventArgs(message, code));
            }
        }
    }
}
