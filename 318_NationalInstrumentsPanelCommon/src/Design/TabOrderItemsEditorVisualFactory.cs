using System;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// Acts as the class that holds the visual factories for different locations.
    /// End user/3rd party binding will not use these.
    /// </summary>
    public class TabOrderItemsEditorVisualFactory : VisualFactory
    {
        /// <summary>
        /// This single shared instance is created lazily on first access.
        /// </summary>
        private static readonly Lazy<TabOrderItemsEditorVisualFactory> _forConfigurationPaneInstance = 
            new Lazy<TabOrderItemsEditorVisualFactory>(() => new TabOrderItemsEditorVisualFactory());

        /// <summary>
        /// A visual factory for the ConfigurationPane.
        /// </summary>
        public static ICommandVisualFactory ForConfigurationPane => _forConfigurationPaneInstance.Value;

        /// <summary>
        /// Programmatic binding instantiates visual factory so must initialize with Label support.
        /// </summary>
        public TabOrderItemsEditorVisualFactory()
        {
            // The label is shown above the editor rather than beside it.
            CreateLabel = true;
            LabelOrientation = Orientation.Vertical;
        }

        /// <summary>
        /// Creates the Visual control that is shown when this command is used. 
        /// </summary>
        /// <remarks>
        /// Binding the <see cref="CommandViewModel"/> to your provided visual is 
        /// handled by the VisualFactory base class given you some initialization
        /// has been performed correctly.
        /// </remarks>
        protected override PlatformVisual CreateVisual()
        {
            // A fresh parameter is created for each visual, so visuals never share an Owner.
            return new TabOrderItemsEditControl
            {
                CommandParameter = new TabOrderSetCommandParameter()
            };
        }
    }
}
