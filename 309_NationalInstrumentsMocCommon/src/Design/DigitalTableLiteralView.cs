namespace NationalInstruments.MocCommon.Design
{
    using System.Windows;
    using Controls;

    /// <summary>
    /// Implements a WPF control to view constant digital table and their handling
    /// </summary>
    public class DigitalTableLiteralView : DigitalTable
    {
        /// <summary>
        /// View model binding
        /// </summary>
        public static readonly DependencyProperty BindableViewModelProperty;

        static DigitalTableLiteralView()
        {
            // A null metadata argument gives this property the default metadata, so its default
            // value is null.
            BindableViewModelProperty = DependencyProperty.Register(
                "BindableViewModel",
                typeof(object),
                typeof(DigitalTableLiteralView),
                null);
            // Lets the control pick up its own default style rather than the DigitalTable style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DigitalTableLiteralView), new FrameworkPropertyMetadata(typeof(DigitalTableLiteralView)));
        }

        /// <summary>
        /// Gets or sets the editor container bindable view model.
        /// </summary>
        public object BindableViewModel
        {
            get => GetValue(BindableViewModelProperty);

            set => SetValue(BindableViewModelProperty, value);
        }
    }
}
