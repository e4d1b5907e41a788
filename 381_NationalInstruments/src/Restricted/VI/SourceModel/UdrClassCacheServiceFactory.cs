using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.DataManagement;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;
using Preserve = Foundation.PreserveAttribute;

namespace NationalInstruments.Restricted.VI.SourceModel
{
    /// <summary>
    /// Factory for creating <see cref="UdrClassCacheService"/> instances.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IMethodCallTarget))]
    [BindsToModelDefinitionType("NationalInstruments.VI.SourceModel.UdrClass")]
    [ProvidedInterface(typeof(NationalInstruments.Design.IProvideDataType))]
    [ProvidedInterface(typeof(IDependencyTargetExport))]
    [BindOnTargeted]
    [Preserve(AllMembers = true)]
    internal sealed class UdrClassCacheServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            return new UdrClassCacheService();
        }

        private sealed class UdrClassCacheService : TypeDefinitionCacheService
        {
            public override Task InitializeAsync(InitializationToken progressToken)
            {
                // Under an RCX repository, initialization waits on the repository parser instead
                // of the base cache. First throws if no parser service is inherited.
                if (RcxKeywords.IsUnderRcxRepository(this.AssociatedEnvoy) == true)
                {
                    return this.AssociatedEnvoy.QueryInheritedService<IRcxParserService>().First().ParseTask;
                }

                return base.InitializeAsync(progressToken);
            }

            protected override BasicModelCache CreateBasicModelCache()
            {
                return UdrClassCache.Create(ElementCreateInfo.ForNew);
            }

            protected override IEnumerable<string> GetExportChangesFromTransaction(TransactionEventArgs e)
            {
                // The base implementation of GetExportChangesFromTransaction does not work in the case where we move both the System Def and the UDR Class,
                // because UDR Class transaction will be under its project owner instead of the system def's project. I have extended the implementation.
                foreach (var t in e.Transactions)
                {
                    var parentElement = t.TargetElement;
                    // An element already detached from its owner is traced through its old owner,
                    // so moving content out of this definition still counts.
                    if (parentElement.Owner == null && t is OwnerComponentTransactionItem ownerTransaction && ownerTransaction.OldOwner != null)
                    {
                        parentElement = ownerTransaction.OldOwner;
                    }

                    // We need to find out if we changed content related to this definition.
                    // We're going to examine all of the transactions and determine if we changed something in our content, or if we changed the definition
                    // itself.
                    if (parentElement == this.AssociatedEnvoy.ReferenceDefinition || 
                        parentElement.Definition == this.AssociatedEnvoy.ReferenceDefinition)
                    {
                        // One matching transaction is enough; the base implementation then sees
                        // the whole event.
                        return base.GetExportChangesFromTransaction(e);
                    }
                }

                // No transaction touched this definition or its content, so nothing is reported.
                return Enumerable.Empty<string>();
            }
        }
    }
}
