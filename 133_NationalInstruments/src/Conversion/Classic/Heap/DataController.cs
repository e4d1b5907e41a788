using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Conversion.Classic.Converters;
using System.Threading.Tasks;
using NationalInstruments.Core;
using System;
using System.Collections.Generic;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Abstract base for the data behind a control; subclasses supply the concrete data, while this
    /// class holds the shared tags and flag-backed properties.
    /// </summary>
    [ClassID(ClassID.DataController)]
    public abstract class DataController : BasicObject
    {
        /// <summary>
        /// Tells whether the data is for an indicator only
        /// </summary>
        public bool IndicatorOnly
        {
            get
            {
                return GetFlag(BasicObjectFlag.IndicatorOnly);
            }
            set
            {
                SetFlag(BasicObjectFlag.IndicatorOnly, value);
            }
        }

        /// <summary>
        /// Indicates whether or not the state of the VI will allow the data type to run.
        /// </summary>
        public bool BadType
        {
            get
            {
                // BadType has no flag of its own and is stored in the Underlap bit, so setting it
                // changes what that bit means for any other reader.
                return GetFlag(BasicObjectFlag.Underlap);
            }
            set
            {
                SetFlag(BasicObjectFlag.Underlap, value);
            }
        }

        /// <summary>
        /// Reference to the object describing the type of data the parent terminal uses
        /// </summary>
        [HeapTagName(HeapTagName.Type)]
        [TagDataType(TagDataType.TypeID)]
        public BaseType Type { get; set; }

        /// <summary>
        /// Flags describing various settings of this terminal
        /// </summary>
        [HeapTagName(HeapTagName.DataFlags)]
        [TagDataType(TagDataType.Int16)]
        public short DataFlags { get; set; }

        /// <summary>
        /// A previously used attribute for Diagram Block Range that is now filler
        /// </summary>
        [HeapTagName(HeapTagName.DataControllerFiller)]
        [TagDataType(TagDataType.Int16)]
        public short Filler { get; set; }

        /// <summary>
        /// Get-only and created at construction, so the list is never null; terminals are added to
        /// it rather than replacing it.
        /// </summary>
        [HeapTagName(HeapTagName.Terminals)]
        [TagDataType(TagDataType.List)]
        public List<Terminal> Terminals { get; } = new List<Terminal>();

        /// <summary>
        /// Nothing to resolve after traversal at this level, so an already completed task is
        /// returned.
        /// </summary>
        internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            return AsyncHelpers.CompletedTask;
        }
    }
}
