using NationalInstruments.Design;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.Sfc;
using NationalInstruments.VI.Errors;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Core;

namespace NationalInstruments.VI.Design
{
   /// <summary>
   /// ViewModel for GetComponentByName base node type.
   /// </summary>
   public sealed class GetComponentByNameViewModel : NodeViewModel
   {
      /// <summary> Constructor for a Property NodeViewModel </summary>
      public GetComponentByNameViewModel(GetComponentByName element) : base(element)
      {
      }

      /// <summary> This maps to the file you need for resources, this can be set to null if there is none. </summary>
      protected override ResourceUri ForegroundUri
      {
         get
         {
            // The path is resolved relative to this view model through ResourceUri, so it must
            // match the resource's location in that assembly.
            return new ResourceUri(this, "Design/Resources/GetComponentByName");
         }
      }
   }
}
