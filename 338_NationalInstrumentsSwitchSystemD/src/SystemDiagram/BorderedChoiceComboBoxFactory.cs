using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Switch.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Specialized ComboBoxFactory that highlights a border surrounding the control when it is in an error state.
    /// </summary>
    internal class BorderedChoiceComboBoxFactory : ICommandVisualFactory
    {
        /// <summary>
        /// All ICommandVisualFactory behavior is delegated to this inner factory. This class only
        /// adds the error border around the visual it creates.
        /// </summary>
        private readonly ChoiceComboBoxFactory _comboBoxFactory = new ChoiceComboBoxFactory();

        /// <summary>
        /// Lazy keeps one shared, label-creating instance, built on first use.
        /// </summary>
        static private readonly Lazy<BorderedChoiceComboBoxFactory> _forConfigurationPaneInstance = new Lazy<BorderedChoiceComboBoxFactory>(
           () => new BorderedChoiceComboBoxFactory { CreateLabel = true });

        /// <summary>
        /// Returns factory to create a combo box for the configuration pane.  The label is always created.
        /// </summary>
        public static ICommandVisualFactory ForConfigurationPane
        {
            get
            {
                return _forConfigurationPaneInstance.Value;
            }
        }

        /// <summary>
        /// Gets or sets whether the label is created.
        /// </summary>
        public bool? CreateLabel
        {
            // Delegates to the inner factory, so the setting also changes how that factory builds
            // its visuals.
            get { return _comboBoxFactory.CreateLabel; }
            set { _comboBoxFactory.CreateLabel = value; }
        }
        /// <summary>
        /// Creates a visual on demand. Assists in Just In Time creation where visuals are created at the time of display
        /// or interaction, rather than when the treeview is created.
        /// </summary>
        /// <returns>The visual build on demand</returns>
        public PlatformVisual Create(ICommandCreateContext context)
        {
            PlatformVisual createdCombobox = _comboBoxFactory.Create(context);
            // Create assumes the inner factory returns a ConfigurationPaneLabelContainer. The
            // border relies on its grid, with the combo box in row 1, column 1.
            ConfigurationPaneLabelContainer labelContainer = createdCombobox.AsType<ConfigurationPaneLabelContainer>();
            // A border of thickness 2 sits over the combo box cell. It shows no color until
            // SetErrorState gives it a brush.
            Border border = new Border { BorderThickness = new Thickness(2) };
            Grid.SetRow(border, 1);
            Grid.SetColumn(border, 1);
            labelContainer.Children.Add(border);
            return labelContainer;
        }

        /// <summary>
        /// Sets the error state (via its associated border) on the specified combo box.
        /// </summary>
        /// <param name="comboBox">Combo box to put into error state.</param>
        /// <param name="inErrorState">Indicates whether the combo box is in the error state or not.</param>
        public static void SetErrorState(ComboBox comboBox, bool inErrorState)
        {
            ConfigurationPaneLabelContainer configurationPaneLabelContainer = (ConfigurationPaneLabelContainer)comboBox.Parent;
            // Expects the combo box's parent to hold exactly one Border, the one added in Create.
            // Single throws if there are none or several. A null brush hides the border again.
            configurationPaneLabelContainer.Children.OfType<Border>().Single().BorderBrush = inErrorState ? PlatformBrushes.NIError : (PlatformBrush)null;
        }
        /// <summary>
        /// Attaches visual to a command.
        /// This enables visuals created for trees to reflect the state of an attached command.
        /// </summary>
        /// <param name="command">The attached command.</param>
        /// <param name="visual">The visual to attach.</param>
        /// <param name="context">Command to context</param>
        public void Attach(ICommandEx command, PlatformVisual visual, ICommandAttachContext context)
        {
            _comboBoxFactory.Attach(command, visual, context);
        }
        /// <summary>
        /// Determines if the specified visual factory is equal to this instance.
        /// </summary>
        /// <param name="other">The other visual factory.</param>
        /// <returns>True if the visual factories result in equivalent visuals. False otherwise. Namely if the
        /// visual factories are not equal the trees will not share visuals.</returns>
        public bool CanReuse(ICommandVisualFactory other)
        {
            return _comboBoxFactory.CanReuse(other);
        }
        /// <summary>
        /// De-attaches a visual.
        /// </summary>
        /// <param name="visual">The tree visual.</param>
        public void Detach(PlatformVisual visual)
        {
            _comboBoxFactory.Detach(visual);
        }

        /// <summary>
        /// Returns the (attached) command source for a visual.
        /// </summary>
        /// <param name="visual">The visual.</param>
        /// <returns>The command source or null if the visual is not attached to an command source</returns>
        public ICommandSourceEx GetCommandSourceForVisual(PlatformVisual visual)
        {
            return _comboBoxFactory.GetCommandSourceForVisual(visual);
        }
    }
}
