using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// The PathSelector override that will disable the auto-completion drop down.
    /// </summary>
    public class PathSelectorLiteralView : PathSelector
    {
        /// <summary>
        /// Identifies the BindableViewModel dependency property.
        /// </summary>
        public static readonly DependencyProperty BindableViewModelProperty =
            DependencyProperty.Register("BindableViewModel", typeof(object), typeof(PathSelectorLiteralView), null);

        static PathSelectorLiteralView()
        {
            // Gives the literal view its own default style key instead of the base PathSelector
            // style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PathSelectorLiteralView), new FrameworkPropertyMetadata(typeof(PathSelectorLiteralView)));
        }

        /// <summary>
        /// Gets the bindable view model.
        /// </summary>
        public object BindableViewModel
        {
            get { return GetValue(BindableViewModelProperty); }
            set { SetValue(BindableViewModelProperty, value); }
        }

        /// <inheritdoc />
        public override bool CanSwitchToFastTemplateNow
        {
            // Always false and the setter ignores values, so the literal never switches to the
            // fast template.
            get { return false; }
            set { }
        }

        /// <inheritdoc />
        protected override void OnGotKeyboardFocusInternal(System.Windows.Input.KeyboardFocusChangedEventArgs e)
        {
        }
    }
}
