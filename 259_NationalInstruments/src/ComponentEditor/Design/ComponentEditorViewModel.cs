using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.PersistModel;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// A document control view model for an component.
    /// </summary>
    /// <seealso cref="DocumentEditControlViewModel" />
    public class ComponentEditorViewModel : DocumentEditControlViewModel
    {
        private ComponentRootViewModel _rootViewModel;
        private ComponentViewModel _viewModel;
        private ComponentConfigurationReference _activeComponentConfigurationReference;

        /// <summary>
        /// Constructor
        /// </summary>
        public ComponentEditorViewModel()
        {
        }

        /// <inheritdoc />
        protected override void Init(IDocumentEditControlInfo info)
        {
            base.Init(info);
            // The editor's model is the definition's file, and the root view model is created for
            // that same file.
            Model = Document.ComponentDefinition.File;
        }

        /// <summary>
        /// The component definition being edited by this view model
        /// </summary>
        public ComponentDefinition ComponentDefinition => Document.ComponentDefinition;
        /// <summary>
        /// Gets the document that this view model is editing.
        /// </summary>
        public new ComponentDocument Document => (ComponentDocument)base.Document;

        /// <summary>
        /// The programmatic reference used for the active configuration
        /// </summary>
        public ComponentConfigurationReference ActiveComponentConfigurationReference
        {
            get
            {
                if (_activeComponentConfigurationReference == null)
                {
                    // Stays null if there is no definition, no default configuration, or that
                    // configuration has no references, so callers must handle null.
                    ConnectToDefaultComponentConfigurationReference();
                }
                return _activeComponentConfigurationReference;
            }
            set { _activeComponentConfigurationReference = value; }
        }

        /// <summary>
        /// Uses the first reference of the default configuration and leaves the current reference
        /// as it is when none exists.
        /// </summary>
        internal void ConnectToDefaultComponentConfigurationReference()
        {
            // Connect to first available reference if component definition available.
            if (ComponentDefinition?.DefaultConfiguration?.GetAllComponentConfigurationReferences()
                .FirstOrDefault() is ComponentConfigurationReference defaultReference)
            {
                _activeComponentConfigurationReference = defaultReference;
            }
        }

        /// <summary>
        /// Gets the view model for the configuration being edited.
        /// </summary>
        public ComponentConfigurationViewModel InEditConfigurationViewModel => ComponentViewModel?.InEditConfigurationViewModel;

        /// <summary>
        /// Gets the view model for the component's root.
        /// </summary>
        public ComponentRootViewModel ComponentRootViewModel
        {
            get
            {
                // Stays null until a designer exists, and is retried on the next read.
                if (_rootViewModel == null && Designer != null)
                {
                    if (Document?.ComponentDefinition?.File != null)
                    {
                        _rootViewModel = (ComponentRootViewModel)Designer.FindOrCreateViewModelForModel(this, Document.ComponentDefinition.File);
                    }
                }
                return _rootViewModel;
            }
        }

        /// <summary>
        /// Gets the view model for the component.
        /// </summary>
        public ComponentViewModel ComponentViewModel
        {
            get
            {
                if (_viewModel == null)
                {
                    // Make sure the designer has a host before ViewModel init happens.
                    if (Designer.Host == null)
                    {
                        Designer.Host = Host;
                    }

                    var rootViewModel = ComponentRootViewModel;
                    // Parented under the root view model so that services such as this editor view
                    // model can be queried from the component view model.
                    _viewModel = (ComponentViewModel)Designer.FindOrCreateViewModelForModel(rootViewModel, ComponentDefinition);
                }
                return _viewModel;
            }
        }

        /// <inheritdoc />
        public override IEnumerable<BindingKeyword> BindingKeywords
        {
            get
            {
                // Both keywords are offered, the specific edit control first, then the general
                // document control.
                yield return "NationalInstruments.ComponentEditor.Design.ComponentDocumentEditControl";
                yield return "NationalInstruments.Shell.DocumentEditControl";
            }
        }
    }
}
