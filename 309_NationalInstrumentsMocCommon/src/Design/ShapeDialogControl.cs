using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// A reusable shape dialog supporting common shape dialog functions.
    /// </summary>
    public class ShapeDialogControl : Control
    {
        /// <summary>
        /// Dependency Property for the Shape of the array.
        /// </summary>
        public static readonly DependencyProperty ShapeProperty =
            DependencyProperty.Register(
               "Shape",
               typeof(string),
               typeof(ShapeDialogControl),
               new PropertyMetadata(null));

        /// <summary>
        /// Dependency Property for the number dimensions of the array.
        /// </summary>
        public static readonly DependencyProperty SizeProperty =
            DependencyProperty.Register(
               "Size",
               typeof(int),
               typeof(ShapeDialogControl),
               new PropertyMetadata(1));

        /// <summary>
        /// Dependency Property to determine if the size is automatically inferred.
        /// </summary>
        public static readonly DependencyProperty IsAutoSizeProperty =
            DependencyProperty.Register(
               "IsAutoSize",
               typeof(bool),
               typeof(ShapeDialogControl),
               new PropertyMetadata(false));

        /// <summary>
        /// Dependency Property, if we should show ShowAutoOption or not.
        /// </summary>
        public static readonly DependencyProperty ShowAutoOptionProperty =
            DependencyProperty.Register(
               "ShowAutoOption",
               typeof(bool),
               typeof(ShapeDialogControl),
               new PropertyMetadata(false));

        /// <summary>
        /// Set before the template is applied, then read in OnApplyTemplate to disable the
        /// fixed-size toggle.
        /// </summary>
        private bool _hideVariableSizeButton;

        static ShapeDialogControl()
        {
            // Makes WPF look up the default style keyed to this type, which supplies the template
            // with btnOk and _fixedSizeCheckbox.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ShapeDialogControl), new FrameworkPropertyMetadata(typeof(ShapeDialogControl)));
        }

        /// <summary>
        /// To hide the Auto and Variable size buttons in the ShapeDialog.
        /// </summary>
        public void HideAutoAndVariableSizeButtons()
        {
            // Turning off IsAutoSize as well as hiding the option keeps an auto setting from being
            // left selected when the user cannot see or change it.
            ShowAutoOption = false;
            IsAutoSize = false;

            // Only recorded here; the toggle is disabled when the template is applied, because
            // template parts do not exist before then.
            _hideVariableSizeButton = true;
        }

        /// <inheritdoc />
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // A template without btnOk is tolerated; the dialog then cannot be closed with a true
            // result through this handler.
            var btnOk = (Button)GetTemplateChild("btnOk");
            if (btnOk != null)
            {
                btnOk.Click += this.OnOKClick;
            }

            // No null check here, unlike btnOk: when the variable-size button is hidden, a
            // template lacking _fixedSizeCheckbox throws at this point.
            var chkFixed = (ToggleButton)GetTemplateChild("_fixedSizeCheckbox");
            if (_hideVariableSizeButton)
            {
                chkFixed.IsEnabled = false;
            }
        }

        private void OnOKClick(object sender, RoutedEventArgs e)
        {
            // The sender is the OK button, so the window is found by walking up from it; the
            // dialog must therefore be hosted inside a BaseWindow.
            var wnd = VisualTreeWalker.FindAncestorOfType<BaseWindow>(PlatformVisual.CastToVisual(sender));
            // Setting DialogResult only works on a window shown with ShowDialog; the caller reads
            // true as confirmation.
            wnd.DialogResult = true;
            wnd.Close();
        }

        /// <summary>
        /// CLR property for the Shape of the array.
        /// </summary>
        public string Shape
        {
            get { return (string)GetValue(ShapeProperty); }
            set { SetValue(ShapeProperty, value); }
        }

        /// <summary>
        /// CLR property for the number dimensions of the array.
        /// </summary>
        public int Size
        {
            get { return (int)GetValue(SizeProperty); }
            set { SetValue(SizeProperty, value); }
        }

        /// <summary>
        /// CLR property for determining if the size is automatically inferred.
        /// </summary>
        public bool IsAutoSize
        {
            get { return (bool)GetValue(IsAutoSizeProperty); }
            set { SetValue(IsAutoSizeProperty, value); }
        }

        /// <summary>
        /// If we should show the 'Automatic' shape option.
        /// </summary>
        public bool ShowAutoOption
        {
            get { return (bool)GetValue(ShowAutoOptionProperty); }
            set { SetValue(ShowAutoOptionProperty, value); }
        }

        /// <summary>
        /// Image source used in the AUTO property
        /// </summary>
        public ImageSource ImageSourceAuto
        {
            // The image is loaded again on every get; the resources are resolved relative to the
            // ShapeDialog type's assembly.
            get { return (ImageSource)ResourceHelpers.LoadImage(typeof(ShapeDialog), "Resources/ArrayShapeAutomatic_32x32.png"); }
        }

        /// <summary>
        /// Image source used in the Scalar property
        /// </summary>
        public ImageSource ImageSourceScalar
        {
            get { return (ImageSource)ResourceHelpers.LoadImage(typeof(ShapeDialog), "Resources/ArrayShapeScalar_32x32.png"); }
        }

        /// <summary>
        /// Image source used in the Array property
        /// </summary>
        public ImageSource ImageSourceArray
        {
            get { return (ImageSource)ResourceHelpers.LoadImage(typeof(ShapeDialog), "Resources/ArrayShapeArray_32x32.png"); }
        }
    }
}
