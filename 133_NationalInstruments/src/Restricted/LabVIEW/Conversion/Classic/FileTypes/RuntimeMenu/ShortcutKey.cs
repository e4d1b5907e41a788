using System.Globalization;
using NationalInstruments.Conversion.Classic.Heap;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.FileTypes.RuntimeMenu
{
    /// <summary>
    /// A Classic structure that represent a run-time menu shortcut key.
    /// </summary>
    public struct ShortcutKey
    {
        /// <summary>
        /// Field order here does not match the constructor's parameter order; the file order is
        /// virtual key, character code, modifiers.
        /// </summary>
        private readonly short _virtualKey;
        private readonly int _characterCode;
        private readonly int _modifiers;

        /// <summary>
        /// Initializes a new instance of the ShortcutKey struct.
        /// </summary>
        /// <param name="characterCode">The character code.</param>
        /// <param name="modifiers">The modifier flags.</param>
        /// <param name="virtualKey">The virtual key code.</param>
        public ShortcutKey(int characterCode, int modifiers, short virtualKey)
        {
            _characterCode = characterCode;
            _modifiers = modifiers;
            _virtualKey = virtualKey;
        }

        /// <summary>
        /// Gets the Unicode character of the key.
        /// </summary>
        public char Character => (char)_characterCode;

        /// <summary>
        /// Gets the character code of the key.
        /// </summary>
        public int CharacterCode => _characterCode;

        /// <summary>
        /// Gets the keyboard modifiers.
        /// </summary>
        public ShortcutKeyModifiers Modifiers => (ShortcutKeyModifiers)_modifiers;

        /// <summary>
        /// Gets the keyboard virtual key code.
        /// </summary>
        public VirtualKey VirtualKey => (VirtualKey)_virtualKey;

        /// <summary>
        /// Compares two ShortcutKey structures for equality.
        /// </summary>
        /// <param name="left">The first structure to compare.</param>
        /// <param name="right">The second structure to compare.</param>
        /// <returns>Returns true if the two structures are equal.</returns>
        public static bool operator ==(ShortcutKey left, ShortcutKey right)
        {
            // All three raw fields must match. This keeps equality consistent with GetHashCode.
            return left._characterCode == right._characterCode
                   && left._modifiers == right._modifiers
                   && left._virtualKey == right._virtualKey;
        }

        /// <summary>
        /// Compares two ShortcutKey structures for inequality.
        /// </summary>
        /// <param name="left">The first structure to compare.</param>
        /// <param name="right">The second structure to compare.</param>
        /// <returns>Returns true if the two structures are not equal.</returns>
        public static bool operator !=(ShortcutKey left, ShortcutKey right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Returns a value indicating if this instance is equal to a given object.
        /// </summary>
        /// <param name="obj">An object to compare with this instance.</param>
        /// <returns>Returns true if the object is a ShortcutKey structure that has the same values as this instance.</returns>
        public override bool Equals(object obj)
        {
            return (obj is ShortcutKey) && this == (ShortcutKey)obj;
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>Returns the hash code.</returns>
        public override int GetHashCode()
        {
            // Equal keys always hash equal. The short virtual key is sign-extended before the XOR.
            return _characterCode ^ _modifiers ^ _virtualKey;
        }

        /// <summary>
        /// Returns a string representation of this instance.
        /// </summary>
        /// <returns>Returns the string representation.</returns>
        public override string ToString()
        {
            // Uses the current culture. The result is meant for log messages and is never parsed
            // back.
            return string.Format(CultureInfo.CurrentCulture, "{0}+{1}({2})", Modifiers, Character, VirtualKey);
        }
    }
}
