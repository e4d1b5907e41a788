/*
 * Backs the editor of a distribution document by exposing the document, its envoy and its
 * DistributionDefinition, and by lazily supplying the view models the editor shows.
 * DistributionViewModel is obtained from the designer once and then cached, after the code makes
 * sure the designer has a host. Initialize sets the definition as the edited model and registers a
 * weak PropertyChanged listener for "Permissions" on each permission object present at that
 * moment. HandlePropertyChanged then passes every change it receives on to the host's permission
 * handler.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    internal sealed class DistributionEditorViewModel : DocumentEditControlViewModel, IDistributionDocumentPermissionsCommandParameter
    {
        private DistributionViewModel _viewModel;
        private DistributionAnchorLinkPanelViewModel _anchorLinkViewModel;
        public DistributionEditorViewModel()
        {
        }
        
        /// <summary>
        /// Gets the Document.
        /// </summary>
        public new DistributionDocument Document
        {
            get
            {
                // Hard cast: a base document of another type throws InvalidCastException, and a
                // null document yields null, which then makes Envoy and DistributionDefinition
                // throw NullReferenceException.
                return (DistributionDocument)base.Document;
            }
        }

        /// <summary>
        /// Gets the current envoy.
        /// </summary>
        public Envoy Envoy
        {
            get
            {
                return Document.Envoy;
            }
        }

        /// <summary>
        /// Gets the distribution model being edited.
        /// </summary>
        public DistributionDefinition DistributionDefinition
        {
            get
            {
                return Document.DistributionDefinition;
            }
        }

        /// <summary>
        /// Gets the <see cref="DistributionViewModel" />.
        /// </summary>
        public DistributionViewModel DistributionViewModel
        {
            get
            {
                // Created once and cached, so later calls return the same instance even if the
                // document's definition is replaced afterwards.
                if (_viewModel == null)
                {
                    // An existing host is kept; only a missing one is filled in before the
                    // designer is asked for a view model.
                    if (Designer.Host == null)
                    {
                        // Hook up the designer's host if necessary
                        Designer.Host = Host;
                    }

                    _viewModel = Designer.FindOrCreateViewModelForModel<DistributionViewModel>(this,
                        DistributionDefinition);
                }

                return _viewModel;
            }
        }

        internal DistributionAnchorLinkPanelViewModel AnchorLinkPanelViewModel
        {
            get
            {
                if (_anchorLinkViewModel is null)
                {
                    _anchorLinkViewModel = new DistributionAnchorLinkPanelViewModel();
                }

                return _anchorLinkViewModel;
            }
        }

        /// <inheritdoc />
        public IEnumerable<IEnvoyPermissions> DocumentPermissions
        {
            get
            {
                return this.GetDocumentPermissions();
            }
        }

        protected override void Initialize(IDocumentEditControlInfo info)
        {
            base.Initialize(info);

            Model = Document.DistributionDefinition;

            // Only the permissions enumerated here get a listener, and PropertyChangedEventManager
            // holds this view model weakly, so the registration does not keep the editor alive.
            foreach (var permission in DocumentPermissions)
            {
                PropertyChangedEventManager.AddListener(permission, this, "Permissions");
            }
        }

        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            base.HandlePropertyChanged(sender, args);
            // Forwards every change after base handling, without checking the property name.
            Host.HandlePermissionsChanged(sender, args);
        }
    }
}
