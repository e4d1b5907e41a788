using NationalInstruments.SourceModel.Mutation;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace NationalInstruments.Restricted.DataComms.DataTypes
{
	/// <summary>
    /// State information for terminals whose name was changed due to inconsistent names.
    /// </summary>
    internal class DataCommsTagsTerminalRenameMutation : TerminalIdentifierRenameMutation
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="version"></param>
        /// <param name="dateAdded"></param>
        public DataCommsTagsTerminalRenameMutation(Version version, DateTime dateAdded)
            : base(_mutationInfo, version, dateAdded, DynamicProperties.MutationAttributes.ShouldApplyOnOpen)
        { }

        /// <summary>
        /// Information about this mutation
        /// </summary>
        private static readonly Dictionary<XName, IEnumerable<TerminalRenameMutationInfo>> _mutationInfo = new Dictionary<XName, IEnumerable<TerminalRenameMutationInfo>>
        {
            {
                XName.Get("TagConfigure", "http://www.ni.com/LabVIEW.DataComms"),
                new []
                {
                    new TerminalRenameMutationInfo("err in", "error in"),
                    new TerminalRenameMutationInfo("err out", "error out")
                }
            },
            {
                XName.Get("TagConfigureAndCreate", "http://www.ni.com/LabVIEW.DataComms"),
                new []
                {
                    new TerminalRenameMutationInfo("err in", "error in"),
                    new TerminalRenameMutationInfo("err out", "error out")
                }
            },
            {
                XName.Get("TagCreate", "http://www.ni.com/LabVIEW.DataComms"),
                new []
                {
                    new TerminalRenameMutationInfo("err in", "error in"),
                    new TerminalRenameMutationInfo("err out", "error out")
                }  
            },
            {
                XName.Get("TagCreateProxy", "http://www.ni.com/LabVIEW.DataComms"),
                new []
                {
                    new TerminalRenameMutationInfo("err in", "error in"),
                    new TerminalRenameMutationInfo("err out", "error out")
                }  
            },
            {
                XName.Get("TagDestroy", "http://www.ni.com/LabVIEW.DataComms"),
                new []
                {
                    new TerminalRenameMutationInfo("err in", "error in"),
                    new TerminalRenameMutationInfo("err out", "error out")
                }      
            },
            {
                XName.Get("TagExport", "http://www.ni.com/LabVIEW.DataComms"),
                new []
                {
                    new TerminalRenameMutationInfo("err in", "error in"),
                    new TerminalRenameMutationInfo("err out", "error out")
                }  
            },
            {
                XName.Get("TagLink", "http://www.ni.com/LabVIEW.DataComms"),
                new []
                {
                    new TerminalRenameMutationInfo("err in", "error in"),
                    new TerminalRenameMutationInfo("err out", "error out")
                }     
            },
            {
                XName.Get("TagLinkAsynchronous", "http://www.ni.com/LabVIEW.DataComms"),
                new []
                {
                    new TerminalRenameMutationInfo("err in", "error in"),
                    new TerminalRenameMutationInfo("err out", "error out")
                }   
            },
            {
                XName.Get("TagRead", "http://www.ni.com/LabVIEW.DataComms"),
                new []
                {
                    new TerminalRenameMutationInfo("err in", "error in"),
                    new TerminalRenameMutationInfo("err out", "error out")
                }  
            },
            {
                XName.Get("TagReadWithState", "http://www.ni.com/LabVIEW.DataComms"),
                new []
                {
                    new TerminalRenameMutationInfo("err in", "error in"),
                    new TerminalRenameMutationInfo("err out", "error out")
                }   
            },
            {
                XName.Get("TagWaitForState", "http://www.ni.com/LabVIEW.DataComms"),
                new []
                {
                    new TerminalRenameMutationInfo("err in", "error in"),
                    new TerminalRenameMutationInfo("err out", "error out")
                }     
            },
            {
                XName.Get("TagWrite", "http://www.ni.com/LabVIEW.DataComms"),
                new []
                {
                    new TerminalRenameMutationInfo("err in", "error in"),
                    new TerminalRenameMutationInfo("err out", "error out")
                }  
            },
            {
                XName.Get("TagWriteWithState", "http://www.ni.com/LabVIEW.DataComms"),
                new []
                {
                    new TerminalRenameMutationInfo("err in", "error in"),
                    new TerminalRenameMutationInfo("err out", "error out")
                }   
            }
        };
    }
}
