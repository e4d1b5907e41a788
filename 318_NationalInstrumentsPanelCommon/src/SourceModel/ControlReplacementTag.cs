using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
   /// <summary>
   /// DEPRECATED: This tag is no longer used and UIModel.OnControlReplacement should be overridden
   /// instead.
   /// </summary>
   public class ControlReplacementTag : ITag
   {
      /// <summary>
      /// Not undoable, so applying or removing this tag creates no undo step.
      /// </summary>
      public string TagName => "ControlReplacement";

      public bool ParticipatesInUndoRedo => false;
   }
}
