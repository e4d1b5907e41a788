using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Represents a marker for the DefinitionFileInfo. Allows the user to specify whether a DefinitionFileInfo
    /// supports being embeded in a TypeDefinitionMemberFunction.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    [Foundation.Preserve(AllMembers = true)]
    public sealed class AllowableAsTypeMemberAttribute : Attribute
    {
        /// <summary>
        /// Constructor that takes a value that describes whether this type supports being
        /// embedded as a TypeDefinitionMemberFunction.
        /// </summary>
        /// <param name="allowableAsTypeMember">true if the member can be embedded in a TypeDefinitionMemberFunction, otherwise false</param>
        public AllowableAsTypeMemberAttribute(bool allowableAsTypeMember)
        {
            // The setter is private, so the value is fixed when the attribute is constructed.
            AllowableAsTypeMember = allowableAsTypeMember;
        }

        /// <summary>
        /// Gets a value that indicates whether a given object is allowed to be embeded in a TypeDefinitionMemberFunction.
        /// </summary>
        public bool AllowableAsTypeMember { get; private set; }
    }

    /// <summary>
    /// A metadata view that queries for all AllowableAsTypeMemberAttribute members.
    /// </summary>
    public class AllowableAsTypeMemberMetadataView : MetadataViewBase, IAllowableAsTypeMemberMetadata
    {
        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        /// <param name="data"></param>
        public AllowableAsTypeMemberMetadataView(IDictionary<string, object> data) : base(data) { }

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        public bool AllowableAsTypeMember { get; set; }
    }
}
