using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using NationalInstruments.GuidedHelpFramework.Model;
using NationalInstruments.X3.Base;
using NationalInstruments.X3.Localization;

namespace NationalInstruments.X3.Model
{
    /// <summary>
    /// Javascript command to open a website.
    /// </summary>
    [Export(typeof(IRichTextButton))]
    [Export(typeof(IOnSlideChange))]
    public class OpenWebsite : JavaScriptCommand, IRichTextButton, IOnSlideChange
    {
        /// <summary>
        /// The command the activity API handles as "OpenWebsite", named by its context help title.
        /// </summary>
        public OpenWebsite()
            : base(ContextHelp.ContentEditorActionPickerOpenWebsite_Title, ContextHelp.ContentEditorActionPickerOpenWebsite_Title, "OpenWebsite",
                new List<string> { ActivityEditor.ActionOpenWebsiteArgument1 }, "ContentEditorActionPickerOpenWebsite", null)
        {
        }

        #region IRichTextButton members

        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        /// <value>The text.</value>
        string IRichTextButton.Text
        {
            // Explicit members forward to the JavaScriptCommand base, so button and slide-change
            // views share the same values.
            get { return Text; }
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
            // There is no IArgumentChoices here, so arguments are entered rather than picked from
            // a list.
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
            // The IOnSlideChange members mirror the IRichTextButton ones over the same base state.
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
