using System.Collections.Generic;
using System.Linq;

using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.Shell;

namespace NationalInstruments.MocCommon.Components.Design
{
    /// <summary>
    /// Defines the parts which comprise the component editor.
    /// </summary>
    public class ComponentEditorViewModel : DocumentEditControlViewModel
    {
        private ComponentRootViewModel _rootViewModel;
        private ComponentViewModel _viewModel;
        private ComponentConfigurationReference _activeComponentConfigurationReference;

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentEditorViewModel"/> class.
        /// </summary>
        public ComponentEditorViewModel()
        {
        }

        /// <inheritdoc />
        protected override void Initialize(IDocumentEditControlInfo info)
        {
            base.Initialize(info);
            // The editor's model is the file holding the definition, not the definition itself.
            Model = Document.ComponentDefinition.File;
        }

        /// <summary>
        /// Gets the component definition.
        /// </summary>
        public ComponentDefinition ComponentDefinition => Document.ComponentDefinition;

        /// <summary>
        /// Gets the document for this editor.
        /// </summary>
        public new ComponentDocument Document => (ComponentDocument)base.Document;

        /// <summary>
        /// The active ComponentConfigurationReference visualized by this editor. This is
        /// initialized to the default configuration's first reference when first requested.
        /// </summary>
        /// <remarks>
        /// This will be null until a ComponentConfigurationReference is available.
        /// </remarks>
        public ComponentConfigurationReference ActiveComponentConfigurationReference
        {
            get
            {
                // Retries on each read while null, because a reference may not exist yet.
                if (_activeComponentConfigurationReference == null)
                {
                    ConnectToDefaultComponentConfigurationReference();
                }

                return _activeComponentConfigurationReference;
            }

            set
            {
                _activeComponentConfigurationReference = value;
            }
        }

        internal void ConnectToDefaultComponentConfigurationReference()
        {
            // This associates the ActiveComponentConfigurationReference with the default configuration of the component definition.
            var model = this.ComponentDefinition?.DefaultConfiguration?.GetAllComponentConfigurationReferences().FirstOrDefault();
            // A missing definition, default configuration or reference leaves the current value
            // untouched rather than clearing it.
            if (model != null)
            {
                _activeComponentConfigurationReference = model;
            }
        }

        /// <summary>
        /// Gets the configuration view model currently in edit.
        /// </summary>
        public ComponentConfigurationViewModel InEditConfigurationViewModel
            => ComponentViewModel?.InEditConfigurationViewModel;

        /// <summary>
        /// Gets the component root view model.
        /// </summary>
        public ComponentRootViewModel ComponentRootViewModel
        {
            get
            {
                // Stays null until a designer exists; it is created on a later read.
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
        /// Gets the <see cref="ComponentViewModel"/> for the document.
        /// </summary>
        public ComponentViewModel ComponentViewModel
        {
            get
            {
                if (_viewModel == null)
                {
                    // The designer needs a host before view models can be created; the root view
                    // model must exist first because it is the parent of the component view model.
                    if (Designer.Host == null)
                    {
                        Designer.Host = Host;
                    }
                    var rootViewModel = ComponentRootViewModel;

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
                // Keywords are listed most specific first.
                yield return "NationalInstruments.MocCommon.Components.Design.ComponentDocumentEditControl";
                yield return "NationalInstruments.Shell.DocumentEditControl";
            }
        }
    }
}
