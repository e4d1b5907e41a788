using System;

namespace System.Windows.Input
{
    /// <summary>
    /// KeyGesture class.
    /// </summary>
    public class KeyGesture : InputGesture
    {
        /// <summary>
        /// Key and modifiers are fixed at construction; the class has no setters.
        /// </summary>
        private Key _key;
        private ModifierKeys _modifiers;
        private string _dispayString;

        /// <summary>
        /// Constructor.
        /// </summary>
        public KeyGesture(Key key) : this(key, ModifierKeys.None)
        {            
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public KeyGesture(Key key, ModifierKeys modifiers) : this(key, modifiers, string.Empty)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public KeyGesture(Key key, ModifierKeys modifiers, string displayName)
        {
            _key = key;
            _modifiers = modifiers;
            // The display text is never derived from the key; unset it stays empty.
            _dispayString = displayName;
        }

        /// <summary>
        /// Display String.
        /// </summary>
        public string DisplayString
        {
            get
            {
                return _dispayString;
            }
        }

        /// <summary>
        /// Shortcut key if bound to Command.
        /// </summary>
        public Key Key
        {
            get { return _key; }
        }

        /// <summary>
        /// ModifierKey if bound to Command.
        /// </summary>
        public ModifierKeys Modifiers
        {
            get { return _modifiers; }
        }

        /// <summary>
        /// If key and modifiers match we have a winner.
        /// </summary>
        public override bool Matches(object targetElement, KeyEventArgs args)
        {
            if (args == null)
            {
                return false;
            }

            // Modifiers come from the live keyboard, not from the arguments, and must match
            // exactly, so extra modifiers fail the match.
            if (Key == args.Key && Modifiers == Keyboard.Modifiers)
            {
                return true;
            }

            return false;
        }
    }
}
