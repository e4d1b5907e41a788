using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Marks, in a transaction, a move between a guideline and a control attached to it that the guideline panel's rule
    /// (<see cref="GuidelinePanelBatchRule"/>) made itself, so that the rule does not echo it back: a guideline moved
    /// because its control grew does not move that control again, and a control moved because its guideline moved does
    /// not push that guideline again.
    /// </summary>
    public class GuidelineTransactionTag : BasicTag
    {
        /// <summary>
        /// Creates the tag.
        /// </summary>
        /// <param name="guidelineName">The guideline's id.</param>
        /// <param name="attachedControl">The control attached to it.</param>
        /// <param name="ignoreGuidelineChange">Whether the guideline's move is to leave this control alone.</param>
        /// <param name="ignoreAttachedControlChange">Whether the control's change is to leave this guideline alone.</param>
        public GuidelineTransactionTag(string guidelineName, UIModel attachedControl, bool ignoreGuidelineChange, bool ignoreAttachedControlChange)
            : base(nameof(GuidelineTransactionTag))
        {
            GuidelineName = guidelineName;
            AttachedControl = attachedControl;
            IgnoreGuidelineChange = ignoreGuidelineChange;
            IgnoreAttachedControlChange = ignoreAttachedControlChange;
        }

        /// <summary>Gets the guideline's id.</summary>
        public string GuidelineName { get; }

        /// <summary>Gets the control attached to it.</summary>
        public UIModel AttachedControl { get; }

        /// <summary>Gets whether the guideline's move is to leave this control alone.</summary>
        public bool IgnoreGuidelineChange { get; }

        /// <summary>Gets whether the control's change is to leave this guideline alone.</summary>
        public bool IgnoreAttachedControlChange { get; }
    }
}
