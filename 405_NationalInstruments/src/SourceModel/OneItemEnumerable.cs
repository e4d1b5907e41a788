using System.Collections.Generic;
namespace NationalInstruments.SourceModel
{
	///<summary>A small enumerable struct that holds a single item collection on the stack</summary>
	///<typeparam name="T">The type inside the enumerable collection</typeparam>
	public struct OneItemEnumerable<T> : IEnumerable<T> 
	{
		///<summary>The first item</summary>
		public T Item0
		{
			get;
			//This set must stay for Binary Compatiblility.  Users of this struct generally do the following: var enumerable = new OneItemEnumerable(…) { Item0 = newValue } 
			//This is invalid if the set is removed because it will lead to a compiler error, therefore the setter needs to stay.
			set;
		}

		///<summary>The single enumerable item</summary>
		public OneItemEnumerable(T item0) : this()
		{
			// The constructor chains to this() so the auto-property can be set from within a
			// struct constructor.
			Item0 = item0;
		}

		///<summary>The number of items in the IEnumerable</summary>
		public byte Count
		{
			// The count is always 1, even when the item is null or the default of T.
			get { return 1; }
		}

		///<summary>Gets the IEnumerator for this IEnumerable</summary>
		public IEnumerator<T> GetEnumerator()
		{
			// Unlike the two- and three-item versions, T has no Element constraint here, so value
			// types can be held too.
			yield return Item0;
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
