/*
 * Gives UI elements command and input binding collections on first use, keeping each collection in
 * a dependency property and registering the element with CommandManager when that collection is
 * created. It also decides whether a TextBox should handle a key press itself; a false result
 * means the key is not one the box keeps for editing.
 */
using System;
using System.Windows.Input;
using System.Linq;

namespace System.Windows
{
    public static class CommandExtensions
    {
        /// <summary>
        /// Extends the UIElement class to enable adding CommandBindings to a UIElement
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public static CommandBindingCollection GetCommandBindings(this System.Windows.UIElement element)
        {
            // GetValue yields null until a collection has been stored, so the first call creates
            // and stores one and later calls return that same instance.
            object value = element.GetValue(CommandManager.CommandBindingsProperty);
            if (value == null)
            {
                value = new CommandBindingCollection();
                element.SetValue(CommandManager.CommandBindingsProperty, value);
                // Registration runs only on the path that creates the collection, so repeated
                // calls do not register the element again.
                CommandManager.AddExecutedTarget(element);
            }

            return (CommandBindingCollection)value;
        }

        /// <summary>
        /// Extends the UIElement class to enable adding InputBindings to a UIElement
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public static InputBindingCollection GetInputBindings(this System.Windows.UIElement element)
        {
            object value = element.GetValue(InputBindingCollection.InputBindingsProperty);
            if (value == null)
            {
                value = new InputBindingCollection();
                element.SetValue(InputBindingCollection.InputBindingsProperty, value);

                CommandManager.AddInputBindingTarget(element);
            }

            return (InputBindingCollection)value;
        }

        /// <summary>
        /// Extends the TextBox Control to implement CanProcessKey to enable overriding
        /// </summary>
        /// <param name="textBox"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        public static bool CanProcessKeyEvent(this System.Windows.Controls.TextBox textBox, KeyEventArgs e)
        {
            // With no modifier or Shift alone the box keeps the key, except an unmodified Up,
            // Down, Enter or Escape in a single-line box: Enter there returns false, while
            // Shift+Enter returns true.
            if( Keyboard.Modifiers == ModifierKeys.None || Keyboard.Modifiers == ModifierKeys.Shift )
            {
                // Either accepting Return or wrapping text counts as multiline, and a multiline
                // box keeps the arrow, Enter and Escape keys.
                bool multiline = textBox.AcceptsReturn || textBox.TextWrapping == TextWrapping.Wrap;
                if( !multiline && Keyboard.Modifiers == ModifierKeys.None )
                {
                    if( e.Key == Key.Up || e.Key == Key.Down || e.Key == Key.Enter || e.Key == Key.Escape )
                    {
                        return false;
                    }
                }
                
                return true;
            }
            else
            {
                // Alt is tested first, so any chord containing it is refused, for example
                // Ctrl+Alt+C returns false.
                if( ( Keyboard.Modifiers & ModifierKeys.Alt ) > 0 )
                {
                    return false;
                }
                else if( ( Keyboard.Modifiers & ModifierKeys.Apple ) > 0 || 
                         ( Keyboard.Modifiers & ModifierKeys.Control ) > 0 || 
                         ( Keyboard.Modifiers & ModifierKeys.Windows ) > 0 )
                {
                    
                    // With Control, Apple or Windows held, only these keys stay with the box:
                    // Ctrl+C returns true, Ctrl+S returns false.
                    var allowedKeys= new Key[] { Key.A, Key.C, Key.X, Key.V, Key.Left, 
                                                Key.Right, Key.Up, Key.Down, Key.Insert, Key.Home, Key.Delete,
                                                Key.Back, Key.End, Key.PageUp, Key.PageDown, Key.Tab }.ToList();

                    if( allowedKeys.Contains( e.Key ))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    // Reached for modifier states that contain neither Alt nor Control, Apple or
                    // Windows and are not None or Shift alone.
                    return false;
                }
            }            
            
        }
    }
}
