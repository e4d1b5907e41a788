/*
 * Checks that refresh items survive view-state round trips: a collection is rebuilt as the page
 * would declare it, starts tracking, loads the previously saved state and saves again.
 * TrackViewState comes before Add and LoadViewState, so items added after tracking are recorded in
 * the saved state, and the declared item must not be doubled by loading.
 */
using System.Web.UI;
using NationalInstruments.UI;
using Xunit;

namespace NationalInstruments.Tests
{
	// The refresh items of a page: kept in view state across postbacks, as the page declares and loads them.
	public class RefreshItemCollectionTests
	{
		[Fact]
		public void DeclaredAndAppendedItemsComeBackAfterPostbacks()
		{
			RefreshItemCollection items = Declared();
			((IStateManager)items).TrackViewState();
			items.Add(new RefreshItem("b"));
			object saved = ((IStateManager)items).SaveViewState();

			// Two postbacks in a row check that saving loaded state again does not drop or repeat
			// items.
			for (int postback = 0; postback < 2; postback++)
			{
				items = Declared();
				((IStateManager)items).TrackViewState();
				((IStateManager)items).LoadViewState(saved);
				Assert.Equal("a|b", string.Join("|", IDs(items)));
				saved = ((IStateManager)items).SaveViewState();
			}
		}

		static RefreshItemCollection Declared()
		{
			RefreshItemCollection items = new RefreshItemCollection();
			items.Add(new RefreshItem("a"));
			return items;
		}

		static string[] IDs(RefreshItemCollection items)
		{
			string[] ids = new string[items.Count];
			for (int i = 0; i < ids.Length; i++)
			{
				ids[i] = items[i].ItemID;
			}
			return ids;
		}
	}
}
