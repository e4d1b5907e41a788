namespace NationalInstruments.SystemConfiguration
{
	using System.Collections;
	using System.Collections.Generic;
	using System.Text;
	using NationalInstruments.Restricted.SystemConfiguration;
	using System;

	/// <summary>
	/// An enumeration of <see cref="Dependency"/> objects.
	/// </summary>
	public sealed class DependencyCollection : ICollection<Dependency>
	{
		/// <summary>
		/// Filled once at construction; the public surface offers no way to add or remove items
		/// later.
		/// </summary>
		private readonly List<Dependency> _list = new List<Dependency>();

		internal DependencyCollection(DependencyEnumeratorHandle enumeratorHandle, SessionHandle sessionHandle)
		{
			IterateDependencies(enumeratorHandle, sessionHandle);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DependencyCollection"/> class.
		/// </summary>
		/// <param name="dependencies">An enumerateable list of dependencies to add to this collection.</param>
		public DependencyCollection(IEnumerable<Dependency> dependencies)
		{
			// The source sequence is copied now, so later changes to it do not show here.
			this._list.AddRange(dependencies);
		}

		private void IterateDependencies(DependencyEnumeratorHandle enumeratorHandle, SessionHandle sessionHandle)
		{
			uint count;
			try
			{
			// Resetting the enumerator and reading its count must come first; the loop below
			// relies on this count and on starting from the first entry.
			ExceptionBuilder.CheckErrorAndThrow(NativeMethods.NISysCfgResetEnumeratorGetCount(enumeratorHandle, out count), sessionHandle);

			// These buffers are reused for every entry, so each value must be copied out with
			// ToString before the next call overwrites it.
			StringBuilder dependerProgrammaticName = new StringBuilder(1024);
			StringBuilder dependerDisplayName = new StringBuilder(1024);
			StringBuilder dependerVersion = new StringBuilder(1024);
			IntPtr dependerComponentType;
			StringBuilder dependeeProgrammaticName = new StringBuilder(1024);
			StringBuilder dependeeDisplayName = new StringBuilder(1024);
			StringBuilder dependeeVersion = new StringBuilder(1024);
			for (int i = 0; i < count; i++)
			{
				IntPtr dependeeComponentTypeRaw;
				ExceptionBuilder.CheckErrorAndThrow(NativeMethods.NISysCfgNextDependencyInfo(enumeratorHandle, dependerProgrammaticName, dependerDisplayName, dependerVersion, out dependerComponentType, dependeeProgrammaticName, dependeeDisplayName, dependeeVersion, out dependeeComponentTypeRaw), sessionHandle);

				// The native call allocates the component type strings; they are turned into
				// managed strings and freed here on every pass.
				string dependerComponentTypeValue = SysCfgUtil.MarshalStringAndFree(dependerComponentType);
				string dependeeComponentTypeValue = SysCfgUtil.MarshalStringAndFree(dependeeComponentTypeRaw);
				// The component type is passed as Unknown, with the raw type string kept alongside
				// it.
				SoftwareComponent depender = new SoftwareComponent(dependerProgrammaticName.ToString(), dependerDisplayName.ToString(), dependerVersion.ToString(), ComponentType.Unknown, dependerComponentTypeValue);
				SoftwareComponent dependee = new SoftwareComponent(dependeeProgrammaticName.ToString(), dependeeDisplayName.ToString(), dependeeVersion.ToString(), ComponentType.Unknown, dependeeComponentTypeValue);

				this._list.Add(new Dependency(depender, dependee));
			}

			}
			finally
			{
				// The enumerator is closed whether the pass completes or a call above throws.
				enumeratorHandle.Close();
			}
		}

		/// <summary>
		/// Gets the count.
		/// </summary>
		/// <value>The count.</value>
		public int Count
		{
			get
			{
				return this._list.Count;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance is read only.
		/// </summary>
		/// <value><c>true</c> if this instance is read only; otherwise, <c>false</c>.</value>
		public bool IsReadOnly
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Returns an enumerator that iterates through the list.
		/// </summary>
		/// <returns>
		/// An <see cref="T:System.Collections.Generic.IEnumerator`1"/> that can be used to iterate through the collection.
		/// </returns>
		public IEnumerator<Dependency> GetEnumerator()
		{
			// Enumerating a List while the list changes would throw, but nothing in this class
			// changes it after construction.
			return (IEnumerator<Dependency>)this._list.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return (IEnumerator)this._list.GetEnumerator();
		}

		void ICollection<Dependency>.Add(Dependency item)
		{
			throw ExceptionBuilder.MethodNotSupported();
		}

		void ICollection<Dependency>.Clear()
		{
			throw ExceptionBuilder.MethodNotSupported();
		}

		/// <summary>
		/// Unlike Add and Remove, Contains and CopyTo are supported because they only read the
		/// list.
		/// </summary>
		bool ICollection<Dependency>.Contains(Dependency item)
		{
			return this._list.Contains(item);
		}

		void ICollection<Dependency>.CopyTo(Dependency[] array, int arrayIndex)
		{
			this._list.CopyTo(array, arrayIndex);
		}

		bool ICollection<Dependency>.Remove(Dependency item)
		{
			throw ExceptionBuilder.MethodNotSupported();
		}
	}
}
