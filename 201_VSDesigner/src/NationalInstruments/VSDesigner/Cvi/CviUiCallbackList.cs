using System;
using System.Collections;

namespace NationalInstruments.VSDesigner.Cvi
{
	/// <summary>
	/// A strongly typed collection for UIR callback entries
	/// </summary>
	public class CviUiCallbackList : CollectionBase
	{
		/// <summary>
		/// Constructs a list of UIR callbacks.
		/// </summary>
		public CviUiCallbackList()
		{
		}
		
		/// <summary>
		/// Copy constructor. Constructs a list of UIR callbacks from the items
		/// of another list of UIR callback entries.
		/// </summary>
		public CviUiCallbackList(CviUiCallbackList item)
		{
			AddRange (item);
		}
		
		/// <summary>
		/// Constructs a list of UIR callback entries.
		/// </summary>
		/// <param name="item">An array of UIR callback entries</param>
		public CviUiCallbackList(CviUiCallback[] item)
		{
			AddRange (item);
		}
		
		/// <summary>
		/// Indexer to callback items
		/// </summary>
		public CviUiCallback this[int index]
		{
			get{ return ((CviUiCallback)List[index]);}
			set{ List [index] = value; }
		}

		/// <summary>
		/// Adds a UIR callback entry to the callback list.
		/// </summary>
		public int Add (CviUiCallback item)
		{
			return List.Add (item);
		}

		/// <summary>
		/// Adds an array of UIR callback entries to the callback list.
		/// </summary>
		/// <param name="item">Array of UIR callbacks</param>
		public void AddRange (CviUiCallback[] item)
		{
			foreach (CviUiCallback control in item)
			{
				Add (control);
			}
		}

		/// <summary>
		/// Adds a UIR callback list to another UIR callback list.
		/// </summary>
		/// <param name="item">UIR callback list to be added</param>
		public void AddRange (CviUiCallbackList item)
		{
			foreach (CviUiCallback control in item)
			{
				Add (control);
			}
		}

		/// <summary>
		/// Indicates if a UIR callback is contained within the list of UIR callback entries.
		/// </summary>
		/// <param name="item">UIR callback entry to be checked for containment</param>
		public bool Contains (CviUiCallback item)
		{
			return List.Contains (item);
		}

		/// <summary>
		/// Copies all objects in the callback list to an external array.
		/// </summary>
		/// <param name="array">Array to be copied into.</param>
		/// <param name="index">Index in the array at which copying begins</param>
		public void CopyTo (CviUiCallback[] array, int index)
		{
			List.CopyTo (array, index);
		}

		/// <summary>
		/// Gets the index of a UIR callback entry in the list of UIR callback list.
		/// </summary>
		/// <param name="item">UIR callback entry to be searched for</param>
		public int IndexOf (CviUiCallback item)
		{
			return List.IndexOf (item);
		}

		/// <summary>
		/// Inserts a UIR callback entry at a particular index.
		/// </summary>
		/// <param name="index">Index to insert the callback entry</param>
		/// <param name="item">UIR callback entry to be inserted</param>
		public void Insert (int index, CviUiCallback item)
		{
			List.Insert (index, item);
		}

		/// <summary>
		/// Indicates the enumerator to be used for enumerating the objects in the list of UIR
		/// callback entries.
		/// </summary>
		public new CviUiCallbackEnumerator GetEnumerator ()
		{
			return new CviUiCallbackEnumerator (this);
		}

		/// <summary>
		/// Removes a UIR callback element from the list of UIR callback entries
		/// </summary>
		/// <param name="item">UIR callback entry to be removed</param>
		public void Remove (CviUiCallback item)
		{
			List.Remove (item);
		}

		/// <summary>
		/// Enumerates a UIR callback enumerator.
		/// </summary>
		public class CviUiCallbackEnumerator : IEnumerator
		{
			private IEnumerator enumerator;
			private IEnumerable mappingList;

			/// <summary>
			/// Constructs an enumerator to enumerate items in the UIR callback list.
			/// </summary>
			/// <param name="mappings">List of CVI UIR callback elements</param>
			public CviUiCallbackEnumerator (CviUiCallbackList mappings)
			{
				mappingList = mappings;
				enumerator = mappingList.GetEnumerator();
			}

			/// <summary>
			/// Returns the current UIR callback entry.
			/// </summary>
			public CviUiCallback Current
			{
				get
				{
					return ((CviUiCallback)enumerator.Current);
				}
			}
			
			object IEnumerator.Current
			{
				get
				{
					return enumerator.Current;
				}
			}
			
			/// <summary>
			/// Advances the enumerator on the list of UIR callback entries.
			/// </summary>
			public bool MoveNext ()
			{
				return enumerator.MoveNext ();
			}

			bool IEnumerator.MoveNext ()
			{
				return enumerator.MoveNext ();
			}
			
			/// <summary>
			/// Resets the enumerator on the list of UIR callback entries.
			/// </summary>
			public void Reset ()
			{
				enumerator.Reset ();
			}
			
			void IEnumerator.Reset ()
			{
				enumerator.Reset ();
			}
		}
	}
}
