/*
 * Adds a catalog item to the system diagram inside one user transaction, either at the top level
 * or under a given process. It tags the transaction so the new process is selected afterwards and,
 * for software items, renamed.
 */
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.Design
{
	internal sealed class DefaultSystemDiagramAddCommand : ISystemDiagramAddCommand
	{
		public XName CatalogItemName { get; }

		public DefaultSystemDiagramAddCommand(XName catalogItemName)
		{
			Verifier.VerifyArgumentIsNotNull(catalogItemName, "catalogItemName");
			CatalogItemName = catalogItemName;
		}

		public void Execute(IFacade facade, IProcess process, ICompositionHost host, DocumentEditSite editSite)
		{
			using (IActiveTransaction activeTransaction = facade.TransactionManager.BeginTransaction("Instantiate new catalog item.", TransactionPurpose.User))
			{
				ProcessSelectAfterCreationTag processSelectAfterCreationTag = new ProcessSelectAfterCreationTag(true);
				// The tag is added before instantiation and its ProcessToSelect is filled in
				// afterwards, once the instantiated process is known.
				TagCollectionHelpers.AddTag(activeTransaction, (ITag)processSelectAfterCreationTag);
				processSelectAfterCreationTag.ProcessToSelect = ((process == null) ? ((ICatalogItemInstantiator)facade).Instantiate(CatalogItemName) : ((ICatalogItemInstantiator)facade).Instantiate(CatalogItemName, process));
				// Only catalog items whose metadata kind is a software kind get the rename tag.
				if (facade.Catalog.GetMetadata(CatalogItemName).Kind.IsKind<SoftwareKind>())
				{
					TagCollectionHelpers.AddTag(activeTransaction, (ITag)new ProcessRenameAfterCreationTag());
				}

				// The commit comes last, so both tags and the new item belong to the same
				// transaction.
				activeTransaction.Commit();
			}
		}
	}
}
