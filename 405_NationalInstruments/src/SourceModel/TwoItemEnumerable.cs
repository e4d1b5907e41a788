using System.Collections.Generic;
namespace NationalInstruments.SourceModel
{
	///<summary>A small enumerable struct that holds a two item collection on the stack</summary>
	///<typeparam name="T">The type (subclass of Element) inside the enumerable collection</typeparam>
	public struct TwoItemEnumerable<T> : IEnumerable<T> where T : Element
	{
		///<summary>The first item</summary>
		public T Item0
		{
			// Unlike the other small enumerables, this struct gives no reason for keeping its
			// setters.
			get;
			set;
		}

		///<summary>The second item</summary>
		public T Item1
		{
			get;
			set;
		}

		///<summary>The two enumerable items</summary>
		public TwoItemEnumerable(T item0, T item1) : this()
		{
			Item0 = item0;
			Item1 = item1;
		}

		///<summary>The number of items in the IEnumerable</summary>
		public byte Count
		{
			// The count is fixed at 2 whatever the items hold, including null items.
			get { return 2; }
		}

		///<summary>Gets the IEnumerator for this IEnumerable</summary>
		public IEnumerator<T> GetEnumerator()
		{
			// The iterator boxes a copy of the struct, so setting an item after GetEnumerator does
			// not change what is yielded.
			yield return Item0;
			yield return Item1;
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
