using NationalInstruments.Controls.Shell;
using NationalInstruments.Design;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Resources;

namespace NationalInstruments.VI.Design
{
   /// <summary>
   /// The FlattenToJson designer view model class.
   /// </summary>
   public sealed class FlattenToJsonViewModel : NodeViewModel
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="FlattenToJsonViewModel"/> class.
      /// </summary>
      public FlattenToJsonViewModel(FlattenToJson element)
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
            // Icon resolved relative to VIModelResources; the path must match the resource name
            // there.
            return new ResourceUri(typeof(VIModelResources), "Design/Resources/FlattenToJson");
         }
      }
   }
}
