using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.GuidedHelpFramework.Model;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.X3.Base;
using NationalInstruments.X3.Localization;

namespace NationalInstruments.X3.Model
{
    /// <summary>
    /// Javascript command to go to an experiment on the front panel.
    /// </summary>
    [Export(typeof(IRichTextButton))]
    [Export(typeof(IOnSlideChange))]
    public class GoToExperiment : JavaScriptCommand, IRichTextButton, IOnSlideChange, IArgumentChoices
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public GoToExperiment()
            : base(Localization.Model.ActionGoToExperiment,
                Localization.Model.ActionGoToExperimentDefaultButton,
                "GoToExperiment",
                new List<string> { Localization.Model.ActionGoToExperimentArgument1 },
                "ContentEditorActionPickerGoToExperiment",
                null)
        {
        }

        /// <summary>
        /// Gets or sets the document manager.
        /// </summary>
        /// <value>The document manager.</value>
        [Import]
        public IDocumentManager DocumentManager { get; set; }

        /// <summary>
        /// Gets or sets the config tokens.
        /// </summary>
        /// <value>The config tokens.</value>
        [Import]
        public ConfigTokens ConfigTokens { get; set; }

        /// <summary>
        /// Gets or sets the user visible helper.
        /// </summary>
        /// <value>The user visible helper.</value>
        [Import]
        public UserVisibleHelper UserVisibleHelper { get; set; }
        
        /// <summary>
        /// Gets the argument choices.
        /// </summary>
        /// <value>The argument choices.</value>
        public ReadOnlyCollection<ArgumentChoice> ArgumentChoices
        {
            // Rebuilt on each read so the list follows the files currently shown to the user.
            get
            {
                Collection<ArgumentChoice> choices = new Collection<ArgumentChoice>();

                // Only files ending in ".ev3e" are offered; the match is case-sensitive, so other
                // casings are left out.
                foreach (SourceFileReference sfr in UserVisibleHelper.GetSourceFileReferencesToShow(false).Where(t => t.Name.ToString().EndsWith(".ev3e")))
                {
                    // Key and display text are both the file name, so the argument stored is the
                    // name itself.
                    ArgumentChoice ac = new ArgumentChoice
                    {
                        Key = sfr.Name.ToString(),
                        DisplayValue = sfr.Name.ToString()
                    };

                    choices.Add(ac);
                }

                // Empty, not null, when there is no matching file.
                return new ReadOnlyCollection<ArgumentChoice>(choices);
            }
        }

        #region IRichTextButton members

        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        /// <value>The text.</value>
        string IRichTextButton.Text
        {
            // Forwards to the base Text; the IRichTextButton and IOnSlideChange views share one
            // value.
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
            // Same forwarding as the IRichTextButton members, so edits through either interface
            // stay in step.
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
