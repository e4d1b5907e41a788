using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Provides a control to represent the content associated with a single graph cursor inside the
    /// <seealso cref="GraphCursorBox"/>.
    /// </summary>
    public partial class GraphCursorBoxElement
    {
        /// <summary>
        /// These three are dependency properties because the element's XAML binds to them through a
        /// RelativeSource ancestor lookup, and the bindings depend on their change notification.
        /// </summary>
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text",
            typeof(string), typeof(GraphCursorBoxElement));

        public static readonly DependencyProperty ColorProperty = DependencyProperty.Register("Color",
            typeof(Brush), typeof(GraphCursorBoxElement));

        public static readonly DependencyProperty LabelProperty = DependencyProperty.Register("Label",
            typeof(string), typeof(GraphCursorBoxElement));

        /// <summary>
        /// Gets or sets whether the content of this <see cref="GraphCursorBoxElement"/> has already been initialized.
        /// </summary>
        public bool IsCreated { get; set; }

        /// <summary>
        /// Gets or sets the color that should be displayed in the GraphCursorBox.
        /// </summary>
        public Brush Color
        {
            get => (Brush)GetValue(ColorProperty);
            set => SetValue(ColorProperty, value);
        }

        /// <summary>
        /// Gets or sets the text to display in the GraphCursorBox.
        /// </summary>
        public string Text
        {
            // GraphCursorBox calls Contains on this value, so it must be set to a non-null string
            // before UpdateCursorBoxForNewValues runs.
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        /// <summary>
        /// Gets or sets the label to display in the GraphCursorBox.
        /// </summary>
        public string Label
        {
            get => (string)GetValue(LabelProperty);
            set => SetValue(LabelProperty, value);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GraphCursorBoxElement"/> class.
        /// </summary>
        public GraphCursorBoxElement()
        {
            // The constructor does not call InitializeComponent. The content stays empty until
            // GraphCursorBox initializes the element the first time it is shown.
            IsCreated = false;
        }
    }
}
