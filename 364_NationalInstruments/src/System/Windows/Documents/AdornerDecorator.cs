using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using System.Windows.Markup;
using NationalInstruments.Core.Restricted;

namespace System.Windows.Documents
{
    /// <summary>AdornerDecorator is a ContentControl, which provides the docking point between the visual tree 
    /// with its control hierarchy and the AdornerLayer with a collection of adorners for the controls in the visual tree.</summary>
    [ContentProperty("Child")]
    public class AdornerDecorator : Control
    {
        /// <summary>The content property</summary>
        public static readonly DependencyProperty ContentProperty = DependencyProperty.Register("Child",typeof (FrameworkElement), typeof (AdornerDecorator), new PropertyMetadata(ChildChanged));
        /// <summary>
        /// Created once in the constructor and kept across child changes, so adorners survive a
        /// Child swap.
        /// </summary>
        private AdornerLayer _adornerLayer;
        private Grid _contentGrid;
        private bool _loaded;

        /// <summary>Constructs an AdornerDecorator</summary>
        public AdornerDecorator()
        {
            _adornerLayer = new AdornerLayer(this);

            // The template is a single named Grid; OnApplyTemplate looks it up by this name, so
            // the two must stay in step.
            string template = "<ControlTemplate xmlns='http://schemas.microsoft.com/client/2007' xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml'><Grid x:Name='_contentGrid' /></ControlTemplate>";
            Template = (ControlTemplate)XamlReader.Load(template);
            Loaded += HandleLoaded;
            Unloaded += HandleUnloaded;
        }

        /// <summary>Gets the adorner layer of this adorner decorator</summary>
        public AdornerLayer AdornerLayer
        {
            get { return _adornerLayer; }
        }

        /// <summary>Gets or sets the content of the AdornerDecorator</summary>
        public FrameworkElement Child
        {
            get { return (FrameworkElement)GetValue(ContentProperty); }
            set { SetValue(ContentProperty, value); }
        }

        internal bool IsLoaded
        {
            get { return _loaded; }
        }

        /// <summary> Builds the visual tree for the <see cref="AdornerDecorator"/> control when a new template is applied. </summary>
        public override void OnApplyTemplate()
        {
            // Clearing and then restoring Child makes ChildChanged fire again once the grid
            // exists, so content set before the template was applied is placed into it.
            FrameworkElement tempContent = Child;
            Child = null;
            base.OnApplyTemplate();
            _contentGrid = GetTemplateChild("_contentGrid") as Grid;
            Child = tempContent;
        }

        private void HandleLoaded(object sender, RoutedEventArgs e)
        {
            _loaded = true;
        }

        private void HandleUnloaded(object sender, RoutedEventArgs e)
        {
            _loaded = false;
        }

        /// <summary>Handle changes in the Child property</summary>
        private static void ChildChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((AdornerDecorator)d).OnChildChanged((FrameworkElement)e.NewValue);
        }

        /// <summary> Adds the other Child to the grid when the first one is set, and if it is changed,
        /// then the old one is removed from the grid</summary>
        private void OnChildChanged(FrameworkElement newContent)
        {
            // Before the template is applied there is no grid, and the child is kept only in the
            // property.
            if (_contentGrid != null)
            {
                // The layer is added after the content so it draws above it; with no content the
                // layer is left out as well.
                _contentGrid.Children.Clear();
                if (newContent != null)
                {
                    _contentGrid.Children.Add(newContent);
                    _contentGrid.Children.Add(_adornerLayer);
                }
                InvalidateMeasure();
            }
        }
    }
}
