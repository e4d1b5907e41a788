using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
   /// <summary>
   /// The FlushEventQueue designer view model class.
   /// </summary>
   public sealed class FlushEventQueueViewModel : NodeViewModel
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="FlushEventQueueViewModel"/> class.
      /// </summary>
      /// <param name="element"><see cref="FlushEventQueue"/> element for which the view model provides view logic.</param>
      public FlushEventQueueViewModel(FlushEventQueue element)
          : base(element)
      {
      }

      /// <summary>
      /// Gets a URI that identifies the icon representing the Node that this <see cref="NodeViewModel"/> represents.
      /// </summary>
      protected override ResourceUri ForegroundUri
      {
         get
         {
            // Resolved relative to this view model's own type rather than VIModelResources, so the
            // resource must sit beside this class.
            return new ResourceUri(this, "Design/Resources/FlushEventQueueNode");
         }
      }
   }
}
