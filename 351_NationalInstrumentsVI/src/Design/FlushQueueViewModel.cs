using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
   /// <summary>
   /// The FlushQueue designer view model class.
   /// </summary>
   public sealed class FlushQueueViewModel : NodeViewModel
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="FlushQueueViewModel"/> class.
      /// </summary>
      /// <param name="element"><see cref="FlushQueue"/> element for which the view model provides view logic.</param>
      public FlushQueueViewModel(FlushQueue element)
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
            // The path is looked up in VIModelResources and must match the resource name there.
            return new ResourceUri(typeof(VIModelResources), "Design/Resources/FlushQueue");
         }
      }
   }
}
