namespace NationalInstruments.LabVIEW.VI.Design
{
    using NationalInstruments.SourceModel.Designer;
    using NationalInstruments.SourceModel.Modeling.Proxy;
    using NationalInstruments.SourceModel.Shell;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using Microsoft.CSharp;

    /// <summary>
    /// A ribbon group for setting tab order related properties.
    /// </summary>
    public sealed partial class TabStopRibbonGroup : NationalInstruments.ShellControls.Ribbon.RibbonGroup
    {
        private static readonly PropertyIdentifier _isTabStopIdentifier = new PropertyIdentifier("IsTabStop");
        private static readonly PropertyIdentifier _tabIndexIdentifier = new PropertyIdentifier("TabIndex");

        private PropertyIdentifierDataModel _isTabStopDataModel;
        private PropertyIdentifierDataModel _tabIndexDataModel;

        /// <summary>
        /// Initializes a new instance of <see cref="TabStopRibbonGroup"/>.
        /// </summary>
        public TabStopRibbonGroup()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Sets up the ribbon group for the given selection.
        /// </summary>
        /// <param name="selectedElements">The selected elements.</param>
        public void Initialize(IList<FrameworkElement> selectedElements)
        {
            // Only selected models that are XamlElements take part; other selected elements are
            // dropped, so the controls reflect the XAML elements alone.
            var valueSource = selectedElements
                 .GetModelsForVisuals()
                 .OfType<XamlElement>()
                 .ToArray();

            // Both data models are rebuilt on each call, replacing those of the previous
            // selection.
            _isTabStopDataModel = _isTabStopCheckBox.AttemptToGetDataModel(valueSource, _isTabStopIdentifier);
            _tabIndexDataModel = _tabIndexTextBox.AttemptToGetDataModel(valueSource, _tabIndexIdentifier);
        }
    }
}
