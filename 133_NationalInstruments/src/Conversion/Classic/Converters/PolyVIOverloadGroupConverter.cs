using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Conversion.SourceMapping;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// Polymorphic VI overload group converter. Only converts overload groups through the API, the associated VIs have the actual converters
    /// </summary>
    public class PolyVIOverloadGroupConverter : ClassicFileConverter, ISignatureDefinitionConverter
    {
        /// <summary>
        /// The name of the overload group file
        /// </summary>
        public string OverloadGroupName { get; private set; }

        /// <summary>
        /// Create a new converter.
        /// </summary>
        public PolyVIOverloadGroupConverter(ICompositionHost host, ConversionEntry conversionEntry) : base(host, conversionEntry)
        {
        }

        #region Conversion

        /// <summary>
        /// Converts the interface of the overload file to the next gen model
        /// </summary>
        public Task ConvertSignatureDefinitionAfterLinkerUpdates()
        {
            // The group name is taken from the next-gen file name without its extension and is
            // available only after this step has run.
            this.OverloadGroupName = ConversionEntry.NextGenFilePath.GetFileNameWithoutExtension();
            // No asynchronous work happens here; a completed task keeps the signature-conversion
            // contract.
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Converts the interface of the overload file to the next gen model
        /// </summary>
        public Task ConvertSignatureDefinitionBeforeLinkerUpdates()
        {
            // There is nothing to do before linker updates; only the name is recorded, after them.
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Converts the classic file
        /// </summary>
        protected override Task ConvertInternalAsync()
        {
            // the polyVI overload group is just an abstraction in classic, In next gen the overload groups are expanded into the Additional converters list
            // report a warning that the polymorphic VI was converted to be an Overload group
            ConversionEntry.ErrorLog.LogMessage(ConversionMessageFactory.PolymorphicVIAdaptToTypeChangedToOverloads());
            // Only a warning is logged here; the member VIs are converted by their own converters.
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Overload groups produce no file of their own, so source mapping marks them as ignorable
        /// rather than mapping them to a target.
        /// </summary>
        internal override MappingTargetGenerator CreateMappingTargetGenerator()
        {
            return new IgnorableTargetGenerator(IgnorableReason.NonFile);
        }
        #endregion Conversion
    }
}
