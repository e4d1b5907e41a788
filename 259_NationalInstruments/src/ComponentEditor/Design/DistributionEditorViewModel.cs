using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using NationalInstruments.Restricted.ComponentEditor.Design;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Shell;
using NationalInstruments.ComponentEditor.SourceModel;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Control view model for a DistributionEditor.
    /// </summary>
    public sealed class DistributionEditorViewModel : DocumentEditControlViewModel, IDistributionLockedDocumentCommandParameter
    {
        private DistributionViewModel _viewModel;
        private DistributionAnchorLinkPanelViewModel _anchorLinkViewModel;

        /// <summary>
        /// Creates an instance of a DistributionEditorViewModel.
        /// </summary>
        public DistributionEditorViewModel()
        {
        }

        /// <summary>
        /// Gets the model (document) that this view model shows.
        /// </summary>
        public DistributionDocument Document
        {
            // Throws InvalidCastException if the base document is not a DistributionDocument.
            get { return (DistributionDocument)base.Document; }
        }

        /// <summary>
        /// Gets the envoy of the document.
        /// </summary>
        public Envoy Envoy
        {
            get { return ((Document)Document).Envoy; }
        }

        /// <summary>
        /// Gets the distribution definition of the document.
        /// </summary>
        public DistributionDefinition DistributionDefinition
        {
            get { return Document.DistributionDefinition; }
        }

        /// <summary>
        /// Gets a distribution view model for the Document.
        /// </summary>
        public DistributionViewModel DistributionViewModel
        {
            get
            {
                if (_viewModel == null)
                {
                    // Sets the host only when none is set, so an existing designer host is never
                    // replaced; it is done before the view model is found or created.
                    if (Designer.Host == null)
                    {
                        Designer.Host = this.Host;
                    }

                    // Created once and cached. The cast throws if the designer returns another
                    // view model type.
                    _viewModel =
                        (DistributionViewModel)Designer.FindOrCreateViewModelForModel(this, DistributionDefinition);
                }
                return _viewModel;
            }
        }

        internal DistributionAnchorLinkPanelViewModel AnchorLinkPanelViewModel
        {
            get
            {
                if (_anchorLinkViewModel == null)
                {
                    // Created on first access and reused afterwards.
                    _anchorLinkViewModel = new DistributionAnchorLinkPanelViewModel();
                }
                return _anchorLinkViewModel;
            }
        }

        #region IDistributionLockedDocumentCommandParameter Members

        /// <summary>
        /// Gets a collection of lock documents that are locking the editor.
        /// </summary>
        public IEnumerable<ILockDocument> DocumentLocks
        {
            get { return this.GetDocumentLocks(); }
        }

        #endregion

        /// <inheritdoc />
        protected override void Init(IDocumentEditControlInfo info)
        {
            base.Init(info);
            this.Model = Document.DistributionDefinition;
            // Uses the WPF weak event manager, so the lock documents don't keep this editor alive.
            // Only the locks returned at Init are subscribed, and only to "IsLocked" changes.
            foreach (var lockDocument in DocumentLocks)
                PropertyChangedEventManager.AddListener(lockDocument, this, "IsLocked");
        }

        /// <inheritdoc />
        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            base.HandlePropertyChanged(sender, args);
            // The base handler runs first; then every change, with its sender, is passed to the
            // lock handler.
            DistributionLockedDocumentCommandExtensions.HandleIsLockedChanged(this.Host, sender, args);
        }
    }
}
