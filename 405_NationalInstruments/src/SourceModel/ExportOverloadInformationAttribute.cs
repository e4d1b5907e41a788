using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Exports a node class as a <see cref="Node"/> that belongs to an overload group. The overload cache reads the exports
    /// of <see cref="Node"/> through <see cref="Restricted.SourceModel.IOverloadGroupMetadataView"/> and files each node's
    /// factory under its <see cref="OverloadGroup"/>.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ExportOverloadInformationAttribute : ExportAttribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExportOverloadInformationAttribute"/> class.
        /// </summary>
        /// <param name="overloadId">The overload group the node belongs to, e.g. "NI:Add".</param>
        public ExportOverloadInformationAttribute(string overloadId)
            : base(typeof(Node))
        {
            OverloadGroup = overloadId;
        }

        /// <summary>
        /// Gets the overload group the node belongs to.
        /// </summary>
        public string OverloadGroup { get; }
    }
}
