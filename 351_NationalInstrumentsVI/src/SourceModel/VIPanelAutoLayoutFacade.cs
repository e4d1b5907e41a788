using NationalInstruments.AutoLayout;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
   /// <summary>
   /// The PanelLayoutFacade is use for two-way auto layout between an <see cref="AutoLayoutFacade"/> and a panelbase <see cref="Diagram"/>
   /// </summary>
   public class VIPanelAutoLayoutFacade : SourceModelPanelLayoutFacade
   {
      /// <summary>
      /// Mapper Visitor to map source model panel to autolayRout graph
      /// </summary>
      protected override SourceModelPanelToAutoLayoutVisitor PanelToAutoLayoutMapperVisitor
      {
         get
         {
            // A new visitor is returned on every read of the property, so any state it holds lasts
            // for one mapping pass only.
            return new VIPanelToAutoLayoutVisitor();
         }
      }

      /// <summary>
      /// Mapper Visitor to map autolayRout graph to  source model
      /// </summary>
      protected override SourceModelAutoLayoutToPanelVisitor AutoLayoutToPanelMapperVisitor
      {
         get
         {
            // A new visitor is also created on every read for the write-back direction.
            return new AutoLayoutToVIPanelVisitor();
         }
      }
   }
}
