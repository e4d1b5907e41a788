using System;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    using System;
    using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
    using NationalInstruments.Conversion.Classic.FileTypes.VI;
    using NationalInstruments.Core;
    using NationalInstruments.Conversion.Classic.Runner;

    /// <summary>
    ///     Represents a VIToConditionalCompileSymbolLinkRef
    /// </summary>
    [LinkRefType(LinkRefType.VIToConditionalCompileSymbolLinkRef)]
    internal class VIToConditionalCompileSymbolLinkRef : LinkRef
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
            VIToConditionalCompileSymbolLinkRef otherAsPoly = other as VIToConditionalCompileSymbolLinkRef;
            return (otherAsPoly != null
                && base.Equals(other)
                && otherAsPoly.LinkageName == this.LinkageName
                && otherAsPoly.ConditionalCompileSymbolLinkInfo.Equals(this.ConditionalCompileSymbolLinkInfo));
        }

        public override LinkRef Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            base.Unflatten(reader, vi, referName);
            this.LinkageName = reader.ReadLongString();

            this.ConditionalCompileSymbolLinkInfo = new ConditionalCompileSymbolLinkInfo();
            this.ConditionalCompileSymbolLinkInfo.Unflatten(reader);
            
            return this;
        }
    }
}
