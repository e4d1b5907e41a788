using NationalInstruments.SourceModel.Mutation;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace NationalInstruments.Restricted.DataComms.DataTypes
{
	/// <summary>
    /// State information for Network Streams terminals whose name was changed due to inconsistent names.
    /// </summary>
    internal class NetworkStreamsTerminalRenameMutation : TerminalIdentifierRenameMutation
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="version"></param>
        /// <param name="dateAdded"></param>
        public NetworkStreamsTerminalRenameMutation(Version version, DateTime dateAdded)
            : base(_mutationInfo, version, dateAdded, DynamicProperties.MutationAttributes.ShouldApplyOnOpen)
        { }

        /// <summary>
        /// Information about this mutation
        /// </summary>
        private static readonly Dictionary<XName, IEnumerable<TerminalRenameMutationInfo>> _mutationInfo = new Dictionary<XName, IEnumerable<TerminalRenameMutationInfo>>
        {
            {
                XName.Get("NWStreamCreateWriter", "http://www.ni.com/LabVIEW.DataComms"),
                new []
                {
                    new TerminalRenameMutationInfo("Error In Terminal", "error in"),
                    new TerminalRenameMutationInfo("Error Out Terminal", "error out")
                }
            },
            {
                XName.Get("NWStreamsWriteSingleElement", "http://www.ni.com/LabVIEW.DataComms"),
                new []
                {
                    new TerminalRenameMutationInfo("Error In Terminal", "error in"),
                    new TerminalRenameMutationInfo("Error Out Terminal", "error out"),
                }
            },
            {
                XName.Get("NWStreamsWriteMultipleElements", "http://www.ni.com/LabVIEW.DataComms"),
                new []
                {
                    new TerminalRenameMutationInfo("Error In Terminal", "error in"),
                    new TerminalRenameMutationInfo("Error Out Terminal", "error out")
                }
            },
            {
                XName.Get("NWStreamFlush", "http://www.ni.com/LabVIEW.DataComms"),
                new []
                {
                    new TerminalRenameMutationInfo("Error In Terminal", "error in"),
                    new TerminalRenameMutationInfo("Error Out Terminal", "error out")
                }
            },
            {
                XName.Get("NWStreamDestroy", "http://www.ni.com/LabVIEW.DataComms"),
                new []
                {
                    new TerminalRenameMutationInfo("Error In Terminal", "error in"),
                    new TerminalRenameMutationInfo("Error Out Terminal", "error out")
                }
            },
            {
                XName.Get("NWStreamCreateReader", "http://www.ni.com/LabVIEW.DataComms"),
                new []
                {
                    new TerminalRenameMutationInfo("Error In Terminal", "error in"),
                    new TerminalRenameMutationInfo("Error Out Terminal", "error out")
                }
            },
            {
                XName.Get("NWStreamsReadSingleElement", "http://www.ni.com/LabVIEW.DataComms"),
                new []
                {
                    new TerminalRenameMutationInfo("Error In Terminal", "error in"),
                    new TerminalRenameMutationInfo("Error Out Terminal", "error out")
                }
            },
            {
                XName.Get("NWStreamReadMultipleElements", "http://www.ni.com/LabVIEW.DataComms"),
                new []
                {
                    new TerminalRenameMutationInfo("Error In Terminal", "error in"),
                    new TerminalRenameMutationInfo("Error Out Terminal", "error out")
                }
            }
        };
    } 
}
