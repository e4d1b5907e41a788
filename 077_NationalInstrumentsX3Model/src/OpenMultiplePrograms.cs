using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using NationalInstruments.GuidedHelpFramework.Model;
using NationalInstruments.X3.Localization;

namespace NationalInstruments.X3.Model
{
    /// <summary>
    /// Javascript command to open multiple programs.
    /// </summary>
    [Export(typeof(IRichTextButton))]
    [Export(typeof(IOnSlideChange))]
    public class OpenMultiplePrograms : JavaScriptCommand, IRichTextButton, IOnSlideChange
    {
        /// <summary>
        /// The command the activity API handles as "OpenPrograms", named by its context help title.
        /// </summary>
        public OpenMultiplePrograms()
            : base(ContextHelp.ContentEditorActionPickerOpenMultiplePrograms_Title, ContextHelp.ContentEditorActionPickerOpenMultiplePrograms_Title, "OpenPrograms",
                new List<string> { ActivityEditor.ActionOpenMultipleProgramsArgument1 }, "ContentEditorActionPickerOpenMultiplePrograms", new List<string> { ActivityEditor.ActionOpenMultipleProgramsWatermark })
        {
        }

        #region IRichTextButton members

        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        /// <value>The text.</value>
        string IRichTextButton.Text
        {
            // Exported as both IRichTextButton and IOnSlideChange; the explicit members here only
            // forward to the JavaScriptCommand base.
            get { return Text; }
            // Writing through this interface changes the same base Text that IOnSlideChange.Text
            // reads.
            set { Text = value; }
        }

        /// <summary>
        /// Gets or sets the context help key.
        /// </summary>
        /// <value>The context help key.</value>
        string IRichTextButton.ContextHelpKey
        {
            get { return ContextHelpKey; }
            set { ContextHelpKey = value; }
        }

        /// <summary>
        /// Gets or sets the default text.
        /// </summary>
        /// <value>The default text.</value>
        string IRichTextButton.DefaultText
        {
            get { return DefaultText; }
            set { DefaultText = value; }
        }

        /// <summary>
        /// Gets or sets the base tag.
        /// </summary>
        /// <value>The base tag.</value>
        string IRichTextButton.BaseTag
        {
            get { return BaseTag; }
            set { BaseTag = value; }
        }

        /// <summary>
        /// Gets the argument names.
        /// </summary>
        /// <value>The argument names.</value>
        ReadOnlyCollection<string> IRichTextButton.ArgumentNames
        {
            // Argument names come from the base unchanged; this class does not implement
            // IArgumentChoices, so no pick list is offered.
            get { return ArgumentNames; }
        }

        /// <summary>
        /// Gets the watermarks.
        /// </summary>
        /// <value>The watermarks.</value>
        ReadOnlyCollection<string> IRichTextButton.Watermarks
        {
            get { return Watermarks; }
        }

        #endregion IRichTextButton members

        #region IOnSlideChange members

        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        /// <value>The text.</value>
        string IOnSlideChange.Text
        {
            // The IOnSlideChange members mirror the IRichTextButton ones and share the same base
            // state.
            get { return Text; }
            set { Text = value; }
        }

        /// <summary>
        /// Gets or sets the context help key.
        /// </summary>
        /// <value>The context help key.</value>
        string IOnSlideChange.ContextHelpKey
        {
            get { return ContextHelpKey; }
            set { ContextHelpKey = value; }
        }

        /// <summary>
        /// Gets or sets the default text.
        /// </summary>
        /// <value>The default text.</value>
        string IOnSlideChange.DefaultText
        {
            get { return DefaultText; }
            set { DefaultText = value; }
        }

        /// <summary>
        /// Gets or sets the base tag.
        /// </summary>
        /// <value>The base tag.</value>
        string IOnSlideChange.BaseTag
        {
            get { return BaseTag; }
            set { BaseTag = value; }
        }

        /// <summary>
        /// Gets the argument names.
        /// </summary>
        /// <value>The argument names.</value>
        ReadOnlyCollection<string> IOnSlideChange.ArgumentNames
        {
            get { return ArgumentNames; }
        }

        /// <summary>
        /// Gets the watermarks.
        /// </summary>
        /// <value>The watermarks.</value>
        ReadOnlyCollection<string> IOnSlideChange.Watermarks
        {
            get { return Watermarks; }
        }

        #endregion IOnSlideChange members
    }
}
