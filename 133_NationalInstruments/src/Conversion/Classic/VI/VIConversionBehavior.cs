/*
 * Default conversion behavior for host VIs. Output goes to .gvi with the VI model definition, and
 * every sub-VI reuses this same instance. Type definitions and owning polymorphic VIs get a new
 * TypeConversionBehavior or PolyVIConversionBehavior on each property read. The extension, the
 * model type and the CDL flag are virtual, so derived behaviors can change them.
 */
namespace NationalInstruments.Conversion.Classic.VI
{
    using global::NationalInstruments.Conversion.Classic.Converters;
    using global::NationalInstruments.Conversion.Classic.FileTypes.ClassFiles;
    using global::NationalInstruments.VI.SourceModel;
    using NationalInstruments.Conversion.Classic.FileTypes.VI;
    using NationalInstruments.Conversion.Classic.FileTypes.VI.TerminalReordering;
    using NationalInstruments.Conversion.Classic.Heap;
    using NationalInstruments.Core;
    using System;

    [Serializable]
    public class VIConversionBehavior : IVIConversionBehavior, IOwningPolyVIConversionBehavior, ITargetConversionBehavior
    {
        public virtual bool IsCdlConversionBehavior =>
            false;

        public virtual string NextGenNameExtension =>
            ".gvi";

        public virtual BindingKeyword NextGenModelDefinitionType =>
            global::NationalInstruments.VI.SourceModel.VirtualInstrument.ModelDefinitionTypeKeyword;

        /// <summary>
        /// The subVIMoc argument is ignored; each sub-VI shares this behavior instance.
        /// </summary>
        public IVIConversionBehavior GetSubVIBehavior(DependencyMoc subVIMoc) =>
            this;

        public string CallTarget =>
            "VI";

        public IVIConversionBehavior TypeBehavior =>
            new TypeConversionBehavior();

        public string FileNameSuffix =>
            "Host";

        public IVIConversionBehavior OwningPolyVIConversionBehavior =>
            new PolyVIConversionBehavior();

        public ReorderingFileTarget ReorderingFileTarget =>
            ReorderingFileTarget.Host;

        public override string ToString() =>
            "Host VI";

        public bool SupportsCoerceToTypeNode =>
            true;

        public bool SupportsFlatSequenceStructure =>
            true;

        /// <summary>
        /// A class member that should be inlined is forced to stateful reentrancy; any other VI
        /// copies the reentrancy read from its source VI. The cast requires the new definition to
        /// be a source-model VirtualInstrument and throws otherwise.
        /// </summary>
        public void ConvertReentrancy(BasicObjectConversionContext context)
        {
            global::NationalInstruments.VI.SourceModel.VirtualInstrument definition = (global::NationalInstruments.VI.SourceModel.VirtualInstrument) context.VirtualInstrument.VirtualInstrumentDefinition;
            if ((context.OldVirtualInstrument.ContainingLibrary is ClassFile) && context.OldVirtualInstrument.ShouldInline())
            {
                definition.Reentrancy = NationalInstruments.MocCommon.SourceModel.FunctionReentrancy.Stateful;
            }
            else
            {
                definition.Reentrancy = context.OldVirtualInstrument.GetReentrancy();
            }
        }
    }
}
