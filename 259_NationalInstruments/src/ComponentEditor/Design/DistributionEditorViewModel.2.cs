using NationalInstruments.Core;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Restricted.ComponentEditor;
using NationalInstruments.Restricted.ComponentEditor.Design;
using NationalInstruments.Shell;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Implements the ViewModel for <see cref="DistributionDocument"/>
    /// </summary>
    public sealed class DistributionEditorViewModel : DocumentEditControlViewModel, IDistributionLockedDocumentCommandParameter
    {
        private DistributionViewModel _viewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="DistributionEditorViewModel"/> class.
        /// </summary>
        public DistributionEditorViewModel()
        {
        }
        /// <summary>
        /// Gets the <see cref="DistributionDocument"/> that this object is editing.
        /// </summary>
        public new DistributionDocument Document => (DistributionDocument)base.Document;

        /// <summary>
        /// Gets the <see cref="Envoy"/> of the <see cref="Document"/>
        /// </summary>
        public Envoy Envoy => Document.Envoy;

        /// <summary>
        /// Gets the <see cref="DistributionDefinition"/> that is being edited.
        /// </summary>
        public DistributionDefinition DistributionDefinition => Document.DistributionDefinition;

        /// <summary>
        /// Gets the <see cref="DistributionViewModel"/>.
        /// </summary>
        public DistributionViewModel DistributionViewModel
        {
            get
            {
                // The view model is created once, on first access, and cached for the life of this
                // editor.
                if (_viewModel == null)
                {
                    // The designer must have a host before it can create view models, so an unset
                    // host is filled from this editor's host, while a host already set is kept.
                    if (Designer.Host == null)
                    {
                        Designer.Host = Host;
                    }
                    // The cast assumes the designer maps a DistributionDefinition to a
                    // DistributionViewModel; any other view model type throws InvalidCastException
                    // here.
                    _viewModel = (DistributionViewModel)Designer.FindOrCreateViewModelForModel(this, DistributionDefinition);
                }
                return _viewModel;
            }
        }

        #region IDistributionLockedDocumentCommandParameter Members

        /// <summary>
        /// Gets all the read only document locks this editor is holding.
        /// </summary>
        public IEnumerable<ILockDocument> DocumentLocks => this.GetDocumentLocks();

        #endregion

        /// <summary>
        /// Sets up the control with the proper data and handlers for the given
        /// <see cref="IDocumentEditControlInfo"/>.
        /// </summary>
        /// <param name="info">The document info corresponding to the <see cref="DistributionDocument"/> for this
        /// control.  The ServiceProvider of the info will be available through <see cref="Host"/>.</param>
        protected override void Init(IDocumentEditControlInfo info)
        {
            base.Init(info);
            // Model is set before the lock listeners are attached, after base.Init has provided
            // Host and Document.
            this.Model = Document.DistributionDefinition;
            foreach (var documentLock in DocumentLocks)
            {
                // The weak event manager keeps this editor from being held alive by the locks it
                // listens to. Each lock must implement INotifyPropertyChanged or the cast throws,
                // and only "IsLocked" changes reach HandlePropertyChanged.
                PropertyChangedEventManager.AddListener((INotifyPropertyChanged)documentLock, this, "IsLocked");
            }
        }

        /// <summary>
        /// Called when a property of a model this control is responsible for has changed.  Calls the base method and forwards lock state changes.
        /// </summary>
        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            base.HandlePropertyChanged(sender, args);
            // The base handler runs first, then lock changes are forwarded to the host so that
            // commands depending on the lock state update.
            DistributionLockedDocumentCommandExtensions.HandleIsLockedChanged(Host, sender, args);
        }
    }
}
