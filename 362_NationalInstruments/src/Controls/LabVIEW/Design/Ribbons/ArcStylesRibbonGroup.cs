/*
 * Hosts the line-style editors for the selected arcs: InitializeFromElements binds a
 * LineStylesDataModel built from the selection's XamlElement models as DataContext and keeps the
 * selection's views. The color-picked handlers then use the first kept view to record each picked
 * brush among the recent Fill or Stroke colors.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.ShellControls;
using NationalInstruments.ShellControls.Ribbon;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// Ribbon group for the LineStyles contribution to the line appearance context
    /// </summary>
    public partial class ArcStylesRibbonGroup : RibbonGroup
    {
        LineStylesDataModel _model;
        IList<FrameworkElement> _selectedElements;

 
        /// <summary>
        /// Ctor
        /// </summary>
        public ArcStylesRibbonGroup()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes the ribbon with the selected arc
        /// </summary>
        public void InitializeFromElements(IEnumerable<IDesignerItem> elements)
        {
            // Views are copied into a list so the handlers can index them later; both handlers
            // read index 0, so they need InitializeFromElements to have run with at least one
            // element.
            _selectedElements = elements.Select(item => item.View).ToList();
            // OfType drops models that are not XamlElement, so the data model may hold fewer items
            // than the view list.
            _model = new LineStylesDataModel(elements.Select(item => item.Model).OfType<XamlElement>());
            DataContext = _model;
        }

        private void OnFillColorPicked(object sender, BrushEventArgs e)
        {
            // Only the first selected view is passed, with the "Fill" property name, as the target
            // for the recent-colors record.
            BrushEditor.AddToRecentColors(_selectedElements[0], "Fill", e.Brush);
        }

        private void OnLineColorPicked(object sender, BrushEventArgs e)
        {
            BrushEditor.AddToRecentColors(_selectedElements[0], "Stroke", e.Brush);
        }
    }
}
