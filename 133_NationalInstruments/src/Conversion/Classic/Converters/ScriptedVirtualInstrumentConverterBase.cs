using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.VI.SourceModel;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// A base class for simple VI conversions that can be done with a straightforward conversion script
    /// </summary>
    public abstract class ScriptedVirtualInstrumentConverterBase : DefinitionGeneratingConverter
    {
        /// <summary>
        /// Converts the virtual instrument
        /// </summary>
        protected abstract void ScriptVirtualInstrument(VirtualInstrument virtualInstrument);

        /// <summary>
        /// Protected constructor from which only derived types should be instantiated
        /// </summary>
        protected ScriptedVirtualInstrumentConverterBase(ICompositionHost host, ConversionEntry conversionEntry) : base(host, conversionEntry)
        {
        }

        /// <inheritdoc />
        protected override Task ConvertInternalAsync()
        {
            // The whole conversion runs synchronously inside the derived script, so a completed
            // task is returned.
            ScriptVirtualInstrument(GetDefinition<VirtualInstrument>());
            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc/>
        public override BindingKeyword NextGenModelDefinitionType => VirtualInstrument.ModelDefinitionTypeKeyword;
    }
}
