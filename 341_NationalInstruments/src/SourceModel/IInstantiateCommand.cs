using System;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// A custom command used to instantiate a catalog item.
	/// </summary>
	public interface IInstantiateCommand
	{
		/// <summary>
		/// Instantiates the specified catalog item.
		/// </summary>
		/// <param name="catalogItem">The catalog item to instantiate.</param>
		/// <param name="parent">The parent of the instance.</param>
		/// <param name="instantiateCore">The default instantiation.</param>
		/// <param name="facade">The system facade.</param>
		/// <returns>The instantiated process.</returns>
		IProcess Instantiate(ICatalogTree catalogItem, IProcess parent, Func<ITree, IProcess, IProcess> instantiateCore, ISystemFacade facade);
	}
}
