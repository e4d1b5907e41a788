using System;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    using System;
    using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
    using NationalInstruments.Conversion.Classic.FileTypes.VI;
    using NationalInstruments.Core;
    using NationalInstruments.Conversion.Classic.Runner;

    /// <summary>
    ///     Represents a HeapToConditionalCompileLinkRef
    /// </summary>
    [LinkRefType(LinkRefType.HeapToConditionalCompileLinkRef)]
    internal class HeapToConditionalCompileLinkRef : OffsetListLinkRef
    {
        /// <summary>
        ///     Gets or sets the polymorphic variant linkage name.
        /// </summary>
        public string LinkageName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Conditional Compile Symbol Link Info
        /// </summary>
        public ConditionalCompileSymbolLinkInfo ConditionalCompileSymbolLinkInfo
        {
            get;
            set;
        }
        
        /// <summary>
        ///     Determines whether two linkage areas are equal by looking at their
        ///     attributes.
        /// </summary>
        /// <param name="other">The other linkage reference to compare it too</param>
        /// <returns>whether or not they are equal.</returns>
        public override bool Equals(ILinkRef other)
        {
            HeapToConditionalCompileLinkRef otherAsPoly = other as HeapToConditionalCompileLinkRef;
            // Throws if this instance's ConditionalCompileSymbolLinkInfo is null, for example
            // before Unflatten has run. Linkage names are compared with string ==, so two nulls
            // count as equal.
            return (otherAsPoly != null
                && base.Equals(other)
                && otherAsPoly.LinkageName == this.LinkageName
                && this.ConditionalCompileSymbolLinkInfo.Equals(otherAsPoly.ConditionalCompileSymbolLinkInfo));
        }

        public override LinkRef Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            // The order in the stream is: typed heap data and object ids (from the base), then the
            // linkage name, then the symbol info.
            base.Unflatten(reader, vi, referName);
            this.LinkageName = reader.ReadLongString();

            this.ConditionalCompileSymbolLinkInfo = new ConditionalCompileSymbolLinkInfo();
            this.ConditionalCompileSymbolLinkInfo.Unflatten(reader);
            
            return this;
        }
    }
}
