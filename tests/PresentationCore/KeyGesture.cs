// Stand-in for WPF's PresentationCore for the tests under Mono, which has no WPF (see CompositionTarget.cs).
// The core's commands hold a shortcut (ShellKeyGesture derives from KeyGesture); a gesture here is its key, its modifiers
// and the text shown for it.
namespace System.Windows.Input
{
    public abstract class InputGesture
    {
        public abstract bool Matches(object targetElement, RoutedEventArgs inputEventArgs);
    }

    public class KeyGesture : InputGesture
    {
        public KeyGesture(Key key)
            : this(key, ModifierKeys.None)
        {
        }

        public KeyGesture(Key key, ModifierKeys modifiers)
            : this(key, modifiers, string.Empty)
        {
        }

        public KeyGesture(Key key, ModifierKeys modifiers, string displayString)
        {
            Key = key;
            Modifiers = modifiers;
            DisplayString = displayString ?? string.Empty;
        }

        public Key Key { get; }

        public ModifierKeys Modifiers { get; }

        public string DisplayString { get; }

        public string GetDisplayStringForCulture(Globalization.CultureInfo culture)
        {
            if (!string.IsNullOrEmpty(DisplayString))
            {
                return DisplayString;
            }
            return Modifiers == ModifierKeys.None ? Key.ToString() : Modifiers.ToString().Replace(", ", "+") + "+" + Key;
        }

        // No key is pressed under the tests.
        public override bool Matches(object targetElement, RoutedEventArgs inputEventArgs)
        {
            return false;
        }
    }
}
