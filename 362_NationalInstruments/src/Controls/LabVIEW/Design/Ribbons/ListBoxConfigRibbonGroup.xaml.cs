/*
 * Binds the selected-index editor to the SelectedIndex property of the given list box models
 * through RibbonGroupHelper. Each Initialize call replaces the stored data model with a new one.
 */
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.ShellControls;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.SourceModel.Scripting;
using NationalInstruments.ShellControls.Ribbon;
using NationalInstruments.SourceModel.Modeling.Proxy;
using System.Collections.Generic;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    public partial class ListBoxConfigRibbonGroup : RibbonGroup
    {
        public ListBoxConfigRibbonGroup()
        {
            InitializeComponent();
        }

        public void Initialize(IEnumerable<XamlElement> models)
        {
            _viewModel = RibbonGroupHelper.AttemptToGetDataModel(_selectedIndexBox, models, new PropertyIdentifier("SelectedIndex"));
        }

        /// <summary>
        /// Holds the data model returned for the editor on the last Initialize call.
        /// </summary>
        private PropertyIdentifierDataModel _viewModel;
    }
}
