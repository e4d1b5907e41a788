using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.ShellControls.Ribbon;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    // The tab placement is WPF's Dock; the namespace NationalInstruments.Controls.Dock (the docking windows) would hide it.
    using Dock = System.Windows.Controls.Dock;

    /// <summary>
    /// Visual component for Style, Tab Strip Placement.
    /// </summary>
    public partial class TabConfigRibbonGroup : RibbonGroup
    {
        PropertyIdentifierDataModel _viewModel;

        /// <summary>
        /// C'Tor
        /// </summary>
        public TabConfigRibbonGroup()
        {
            InitializeComponent();
            InitializeComboBox();
        }

        /// <summary>
        /// Initializes the comboboxes. 
        /// </summary>
        public void Initialize(IEnumerable<XamlElement> models)
        {
            // Rebinds the combo box to the TabStripPlacement property of the current selection.
            _viewModel = RibbonGroupHelper.AttemptToGetDataModel(_tabStripPlacementCombo, models, new PropertyIdentifier("TabStripPlacement"));
        }

        /// <summary>
        /// Initializes the ComboBoxes.
        /// 
        /// This is seperated because content is constructed multiple times 
        /// and we don't want to do this real common call over and over.
        /// </summary>
        public void InitializeComboBox()
        {
            // Fills the items only once, so a group that is reused keeps its existing item list.
            if (_tabStripPlacementCombo.ItemsSource == null)
            {
                var values = EnumUtility.GetValues<Dock>();
                _tabStripPlacementCombo.ItemsSource = values;
            }
        }
    }
}
