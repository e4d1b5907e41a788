using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.GuidedHelpFramework.Model;
using NationalInstruments.GuidedHelpFramework.ViewModel;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.X3.Localization;

namespace NationalInstruments.X3.ActivityEditor.Design.View.SimpleControls
{
    /// <summary>
    /// Exported so that rich-text editors importing IRichTextButton list this as an insertable
    /// navigation button; it takes no arguments.
    /// </summary>
    [Export(typeof(IRichTextButton))]
    public class GoToPreviousButton : JavaScriptCommand, IRichTextButton
    {
        /// <summary>
        /// Passes the localized action, button text, base tag, no argument names, the context help
        /// key and no watermarks to JavaScriptCommand.
        /// </summary>
        public GoToPreviousButton()
            : base(Localization.ActivityEditor.ActionGoToPreviousPage, Localization.ActivityEditor.ActionGoToPreviousPageButtonText, "NavigateActivity-GoToPreviousSlide", null, "ContentEditorActionPickerGoToPreviousSlide", null)
        {
        }
        /// <summary>
        /// This field is here to force a compile time check that only one Text is set.
        /// </summary>
        string IRichTextButton.Text { get { return base.Text; } set { base.Text = value; } }
        /// <summary>
        /// This field is here to force a compile time check that only one ContextHelpKey is set.
        /// </summary>
        string IRichTextButton.ContextHelpKey { get { return base.ContextHelpKey; } set { base.ContextHelpKey = value; } }
        /// <summary>
        /// This field is here to force a compile time check that only one DefaultText is set.
        /// </summary>
        string IRichTextButton.DefaultText { get { return base.DefaultText; } set { base.DefaultText = value; } }
        /// <summary>
        /// This field is here to force a compile time check that only one BaseTag is set.
        /// </summary>
        string IRichTextButton.BaseTag { get { return base.BaseTag; } set { base.BaseTag = value; } }
        /// <summary>
        /// This field is here to force a compile time check that only one ArgumentNames is set.
        /// </summary>
        ReadOnlyCollection<string> IRichTextButton.ArgumentNames { get { return base.ArgumentNames; } }
        /// <summary>
        /// This field is here to force a compile time check that only one Watermarks is set.
        /// </summary>
        ReadOnlyCollection<string> IRichTextButton.Watermarks { get { return base.Watermarks; } }
    }

    /// <summary>
    /// Exported as an IRichTextButton with no arguments; the base tag differs from the
    /// previous-slide button only in its target.
    /// </summary>
    [Export(typeof(IRichTextButton))]
    public class GoToNextButton : JavaScriptCommand, IRichTextButton
    {
        /// <summary>
        /// The null argument list leaves ArgumentNames without entries, so no parameter prompt is
        /// needed for this button.
        /// </summary>
        public GoToNextButton()
            : base(Localization.ActivityEditor.ActionGoToNextPage, Localization.ActivityEditor.ActionGoToNextPageButtonText, "NavigateActivity-GoToNextSlide", null, "ContentEditorActionPickerGoToNextSlide", null)
        {
        }
        /// <summary>
        /// This field is here to force a compile time check that only one Text is set.
        /// </summary>
        string IRichTextButton.Text { get { return base.Text; } set { base.Text = value; } }
        /// <summary>
        /// This field is here to force a compile time check that only one ContextHelpKey is set.
        /// </summary>
        string IRichTextButton.ContextHelpKey { get { return base.ContextHelpKey; } set { base.ContextHelpKey = value; } }
        /// <summary>
        /// This field is here to force a compile time check that only one DefaultText is set.
        /// </summary>
        string IRichTextButton.DefaultText { get { return base.DefaultText; } set { base.DefaultText = value; } }
        /// <summary>
        /// This field is here to force a compile time check that only one BaseTag is set.
        /// </summary>
        string IRichTextButton.BaseTag { get { return base.BaseTag; } set { base.BaseTag = value; } }
        /// <summary>
        /// This field is here to force a compile time check that only one ArgumentNames is set.
        /// </summary>
        ReadOnlyCollection<string> IRichTextButton.ArgumentNames { get { return base.ArgumentNames; } }
        /// <summary>
        /// This field is here to force a compile time check that only one Watermarks is set.
        /// </summary>
        ReadOnlyCollection<string> IRichTextButton.Watermarks { get { return base.Watermarks; } }
    }

    /// <summary>
    /// Unlike the other navigation buttons, this one takes one argument, so it also offers the
    /// slide names as choices through IArgumentChoices.
    /// </summary>
    [Export(typeof(IRichTextButton))]
    public class GoToNamedButton : JavaScriptCommand, IRichTextButton, IArgumentChoices
    {
        /// <summary>
        /// The single argument name is the localized ActionGoToNamedPageArgument1; ArgumentChoices
        /// supplies its allowed values.
        /// </summary>
        public GoToNamedButton()
            : base(Localization.ActivityEditor.ActionGoToNamedPage, Localization.ActivityEditor.ActionGoToNamedPageButtonText, "NavigateActivity-GoToNamedSlide", new List<string>() { Localization.ActivityEditor.ActionGoToNamedPageArgument1 }, "ContentEditorActionPickerGoToNamedSlide", null)
        {
        }
        
        /// <summary>
        /// Filled by MEF composition; ArgumentChoices reads it, so it must be read only after
        /// imports are satisfied.
        /// </summary>
        [Import]
        public IDocumentManager DocumentManager { get; set; }
        
        /// <summary>
        /// Rebuilt on every read, so slides added or renamed since the last read show up in the
        /// list.
        /// </summary>
        public ReadOnlyCollection<ArgumentChoice> ArgumentChoices
        {
            get
            {
                // Goes through the document manager to reach the guided help view model that owns
                // the slide list.
                GuidedHelpViewModel guidedhelpDesign = GuidedHelpHelper.GetGuidedHelpViewModel(DocumentManager);
                List<string> slideNames = guidedhelpDesign.GetSlideNames();
                // When there are no slide names this returns null rather than an empty collection,
                // so callers must check for null.
                if (slideNames != null)
                {
                    // Each slide name is both the stored key and the displayed text; duplicate
                    // names give duplicate choices.
                    List<ArgumentChoice> slideNamesArgChoice = slideNames.Select(t => new ArgumentChoice() { Key = t, DisplayValue = t }).ToList();
                    return new ReadOnlyCollection<ArgumentChoice>(slideNamesArgChoice);
                }
                return null;
            }
        }

        /// <summary>
        /// This field is here to force a compile time check that only one Text is set.
        /// </summary>
        string IRichTextButton.Text { get { return base.Text; } set { base.Text = value; } }
        /// <summary>
        /// This field is here to force a compile time check that only one ContextHelpKey is set.
        /// </summary>
        string IRichTextButton.ContextHelpKey { get { return base.ContextHelpKey; } set { base.ContextHelpKey = value; } }
        /// <summary>
        /// This field is here to force a compile time check that only one DefaultText is set.
        /// </summary>
        string IRichTextButton.DefaultText { get { return base.DefaultText; } set { base.DefaultText = value; } }
        /// <summary>
        /// This field is here to force a compile time check that only one BaseTag is set.
        /// </summary>
        string IRichTextButton.BaseTag { get { return base.BaseTag; } set { base.BaseTag = value; } }
        /// <summary>
        /// This field is here to force a compile time check that only one ArgumentNames is set.
        /// </summary>
        ReadOnlyCollection<string> IRichTextButton.ArgumentNames { get { return base.ArgumentNames; } }
        /// <summary>
        /// This field is here to force a compile time check that only one Watermarks is set.
        /// </summary>
        ReadOnlyCollection<string> IRichTextButton.Watermarks { get { return base.Watermarks; } }
    }

    /// <summary>
    /// Exported twice, so it shows up both as an insertable rich-text button and as an action that
    /// runs on slide change.
    /// </summary>
    [Export(typeof(IRichTextButton))]
    [Export(typeof(IOnSlideChange))]
    public class OpenProjectTemplate : JavaScriptCommand, IRichTextButton, IOnSlideChange
    {
        /// <summary>
        /// The command the activity API handles as "OpenProjectTemplate", with the project's name as its argument.
        /// </summary>
        public OpenProjectTemplate()
            : base(Localization.ActivityEditor.ActionOpenProjectTemplate, Localization.ActivityEditor.ActionOpenProjectTemplateButtonText, "OpenProjectTemplate", new List<string>() { Localization.ActivityEditor.ActionOpenProjectTemplateArgument1 }, "ContentEditorActionPickerOpenProjectTemplate", new List<string>() { Localization.ActivityEditor.ActionOpenProjectTemplateWatermark })
        {
        }

        /// <summary>
        /// This field is here to force a compile time check that only one Text is set.
        /// </summary>
        string IRichTextButton.Text { get { return base.Text; } set { base.Text = value; } }
        /// <summary>
        /// This field is here to force a compile time check that only one ContextHelpKey is set.
        /// </summary>
        string IRichTextButton.ContextHelpKey { get { return base.ContextHelpKey; } set { base.ContextHelpKey = value; } }
        /// <summary>
        /// This field is here to force a compile time check that only one DefaultText is set.
        /// </summary>
        string IRichTextButton.DefaultText { get { return base.DefaultText; } set { base.DefaultText = value; } }
        /// <summary>
        /// This field is here to force a compile time check that only one BaseTag is set.
        /// </summary>
        string IRichTextButton.BaseTag { get { return base.BaseTag; } set { base.BaseTag = value; } }
        /// <summary>
        /// This field is here to force a compile time check that only one ArgumentNames is set.
        /// </summary>
        ReadOnlyCollection<string> IRichTextButton.ArgumentNames { get { return base.ArgumentNames; } }
        /// <summary>
        /// This field is here to force a compile time check that only one Watermarks is set.
        /// </summary>
        ReadOnlyCollection<string> IRichTextButton.Watermarks { get { return base.Watermarks; } }
        /// <summary>
        /// This field is here to force a compile time check that only one Text is set.
        /// </summary>
        string IOnSlideChange.Text { get { return base.Text; } set { base.Text = value; } }
        /// <summary>
        /// This field is here to force a compile time check that only one ContextHelpKey is set.
        /// </summary>
        string IOnSlideChange.ContextHelpKey { get { return base.ContextHelpKey; } set { base.ContextHelpKey = value; } }
        /// <summary>
        /// This field is here to force a compile time check that only one DefaultText is set.
        /// </summary>
        string IOnSlideChange.DefaultText { get { return base.DefaultText; } set { base.DefaultText = value; } }
        /// <summary>
        /// This field is here to force a compile time check that only one BaseTag is set.
        /// </summary>
        string IOnSlideChange.BaseTag { get { return base.BaseTag; } set { base.BaseTag = value; } }
        /// <summary>
        /// This field is here to force a compile time check that only one ArgumentNames is set.
        /// </summary>
        ReadOnlyCollection<string> IOnSlideChange.ArgumentNames { get { return base.ArgumentNames; } }
        /// <summary>
        /// This field is here to force a compile time check that only one Watermarks is set.
        /// </summary>
        ReadOnlyCollection<string> IOnSlideChange.Watermarks { get { return base.Watermarks; } }
    }

    /// <summary>
    /// Exported only for slide changes, never as a rich-text button, giving the slide-change picker
    /// an entry with no action.
    /// </summary>
    [Export(typeof(IOnSlideChange))]
    public class EmptyCommand : JavaScriptCommand, IOnSlideChange
    {
        /// <summary>
        /// The null text and base tag and the empty context help key keep it out of the
        /// button-style entries.
        /// </summary>
        public EmptyCommand()
            : base(Localization.ActivityEditor.ActionEmpty, null, null, null, string.Empty, null)
        {
        }

        /// <summary>
        /// This field is here to force a compile time check that only one Text is set.
        /// </summary>
        string IOnSlideChange.Text { get { return base.Text; } set { base.Text = value; } }
        /// <summary>
        /// This field is here to force a compile time check that only one ContextHelpKey is set.
        /// </summary>
        string IOnSlideChange.ContextHelpKey { get { return base.ContextHelpKey; } set { base.ContextHelpKey = value; } }
        /// <summary>
        /// This field is here to force a compile time check that only one DefaultText is set.
        /// </summary>
        string IOnSlideChange.DefaultText { get { return base.DefaultText; } set { base.DefaultText = value; } }
        /// <summary>
        /// This field is here to force a compile time check that only one BaseTag is set.
        /// </summary>
        string IOnSlideChange.BaseTag { get { return base.BaseTag; } set { base.BaseTag = value; } }
        /// <summary>
        /// This field is here to force a compile time check that only one ArgumentNames is set.
        /// </summary>
        ReadOnlyCollection<string> IOnSlideChange.ArgumentNames { get { return base.ArgumentNames; } }
        /// <summary>
        /// This field is here to force a compile time check that only one Watermarks is set.
        /// </summary>
        ReadOnlyCollection<string> IOnSlideChange.Watermarks { get { return base.Watermarks; } }
    }
}
