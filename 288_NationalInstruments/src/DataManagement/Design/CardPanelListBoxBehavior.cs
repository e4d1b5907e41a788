/*
 * Attaches to a list box and, before each key press is handled, sets its selection mode to
 * Extended, or to Single for Shift+Tab. The handler is registered through WeakEventManager on
 * attach and removed on detach.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace NationalInstruments.DataManagement.Design
{
    public class CardPanelListBoxBehavior : Behavior<ListBox>
    {
        protected override void OnAttached()
        {
            base.OnAttached();
            WeakEventManager<ListBox, KeyEventArgs>.AddHandler(
                AssociatedObject,
                "PreviewKeyDown",
                AssociatedObject_PreviewKeyDown);
        }
        
        protected override void OnDetaching()
        {
            base.OnDetaching();
            WeakEventManager<ListBox, KeyEventArgs>.RemoveHandler(
                AssociatedObject,
                "PreviewKeyDown",
                AssociatedObject_PreviewKeyDown);
        }
        
        private void AssociatedObject_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (!(sender is ListBox listBox))
                return;
            // The mode is reset on every key press, so a Single mode set by Shift+Tab lasts only
            // until the next key.
            listBox.SelectionMode = SelectionMode.Extended;
            if(Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift))
            {
                if (e.Key == Key.Tab)
                {
                    listBox.SelectionMode = SelectionMode.Single;
                }
            }
        }
    }
}
