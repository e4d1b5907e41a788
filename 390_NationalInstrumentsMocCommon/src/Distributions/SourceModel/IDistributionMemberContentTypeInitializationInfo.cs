using NationalInstruments.Composition;
using NationalInstruments.Core;
using System.Collections.Generic;

namespace NationalInstruments.MocCommon.Distributions.SourceModel
{
   /// <summary>Represents the information passed to IDistributionMemberContentType objects to use while initializing their content initializer/finalizer objects.</summary>
   public interface IDistributionMemberContentTypeInitializationInfo : IServiceAggregator, IQueryService
   {
      /// <summary>Gets the composition host used to fetch exported services.</summary>
      ICompositionHost Host { get; }

      /// <summary>Gets the Distribution Definition that aggregator is being queried on behalf of.</summary>
      DistributionDefinition DistributionDefinition { get; }

      /// <summary>Gets the semantic keywords that apply to this query.</summary>
      IEnumerable<BindingKeyword> BindingKeywords { get; }

      /// <summary>Gets the file extension of the file we are attempting to use as distribution member contents. Will be a lowercase invariantly culture'd string that includes the dot.</summary>
      string FileExtension { get; }
   }
}
