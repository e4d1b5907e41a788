namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    using System.Windows;
    using System.Windows.Controls;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Modeling.Proxy;
    using NationalInstruments.ShellControls.Ribbon;

    /// <summary>
    /// ButtonConfigRibbonGroup class 
    /// </summary>
    public partial class ButtonConfigRibbonGroup : RibbonGroup
    {
        /// <summary>
        /// Initializes a new instance of the ButtonConfigRibbonGroup class.
        /// </summary>
        public ButtonConfigRibbonGroup()
        {
            InitializeComponent();
            // The combo box is filled here because it depends on controls created by
            // InitializeComponent.
            InitializeComboBox();
        }
        /// <summary>
        /// InitializeComboBox method fills values to ComboBox 
        /// </summary>
        public void InitializeComboBox()
        {
            // The null check keeps repeated calls from replacing an existing ItemsSource and
            // resetting the selection.
            if (_buttonDirectionCombo.ItemsSource == null)
            {
                ArrowDirection[] arrowDirections = NationalInstruments.Restricted.EnumUtility.GetValues<ArrowDirection>();
                _buttonDirectionCombo.ItemsSource = arrowDirections;
            }
        }
    }
}
