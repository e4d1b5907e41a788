/*
 * Wraps an IProcessFactoryService to decide which catalog items and child processes a parent
 * process may adopt. Both queries begin with the service's adoptable kinds for the parent, then
 * reject any candidate that some filter vetoes; the filters come from the parent's nearest
 * ancestor filter provider, followed by the service's own filters.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using JetBrains.Annotations;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SourceModel
{
   internal class ProcessFactory : IProcessFactory
   {
      private readonly IProcessFactoryService _service;

      public ProcessFactory([NotNull]IProcessFactoryService service)
      {
         service.VerifyArgumentIsNotNull(nameof(service));
         _service = service;
      }

      public IEnumerable<XName> AdoptableCatalogItems(IProcess parentProcess)
      {
         var adoptableKinds = _service.GetAdoptableKinds(parentProcess);
         var adoptableKindMetadata = parentProcess.Curator.Catalog.GetMetadata(adoptableKinds);

         var filters = GetFilters(parentProcess);

         foreach (var nameMetadataPair in adoptableKindMetadata)
         {
            // An item is yielded only when no filter returns true; with no filters at all, every
            // adoptable kind's entry is yielded.
            if (!filters.Any(f => f.ShouldNotAdopt(parentProcess, nameMetadataPair.Key, nameMetadataPair.Value)))
            {
               yield return nameMetadataPair.Key;
            }
         }
      }

      public bool CanAdopt(IProcess parentProcess, IProcess childProcess)
      {
         // A child with no facade or catalog can never be adopted.
         var catalog = childProcess.FindSystemModelFacade()?.Catalog;
         if (catalog == null)
         {
            return false;
         }
         var adoptableKinds = _service.GetAdoptableKinds(parentProcess);
         if (!adoptableKinds.Any(k => childProcess.IsKind(k)))
         {
            return false;
         }
         if (parentProcess.CanAddChildProcess())
         {
            var childItemName = childProcess.GetCatalogItemName();
            // With no catalog item name, the filters receive null for both name and metadata.
            var childMetadata = childItemName != null ? catalog.GetMetadata(childItemName) : null;

            return !GetFilters(parentProcess).Any(filter => filter.ShouldNotAdopt(parentProcess, childItemName, childMetadata));
         }

         return false;
      }

      private IEnumerable<IProcessFactoryFilter> GetFilters(IProcess parentProcess)
      {
         // The parent must be an Element for this cast to succeed; when no provider is found, only
         // the service's filters apply.
         var adopteeFilter = ((Element)parentProcess).GetFirstAncestorOfType<IProcessFactoryFilterProvider>();
         return (adopteeFilter?.Filters ?? Enumerable.Empty<IProcessFactoryFilter>()).Concat(_service.Filters);
      }

      public Cardinality Cardinality => _service.Cardinality;
   }
}
