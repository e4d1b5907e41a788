using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Generic catalog item builder helper.
	/// </summary>
	[StableApi]
	public interface ICatalogBuilderHelper : IPropertyValueSetter
	{
		/// <summary>
		/// Gets kind info for the given using a generic parameter.
		/// </summary>
		/// <typeparam name="TKind">Kind type.</typeparam>
		/// <returns>Kind info.</returns>
		KindInfo GetKind<TKind>() where TKind : Kind;

		/// <summary>
		/// Gets a high-level helper of the given type from the helper.
		/// </summary>
		/// <typeparam name="T">The type of high-level helper to get.</typeparam>
		/// <returns>An instance of the given high-level helper type.</returns>
		T GetHighLevelHelper<T>() where T : IHighLevelCatalogBuilderHelper;
		
		/// <summary>
		/// Creates a catalog item from catalog item name.
		/// </summary>
		/// <param name="catalogItemName">Catalog item name.</param>
		/// <returns>Catalog item.</returns>
		ICatalogTree CreateCatalogItem(string catalogItemName);

		/// <summary>
		/// Creates a root level process.
		/// </summary>
		/// <param name="catalogItem">Catalog item to add the process to.</param>
		/// <param name="name">Name of the process.</param>
		/// <param name="kind">Kind of the process.</param>
		/// <returns>Root level process.</returns>
		IProcess CreateRootProcess(ITree catalogItem, string name, KindName kind);
		
		/// <summary>
		/// Creates a root level process using generic parameter.
		/// </summary>
		/// <typeparam name="TKind">Type of <see cref="ProcessKind"/> of this process.</typeparam>
		/// <param name="catalogItem">Catalog item to add the process to.</param>
		/// <param name="name">Name of the process.</param>
		/// <returns>Root level process.</returns>
		IProcess CreateRootProcess<TKind>(ITree catalogItem, string name) where TKind : ProcessKind;

		/// <summary>
		/// Creates a root level channel.
		/// </summary>
		/// <param name="catalogItem">Catalog item to add the process to.</param>
		/// <param name="name">Name of the channel.</param>
		/// <param name="kind">Kind of the channel.</param>
		/// <returns>Root level channel.</returns>
		IChannel CreateRootChannel(ITree catalogItem, string name, KindName kind);
		
		/// <summary>
		/// Creates a root level channel using generic type parameter.
		/// </summary>
		/// <typeparam name="TKind">Type of <see cref="ChannelKind"/>.</typeparam>
		/// <param name="catalogItem">Catalog item to add the process to.</param>
		/// <param name="name">Name of the channel.</param>
		/// <returns>Root level channel.</returns>
		IChannel CreateRootChannel<TKind>(ITree catalogItem, string name) where TKind : ChannelKind;

		/// <summary>
		/// Creates a sub-process of the given owner.
		/// </summary>
		/// <param name="owningProcess">Owning parent process to add this process to.</param>
		/// <param name="name">Name of this subprocess.</param>
		/// <param name="kind">Kind of the process.</param>
		/// <returns>Subprocess.</returns>
		IProcess CreateSubprocess(IProcess owningProcess, string name, KindName kind);

		/// <summary>
		/// Creates subprocess using generic type expression.
		/// </summary>
		/// <typeparam name="TKind">Kind of <see cref="ProcessKind"/> of the subprocess.</typeparam>
		/// <param name="owningProcess">Owning process to add this subprocess to.</param>
		/// <param name="name">Name of this subprocess.</param>
		/// <returns>Subprocess.</returns>
		IProcess CreateSubprocess<TKind>(IProcess owningProcess, string name) where TKind : ProcessKind;

		/// <summary>
		/// Explicitly adds the given process as a subprocess to the owner process.
		/// </summary>
		/// <param name="owningProcess">Owning process.</param>
		/// <param name="childProcess">Subprocess to add to the owner.</param>
		void AddSubprocess(IProcess owningProcess, IProcess childProcess);

		/// <summary>
		/// Creates an instance of a previously defined catalog item in the catalog. 
		/// </summary>
		/// <param name="catalogItemName">Name of the catalog item to instantiate.</param>
		/// <param name="name">Name of the instantiated catalog item.</param>
		/// <returns>A SourceModelObject instance of the catalog item.</returns>
		ISystemModelContent InstantiateCatalogItem(XName catalogItemName, string name);

		/// <summary>
		/// Creates an orphaned process, meaning a process that is not yet added to a catalog yet.
		/// </summary>
		/// <param name="name">Name of the process.</param>
		/// <param name="kind">Kind of the process.</param>
		/// <returns>Orphaned process.</returns>
		IProcess CreateOrphanedProcess(string name, KindName kind);
		
		/// <summary>
		/// Creates an orphaned process using the generic constructor.
		/// </summary>
		/// <typeparam name="TKind">Type of <see cref="ProcessKind"/> of the process.</typeparam>
		/// <param name="name">Name of the process.</param>
		/// <returns>Orphaned process.</returns>
		IProcess CreateOrphanedProcess<TKind>(string name) where TKind : ProcessKind;
		
		/// <summary>
		/// Creates a process with a specific ports
		/// </summary>
		/// <param name="process">Parent process of the new port.</param>
		/// <param name="portName">Name of the port.</param>
		/// <param name="portKind">Kind of the port.</param>
		/// <param name="portDataType">Data type of the port.</param>
		/// <returns>New port.</returns>
		IPort CreatePort(IProcess process, string portName, KindName portKind, ValriTor portDataType);

		/// <summary>
		/// Creates a process with specific ports.
		/// </summary>
		/// <typeparam name="TKind">Kind of the port.</typeparam>
		/// <param name="process">Parent process of the new port.</param>
		/// <param name="portName">Name of the port.</param>
		/// <param name="portDataType">Data type of the port.</param>
		/// <returns>New port.</returns>
		IPort CreatePort<TKind>(IProcess process, string portName, ValriTor portDataType) where TKind : PortKind;

		/// <summary>
		/// Creates a channel.
		/// </summary>
		/// <param name="parent">Parent process of the channel.</param>
		/// <param name="name">Name of this channel.</param>
		/// <param name="channelKind">Kind of the channel.</param>
		/// <param name="endpoints">Points to connect up to this channel.</param>
		/// <returns>New channel.</returns>
		IChannel CreateChannel(IProcess parent, string name, KindName channelKind,
			IEnumerable<IPort> endpoints);

		/// <summary>
		/// Creates a Channel using template parameter of Channel Kind 
		/// </summary>
		/// <param name="parent">Parent process of the channel.</param>
		/// <param name="name">Name of this channel.</param>
		/// <param name="endpoints">Points to connect up to this channel.</param>
		/// <returns>New Channel.</returns>
		IChannel CreateChannel<TKind>(IProcess parent, string name,
			IEnumerable<IPort> endpoints) where TKind : ChannelKind;

		/// <summary>
		/// Registers a custom instantiate command on a parent item to the instantiate command map. This always replaces any
		/// existing custom instantiate command registered for the parent item.
		/// </summary>
		/// <param name="command">Custom instantiate command.</param>
		/// <remarks>This method is deprecated and will be removed in the future.</remarks>
		[Obsolete("2016-06-03: The support for custom instantiate commands will be going away in the future.")]
		void RegisterCustomInstantiateCommand(IInstantiateCommand command);
	}
}
