using NationalInstruments.Controls.Shell;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
   /// <summary>
   /// The FlattenedByteArrayToVariant designer view model class.
   /// </summary>
   public sealed class FlattenedByteArrayToVariantViewModel : NodeViewModel
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="FlattenedByteArrayToVariantViewModel"/> class.
      /// </summary>
      /// <param name="element"><see cref="FlattenedByteArrayToVariant"/> element for which the view model provides view logic.</param>
      public FlattenedByteArrayToVariantViewModel(FlattenedByteArrayToVariant element)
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
            // The node icon comes from VIModelResources; renaming the resource without changing
            // this path leaves the node with no icon.
            return new ResourceUri(typeof(VIModelResources), "Design/Resources/FlattenedByteArrayToVariant");
         }
      }
   }
}
