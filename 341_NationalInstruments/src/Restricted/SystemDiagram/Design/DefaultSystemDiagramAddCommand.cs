using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.MetaDiagram.Design;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// This command will be invoked when a new catalog item is inserted into the hardware or software diagram.
    /// Override this command if system diagram should do something when the catalog item is instantiated.
    /// e.g. "Add Network Hardware" will override this command to happen instantiation
    /// </summary>
    internal class DefaultSystemDiagramAddCommand : ISystemDiagramAddCommand
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="catalogItemName">Full name of the catalog item</param>
        public DefaultSystemDiagramAddCommand(XName catalogItemName)
        {
            Verifier.VerifyArgumentIsNotNull(catalogItemName, nameof(catalogItemName));
            CatalogItemName = catalogItemName;
        }

        public void Execute(IFacade facade, IProcess process, ICompositionHost host, DocumentEditSite editSite)
        {
            // Instantiation and both tags share one user-modification transaction, committed only
            // after every step has run.
            using (var activeTransaction = facade.TransactionManager.BeginTransaction(
                "Instantiate new catalog item.",
                TransactionPurpose.UserModification))
            {
                // The select tag is attached first and gets its target after instantiation,
                // marking the new process to be selected after creation.
                var processSelectTag = new ProcessSelectAfterCreationTag(true);
                activeTransaction.AddTag(processSelectTag);

                // Without a process, the catalog item is instantiated without one.
                processSelectTag.ProcessToSelect = process == null
                    ? facade.Instantiate(CatalogItemName)
                    : facade.Instantiate(CatalogItemName, process);

                // Only software kinds get the rename tag, so only new software items are marked
                // for renaming after creation.
                if (KindUtilities.IsKind<SystemModel.SoftwareKind>(facade.Catalog.GetMetadata(CatalogItemName).Kind))
                {
                    activeTransaction.AddTag(new NationalInstruments.Restricted.SystemDiagram.SourceModel.ProcessRenameAfterCreationTag());
                }

                activeTransaction.Commit();
            }
        }

        public XName CatalogItemName { get; }
    }
}
