/*
 * Registers, for the component document's edit control, view model factories for component source
 * models: a component definition maps to a component view model and a component configuration maps
 * to a configuration view model, each wrapping the given model.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Components.SourceModel;

namespace NationalInstruments.MocCommon.Components.Design
{
   /// <summary>
   /// Exports the <see cref="ViewModelProvider"/> definition.
   /// </summary>
   [PartMetadata("RootContainer", "")]
   [ExportProvideViewModels(typeof(ComponentDocumentEditControl), "NationalInstruments.MocCommon.Components.SourceModel")]
   internal class ComponentViewModelProvider : ViewModelProvider
   {
      /// <summary>
      /// Strongly type the supported models.
      /// </summary>
      protected override void AddSupportedModels()
      {
         AddSupportedModel<ComponentDefinition>(componentDefinition => new ComponentViewModel(componentDefinition));
         AddSupportedModel<ComponentConfiguration>(componentConfiguration => new ComponentConfigurationViewModel(componentConfiguration));
      }
   } //class ComponentViewModelProvider

} //namespace
