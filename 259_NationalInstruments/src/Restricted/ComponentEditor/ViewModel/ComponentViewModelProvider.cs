using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Controls;
using NationalInstruments.Design;
using NationalInstruments.ComponentEditor.Design;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.SourceModel;

using ComponentDefinition = NationalInstruments.ComponentEditor.SourceModel.ComponentDefinition;

namespace NationalInstruments.Restricted.ComponentEditor.ViewModel
{
    /// <summary>
    /// Provides a ViewModel for the Component.
    /// </summary>
    [NationalInstruments.Shell.ExportProvideViewModelsAttribute (typeof (ComponentDocumentEditControl))]
    public class ComponentViewModelProvider : NationalInstruments.Shell.ViewModelProvider
    {
        /// <summary>
        /// Initializes an instance of the <see cref="ComponentViewModelProvider"/> class.
        /// </summary>
        public ComponentViewModelProvider()
        {
            // Source files open with a component root view model, so the whole document edit
            // control is built from the file down.
            AddSupportedModel<SourceFile>(
                sourceFile => new ComponentRootViewModel(sourceFile));

            // Each supported model type gets its own view model; the editor chooses the factory
            // from the model's runtime type.
            AddSupportedModel<ComponentDefinition>(
                componentDefinition => new ComponentViewModel(componentDefinition));

            AddSupportedModel<ComponentConfiguration>(
                componentConfiguration => new ComponentConfigurationViewModel(componentConfiguration));

            // The false argument is passed for every symbol table shown in this editor, including
            // ones owned by a build specification.
            AddSupportedModel<CompilerSymbolTable>(compilerSymbolTable => new UserDefinedCompilerSymbolTableViewModel(
                compilerSymbolTable, false));
        }
    }

    /// <summary>
    /// This view model factory creates view models for instances of an ownership branch
    /// that binds to <see cref="ComponentProjectReferenceInfo" />.
    /// </summary>
    [System.ComponentModel.Composition.Export(typeof(NationalInstruments.Shell.IViewModelFactory))]
    [NationalInstruments.Core.RequiredKeyword("ProjectItem"), NationalInstruments.Core.BindsToKeyword("ComponentDefinition")]
    public class ComponentProjectItemViewModelFactory : NationalInstruments.Shell.IViewModelFactory
    {
        /// <inheritdoc/>
        public NationalInstruments.Core.IViewModel CreateViewModel(IEnumerable<NationalInstruments.Core.BindingKeyword> bindingKeywords)
        {
            // The BindsToKeyword attribute already asks for this keyword, but the check is kept so
            // an unexpected keyword set yields null rather than a wrong view model.
            if (bindingKeywords.Contains("ComponentDefinition"))
            {
                return new ComponentProjectItemViewModel();
            }

            // Null tells the caller that this factory supplies no view model for the given
            // keywords.
            return null;
        }
    }

    /// <summary>
    /// This view model factory creates view models for instances of an ownership branch
    /// that binds to <see cref="NameScopingEnvoy" />.
    /// </summary>
    [System.ComponentModel.Composition.Export(typeof(NationalInstruments.Shell.IViewModelFactory))]
    [NationalInstruments.Core.RequiredKeyword("ProjectItem"), NationalInstruments.Core.BindsToKeyword("NameScopingEnvoy")]
    public class NamespaceProjectItemViewModelFactory : NationalInstruments.Shell.IViewModelFactory
    {
        /// <inheritdoc/>
        public NationalInstruments.Core.IViewModel CreateViewModel(IEnumerable<NationalInstruments.Core.BindingKeyword> bindingKeywords)
        {
            // The keywords are ignored, so every request that reaches this factory gets a fresh
            // folder item view model.
            var model = new NamespaceProjectFolderItemViewModel();
            return model;
        }
    }
}
