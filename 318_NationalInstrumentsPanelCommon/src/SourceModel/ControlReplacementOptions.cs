using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
   /// <summary>
   /// Provides informationf from the recipient of the UIModel.ReplaceWith() method to instruct
   /// the replacement logic for controls in the panel.
   /// </summary>
   public class ControlReplacementOptions : IUIModelReplacementOptions
   {
      /// <summary>
      /// Gets/Sets a bool value that will cause UIModel.TransferPropertiesForReplace to use
      /// TransferableValueInfo predicates that ignore the 'IsDefault' property.
      /// </summary>
      public bool AlwaysPreserveName { get; set; }

   }
}
