using System;
using System.Resources;
using System.Reflection;

namespace NationalInstruments.SourceModel.ResourceManager
{
	/// <summary>
	/// IAssemblyResources
	/// </summary>
	public interface IAssemblyResources
	{
		/// <summary>
        /// Gets the <see cref="System.Resources.ResourceManager"/> from the current assembly.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
		System.Resources.ResourceManager GetResources();
	}

	/// <summary>
	/// Assembly Resources Metadata
	/// </summary>
	public interface IAssemblyResourcesInfo
	{
		/// <summary>
		/// Name of the respective assembly.
		/// </summary>
		string AssemblyName { get; }

		/// <summary>
		/// Prefix of the resources provided by the assembly.
		/// </summary>
		string ProvidedResourcesPrefix { get; }
	}

	/// <summary>
	/// IResourceManager
	/// </summary>
	public interface IResourceManager
	{
		/// <summary>
		/// Get the string resource for the specified name.  Use the assembly 
		/// and provided assemblyPath to look up the resource.
		/// </summary>
		/// <param name="forType">Type in the respective assembly</param>
		/// <param name="resourceName">Name of the resource</param>
		/// <returns>String resource</returns>
		string LoadString(Type forType, string resourceName);

		/// <summary>
		/// Get the string resource for the specified name.  Use the assembly 
		/// and provided assemblyPath to look up the resource.
		/// </summary>
		/// <param name="assembly">Assembly in which Resource has to be searched</param>
		/// <param name="resourceName">Name of the resource</param>
		/// <returns>String resource</returns>
		string LoadString(Assembly assembly, string resourceName);
	}
}
