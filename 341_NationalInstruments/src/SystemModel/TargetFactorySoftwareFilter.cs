using System;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel.Envoys;
// ReSharper disable once CheckNamespace
namespace NationalInstruments.SystemModel 
{
    /// <summary>
    /// TargetFactorySoftwareFilter class.
    /// </summary>
    public class TargetFactorySoftwareFilter : IProcessFactoryFilter
    {
        /// <summary>
        /// Check whether parent process should not adopt child process.
        /// </summary>
        /// <param name="parentProcess">Parent process attempting to adopt a child process.</param>
        /// <param name="childCatalogItemName">Catalog name of the child process to determine if it should be adopted.</param>
        /// <param name="childMetadata">Metadata of the child process to determine if it should be adopted.</param>
        /// <returns>True if the parent process should not adopt the child process.</returns>
        public bool ShouldNotAdopt(IProcess parentProcess, XName childCatalogItemName, CatalogMetadata childMetadata)
        {
            // Items without software metadata are never filtered by this class.
            var metadata = SoftwareMetadata.GetFrom(childMetadata);
            if (metadata != null)
            {
                // For software items, the parent must be a target base or a platform; the item is
                // rejected when that parent does not support the software's model definition type.
                if (parentProcess.IsKind<TargetBaseKind>() || parentProcess.IsKind<PlatformKind>())
                {
                    return !parentProcess.SupportsModelDefinitionType(metadata.ModelDefinitionType);
                }

                // Software offered to any other parent kind is treated as a misuse of this filter,
                // and it throws rather than answering.
                throw new ArgumentException("TargetFactorySoftwareFilter is used for non target kind", "parentProcess");
            }

            return false;
        }
    }
}
