/*
 * An exported view-model provider for the type definition member edit control. It maps member
 * functions, member properties and type definitions to their matching view models, and each view
 * model is built from the model element it receives.
 */
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.MocCommon.Design
{
    /// <summary>
    /// Provides view models for <see cref="TypeDefinitionMemberEditControl"/> views.
    /// </summary>
    [ExportProvideViewModels(typeof(TypeDefinitionMemberEditControl), "NationalInstruments.MocCommon.SourceModel")]
    [PartMetadata("RootContainer", "")]
    public class TypeDefinitionMemberFunctionEditorViewModelProvider : ViewModelProvider
    {
        /// <inheritdoc />
        protected override void AddSupportedModels()
        {
            // Only these three model types are registered here, and each lambda wraps the element
            // in a new view model.
            AddSupportedModel<TypeDefinitionMemberFunction>(e => new TypeDefinitionMemberFunctionViewModel(e));
            AddSupportedModel<TypeDefinitionMemberProperty>(e => new TypeDefinitionMemberPropertyViewModel(e));
            AddSupportedModel<GTypeDefinition>(e => new TypeDefinitionViewModel(e));
        }
    }
}
