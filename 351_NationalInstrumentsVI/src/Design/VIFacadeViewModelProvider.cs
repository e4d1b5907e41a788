/*
 * Builds view models for literal elements that share the ILiteralModel interface, telling them
 * apart by a type-name string passed with each registration rather than by their CLR type.
 */
using System.ComponentModel.Composition;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Core;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// This <see cref="ViewModelProvider"/> supports code model elements with type name facades.
    /// </summary>
    [ExportProvideViewModels(typeof(VIDiagramControl), "FacadeViewModelProvider")]
    [PartMetadata("RootContainer", "")]
    public class VIFacadeViewModelProvider : ViewModelProvider
    {
        protected override void AddSupportedModels()
        {
            // All five registrations use the same model interface, so the string key alone decides
            // which view model is built.
            AddSupportedModel<ILiteralModel>("ClassSpecifier", e => new ClassSpecifierLiteralViewModel(e));
            AddSupportedModel<ILiteralModel>("ArrayConstantFacade", e => new MocCommon.Design.ArrayConstantViewModel(e));
            AddSupportedModel<ILiteralModel>("VIReferenceLiteral", e => new VIReferenceLiteralViewModel(e));
            // Component and JavaScript reference literals are two keys that map to the same opaque
            // refnum view model.
            AddSupportedModel<ILiteralModel>("ComponentReferenceLiteral", e => new MocCommon.Design.OpaqueRefnumLiteralViewModel(e));
            AddSupportedModel<ILiteralModel>("JavaScriptReferenceLiteral", e => new MocCommon.Design.OpaqueRefnumLiteralViewModel(e));
        }
    }
}
