using System.Windows.Controls;

namespace NationalInstruments.X3.ActivityEditor.Design.View.SimpleControls
{
    /// <summary>
    /// A wrapper view for displaying a simple rich text control, so that it
    /// is sized properly and grid lines may be shown.
    /// </summary>
    public partial class SimpleRichTextControlWrapper : UserControl
    {
        /// <summary>
        /// Accesses the underlying simple rich text control.
        /// </summary>
        public SimpleRichTextControl Control
        {
            // Relies on the constructor having added the control as the grid's only child.
            get { return (SimpleRichTextControl)LayoutRoot.Children[0]; }
        }

        /// <summary>
        /// Initializes a newly created instance of the SimpleRichTextControlWrapper class.
        /// </summary>
        /// <param name="editMode">Whether the control should be in edit mode (read-write) or not.</param>
        public SimpleRichTextControlWrapper(bool editMode)
        {
            InitializeComponent();
            var control = new SimpleRichTextControl();
            control.Initialize(2); // a data-table cell (SimpleRichTextControl.Initialize)
            control.SetMode(editMode);
            LayoutRoot.Children.Add(control);
            Loaded += SimpleRichTextControlWrapper_Loaded;
        }

        /// <summary>
        /// Runs on every Loaded, so the text update repeats whenever the wrapper is reattached.
        /// </summary>
        void SimpleRichTextControlWrapper_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            //Manually raise an event to show the user the default text of the control when it is first loaded.
            Control.UpdateDataTableRichText();
        }
    }
}
