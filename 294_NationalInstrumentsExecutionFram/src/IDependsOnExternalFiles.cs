using System.Collections.Generic;

namespace NationalInstruments.ExecutionFramework
{
	/// <summary>
	/// A built package that needs files outside its own output (a shared library it calls): a component's file builder
	/// copies them next to the component when it builds it.
	/// </summary>
	public interface IDependsOnExternalFiles : IBuiltPackage
	{
		/// <summary>
		/// Copies the files into <paramref name="destinationDirectory"/> (those that must be copied) and returns what it
		/// knows of each of them.
		/// </summary>
		IEnumerable<ExternalFileDependencyInfo> CopyFiles(string destinationDirectory);
	}
}
