using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Interface for model elements wishing to participate in the process of replacing a control with some other similar control.
    /// </summary>
    public interface IParticipateInControlReplacement
    {
        /// <summary>
        /// Returns true if the new model is a valid model for update
        /// </summary>
        bool ShouldReplace(UIModel newElement);

        /// <summary>
        /// Hook to transfer extra information to the new model.  Called immediately before deleting offlining the old model
        /// </summary>
        void Replace(UIModel oldElement, UIModel newElement);
    }
}
