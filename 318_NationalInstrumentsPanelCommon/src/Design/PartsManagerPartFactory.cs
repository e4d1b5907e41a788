using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using System;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// Class that creates a single command for the PartsManager.
    /// This control's children are populated with parts defined by multiple classes.
    /// This class defines a box containing a label that matches a text and an image inside it
    /// </summary>
    public class PartsManagerPartFactory : VisualFactory
    {
        /// <summary>
        /// Lazy creates the shared factory on first use.
        /// </summary>
        private static readonly System.Lazy<PartsManagerPartFactory> _forConfigurationPaneInstance = new System.Lazy<PartsManagerPartFactory>();

        /// <summary>
        /// Gets a singleton instance for use with the ConfigurationPane manager.
        /// </summary>
        public static ICommandVisualFactory ForConfigurationPane
        {
            get { return _forConfigurationPaneInstance.Value; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public PartsManagerPartFactory()
        {
            // Each part item shows its own text and image, so no separate label is created.
            CreateLabel = false;
        }

        /// <summary>
        /// The method that handles actually creating a visual.
        /// </summary>
        /// <returns>A visual.</returns>
        protected override PlatformVisual CreateVisual()
        {
            return new PartItem();
        }
    }
}
