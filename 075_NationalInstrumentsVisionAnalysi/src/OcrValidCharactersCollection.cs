using System;
using System.Collections.ObjectModel;
using NationalInstruments.Design;
using NationalInstruments.Vision.Analysis.Internal;
using NationalInstruments.Vision.Internal;

namespace NationalInstruments.Vision.Analysis
{
	/// <summary>
	/// Represents a collection of <see cref='NationalInstruments.Vision.Analysis.OcrValidCharactersForPosition'/> objects.
	/// </summary>
	/// <seealso cref='NationalInstruments.Vision.Analysis.OcrValidCharactersForPosition'/>
	public sealed class OcrValidCharactersCollection : ReadOnlyCollection<OcrValidCharactersForPosition>
	{
		/// <summary>
		/// _realCollection is the same list the read-only base wraps, so edits made through it show
		/// in the public view. The list is kept in line with the engine's count of positions.
		/// </summary>
		private OcrSession _owner;
		private Collection<OcrValidCharactersForPosition> _realCollection;


		internal OcrValidCharactersCollection(OcrSession owner, Collection<OcrValidCharactersForPosition> collection) : 
            base(collection)
		{
			_owner = owner;
            _realCollection = collection;
        }


		/// <summary>
		/// Adds a valid character set represented by one of the predefined character sets to the end of this collection.
		/// </summary>
		/// <param name='predefined'>The valid character set represented by a predefined character set to insert.</param>
		/// <exception cref='InvalidOperationException'>this session has been disposed.</exception>
		/// <exception cref='VisionException'>might be thrown back by the underlying LabVIEW Vision engine.</exception>
		public void Add(OcrPredefinedCharacters predefined)
		{
			_owner.ThrowIfDisposed();
            // The engine count grows first, so if that call throws, the list is left unchanged.
            // The new wrapper's index is the old count: with three positions it gets index 3.
            Utilities.ThrowError(VisionDll.niocrSetNumberOfValidCharacterPositions(_owner._session, _realCollection.Count + 1));
			_realCollection.Add(new OcrValidCharactersForPosition(_owner, _realCollection.Count));
			// Assigning through the wrapper sends the character set to the engine at that index.
			_realCollection[_realCollection.Count - 1].PredefinedCharacters = predefined;
        }


		/// <summary>
		/// Adds a valid character a user-defined character set to the end of this collection.
		/// </summary>
		/// <param name='userDefined'>The valid character set represented by a user-defined character set to insert.</param>
		/// <exception cref='InvalidOperationException'>this session has been disposed.</exception>
		/// <exception cref='VisionException'>might be thrown back by the underlying LabVIEW Vision engine.</exception>
		public void Add(string userDefined)
		{
			_owner.ThrowIfDisposed();
            Utilities.ThrowError(VisionDll.niocrSetNumberOfValidCharacterPositions(_owner._session, _realCollection.Count + 1));
			_realCollection.Add(new OcrValidCharactersForPosition(_owner, _realCollection.Count));
			// The type is set before the characters. Setting the user-defined type reads back what
			// the engine already holds for the slot, and the string then overwrites it.
			_realCollection[_realCollection.Count - 1].PredefinedCharacters = OcrPredefinedCharacters.UserDefinedCharacters;
			_realCollection[_realCollection.Count - 1].UserDefinedCharacters = userDefined;
		}

		
		/// <summary>
		/// Removes the valid character set represented by a predefined character set at the specified index of the collection.
		/// </summary>
		/// <param name='index'>The zero-based index of this collection.</param>
		/// <exception cref='ArgumentOutOfRangeException'>index is less than zero.</exception>
		/// <exception cref='ArgumentOutOfRangeException'>index is greater than or equal to the collection count.</exception>
		/// <exception cref='InvalidOperationException'>this session has been disposed.</exception>
		/// <exception cref='VisionException'>might be thrown back by the underlying LabVIEW Vision engine.</exception>
		public void RemoveAt(int index)
		{
			_owner.ThrowIfDisposed();
            for (int i = index; i < _realCollection.Count - 1; i++)
            {
                CopyPosition(_realCollection[i + 1], _realCollection[i]);
            }
            Utilities.ThrowError(VisionDll.niocrSetNumberOfValidCharacterPositions(_owner._session, _realCollection.Count - 1));
			// InvalidateAll then renumbers the remaining wrappers and matches the list's length to
			// the engine's count.
			_realCollection.RemoveAt(index);
            InvalidateAll();
		}
		

		/// <summary>
		/// Inserts a valid characters set represented by a predefined character set at the specified index of the collection.
		/// </summary>
		/// <param name='index'>The zero-based index of this collection.</param>
		/// <param name='predefined'>The valid character set represented by a predefined character set to insert.</param>
		/// <exception cref='ArgumentOutOfRangeException'>index is less than zero.</exception>
		/// <exception cref='ArgumentOutOfRangeException'>index is greater than the collection count.</exception>
		/// <exception cref='InvalidOperationException'>this session has been disposed.</exception>
		/// <exception cref='VisionException'>might be thrown back by the underlying LabVIEW Vision engine.</exception>
		public void Insert(int index, OcrPredefinedCharacters predefined)
		{
			_owner.ThrowIfDisposed();
            Utilities.ThrowError(VisionDll.niocrSetNumberOfValidCharacterPositions(_owner._session, _realCollection.Count + 1));
            for (int i = _realCollection.Count - 1; i >= index; i--)
            {
                CopyPosition(_realCollection[i], new OcrValidCharactersForPosition(_owner, i + 1));
            }
			// The new wrapper takes index directly, while the wrappers after it keep their old
			// indexes until InvalidateAll. Inserting at 1 into indexes 0,1,2 gives 0,1,1,2, then
			// 0,1,2,3 after renumbering.
			_realCollection.Insert(index, new OcrValidCharactersForPosition(_owner, index));
			_realCollection[index].PredefinedCharacters = predefined;
			InvalidateAll();
		}


		/// <summary>
		/// Inserts a user-defined character set at the specified index of the collection.
		/// </summary>
		/// <param name='index'>The zero-based index of this collection.</param>
		/// <param name='userDefined'>The valid character set represented by a user-defined character set to insert.</param>
		/// <exception cref='ArgumentOutOfRangeException'>index is less than zero.</exception>
		/// <exception cref='ArgumentOutOfRangeException'>index is greater than the collection count.</exception>
		/// <exception cref='InvalidOperationException'>this session has been disposed.</exception>
		/// <exception cref='VisionException'>might be thrown back by the underlying LabVIEW Vision engine.</exception>
		public void Insert(int index, string userDefined)
		{
			_owner.ThrowIfDisposed();
            Utilities.ThrowError(VisionDll.niocrSetNumberOfValidCharacterPositions(_owner._session, _realCollection.Count + 1));
            for (int i = _realCollection.Count - 1; i >= index; i--)
            {
                CopyPosition(_realCollection[i], new OcrValidCharactersForPosition(_owner, i + 1));
            }
			// The same ordering as the predefined Insert applies: the new wrapper carries the
			// correct index, so both writes reach the inserted slot before renumbering.
			_realCollection.Insert(index, new OcrValidCharactersForPosition(_owner, index));
			_realCollection[index].PredefinedCharacters = OcrPredefinedCharacters.UserDefinedCharacters;
			_realCollection[index].UserDefinedCharacters = userDefined;
			InvalidateAll();
		}


		/// <summary>
		/// Removes all valid character sets from the collection.
		/// </summary>
		/// <exception cref='InvalidOperationException'>this session has been disposed.</exception>
		/// <exception cref='VisionException'>might be thrown back by the underlying LabVIEW Vision engine.</exception>
		public void Clear()
		{
			_owner.ThrowIfDisposed();
            // The engine is cleared first. The list is emptied only if that call succeeds.
            Utilities.ThrowError(VisionDll.niocrSetNumberOfValidCharacterPositions(_owner._session, 0));
			_realCollection.Clear();
        }


		private static void CopyPosition(OcrValidCharactersForPosition source, OcrValidCharactersForPosition target)
		{
			OcrPredefinedCharacters predefined = source.PredefinedCharacters;
			target.PredefinedCharacters = predefined;
			if (predefined == OcrPredefinedCharacters.UserDefinedCharacters)
			{
				target.UserDefinedCharacters = source.UserDefinedCharacters;
			}
		}


		/// <summary>
		/// The engine's count governs. The list is padded with new wrappers or trimmed from the end
		/// to that count, then every wrapper is renumbered. Existing wrappers are reused, so a
		/// wrapper a caller still holds may now address a different position.
		/// </summary>
		internal void InvalidateAll()
		{
			_owner.ThrowIfDisposed();
			int numPositions;
            Utilities.ThrowError(VisionDll.niocrGetNumberOfValidCharacterPositions(_owner._session, out numPositions));
            while (_realCollection.Count < numPositions)
            {
                _realCollection.Add(new OcrValidCharactersForPosition(_owner, _realCollection.Count));
            }
            while (_realCollection.Count > numPositions)
            {
                _realCollection.RemoveAt(_realCollection.Count - 1);
            }
            for (int i = 0; i < _realCollection.Count; i++)
            {
                _realCollection[i].SetIndex(i);
            }
		}
		

		/// <summary>
		/// Returns a <see cref='NationalInstruments.Vision.Analysis.OcrValidCharactersCollection'/> represented as a string.
		/// </summary>
		/// <returns>a string representation of the collection.</returns>
		public override string ToString()
		{
            // Neither ReadOnlyCollection<T> nor Collection<T> overrides ToString, so this returns
            // the type name.
            return base.ToString();
        }
	}
}
