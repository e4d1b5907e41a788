/*
 * Registers the value editor for AxisCollection properties with the composition container, through
 * the Export and SupportedPropertyType attributes. It has no behaviour of its own beyond loading
 * its XAML.
 */
using System.ComponentModel.Composition;
using NationalInstruments.PropertyEditing.Design;
using NationalInstruments.SourceModel.PropertyEditing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace NationalInstruments.Controls.LabVIEW.Design.PropertyEditing
{
    /// <summary>
    /// Interaction logic for AxisCollectionPropertyValueEditor.xaml
    /// </summary>
    [Export(typeof(PropertyValueEditor))]
    [SupportedPropertyType(typeof(AxisCollection))]
    public partial class AxisCollectionPropertyValueEditor : PropertyValueEditor
    {
        /// <summary>
        /// initializes the user control object.
        /// </summary>
        public AxisCollectionPropertyValueEditor()
        {
            // Loads the editor's XAML layout defined in the matching markup file.
            this.InitializeComponent();
        }
    }
}
