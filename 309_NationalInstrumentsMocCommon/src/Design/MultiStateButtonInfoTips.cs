using System;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.Shell;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Common info tip provider implementation for multi state buttons.
    /// This class provides the common functionality for build a full helpId based on
    /// the current doc domain, the image state, the enum and the current PanelkId.
    /// The remaining information to create the full helpId is retrieved from the child classes
    /// via the following virtual properties namely:
    /// 
    /// Title
    /// ImageState
    /// </summary>
    internal abstract class MultiStateButtonInfoTipProvider : InfoTipProvider
    {
        /// <summary>
        /// The edit site is kept, not the document, so each HelpId read sees whichever document is
        /// active at that moment.
        /// </summary>
        private readonly DocumentEditSite _ui; 
        private Enum _state;
        private string _fullHelpId;
        private string _domain;

        /// <summary>
        /// Abstract image state string that will be used to identify 
        /// the image state on the full helpId.
        /// This string should be different for each button on the toolbar.
        /// </summary>
        protected abstract string ImageState { get; }

        /// <summary>
        /// Initializes a new instance of the MultiStateButtonInfoTipProvider class.
        /// </summary>
        /// <param name="label">The label displayed in the first line of the expanded infotip.</param>
        /// <param name="ui">DocumentEditSite object associated with the current view.</param>
        /// <param name="state">Initial state for the enum.</param>
        protected MultiStateButtonInfoTipProvider(string label, DocumentEditSite ui, Enum state)
            : base(label, null, InfoTipBehavior.None)
        {
            _ui = ui;
            _state = state;
        }

        /// <summary>
        /// Gets or sets the button's state enum.
        /// If the enum value is updated (new value is different from the old one), the choosen mbc identifier,
        /// if any, is invalidated.
        /// </summary>
        public Enum State
        {
            get { return _state; }
            set
            {
                // Equals on the boxed enum compares type and value, so setting the same state
                // again keeps the cached id.
                if (!_state.Equals(value))
                {
                    _state = value;

                    // Clearing the cache makes the next HelpId read rebuild the id with the new
                    // state.
                    _fullHelpId = null;
                }
            }
        }

        /// <summary>
        /// Gets the helpId.
        /// First checks if there is a mbc identifier chosen;
        /// Second, if there is not a mbc identifier or the current full helpId is stale, then create the full helpId.
        /// Last, there is not help information for this button, returns null.
        /// </summary>
        public override string HelpId
        {
            get
            {
                // To validate whether a chosen mbc identifier is still current 
                // information after we can check if the current document has change.
                // If so, we are going to recalculate the full helpId.
                if (_fullHelpId == null 
                    || CurrentDomainName != _domain)
                {
                    // When no domain is available BuildHelpId returns null without setting
                    // _domain, so every later read retries the build.
                    _fullHelpId = BuildHelpId();
                }

                return _fullHelpId; 
            }
        }

        /// <summary>
        /// Gets the current Domain name, if any document is associated with the details, otherwise returns null.
        /// </summary>
        private string CurrentDomainName
        {
            get
            {
                // Each link of the chain may be null when no document is open or it has no
                // reference definition; any null gives a null domain.
                if (_ui.ActiveDocument != null
                    && _ui.ActiveDocument.Envoy != null
                    && _ui.ActiveDocument.Envoy.ReferenceDefinition != null)
                {
                    return _ui.ActiveDocument.Envoy.ReferenceDefinition.DomainName;
                }

                return null;
            }
        }

        /// <summary>
        /// Build the full helpId for this button.
        /// The full helpId is build using the following strings:
        /// - DomainName.ImageState.State.MbcId
        /// Example: 
        /// Debugger.StopButton.Stop.MBCNativeTarget1
        /// </summary>
        private string BuildHelpId()
        {
            // With no domain there is nothing to build from, so the button gets no help id.
            if (CurrentDomainName == null)
            {
                return null;
            }

            // Recorded here so the HelpId getter can detect a later domain change.
            _domain = CurrentDomainName;

            // For example, ImageState "PauseImageState" and state Pause give
            // "PauseImageState.Pause".
            var imageState = string.Format("{0}.{1}", ImageState, State);

            // An empty string is passed when no editor or view model is active.
            string mbcId = string.Empty;
            if (_ui.ActiveDocumentEditor != null && _ui.ActiveDocumentEditor.ViewModel != null)
            {
                // The cast requires the resource, when found, to be a string; a resource of any
                // other type throws here.
                mbcId = (string)_ui.ActiveDocumentEditor.ViewModel.TryFindResource(MocResourceNames.MocIdentifier);
            }

            var fullHelpId = HelpCommonHelpers.CreateFullHelpId(_domain, imageState, mbcId);
            return ValidateHelpId(fullHelpId);
        }
    }

    /// <summary>
    /// Help ids for this button use the "RunImageState" prefix, and the title stays the label given
    /// to the base.
    /// </summary>
    internal sealed class RunButtonInfoTipProvider : MultiStateButtonInfoTipProvider
    {
        public RunButtonInfoTipProvider(DocumentEditSite ui, RunImageState state)
            : base(LocalizedStrings.RunButtonInfoTipProvider_RunTip, ui, state)
        { }

        protected override string ImageState
        {
            get { return "RunImageState"; }
        }
    }

    internal sealed class PauseButtonInfoTipProvider : MultiStateButtonInfoTipProvider
    {
        public PauseButtonInfoTipProvider(DocumentEditSite ui, PauseImageState state)
            : base(LocalizedStrings.DebuggingCommands_PauseLabel, ui, state)
        { }

        /// <summary>
        /// The title follows the state: the pause label while the state is Pause, the resume label
        /// for every other state.
        /// </summary>
        public override string Title 
        {
            get
            {
                return State.Equals(PauseImageState.Pause) ? LocalizedStrings.DebuggingCommands_PauseLabel : LocalizedStrings.DebuggingCommands_ResumeLabel;
            }
        }

        protected override string ImageState
        {
            get { return "PauseImageState"; }
        }
    }

}
