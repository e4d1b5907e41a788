using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.SourceModel.PropertyEditing;

namespace NationalInstruments.PropertyEditing.Design
{
    /// <summary>
    /// A control for editing generic <see cref="PropertyDescriptor"/>s.
    /// </summary>
    public partial class DefaultPropertyValueEditor : PropertyValueEditor
    {
        /// <summary>
        /// Makes InitializeComponent load the XAML only once per instance, even if it is called
        /// again after the constructor.
        /// </summary>
        private bool _contentLoaded;

        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultPropertyValueEditor"/> class.
        /// </summary>
        public DefaultPropertyValueEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// InitializeComponent
        /// </summary>
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }

            _contentLoaded = true;
            Application.LoadComponent(this, new System.Uri("/NationalInstruments.PropertyEditing.Design;component/DefaultPropertyValueEditor.xaml", System.UriKind.Relative));
        }
    }
}
