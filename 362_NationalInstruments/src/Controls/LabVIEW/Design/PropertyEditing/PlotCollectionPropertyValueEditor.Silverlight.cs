using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.PropertyEditing;
using NationalInstruments.PropertyEditing.Design;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel.Modeling.Proxy;
using System.Windows;

namespace NationalInstruments.Controls.LabVIEW.Design.PropertyEditing
{
    /// <summary>
    /// Interaction logic for PlotCollectionPropertyValueEditor.xaml
    /// </summary>
    [SupportedPropertyType(typeof(PlotCollection))]
    [Export(typeof(PropertyValueEditor))]
    public partial class PlotCollectionPropertyValueEditor : PropertyValueEditor
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PlotCollectionPropertyValueEditor" /> class.
        /// </summary>
        public PlotCollectionPropertyValueEditor()
        {
            // MEF exports this as a PropertyValueEditor, chosen for properties of type
            // PlotCollection. The editing UI is defined entirely in the XAML.
            InitializeComponent();
        }
    }
}
