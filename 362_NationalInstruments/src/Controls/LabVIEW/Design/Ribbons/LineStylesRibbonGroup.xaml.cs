/*
 * Ribbon group whose bindings run against a LineStylesDataModel built over the selected shapes'
 * XamlElement models. Each InitializeFromElements call replaces both the model and the
 * DataContext. Fill and line color picks are added to the recent colors under "Fill" or "Stroke",
 * against the first selected element.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using NationalInstruments.Controls;
using NationalInstruments.ShellControls.Ribbon;
using NationalInstruments.ShellControls;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    public partial class LineStylesRibbonGroup : RibbonGroup
    {
        public LineStylesRibbonGroup()
        {
            InitializeComponent();
        }

        public void InitializeFromElements(IEnumerable<FrameworkElement> elements)
        {
            // ToList takes a snapshot of the selection so the color handlers can index it later.
            _selectedElements = elements.ToList();
            var models = elements.Select(element => DesignerNodeHelpers.GetModelForVisual(element)).OfType<XamlElement>();
            _model = new LineStylesDataModel(models);
            this.DataContext = _model;
        }

        IList<FrameworkElement> _selectedElements;
        LineStylesDataModel _model;

        void OnFillColorPicked(object sender, BrushEventArgs e)
        {
            // The first element stands for the whole selection, so at least one element must be
            // selected.
            BrushEditor.AddToRecentColors(_selectedElements[0], "Fill", e.Brush);
        }

        void OnLineColorPicked(object sender, BrushEventArgs e)
        {
            BrushEditor.AddToRecentColors(_selectedElements[0], "Stroke", e.Brush);
        }
    }
}
