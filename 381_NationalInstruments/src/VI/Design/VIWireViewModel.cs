using Foundation;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
   /// <summary>
   /// Adds nothing over the shared wire view model; it exists as a distinct type for VI wires.
   /// </summary>
   public class VIWireViewModel : MocCommonWireViewModel
   {
      /// <summary>
      /// VIWireViewModel
      /// </summary>
      /// <param name="element">The element the VIWireViewModel will wrap as its model.</param>
      [Foundation.Preserve]
      public VIWireViewModel(NationalInstruments.SourceModel.Wire element)
         : base(element)
      {
      }
   }
}
