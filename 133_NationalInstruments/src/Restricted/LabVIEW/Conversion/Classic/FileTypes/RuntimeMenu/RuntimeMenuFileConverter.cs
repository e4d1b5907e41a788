/*
 * Turns a parsed classic run-time menu into the next-generation menu definition.
 * ConvertInternalAsync walks the root item's children, and AddMenuItemRecursively copies each
 * item, depth first, into the definition's menu tree with one transaction per item.
 * ConvertShortcut uses ConvertModifiers and ConvertCharacter to build a WPF key gesture string.
 * Items that cannot be converted exactly are still added where possible, and the difference is
 * written to the error log as a message rather than failing the conversion.
 */
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;
using NationalInstruments.DataValues;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.FileTypes.RuntimeMenu
{
    /// <summary>
    /// A ClassicFileConvert that converts a ClassicRuntimeMenu object to its
    /// corresponding next-generation menu file object.
    /// </summary>
    public class RuntimeMenuFileConverter : DefinitionGeneratingConverter
    {
        /// <summary>
        /// Definition supplied through the internal constructor; when it stays null,
        /// ConvertInternalAsync asks the base converter for one instead.
        /// </summary>
        private readonly MenuDefinition _definition;
        /// <summary>
        /// Receives the warnings for separators with children, reserved APP_ tags and shortcuts
        /// that cannot be mapped.
        /// </summary>
        private readonly IMessageLog _errorLog;

        /// <summary>
        /// Initializes a new instance of the RuntimeMenuFileConverter class with the specified host and conversion
        /// entry.
        /// </summary>
        /// <param name="host">
        /// The composition host.
        /// </param>
        /// <param name="conversionEntry">
        /// The conversion entry to use.
        /// </param>
        public RuntimeMenuFileConverter(ICompositionHost host, ConversionEntry conversionEntry)
            : this(host, conversionEntry, conversionEntry.ErrorLog, null)
        {
        }

        /// <summary>
        /// Lets a caller pass its own message log and an existing menu definition; the public
        /// constructor passes the entry's ErrorLog and null.
        /// </summary>
        internal RuntimeMenuFileConverter(ICompositionHost host, ConversionEntry conversionEntry, IMessageLog errorLog, MenuDefinition menuSourceModel)
            : base(host, conversionEntry)
        {
            _errorLog = errorLog;

            if (menuSourceModel != null)
            {
                _definition = menuSourceModel;
            }
        }

        /// <summary>
        /// Converts the ClassicFile to its next-generation equivalent asynchronously.
        /// </summary>
        /// <returns>A task converting the Classic file.</returns>
        protected override Task ConvertInternalAsync()
        {
            var definition = _definition ?? GetDefinition<MenuDefinition>();
            // When the entry's file is not a ClassicRuntimeMenu, or the parser left RootItem null
            // because the file had no menu items, nothing is added and the task still completes.
            var classicMenu = ConversionEntry.ClassicFile as ClassicRuntimeMenu;
            if (classicMenu != null && classicMenu.RootItem != null)
            {
                // The root item itself is never converted: the parser stores the file's first
                // entry as the root, so only its children and their subtrees reach the new menu.
                foreach (RuntimeMenuItem menu in classicMenu.RootItem.Children)
                {
                    // Top-level items are added directly to the definition's Menu container.
                    AddMenuItemRecursively(definition.TransactionManager, menu, definition.Menu);
                }
            }

            return AsyncHelpers.CompletedTask;
        }

        private void AddMenuItemRecursively(ITransactionManager transactionManager, RuntimeMenuItem oldMenuItem, IMenuItemContainer newMenuItemParent)
        {
            IMenuItemContainer newMenuItem = null;
            // Tags are compared without regard to case, so "app_separator" also becomes a
            // separator, and separators never get the reserved-prefix warning below.
            if (oldMenuItem.MenuTag.ToUpperInvariant() == "APP_SEPARATOR")
            {
                // Each item is created and attached inside its own transaction, committed before
                // any children are visited, so a parent already exists in the model when its
                // children are added to it.
                using (var transaction = ClassicConversionHelpers.BeginConversionTransaction(transactionManager, "Convert menu items"))
                {
                    var newSeparator = MenuSeparatorModel.Create(ElementCreateInfo.ForNew);
                    newSeparator.Enabled = oldMenuItem.Enabled;
                    newMenuItemParent.AddMenuItem(newSeparator);

                    transaction.Commit();
                }

                // A separator cannot hold items, so its subtree is dropped after one warning and
                // the recursion stops here; newMenuItem is still null in this branch, so the loop
                // below has no parent to add to.
                if (oldMenuItem.Children.Any())
                {
                    // Log warning, since this menu is not supported and the children's won't be converted.
                    _errorLog.LogMessage(ConversionMessageFactory.MenuFileSeparatorChildrenNotSupported());
                    return;
                }
            }
            else
            {
                //warn about using reserved APP_ prefix
                if (oldMenuItem.MenuTag.StartsWith("APP_", StringComparison.OrdinalIgnoreCase))
                {
                    // Items with other APP_ tags are still converted as user-defined items keeping
                    // their tag; only a warning is logged.
                    _errorLog.LogMessage(ConversionMessageFactory.MenuFileApplicationItemsNotSupported(oldMenuItem.MenuTag));
                }

                using (var transaction = ClassicConversionHelpers.BeginConversionTransaction(transactionManager, "Convert menu items"))
                {
                    var newMenuItemToAdd = UserDefinedMenuItemModel.Create(ElementCreateInfo.ForNew);
                    newMenuItemToAdd.ItemTag = oldMenuItem.MenuTag;
                    newMenuItemToAdd.ItemName = oldMenuItem.MenuName;
                    newMenuItemToAdd.Enabled = oldMenuItem.Enabled;
                    newMenuItemToAdd.IsChecked = oldMenuItem.Checked;
                    try
                    {
                        // ConvertShortcut throws ArgumentException when a modifier or key has no
                        // WPF counterpart.
                        newMenuItemToAdd.Shortcut = ConvertShortcut(oldMenuItem.Shortcut);
                    }
                    catch (ArgumentException)
                    {
                        // The item is kept with no shortcut, and the warning names the classic
                        // shortcut through ShortcutKey.ToString, which prints its modifiers,
                        // character and virtual key.
                        newMenuItemToAdd.Shortcut = string.Empty;
                        _errorLog.LogMessage(ConversionMessageFactory.MenuFileKeyShortcutNotSupported(oldMenuItem.Shortcut.ToString()));
                    }

                    newMenuItemParent.AddMenuItem(newMenuItemToAdd);
                    // Remembered so that the loop below adds the children under this new item
                    // rather than under the old parent.
                    newMenuItem = newMenuItemToAdd;

                    transaction.Commit();
                }
            }

            // recurse
            foreach (RuntimeMenuItem child in oldMenuItem.Children)
            {
                // Depth first: a child's whole subtree is converted before its next sibling.
                AddMenuItemRecursively(transactionManager, child, newMenuItem);
            }
        }

        private string ConvertShortcut(ShortcutKey shortcut)
        {
            // A key without any modifier yields no shortcut at all, whatever key the item stores.
            if (shortcut.Modifiers == ShortcutKeyModifiers.None)
            {
                return string.Empty;
            }
            else
            {
                // character code 0 with a virtual key of 0 indicates no shortcut key.
                if ((shortcut.Character == 0) && (shortcut.VirtualKey == VirtualKey.None))
                {
                    return string.Empty;
                }
                else
                {
                    // Modifiers are converted first because ConvertCharacter may add Shift through
                    // the ref parameter; for example Control with '?' becomes Key.Oem2 with
                    // Control and Shift.
                    ModifierKeys modifiers = ConvertModifiers(shortcut.Modifiers);
                    KeyGesture keyGesture = new KeyGesture(ConvertCharacter(shortcut, ref modifiers), modifiers);

                    // The gesture is written with the invariant culture, so the stored text does
                    // not depend on the machine's locale; Control with 's' gives "Ctrl+S".
                    return (string)new KeyGestureConverter().ConvertTo(null, System.Globalization.CultureInfo.InvariantCulture, keyGesture, typeof(string));
                }
            }
        }

        #region character conversion tables

        // Between walking the menus and migrating the key combinations,
        // we take for granted that whatever conversion is taking place,
        // it goes properly. In other words, we can assume the struct
        // will be formed correctly because we did it in the parse routine.
        // Therefore, the correctness of the structure is guaranteed.
        private Key ConvertCharacter(ShortcutKey key, ref ModifierKeys modifiers)
        {
            char ch = key.Character;
            // Letters map by offset from Key.A, e.g. 'c' is 2 past 'a' and becomes Key.C; upper
            // and lower case give the same key, and no Shift is added for capitals.
            if (ch >= 'a' && ch <= 'z') // A-Z
            {
                return Key.A + (ch - 'a');
            }
            else if (ch >= 'A' && ch <= 'Z')
            {
                return Key.A + (ch - 'A');
            }
            else if (ch >= '0' && ch <= '9')
            {
                // Digits map by offset from Key.D0, so '7' becomes Key.D7.
                return Key.D0 + (ch - '0');
            }

            // Function keys are checked only after the character ranges, so a letter or digit
            // character wins over the virtual key; the offset from VirtualKey.F1 is added to
            // Key.F1.
            if (key.VirtualKey >= VirtualKey.F1 && key.VirtualKey <= VirtualKey.F12)
            {
                return Key.F1 + (key.VirtualKey - VirtualKey.F1);
            }

            switch (key.VirtualKey)
            {
                case VirtualKey.Insert:
                    return Key.Insert;
                case VirtualKey.Delete:
                    return Key.Delete;
                case VirtualKey.Home:
                    return Key.Home;
                case VirtualKey.End:
                    return Key.End;
                case VirtualKey.PageDown:
                    return Key.Next;
                case VirtualKey.PageUp:
                    return Key.Prior;
                case VirtualKey.Left:
                    return Key.Left;
                case VirtualKey.Right:
                    return Key.Right;
                case VirtualKey.Up:
                    return Key.Up;
                case VirtualKey.Down:
                    return Key.Down;
                // For plain ASCII keys the character picks the key of a US keyboard layout;
                // shifted symbols return their base key and add Shift, so '+' becomes Key.OemPlus
                // with Shift and '!' becomes Key.D1 with Shift.
                case VirtualKey.Ascii:
                    {
                        switch (key.Character)
                        {
                            case ' ':
                                return Key.Space;
                            case '`':
                                return Key.Oem3;
                            case '~':
                                modifiers |= ModifierKeys.Shift;
                                return Key.Oem3;
                            case '-':
                                return Key.OemMinus;
                            case '_':
                                modifiers |= ModifierKeys.Shift;
                                return Key.OemMinus;
                            case '=':
                                return Key.OemPlus;
                            case '+':
                                modifiers |= ModifierKeys.Shift;
                                return Key.OemPlus;
                            case '[':
                                return Key.Oem4;
                            case '{':
                                modifiers |= ModifierKeys.Shift;
                                return Key.Oem4;
                            case ']':
                                return Key.Oem6;
                            case '}':
                                modifiers |= ModifierKeys.Shift;
                                return Key.Oem6;
                            case '\\':
                                return Key.Oem5;
                            case '|':
                                modifiers |= ModifierKeys.Shift;
                                return Key.Oem5;
                            case ';':
                                return Key.Oem1;
                            case ':':
                                modifiers |= ModifierKeys.Shift;
                                return Key.Oem1;
                            case '\'':
                                return Key.Oem7;
                            case '"':
                                modifiers |= ModifierKeys.Shift;
                                return Key.Oem7;
                            case ',':
                                return Key.OemComma;
                            case '<':
                                modifiers |= ModifierKeys.Shift;
                                return Key.OemComma;
                            case '.':
                                return Key.OemPeriod;
                            case '>':
                                modifiers |= ModifierKeys.Shift;
                                return Key.OemPeriod;
                            case '/':
                                return Key.Oem2;
                            case '?':
                                modifiers |= ModifierKeys.Shift;
                                return Key.Oem2;

                            // strangely, the !@#$%^&*() chars do not have standalone mappings
                            case '!':
                                modifiers |= ModifierKeys.Shift;
                                return Key.D1;
                            case '@':
                                modifiers |= ModifierKeys.Shift;
                                return Key.D2;
                            case '#':
                                modifiers |= ModifierKeys.Shift;
                                return Key.D3;
                            case '$':
                                modifiers |= ModifierKeys.Shift;
                                return Key.D4;
                            case '%':
                                modifiers |= ModifierKeys.Shift;
                                return Key.D5;
                            case '^':
                                modifiers |= ModifierKeys.Shift;
                                return Key.D6;
                            case '&':
                                modifiers |= ModifierKeys.Shift;
                                return Key.D7;
                            case '*':
                                modifiers |= ModifierKeys.Shift;
                                return Key.D8;
                            case '(':
                                modifiers |= ModifierKeys.Shift;
                                return Key.D9;
                            case ')':
                                modifiers |= ModifierKeys.Shift;
                                return Key.D0;
                        }
                    }
                    break;
            }

            // Any virtual key or ASCII character not listed above ends here, and the caller logs
            // it and leaves the shortcut empty.
            throw new ArgumentException("Internal Error");
        }

        /// <summary>
        /// Classic modifiers without a WPF equivalent make the whole shortcut unconvertible; the
        /// remaining ones are copied flag by flag.
        /// </summary>
        private ModifierKeys ConvertModifiers(ShortcutKeyModifiers modifiers)
        {
            // First, check for modifiers that don't have a WPF equal mapping.
            if ((modifiers & ShortcutKeyModifiers.Option) != 0 ||
                (modifiers & ShortcutKeyModifiers.CapsLock) != 0 ||
                (modifiers & ShortcutKeyModifiers.CommandKey) != 0 ||
                (modifiers & ShortcutKeyModifiers.MacUnixControl) != 0 ||
                (modifiers & ShortcutKeyModifiers.NumericPad) != 0)
            {
                throw new ArgumentException("Internal Error");
            }

            // No modifiers is ok.
            ModifierKeys result = ModifierKeys.None;
            // Flags combine, e.g. Alt together with PCControl gives ModifierKeys.Alt |
            // ModifierKeys.Control.
            if ((modifiers & ShortcutKeyModifiers.Alt) != 0)
            {
                result |= ModifierKeys.Alt;
            }

            if ((modifiers & ShortcutKeyModifiers.Shift) != 0)
            {
                result |= ModifierKeys.Shift;
            }

            if ((modifiers & ShortcutKeyModifiers.PCControl) != 0)
            {
                result |= ModifierKeys.Control;
            }

            return result;
        }
        #endregion

        /// <summary>
        /// Gets the binding keyword representing the next-generation definition type to generate.
        /// </summary>
        public override BindingKeyword NextGenModelDefinitionType => MenuDefinition.ModelDefinitionTypeEnvoyKeyword;
    }
}
