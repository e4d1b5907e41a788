/*
 * Checks how an X3MenuItem manages its child list: MenuItems stays null until the first AddItem,
 * and the three removal methods do nothing on a childless menu. Tag removal drops every matching
 * direct child, and index removal skips out-of-range positions.
 */
using System.Linq;
using Xunit;

namespace NationalInstruments.X3.LauncherShared.Tests
{
    public class X3MenuItemTests
    {
        [Fact]
        public void ChildrenAreAddedAndRemovedByTagAndIndex()
        {
            var menu = new X3MenuItem("Edit", "EditMenu");
            Assert.Null(menu.MenuItems);
            // Removing from a menu without children does nothing.
            menu.RemoveItemByTag("Copy");
            menu.RemoveItemAt(0);
            menu.RemoveAllItems();
            Assert.Null(menu.MenuItems);

            var nested = new X3MenuItem("More", "More");
            nested.AddItem(new X3MenuItem("Copy", "Copy"));
            menu.AddItem(new X3MenuItem("Copy", "Copy"));
            menu.AddItem(new X3MenuItem("Paste", "Paste"));
            // Two children share the tag "Copy" and another differs only in case, so the tag
            // removal below must take both and keep "copy".
            menu.AddItem(new X3MenuItem("Copy again", "Copy"));
            menu.AddItem(new X3MenuItem("copy", "copy"));
            menu.AddItem(nested);

            // Every direct child with the tag goes, compared case-sensitively; nested ones stay.
            menu.RemoveItemByTag("Copy");
            Assert.Equal(new[] { "Paste", "copy", "More" }, menu.MenuItems.Select(item => item.Tag));
            Assert.Equal("Copy", Assert.Single(nested.MenuItems).Tag);

            // An index outside the list is ignored.
            menu.RemoveItemAt(-1);
            // After the tag removal three children remain, so 3 is one past the last valid index.
            menu.RemoveItemAt(3);
            Assert.Equal(3, menu.MenuItems.Count);
            menu.RemoveItemAt(1);
            Assert.Equal(new[] { "Paste", "More" }, menu.MenuItems.Select(item => item.Tag));

            menu.RemoveAllItems();
            Assert.Empty(menu.MenuItems);
        }
    }
}
