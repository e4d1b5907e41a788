using System.Windows.Interactivity;
using System.Windows.Controls;
using System.Windows;
namespace NationalInstruments.ShellControls
{
    /// <summary>
    /// Takes the <see cref="TextBox"/> contents and selects them when the control gets focus.
    /// </summary>
    public class SelectAllOnFocusBehavior : Behavior<TextBox>
    {
        /// <summary>
        /// Sets up the <see cref="SelectAllOnFocusBehavior"/> when the <see cref="Behavior"/> attaches
        /// to the <see cref="TextBox"/>
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.GotFocus += new RoutedEventHandler(OnAssociatedObjectGotFocus);
        }

        void OnAssociatedObjectGotFocus(object sender, RoutedEventArgs e)
        {
            AssociatedObject.SelectAll();
        }
    }
}
