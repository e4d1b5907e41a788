using System.Windows;
using System.Windows.Data;
using NationalInstruments.ShellControls.Ribbon;

namespace NationalInstruments.ShellControls
{
    /// <summary>
    /// A ToggleButton that can set its own CommandParameter as ICheckableCommandParameter.
    /// If the outcoming command parameter is ICheckableCommandParameter, we will make a two way binding
    /// and set its IsChecked value. Or you can always set the two way IsChecked property.
    /// </summary>
    public class PopupToggleButton : PopupButton
    {
        #region IsChecked Dependency Property

        /// <summary>
        /// Identifies the <see cref="PopupToggleButton.IsChecked"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsCheckedProperty =
            DependencyProperty.Register("IsChecked", typeof(bool), typeof(PopupToggleButton),
            new PropertyMetadata(false, OnIsCheckedChanged));

        #endregion

        public PopupToggleButton()
        {
            DefaultStyleKey = typeof(PopupToggleButton);
            // Every instance starts with its own parameter object, so IsChecked is two-way bound
            // from construction.
            CheckableCommandParameter = new CheckableCommandParameter();
        }

        #region IsChecked Property and CheckableCommandParameter Thing

        private static void OnIsCheckedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // If someone sets the IsChecked property directly, we should update our CheckableCommandParameter
            // but that would might create an infinite bind loop. One way to resolve this is to set the
            // CheckableCommandParameter.IsChecked property to a fixed OneWay binding...
        }

        public bool IsChecked
        {
            get
            {
                return (bool)GetValue(IsCheckedProperty);
            }
            set
            {
                SetValue(IsCheckedProperty, value);
            }
        }

        /// <summary>
        /// Reads null once CommandParameter holds a value that does not implement the interface.
        /// Setting null clears the parameter but leaves an existing IsChecked binding in place.
        /// </summary>
        public ICheckableCommandParameter CheckableCommandParameter
        {
            get
            {
                return CommandParameter as ICheckableCommandParameter;
            }
            set
            {
                CommandParameter = value;
                if (value != null)
                {
                    // Bind IsChecked two way to the command parameter.
                    Binding isCheckedAdapterBinding = new Binding("IsChecked");
                    isCheckedAdapterBinding.Mode = BindingMode.TwoWay;
                    // The source is the parameter object itself, so the command reads the same
                    // IsChecked state the button shows.
                    isCheckedAdapterBinding.Source = CommandParameter;
                    SetBinding(IsCheckedProperty, isCheckedAdapterBinding);
                }
            }
        }

        #endregion

        protected override void OnClick()
        {
            //If the IsChecked property has a two way binding, we need to update it
            base.OnClick();
            // base.OnClick raises Click, which executes the command first, so the command sees
            // IsChecked before the flip. Without a binding, or with a OneWay binding, a click
            // leaves IsChecked unchanged.
            BindingExpression be = GetBindingExpression(PopupToggleButton.IsCheckedProperty);
            if (null != be && null != be.ParentBinding && be.ParentBinding.Mode != BindingMode.OneWay)
            {
                IsChecked = !IsChecked;
            }
        }
    }
}
