/*
 * Builds a read-only snapshot of expert descriptions by reading a native enumerator once, in the
 * constructor, into a list. After that, indexing, counting and enumeration read only that list,
 * and Add, Clear, Contains, CopyTo and Remove throw. An invalid enumerator handle gives an empty
 * collection instead of an error.
 */
namespace NationalInstruments.SystemConfiguration
{
	using System.Collections;
	using System.Collections.Generic;
	using System.Text;
	using NationalInstruments.Restricted.SystemConfiguration;
	using System;

	/// <summary>
	/// A collection of available <see cref="ExpertInfo"/>
	/// </summary>
	public sealed class ExpertInfoCollection : ICollection<ExpertInfo>
	{
		private readonly List<ExpertInfo> _expertList;

		internal ExpertInfoCollection(SessionHandle sessionHandle, EnumerationExpertHandle enumHandle)
		{
			_expertList = new List<ExpertInfo>();

			// With an invalid handle the list stays empty, so Count is 0 and enumeration yields
			// nothing.
			if (enumHandle.IsInvalid)
			{
				return;
			}

			uint count;
			// Resetting the enumerator returns how many entries the following Next calls will
			// produce, and its status is checked before any buffer is allocated.
			int result = NativeMethods.NISysCfgResetEnumeratorGetCount(enumHandle, out count);

			ExceptionBuilder.CheckErrorAndThrow(result, sessionHandle);

			// The three 1024-character buffers are reused for every entry; ToString copies each
			// value out before the next call overwrites them.
			StringBuilder programmaticNameValue = new StringBuilder(1024);
			StringBuilder displayNameValue = new StringBuilder(1024);
			StringBuilder versionValue = new StringBuilder(1024);
			for (int i = 0; i < count; i++)
			{
				ExceptionBuilder.CheckErrorAndThrow(NativeMethods.NISysCfgNextExpertInfo(enumHandle, programmaticNameValue, displayNameValue, versionValue), sessionHandle);

#pragma warning disable 0618
				_expertList.Add(new ExpertInfo(programmaticNameValue.ToString(), displayNameValue.ToString(), versionValue.ToString()));
#pragma warning restore 0618
			}
		}

		/// <summary>
		/// Gets the <see cref="ExpertInfo"/> at the specified index.
		/// </summary>
		public ExpertInfo this[int index]
		{
			get
			{
				// There is no explicit bounds check here, so an out-of-range index surfaces as
				// List's ArgumentOutOfRangeException.
				return _expertList[index];
			}
		}

		/// <summary>
		/// Gets the number of experts in the collection.
		/// </summary>
		public int Count
		{
			get
			{
				return _expertList.Count;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance is read only.
		/// </summary>
		public bool IsReadOnly
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Gets an enumerator.
		/// </summary>
		public IEnumerator<ExpertInfo> GetEnumerator()
		{
			return (IEnumerator<ExpertInfo>)_expertList.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return (IEnumerator)_expertList.GetEnumerator();
		}

		void ICollection<ExpertInfo>.Add(ExpertInfo item)
		{
			throw ExceptionBuilder.MethodNotSupported();
		}

		void ICollection<ExpertInfo>.Clear()
		{
			throw ExceptionBuilder.MethodNotSupported();
		}

		bool ICollection<ExpertInfo>.Contains(ExpertInfo item)
		{
			throw ExceptionBuilder.MethodNotSupported();
		}

		void ICollection<ExpertInfo>.CopyTo(ExpertInfo[] array, int arrayIndex)
		{
			throw ExceptionBuilder.MethodNotSupported();
		}

		bool ICollection<ExpertInfo>.Remove(ExpertInfo item)
		{
			throw ExceptionBuilder.MethodNotSupported();
		}
	}
}
