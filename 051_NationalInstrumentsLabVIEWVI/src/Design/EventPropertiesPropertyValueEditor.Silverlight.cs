/*
 * Registers a property value editor for properties of type EventContainer, exported through MEF as
 * a PropertyValueEditor and supplied with its UI by the partial class's markup.
 */
using System.Windows.Controls;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.PropertyEditing;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.Composition;
using System.Windows;
using NationalInstruments.LabVIEW.FrontPanelRuntime;

namespace NationalInstruments.LabVIEW.VI.Design
{
    /// <summary>
    /// Represents a custom editor for EventInfoCollection.
    /// </summary>
    [System.ComponentModel.Composition.Export(typeof(PropertyValueEditor))]
    [NationalInstruments.PropertyEditing.Design.SupportedPropertyType(typeof(EventContainer))]
    public partial class EventPropertiesPropertyValueEditor : ExtendedPropertyValueEditor
    {
        /// <summary> Default constructor. </summary>
        public EventPropertiesPropertyValueEditor()
        {
            // InitializeComponent loads the markup that defines how this editor is presented.
            InitializeComponent();
        }
    }
}
