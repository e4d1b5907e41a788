/*
 * Declarative keyboard shortcuts. A list of Hotkey objects is attached to an element through the
 * Keys attached property, and assigning that list registers a KeyDown handler on the element. Each
 * Hotkey holds a key, a modifier string and a command with its parameter. Changing the modifier
 * string parses it into ActualModifiers. On each key press the handler walks the element's list
 * and runs the command of every entry whose key matches and whose modifiers equal the keys
 * currently held, provided the command can execute.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;

namespace NationalInstruments.X3.Plugins.ImageEditor
{
    /// <summary>
    /// Named collection type for the Keys list. It derives from ObservableCollection&lt;Hotkey&gt;,
    /// so an instance can be passed to SetKeys.
    /// </summary>
    public class HotkeyCollection : ObservableCollection<Hotkey>
    {
        public HotkeyCollection()
        {

        }
    }

    /// <summary>
    /// Describes one shortcut. It is acted on only through an element's Keys list, by
    /// AttachedElementKeyDown.
    /// </summary>
    public class Hotkey : FrameworkElement
    {
        public static readonly DependencyProperty CommandProperty = 
        DependencyProperty.Register("Command", typeof(ICommand), typeof(Hotkey), 
            new PropertyMetadata(null));
        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public static readonly DependencyProperty CommandParameterProperty =
        DependencyProperty.Register("CommandParameter", typeof(object), typeof(Hotkey),
            new PropertyMetadata(null));
        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        public static readonly DependencyProperty KeyProperty =
        DependencyProperty.Register("Key", typeof(Key), typeof(Hotkey),
            new PropertyMetadata(Key.None));
        public Key Key
        {
            get { return (Key)GetValue(KeyProperty); }
            set { SetValue(KeyProperty, value); }
        }


        /// <summary>
        /// Parsed form of Modifiers, filled in by ModifiersChanged. It stays ModifierKeys.None
        /// until Modifiers first changes, because the empty default value does not raise the
        /// callback.
        /// </summary>
        public ModifierKeys ActualModifiers
        {
            get;
            set;
        }

        public static readonly DependencyProperty ModifiersProperty =
        DependencyProperty.Register("Modifiers", typeof(string),
        typeof(Hotkey), new PropertyMetadata(string.Empty,new PropertyChangedCallback(ModifiersChanged)));
        public string Modifiers
        {
            get { return (string)GetValue(ModifiersProperty); }
            set { SetValue(ModifiersProperty, value); }
        }

        public static readonly DependencyProperty NeedsModifierProperty =
        DependencyProperty.Register("NeedsModifier", typeof(bool),
        typeof(Hotkey), new PropertyMetadata(true));
        public bool NeedsModifier
        {
            get { return (bool)GetValue(NeedsModifierProperty); }
            set { SetValue(NeedsModifierProperty, value); }
        }

        /// <summary>
        /// Runs when Keys is assigned on an element, which must be a UIElement. The handler is
        /// added with handledEventsToo set to true, so it still fires after another handler has
        /// marked the KeyDown as handled.
        /// </summary>
        static void KeysChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var attachedElement = d as UIElement;
            attachedElement.AddHandler(UIElement.KeyDownEvent, new KeyEventHandler(AttachedElementKeyDown), true);
        }

        /// <summary>
        /// Maps the names allowed in Modifiers to WPF flags. Any token not listed here, including
        /// an empty one, makes the dictionary lookup in ModifiersChanged throw
        /// KeyNotFoundException.
        /// </summary>
        static Dictionary<string, ModifierKeys> modifierMap = new Dictionary<string, ModifierKeys>() 
        { 
            { "Control", ModifierKeys.Control },
            { "Alt", ModifierKeys.Alt },
            { "Apple", ModifierKeys.Windows}, // WPF has no Apple modifier: the Mac command key is its Windows key
            { "None", ModifierKeys.None},
            { "Shift", ModifierKeys.Shift},
            { "Windows", ModifierKeys.Windows},
        };


        /// <summary>
        /// Splits the string on '+' or '|', trims each token and ORs the flags together, so
        /// "Control + Shift" yields Control|Shift. When the platform reports MacOSX, a "Control"
        /// token becomes the Windows flag through the Apple entry.
        /// </summary>
        static void ModifiersChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var hotkey = d as Hotkey;
            var mods = (e.NewValue as string).Split(new char[] { '+', '|' });
            var result = default(ModifierKeys);
            foreach (var x in mods)
            {
                if ((x.Trim() == "Control") && System.Environment.OSVersion.Platform == PlatformID.MacOSX)
                {
                    result |= modifierMap["Apple"];
                }
                else
                    result |= modifierMap[x.Trim()];
            };
            hotkey.ActualModifiers = result;
            
        }

        /// <summary>
        /// The modifier test is exact: with Control+Shift held, a hotkey set to Control alone does
        /// not fire. The event is never marked handled, and every matching entry in the list runs,
        /// not just the first.
        /// </summary>
        static void AttachedElementKeyDown(object sender, KeyEventArgs e)
        {
            var docmd = ((DependencyObject)sender).GetValue(KeysProperty) as IEnumerable<Hotkey>;
            foreach (var x in docmd)
            {
                if(e.Key == x.Key && Keyboard.Modifiers.HasAllFlags(x.ActualModifiers))
                {
                    if(x.Command != null && x.Command.CanExecute(x.CommandParameter))
                    x.Command.Execute(x.CommandParameter);
                }
            }
        }


        /// <summary>
        /// Registered without a default value, so the callback that attaches the key handler runs
        /// only once a collection is actually assigned.
        /// </summary>
        public static readonly DependencyProperty KeysProperty =
              DependencyProperty.RegisterAttached("Keys",
             typeof(ObservableCollection<Hotkey>),
             typeof(Hotkey),
             new PropertyMetadata(new PropertyChangedCallback(KeysChanged)));

        public static ObservableCollection<Hotkey> GetKeys(DependencyObject obj)
        {
            return (ObservableCollection<Hotkey>)obj.GetValue(KeysProperty);
        }
        public static void SetKeys(DependencyObject obj, ObservableCollection<Hotkey> value)
        {
            obj.SetValue(KeysProperty, value);
        }

    }
}
