using NationalInstruments.Controls.Shell;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
   /// <summary>
   /// The FlattenToXml designer view model class.
   /// </summary>
   public sealed class FlattenToXmlViewModel : NodeViewModel
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="FlattenToXmlViewModel"/> class.
      /// </summary>
      public FlattenToXmlViewModel(FlattenToXml element)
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
            // Unlike the other flatten nodes, this icon lives with MocCommonResource, under a
            // different folder layout.
            return new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/FlattenToXml");
         }
      }
   }
}
