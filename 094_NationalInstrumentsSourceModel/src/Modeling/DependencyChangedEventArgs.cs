using System;
using NationalInstruments.SourceModel.Naming;

namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// Arguments for events raised when a dependency between elements changes.
	/// </summary>
	public class DependencyChangedEventArgs : EventArgs
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DependencyChangedEventArgs"/> class.
		/// </summary>
		public DependencyChangedEventArgs(DependencyChangedReason reason, IQualifiedDependency dependency)
		{
			// Neither argument is checked, and both are fixed after construction because the
			// setters are private.
			Reason = reason;
			Dependency = dependency;
		}

		/// <summary>
		/// Gets the reason that the dependency has changed.
		/// </summary>
		public DependencyChangedReason Reason { get; private set; }

		/// <summary>
		/// Gets the dependency that changed.
		/// </summary>
		public IQualifiedDependency Dependency { get; private set; }
	}
}
