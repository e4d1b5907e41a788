/*
 * Defines a region node whose only field is a string read from the SCStNGuid tag. Its
 * post-traversal step passes the context to NotImplemented and returns an already completed task
 * without creating a target node.
 */
using System;
using System.Windows;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Core;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using SMColor = NationalInstruments.Core.SMColor;

namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassID(ClassID.StateNode)]
    public class StateNode : RegionNode
    {
        /// <summary>
        /// The value is kept as the raw string, and nothing here parses it into a Guid.
        /// </summary>
        [HeapTagName(HeapTagName.SCStNGuid)]
        [TagDataType(TagDataType.String)]
        public string GuidStr { get; set; }

        internal override System.Threading.Tasks.Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            NotImplemented(context);
            return AsyncHelpers.CompletedTask;
        }
    }
}
