using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.PanelCommon.Resources;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// A class that maps to the model kind <see cref="ControlPartsManager"/>.
    /// </summary>
    [StableApi]
    public class ControlPartsManagerLayoutFactory : VisualLayoutFactory
    {
        /// <summary>
        /// Lazy creates the shared instance on first use, so every configuration pane gets the same
        /// factory.
        /// </summary>
        private static readonly System.Lazy<ControlPartsManagerLayoutFactory> _forConfigurationPaneInstance = new System.Lazy<ControlPartsManagerLayoutFactory>();

        /// <summary>
        /// Gets a singleton instance for use with the ConfigurationPane manager.
        /// </summary>
        public static ICommandVisualLayoutFactory ForConfigurationPane
        {
            get { return _forConfigurationPaneInstance.Value; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ControlPartsManagerLayoutFactory()
        {
            // The parts list supplies its own visuals, so the factory adds no separate label.
            CreateLabel = false;
        }

        /// <summary>
        /// The method that handles actually creating a visual based on the model kind.
        /// this will only be called for models of the appropriate kind.
        /// </summary>
        /// <returns>A visual for this model kind.</returns>
        protected override PlatformVisual CreateVisual()
        {
            var panel = new ControlPartsManager();
            // With two alternation levels the item rows switch between two button colors.
            panel.AlternationCount = 2; // Alternation count is set to 2 for alternating between button colors for the parts shown in the column
            // Default bindings are set with the panel as their own source, before the panel is
            // returned.
            panel.SetDefaultBindings(panel);
            return panel;
        }

        /// <summary>
        /// Gets the visual collection provider for the given visual.
        /// </summary>
        /// <param name="visual">The platform visual.</param>
        /// <returns>The visual collection provider.</returns>
        public override IVisualCollectionProvider GetVisualCollectionProvider(PlatformVisual visual)
        {
            // Items are kept in the parts manager's own Items collection, taken from the container
            // visual, so ordering follows that collection.
            return new CollectionOrderVisualCollectionProvider(visual.GetVisualFromContainer().AsType<ControlPartsManager>().Items);
        }
    }

    /// <summary>
    /// This class defines a command parameter for Part items.
    /// </summary>
    public class PartItemCommandParameter : BaseCommandParameter
    {
        private bool _locked;
        private bool? _partVisible;

        /// <summary>
        /// Gets or sets a value indicating whether this PartItem is Locked.
        /// </summary>
        public bool Locked
        {
            get
            {
                return _locked;
            }
            set
            {
                _locked = value;
                OnPropertyChanged("Locked");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this PartItem is visible.
        /// </summary>
        public bool? PartVisible
        {
            get
            {
                return _partVisible;
            }
            set
            {
                _partVisible = value;
                OnPropertyChanged("PartVisible");
            }
        }
    }
}
