/*
 * Defines a WPF Border control whose DataContext is a TestPanelDiagramPreviewViewModel, built from
 * this control wrapped as a PlatformVisual and a composition host. The control exposes that view
 * model as an ITestPanelDiagramPreviewProvider. The file also defines an adorner that draws a
 * glyph and a label in a horizontal row. Their image, text and colors are bound to a
 * TestPanelDiagramPreviewTerminalViewModel. Value converters turn the terminal's tracking status
 * into label brushes and its three state flags into the glyph image. Every converter here works
 * one way only, and ConvertBack throws NotSupportedException.
 */
using NationalInstruments.Composition;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using System.Windows.Controls;
using NationalInstruments.Core;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace NationalInstruments.Restricted.VI.Design.TestPanel
{
    /// <summary>
    /// Interaction logic for TestPanelDiagramPreviewControl.xaml
    /// </summary>
    public partial class TestPanelDiagramPreviewControl : Border
    {
        /// <summary>
        /// InitializeComponent loads the XAML first. The DataContext is set afterwards, so the
        /// markup's bindings resolve against the view model.
        /// </summary>
        public TestPanelDiagramPreviewControl(ICompositionHost host)
        {
            InitializeComponent();
            this.DataContext = new TestPanelDiagramPreviewViewModel(new PlatformVisual(this), host);
        }

        /// <summary>
        /// The as cast yields null when the DataContext does not implement
        /// ITestPanelDiagramPreviewProvider.
        /// </summary>
        public ITestPanelDiagramPreviewProvider PreviewProvider
        {
            get { return DataContext as ITestPanelDiagramPreviewProvider; }
        }
    }

    public class PlatformVisualToFrameworkElementConverter : IValueConverter
    {
        /// <summary>
        /// The value must be a PlatformVisual. With null or any other type, the nullable has no
        /// value and reading .Value throws InvalidOperationException.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return (value as PlatformVisual?).Value.AsFrameworkElement;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Adorns the element wrapped by a PlatformVisual with a row made of a 15x15 glyph and a padded
    /// label. The StackPanel is its only visual child, and it supplies both layout and rendering.
    /// </summary>
    internal class TestPanelLiteralAdorner : System.Windows.Documents.Adorner
    {
        private const int GlyphHorizontalMargin = 3;
        private System.Windows.Media.VisualCollection _visuals;

        internal StackPanel StackPanel;
        internal Image Glyph;
        internal TextBlock Label;

        /// <summary>
        /// The view model is kept as the DataContext, so the path-only bindings made in Initialize
        /// resolve against it.
        /// </summary>
        public TestPanelDiagramPreviewTerminalViewModel ViewModel
        {
            get
            {
                return DataContext as TestPanelDiagramPreviewTerminalViewModel;
            }
            private set
            {
                DataContext = value;
            }
        }

        /// <summary>
        /// ViewModel must be set before Initialize, because Initialize reads ViewModel.Label to
        /// build the label's text binding.
        /// </summary>
        internal TestPanelLiteralAdorner(PlatformVisual visual, TestPanelDiagramPreviewTerminalViewModel viewModel)
            : base(visual.AsFrameworkElement)
        {
            ViewModel = viewModel;
            Initialize();
        }

        private void Initialize()
        {
            PlatformBinding binding;
            System.Windows.Data.MultiBinding mb = new System.Windows.Data.MultiBinding();

            StackPanel = new StackPanel { Orientation = Orientation.Horizontal };
            Glyph = new Image { Margin = new Thickness(0, 0, GlyphHorizontalMargin, 0), Height = 15, Width = 15 };
            Label = new TextBlock { Padding = new Thickness(5, 0, 5, 0) };

            StackPanel.Children.Add(Glyph);
            StackPanel.Children.Add(Label);

            // Bind Glyph.Source to ViewModel.IsApplicableToTarget, ViewModel.IsValueDifferentThanTarget, and ViewModel.CanValueBeAppliedToTarget.
            mb.Bindings.Add(new System.Windows.Data.Binding("IsApplicableToTarget"));
            mb.Bindings.Add(new System.Windows.Data.Binding("IsValueDifferentThanTarget"));
            mb.Bindings.Add(new System.Windows.Data.Binding("CanValueBeAppliedToTarget"));
            // The converter receives the values in the order the bindings were added, as
            // isApplicable, isModified and isSettable. Reordering these lines would change which
            // glyph is shown.
            mb.Converter = new ModifiedAndAppliableStateToGlyphImageConverter();
            Glyph.SetBinding(Image.SourceProperty, mb);

            // Bind Label.Text to ViewModel.Label.Text
            binding = NationalInstruments.SourceModel.ElementLocalizationHelpers.CreateLocalizedDisplayBinding(ViewModel.Label, "Label.Text",
                    NationalInstruments.SourceModel.DiagramText.ContentPropertySymbol);
            // OneWay: the label text follows the view model, so later renames are shown.
            binding.Binding.Mode = BindingMode.OneWay;
            Label.SetBinding(TextBlock.TextProperty, binding);

            // Bind Label.Foreground to ViewModel.TerminalTrackingStatus
            binding = PlatformBinding.CreateBinding("TerminalTrackingStatus");
            binding.Converter = new TrackingStateToLabelForegroundColorConverter();
            Label.SetBinding(TextBlock.ForegroundProperty, binding);

            // Bind Label.Background to ViewModel.TerminalTrackingStatus
            binding = PlatformBinding.CreateBinding("TerminalTrackingStatus");
            binding.Converter = new TrackingStateToLabelBackgroundColorConverter();
            Label.SetBinding(TextBlock.BackgroundProperty, binding);
            // The collection is created with this adorner as its parent and holds only the
            // StackPanel. VisualChildrenCount and GetVisualChild report it to WPF.
            _visuals = new System.Windows.Media.VisualCollection(this) { StackPanel };
        }

        protected override int VisualChildrenCount
        {
            get { return _visuals.Count; }
        }

        protected override System.Windows.Media.Visual GetVisualChild(int index)
        {
            return _visuals[index];
        }

        /// <summary>
        /// The adorner asks for exactly the StackPanel's desired size, so it fits the glyph plus
        /// the label.
        /// </summary>
        protected override Size MeasureOverride(Size constraint)
        {
            StackPanel.Measure(constraint);
            return StackPanel.DesiredSize;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            // The panel is placed one full width to the left of the adorner's origin and 2 units
            // up. For example, a width of 60 gives a rectangle from x = -60 to 0, starting at y =
            // -2.
            StackPanel.Arrange(new Rect(-finalSize.Width, -2, finalSize.Width, finalSize.Height));
            return StackPanel.RenderSize;
        }
    }

    /// <summary>
    /// IsBeingTracked gives opaque white, IsGrayedOut gives opaque gray (180, 180, 180), and any
    /// other status gives opaque black. Because Equals is called on the value, it must not be null.
    /// </summary>
    internal class TrackingStateToLabelForegroundColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value.Equals(TestPanelDiagramPreviewTerminalViewModel.TrackingStatus.IsBeingTracked))
            {
                return PlatformBrush.CreateSolidColorBrush(PlatformColor.FromArgb(255, 255, 255, 255)).Brush;
            }
            else if (value.Equals(TestPanelDiagramPreviewTerminalViewModel.TrackingStatus.IsGrayedOut))
            {
                return PlatformBrush.CreateSolidColorBrush(PlatformColor.FromArgb(255, 180, 180, 180)).Brush;
            }
            return PlatformBrush.CreateSolidColorBrush(PlatformColor.FromArgb(255, 0, 0, 0)).Brush;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    internal class TrackingStateToLabelBackgroundColorConverter : IValueConverter
    {
        /// <summary>
        /// An opaque color with RGB 255, 157, 66, created once and shared by every instance.
        /// </summary>
        private static readonly PlatformColor _trackedPlatformColor = PlatformColor.FromArgb(255, 255, 157, 66);

        /// <summary>
        /// Only IsBeingTracked gets a colored background. Any other status gets alpha 0, a fully
        /// transparent brush, so no background shows.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value.Equals(TestPanelDiagramPreviewTerminalViewModel.TrackingStatus.IsBeingTracked))
            {
                return PlatformBrush.CreateSolidColorBrush(_trackedPlatformColor).Brush;
            }
            else
            {
                return PlatformBrush.CreateSolidColorBrush(PlatformColor.FromArgb(0, 0, 0, 0)).Brush;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Maps three booleans, in the order IsApplicable, IsModified, IsSettable, to the image shown
    /// by the adorner's glyph.
    /// </summary>
    internal class ModifiedAndAppliableStateToGlyphImageConverter :
        NationalInstruments.Controls.OmniMultiConverter<bool /*IsApplicable*/, bool /*IsModified*/, bool /*IsSettable*/, System.Windows.Media.ImageSource>
    {
        /// <summary>
        /// Both bitmaps are loaded once from this assembly's resources, when the type is first
        /// initialized, and are shared by every converter.
        /// </summary>
        internal static System.Windows.Media.Imaging.BitmapImage NotAppliableGlyph =
            ResourceHelpers.LoadBitmapImage(typeof(TestPanelLiteralAdorner).Assembly, "Designer/Resources/TestPanel_NotAppliable_20x20.png");

        internal static System.Windows.Media.Imaging.BitmapImage ModifiedNotAppliableGlyph =
            ResourceHelpers.LoadBitmapImage(typeof(TestPanelLiteralAdorner).Assembly, "Designer/Resources/TestPanel_ModifiedNotAppliable_20x20.png");

        internal ModifiedAndAppliableStateToGlyphImageConverter()
        {
            // Assigning Convert as the delegate lets the base multi-converter call it with the
            // three bound values.
            Converter = Convert;
        }

        /// <summary>
        /// A glyph is shown only when the terminal is applicable but not settable, and isModified
        /// picks the variant. For example, (true, true, false) gives ModifiedNotAppliableGlyph and
        /// (true, false, false) gives NotAppliableGlyph. Inputs such as (false, true, false) or
        /// (true, true, true) give the null image.
        /// </summary>
        public System.Windows.Media.ImageSource Convert(bool isApplicable, bool isModified, bool isSettable)
        {
            if (isApplicable && !isSettable)
            {
                if (isModified)
                {
                    return ModifiedNotAppliableGlyph;
                }
                else
                {
                    return NotAppliableGlyph;
                }
            }
            else
            {
                return PlatformImage.NullImage.Image;
            }
        }
    }
}
