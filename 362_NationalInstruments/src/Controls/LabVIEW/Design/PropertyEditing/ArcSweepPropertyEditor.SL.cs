using NationalInstruments.Core.Restricted;
using NationalInstruments.PropertyEditing.Design;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Shell;
using System.Linq;
using System.Windows;

namespace NationalInstruments.Controls.LabVIEW.Design.PropertyEditing
{
    /// <summary>
    /// Interaction logic for ArcSweepPropertyEditor.Silverlight.xaml
    /// </summary>
    public sealed partial class ArcSweepPropertyEditor
    {
        PropertyIdentifierDataModel _arcSweepDataModel;

        /// <summary>
        /// Identifies the <see cref="PropertyName"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty PropertyNameProperty =
            DependencyProperty.Register("PropertyName", typeof(string), typeof(ArcSweepPropertyEditor), new PropertyMetadata(null));

        /// <summary>
        /// Initializes a new instance of the ArcSweepPropertyEditor class.
        /// </summary>
        public ArcSweepPropertyEditor()
        {
            InitializeComponent();
            // Setup waits for Loaded because the ancestor PropertyEditor can only be found once
            // the control is in the visual tree.
            Loaded += OnLoaded;
        }

        /// <summary>
        /// Gets or sets the name of the property this property editor handles.
        /// </summary>
        public string PropertyName
        {
            get { return (string)GetValue(PropertyNameProperty); }
            set { SetValue(PropertyNameProperty, value); }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Without a PropertyName, or outside a PropertyEditor, the start and sweep fields keep
            // no data context and stay unbound.
            if (string.IsNullOrEmpty(PropertyName))
            {
                return;
            }

            var editor = this.FindAncestorOfType<PropertyEditor>();
            if (editor == null)
            {
                return;
            }

            var models = editor.InspectedObjects.OfType<XamlElement>();
            // One data model over all inspected XAML elements drives both fields, so an edit
            // applies to every selected element.
            _arcSweepDataModel = ArcSweepDataModel.GetCreator().AttemptToCreate(models, new PropertyIdentifier(PropertyName));
            _angleStart.DataContext = _arcSweepDataModel;
            _angleSweep.DataContext = _arcSweepDataModel;
        }
    }
}
