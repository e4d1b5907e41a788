using System;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.Restricted.SystemModel.Envoys
{
	/// <summary>
	/// Provides a logical view of an envoy strategy.
	/// </summary>
	public interface IEnvoyFacade : IEnvoyFacadeHelper, IFacade, ISystemFacade, IPropertyValueSetter, ICatalogItemInstantiator, IAddStuffToMergeScripts
	{
		/// <summary>
		/// Instantiate the wrapped envoy for this facade using the metadata, parent and registerPendingEnvoy to determine the correct
		/// envoy to create and how it should function in the envoy tree.
		/// </summary>
		/// <param name="info">The file stream info of the wrapped envoy.</param>
		/// <param name="errorInfo">The exception from the wrapped envoy.</param>
		/// <param name="catalogItemName">The catalog item name of wrapped envoy.</param>
		/// <param name="owningProcess">Owning process of possibly new envoy.</param>
		/// <returns>If no problems occurred the instantiated process is returned, otherwise a ErrorProcess is returned.</returns>
		IProcess CreateExistingSoftwareProcess(FileStreamInfo info, Exception errorInfo, XName catalogItemName, IProcess owningProcess);

		/// <summary>
		/// Synchronize the content and envoys, misalignments are possible to be introduces when MergeScripts are enlisted when the SourceModel is loading.
		/// </summary>
		void SynchronizeContentAndEnvoysOnLoad();

		/// <summary>
		/// The root envoy Superimposition Identifier.
		/// </summary>
		ContentId RootSuperimpositionIdentifier { get; }
		
		/// <summary>
		/// This method creates envoy trees that are created based on the particulars of the catalog item.
		/// </summary>
		/// <param name="element">the element that is passed into this method</param>
		/// <param name="elementServices">the element services owner</param>
		void CreateEnvoys(Element element, IElementServices elementServices);

		/// <summary>
		/// Gets the definition of the facade.
		/// </summary>
		Definition Definition { get; }
	}
}
