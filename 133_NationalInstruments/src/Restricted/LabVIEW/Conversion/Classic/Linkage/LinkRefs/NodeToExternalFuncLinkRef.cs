using System;
using System.Linq;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
    using NationalInstruments.Conversion.Classic.FileTypes.VI;
    using NationalInstruments.Core;
    using NationalInstruments.Conversion.Classic.Runner;
    
    /// <summary>
    ///     Represents a NodeToExternalFuncLinkRef
    /// </summary>
    [LinkRefType(LinkRefType.NodeToExternalFunctionLinkRef)]
    internal class NodeToExternalFuncLinkRef : LinkRef, IOffsetList
    {
        #region Properties

        public override DependencyType DependencyType { get { return DependencyType.Unneeded; } }

        /// <summary>
        ///     Gets an array of object ids.
        /// </summary>
        public HeapObjectIdCollection ObjectIds
        {
            // The collection is created once and never reassigned. Unflatten clears it before
            // reading, so a second read replaces the ids instead of appending to them.
            get;
        } = new HeapObjectIdCollection();

        /// <summary>
        ///     Gets or a sets the name of the function.
        /// </summary>
        public string FunctionName
        {
            get;
            set;
        }

        /// <summary>
        ///     Gets or sets a flag indicating whether or not the funciton was wildcarded.
        /// </summary>
        public bool WildCarded
        {
            get;
            set;
        }

        /// <summary>
        ///     Gets or sets a flag indicating whether or not the function has 
        ///     been found during linking/resolving.
        /// </summary>
        public bool Validated
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a flag indicating whether the function has been
        /// inlined.
        /// </summary>
        public bool FromInlining
        {
            get;
            set;
        }

        #endregion

        #region LinkRef Members

        /// <summary>
        ///     Restore the link ref from a stream.
        /// </summary>
        /// <param name="reader">
        ///     Stream from which to read the link ref.
        /// </param>
        /// <param name="vi">
        ///     VI being translated.
        /// </param>
        /// <param name="referName">
        ///     The file path, which is not used in this implementation.
        /// </param>
        public override LinkRef Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            // Field order in the stream: base data, object ids, a Pascal string with a 2-byte
            // length, then three booleans in the order wildcarded, validated, inlined.
            base.Unflatten(reader, vi, referName);
            this.ObjectIds.Clear();
            this.ObjectIds.Unflatten(reader);
            this.FunctionName = reader.ReadPascalString(2);
            this.WildCarded = reader.ReadBoolean();
            this.Validated = reader.ReadBoolean();
            this.FromInlining = reader.ReadBoolean();
            
            return this;
        }

        /// <summary>
        ///     Determines whether two linkage areas are equal by looking at their
        ///     attributes.
        /// </summary>
        /// <param name="other">The other linkage reference to compare it too</param>
        /// <returns>whether or not they are equal.</returns>
        public override bool Equals(ILinkRef other)
        {
            NodeToExternalFuncLinkRef otherAsFuncLinkRef = other as NodeToExternalFuncLinkRef;
            // FromInlining is not compared, so two refs that differ only in that flag are equal.
            // This throws if FunctionName is null.
            return (otherAsFuncLinkRef != null
                    && base.Equals(otherAsFuncLinkRef)
                    && this.FunctionName.Equals(otherAsFuncLinkRef.FunctionName)
                    && this.WildCarded == otherAsFuncLinkRef.WildCarded
                    && this.Validated == otherAsFuncLinkRef.Validated
                    && this.ObjectIds.Equals(otherAsFuncLinkRef.ObjectIds));
        }

        #endregion
    }
}
