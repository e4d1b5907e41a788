using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace NationalInstruments.TextCode.Design
{
    /// <summary>
    /// Group of items for the status bar.
    /// </summary>
    public class StatusBarItemGroup
    {
        /// <summary>
        /// The separator colour is parsed from this string; GetSeparatorBorder falls back to
        /// DarkGray if the parse gives null.
        /// </summary>
        private const string SeparatorBackgroundColor = "#FFC0C4C9";

        private const double SeparatorMarginWidth = 5;

        /// <summary>
        /// Holds the group's own items in insertion order. The separator is never stored here; it
        /// is created on each read of Items.
        /// </summary>
        private List<Control> _items = new List<Control>();
        private bool _separatorVisible;
        private bool _isLanguageSpecificGroup;

        /// <summary>
        /// A group that can contain status bar items.
        /// </summary>
        /// <param name="separatorVisible">Determines if a separator is shown at the end of the group.</param>
        /// <param name="isLanguageSpecificGroup">Determines if the group contains language specific items.</param>
        internal StatusBarItemGroup(bool separatorVisible, bool isLanguageSpecificGroup = false)
        {
            _separatorVisible = separatorVisible;
            _isLanguageSpecificGroup = isLanguageSpecificGroup;
        }

        /// <summary>
        /// Adds a status bar item.
        /// </summary>
        /// <param name="content">The content to add to the status bar.</param>
        internal void AddItem(Object content)
        {
            var statusBarItem = new StatusBarItem
            {
                Content = content,

                Margin = new Thickness(0.0),

                // This is to workaround the incorrect rendering scenario when (Margin = 0, padding != 0) or (Margin != 0 && Padding = 0).
                Padding = new Thickness(0.0)
            };

            // Only this overload docks the item right. Items passed to the StatusBarItem overload
            // keep whatever dock they already have. In a DockPanel, right-docked children fill
            // from the right edge inward, so the first item added sits rightmost.
            if (!_isLanguageSpecificGroup)
            {
                // Dock statusbar items to the right, each item will be in reverse order.
                DockPanel.SetDock(statusBarItem, Dock.Right);
            }

            _items.Add(statusBarItem);
        }

        /// <summary>
        /// Adds an existing statusBarItem.
        /// </summary>
        /// <param name="statusBarItem">The statusBarItem to add to the status bar.</param>
        internal void AddItem(StatusBarItem statusBarItem)
        {
            _items.Add(statusBarItem);
        }

        /// <summary>
        /// Items to display in the status bar.
        /// </summary>
        internal List<UIElement> Items
        {
            get
            {
                var itemsToReturn = new List<UIElement>();

                // A new separator is built on every read because a WPF element can have only one
                // parent. One shared instance could not sit in two panels at once.
                StatusBarItem separator = new StatusBarItem
                {
                    Content = GetSeparatorBorder(),
                    VerticalContentAlignment = VerticalAlignment.Stretch,

                    /* Want the separator to be defined by the height of status bar, and inset from left and right borders. */
                    Margin = new Thickness(SeparatorMarginWidth, 0, SeparatorMarginWidth, 0),
                };

                if (_isLanguageSpecificGroup)
                {
                    // Copies into a new list, so callers can change the result without touching
                    // _items.
                    itemsToReturn.AddRange(_items.Select(item => item));
                    /* Put the separator after all the language-specific status bar items */
                    if (_separatorVisible)
                    {
                        itemsToReturn.Add(separator);
                    }
                }
                else
                {
                    // Added ahead of the right-docked items, the separator takes the rightmost
                    // slot of the group when laid out in a DockPanel.
                    if (_separatorVisible)
                    {
                        /* Put the separator first, if it is visible */
                        DockPanel.SetDock(separator, Dock.Right);
                        itemsToReturn.Add(separator);
                    }

                    itemsToReturn.AddRange(_items.Select(item => item));
                }

                return itemsToReturn;
            }
        }

        private Border GetSeparatorBorder()
        {
            object color = System.Windows.Media.ColorConverter.ConvertFromString(SeparatorBackgroundColor);
            var backgroundColor = System.Windows.Media.Colors.DarkGray;

            if (color != null)
            {
                backgroundColor = (Color)color;
            }

            var border = new Border
            {
                Background = new SolidColorBrush(backgroundColor),
                Margin = new Thickness(0.0),
                SnapsToDevicePixels = true,
                Width = 1.0,
                Visibility = Visibility.Visible
            };

            return border;
        }
    }
}
