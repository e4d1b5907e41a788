using NationalInstruments.Controls.Shell;
using NationalInstruments.Design;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Resources;

namespace NationalInstruments.VI.Design
{
   /// <summary>
   /// The GenerateOccurrence designer view model class.
   /// </summary>
   public sealed class GenerateOccurrenceViewModel : NodeViewModel
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="GenerateOccurrenceViewModel"/> class.
      /// </summary>
      public GenerateOccurrenceViewModel(GenerateOccurrence element)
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
            // The icon is looked up in VIModelResources; the path must match the resource name
            // there.
            return new ResourceUri(typeof(VIModelResources), "Design/Resources/GenerateOccurrence");
         }
      }
   }
}
