/*
 * Lists the names of tasks, virtual channels, scales, devices, terminals, physical channels and
 * switches. Each public getter picks an IOClass and asks
 * DaqSystem.InternalGetFilteredIOControlNames for matching names, then splits the comma-separated
 * text it returns into an array. Getters that take a filter enum convert it with
 * Module1.ToDisplayFilter. Getters that take a device name pass it through, and their overloads
 * without one pass an empty string. The logger given to the constructor is passed to every native
 * call.
 */
using NationalInstruments.DAQmx.Api.Internal; 
 
namespace NationalInstruments.DAQmx.Internal
{ 
    internal sealed class NameControl
    {
        public string[] GetTasks()
        {
            return GetFilteredIOControlNames(IOClass.Task);
        }

        public string[] GetVirtualChannels(VirtualChannelFilters filters)
        {
            return GetFilteredIOControlNames(IOClass.Channel, Module1.ToDisplayFilter(filters));
        }
         
        public string[] GetScales()
        {
            return GetFilteredIOControlNames(IOClass.Scale);
        }

        public string[] GetDevices()
        {
            return GetFilteredIOControlNames(IOClass.Device);
        }

        public string[] GetTerminals(TerminalFilters filters, string deviceName)
        {
            string output = null;
            // output starts null and is filled through the out parameter, then
            // ParseUtilities.SplitCommaSeparatedList turns it into the returned array.
            NationalInstruments.DAQmx.Api.Internal.DaqSystem.InternalGetFilteredIOControlNames(IOClass.Terminal, Module1.ToDisplayFilter(filters), deviceName, out output, m_logger);
            return ParseUtilities.SplitCommaSeparatedList(output);
        } 

        public string[] GetTerminals(TerminalFilters filters) 
        { 
            // Passes an empty device name, the same value the filterless helpers pass for tasks,
            // scales and devices.
            return GetTerminals(filters,"");
        } 

        public string[] GetPhysicalChannels(PhysicalChannelFilters filters, string deviceName)
        {
            string output = null;
            NationalInstruments.DAQmx.Api.Internal.DaqSystem.InternalGetFilteredIOControlNames(IOClass.PhysChan, Module1.ToDisplayFilter(filters), deviceName, out output,m_logger);
            return ParseUtilities.SplitCommaSeparatedList(output);
        }
        public string[] GetPhysicalChannels(PhysicalChannelFilters filters)
        { 
            return GetPhysicalChannels(filters,""); 
        }
 
        public string[] GetSwitches(SwitchFilters filters, string deviceName)
        {
            string output = null;
            NationalInstruments.DAQmx.Api.Internal.DaqSystem.InternalGetFilteredIOControlNames(IOClass.Switch, Module1.ToDisplayFilter(filters), deviceName, out output,m_logger);
            return ParseUtilities.SplitCommaSeparatedList(output);
        } 

        public string[] GetSwitches(SwitchFilters filters) 
        { 
            return GetSwitches(filters, "");
        } 

        /// <summary>
        /// Shared path for classes that take no filter: sends DisplayFilterNone and an empty device
        /// name, so GetTasks, GetScales and GetDevices differ only in IOClass.
        /// </summary>
        private string[] GetFilteredIOControlNames(IOClass ioClass)
        {
            string output = null;
            NationalInstruments.DAQmx.Api.Internal.DaqSystem.InternalGetFilteredIOControlNames(ioClass, DisplayFilter.DisplayFilterNone, "", out output, m_logger);
            return ParseUtilities.SplitCommaSeparatedList(output);
        }

        /// <summary>
        /// Used by GetVirtualChannels, which has a filter but no device-name overload, so the
        /// device name is always empty here.
        /// </summary>
        private string[] GetFilteredIOControlNames(IOClass ioClass, DisplayFilter displayFilter) 
        { 
            string output = null;
            NationalInstruments.DAQmx.Api.Internal.DaqSystem.InternalGetFilteredIOControlNames(ioClass, displayFilter, "", out output,m_logger); 
            return ParseUtilities.SplitCommaSeparatedList(output);
        }

        private string[] GetFilteredIOControlNames(IOClass ioClass, DisplayFilter displayFilter, string deviceName) 
        {
            string output = null; 
            NationalInstruments.DAQmx.Api.Internal.DaqSystem.InternalGetFilteredIOControlNames(ioClass, displayFilter, deviceName, out output,m_logger); 
            return ParseUtilities.SplitCommaSeparatedList(output);
        }

        /// <summary>
        /// Set once by the constructor and handed to each native call so that errors and logging go
        /// through the caller's logger.
        /// </summary>
        private NationalInstruments.DAQmx.Api.Internal.ILogger m_logger;

        internal NameControl(NationalInstruments.DAQmx.Api.Internal.ILogger logger)
        {
            m_logger = logger;
        }
         
    } 
} // NationalInstruments.DAQmx.Internal
