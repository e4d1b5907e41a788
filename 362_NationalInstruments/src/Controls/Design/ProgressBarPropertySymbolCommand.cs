using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Controls.Shell;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Shell;

namespace NationalInstruments.Controls.Design
{
   /// <summary>
   /// Property symbol command for progress bars that is offered only when no selected bar is in
   /// indeterminate mode.
   /// </summary>
   public class ProgressBarPropertySymbolCommand : PropertySymbolCommand
   {
      public ProgressBarPropertySymbolCommand(PropertySymbol targetProperty,
         PropertySymbolDataModelCreator propertySymbolDataModelCreator)
         : base(targetProperty, propertySymbolDataModelCreator)
      {

      }

      /// <summary>
      /// Casts every selected model to LVProgressBarModel, so a selection holding any other model
      /// type throws. An empty selection returns true.
      /// </summary>
      public override bool CanExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection,
         ICompositionHost host, DocumentEditSite site)
      {
         // We don't want edits to these properties since they must not be changed in indeterminate mode
         // and restored when entering determinate mode.
         return !selection.Any(vM => ((LVProgressBarModel)vM.Model).IsIndeterminate);
      }
   }
}
