namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Class for holding the Bento Model values.
    /// </summary>
    public class BentoViewModel : System.Windows.DependencyObject
    {
        /// <summary>
        /// The constructor for the model and initializes the properities.
        /// </summary>
        /// <param name="bentoModel">The bento model to take the values from.</param>
        public BentoViewModel(NationalInstruments.PanelCommon.SourceModel.Bento bentoModel)
        {
            // Margins and name are copied once at construction; later changes to the bento model
            // do not reach this object.
            TopMargin = bentoModel.AutoFillMargin.Top;
            BottomMargin = bentoModel.AutoFillMargin.Bottom;
            RightMargin = bentoModel.AutoFillMargin.Right;
            LeftMargin = bentoModel.AutoFillMargin.Left;
            Name = bentoModel.Name;
        }

        /// <summary>
        /// Gets or sets the name of the bento instance.
        /// </summary>
        public string Name
        {
            // Backed by a dependency property so WPF bindings see changes; the default is an empty
            // string.
            get { return (string)GetValue(NameProperty); }
            set { SetValue(NameProperty, value); }
        }

        /// <summary>
        /// Gets or sets the top margin.
        /// </summary>
        public float TopMargin
        {
            get { return (float)GetValue(TopMarginProperty); }
            set { SetValue(TopMarginProperty, value); }
        }

        /// <summary>
        /// Gets or sets the BottomMargin
        /// </summary>
        public float BottomMargin
        {
            get { return (float)GetValue(BottomMarginProperty); }
            set { SetValue(BottomMarginProperty, value); }
        }

        /// <summary>
        /// Gets or sets the Left Margin
        /// </summary>
        public float LeftMargin
        {
            get { return (float)GetValue(LeftMarginProperty); }
            set { SetValue(LeftMarginProperty, value); }
        }

        /// <summary>
        /// Gets or sets the Right Margin
        /// </summary>
        public float RightMargin
        {
            get { return (float)GetValue(RightMarginProperty); }
            set { SetValue(RightMarginProperty, value); }
        }

        /// <summary>
        /// Dependency property for Name.
        /// </summary>
        public static readonly System.Windows.DependencyProperty NameProperty = System.Windows.DependencyProperty.Register(
            nameof(Name), typeof(string), typeof(BentoViewModel), new System.Windows.PropertyMetadata(string.Empty));

        /// <summary>
        /// Dependency property for TopMargin.
        /// </summary>
        public static readonly System.Windows.DependencyProperty TopMarginProperty = System.Windows.DependencyProperty.Register(
            nameof(TopMargin), typeof(float), typeof(BentoViewModel), new System.Windows.PropertyMetadata(0f));

        /// <summary>
        /// Dependency property for BottomMargin.
        /// </summary>
        public static readonly System.Windows.DependencyProperty BottomMarginProperty = System.Windows.DependencyProperty.Register(
            nameof(BottomMargin), typeof(float), typeof(BentoViewModel), new System.Windows.PropertyMetadata(0f));

        /// <summary>
        /// Dependency property for LeftMargin.
        /// </summary>
        public static readonly System.Windows.DependencyProperty LeftMarginProperty = System.Windows.DependencyProperty.Register(
            nameof(LeftMargin), typeof(float), typeof(BentoViewModel), new System.Windows.PropertyMetadata(0f));

        /// <summary>
        /// Dependency property for RightMargin.
        /// </summary>
        public static readonly System.Windows.DependencyProperty RightMarginProperty = System.Windows.DependencyProperty.Register(
            nameof(RightMargin), typeof(float), typeof(BentoViewModel), new System.Windows.PropertyMetadata(0f));
    }
}
