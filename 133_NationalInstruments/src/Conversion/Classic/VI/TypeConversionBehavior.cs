/*
 * Conversion behavior for type-definition targets. Output uses the .gtype extension and the
 * type-definition model, terminal reordering targets the host, and flat sequence structures are
 * unsupported. Sub-VIs get a new VIConversionBehavior, while TypeBehavior returns this same
 * instance.
 */
namespace NationalInstruments.Conversion.Classic.VI
{
    using NationalInstruments.Conversion.Classic.FileTypes.VI;
    using NationalInstruments.Conversion.Classic.FileTypes.VI.TerminalReordering;
    using NationalInstruments.Conversion.Classic.Heap;
    using System;
    using System.Runtime.CompilerServices;

    [Serializable]
    public class TypeConversionBehavior : IVIConversionBehavior
    {
        public string NextGenNameExtension =>
            ".gtype";

        public NationalInstruments.Core.BindingKeyword NextGenModelDefinitionType =>
            "NationalInstruments.MocCommon.Modeling.TypeDefinition";

        public ReorderingFileTarget ReorderingFileTarget =>
            ReorderingFileTarget.Host;

        public IVIConversionBehavior GetSubVIBehavior(DependencyMoc subVIMoc) =>
            new VIConversionBehavior();

        public IVIConversionBehavior TypeBehavior =>
            this;

        public bool SupportsCoerceToTypeNode =>
            true;

        public string FileNameSuffix =>
            "Host";

        public override string ToString() =>
            "Host Type";

        public bool SupportsFlatSequenceStructure =>
            false;

        /// <summary>
        /// Every call throws, so callers must not send type definitions through reentrancy
        /// conversion.
        /// </summary>
        public void ConvertReentrancy(NationalInstruments.Conversion.Classic.Converters.BasicObjectConversionContext context)
        {
            throw new NotImplementedException("Reentrancy is not converted for TypeDefinitions.");
        }
    }
}
