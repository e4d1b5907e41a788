using Foundation;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Component symbol table service initialization for the ComponentMoc.
    /// </summary>
    [PreserveAttribute(AllMembers = true)]
    [ExportEnvoyServiceFactory(typeof(NationalInstruments.Compiler.ISymbolTableProvider))]
    [BindsToKeyword("ComponentMoC")]
    internal sealed class ComponentSymbolProviderServiceInitialization : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService() => new ComponentSymbolTableProvider();
    }
}
