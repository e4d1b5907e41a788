/*
 * Registers view model factories for the component document's edit control: a source file becomes
 * the component root view model and a compiler symbol table becomes the user-defined symbol table
 * view model.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Components.Design
{
   /// <summary>
   /// Exports the <see cref="ViewModelProvider"/> definition.
   /// </summary>
   [PartMetadata("RootContainer", "")]
   [ExportProvideViewModels(typeof(ComponentDocumentEditControl), "NationalInstruments.SourceModel")]
   internal class ComponentElementalViewModelProvider : ViewModelProvider
   {
      /// <summary>
      /// Strongly type the supported models.
      /// </summary>
      protected override void AddSupportedModels()
      {
         AddSupportedModel<SourceFile>(sourceFile => new ComponentRootViewModel(sourceFile));
         AddSupportedModel<CompilerSymbolTable>(compilerSymbolTable => new UserDefinedCompilerSymbolTableViewModel(compilerSymbolTable));
      }
   } //class ComponentElementalViewModelProvider

} //namespace
