using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.MocCommon.Components.Design
{
   /// <summary>
   /// This ViewModel factory provides support for the binding keyword "NameScopingEnvoy"
   /// to get a view model of type <see cref="NamespaceProjectFolderItemViewModel"/>.
   /// </summary>
   [Export(typeof(IViewModelFactory))]
   [RequiredKeyword("ProjectItem")]
   [BindsToKeyword("NameScopingEnvoy")]
   internal class NamespaceProjectItemViewModelFactory : IViewModelFactory
   {
      /// <inheritdoc/>
      public IViewModel CreateViewModel(IEnumerable<BindingKeyword> bindingKeywords)
      {
         // The keywords are not inspected. Every call gets a new folder view model, and only the
         // export attributes limit it to NameScopingEnvoy items.
         return new NamespaceProjectFolderItemViewModel();
      }
   }
}
