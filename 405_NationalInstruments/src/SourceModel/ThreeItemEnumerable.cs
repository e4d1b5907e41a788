using System.Collections.Generic;
namespace NationalInstruments.SourceModel
{
	///<summary>A small enumerable struct that holds a three item collection on the stack</summary>
	///<typeparam name="T">The type inside the enumerable collection</typeparam>
	public struct ThreeItemEnumerable<T> : IEnumerable<T> where T : Element
	{
		///<summary>The first item</summary>
		public T Item0
		{
			// Item0 is returned as it is; a null item is still produced by the enumerator.
			get;
			//This set must stay for Binary Compatiblility.  Users of this struct generally do the following: var enumerable = new ThreeItemEnumerable(…) { Item0 = newValue } 
			//This is invalid if the set is removed because it will lead to a compiler error, therefore the setter needs to stay.
			set;
		}

		///<summary>The second item</summary>
		public T Item1
		{
			get;
			//Same explanation for this setter as for Item0 above.
			set;
		}

		///<summary>The third item</summary>
		public T Item2
		{
			get;
			//Same explanation for this setter as for Item0 above.
			set;
		}

		///<summary>The three enumerable items</summary>
		public ThreeItemEnumerable(T item0, T item1, T item2) : this()
		{
			Item0 = item0;
			Item1 = item1;
			Item2 = item2;
		}

		///<summary>The number of items in the IEnumerable</summary>
		public byte Count
		{
			// The count is fixed at 3 whatever the items hold, including null items.
			get { return 3; }
		}

		///<summary>Gets the IEnumerator for this IEnumerable</summary>
		public IEnumerator<T> GetEnumerator()
		{
			// The iterator copies the struct when GetEnumerator is called, so later changes to the
			// items are not seen by an enumeration already started.
			yield return Item0;
			yield return Item1;
			yield return Item2;
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
