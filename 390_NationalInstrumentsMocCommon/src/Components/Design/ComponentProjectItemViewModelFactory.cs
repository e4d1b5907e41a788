using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.MocCommon.Components.Design
{
   /// <summary>
   /// This ViewModel factory provides support for the binding keyword "ComponentDefinition"
   /// to get a view model of type <see cref="ComponentProjectItemViewModel"/>.
   /// </summary>
   [Export(typeof(IViewModelFactory))]
   [RequiredKeyword("ProjectItem")]
   [BindsToKeyword("ComponentDefinition")]
   internal class ComponentProjectItemViewModelFactory : IViewModelFactory
   {
      /// <inheritdoc/>
      public IViewModel CreateViewModel(IEnumerable<BindingKeyword> bindingKeywords)
      {
         // The keyword list is checked again even though the export binds to ComponentDefinition.
         // A list without it gets null, so this factory then supplies no view model.
         if (bindingKeywords.Contains((BindingKeyword)"ComponentDefinition"))
         {
            return new ComponentProjectItemViewModel();
         }
         else
         {
            return null;
         }
      }
   }
}
