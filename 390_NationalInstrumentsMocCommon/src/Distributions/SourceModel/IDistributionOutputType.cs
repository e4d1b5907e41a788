using NationalInstruments.Core;
using NationalInstruments.MocCommon.Distributions.DistributionBuild;

namespace NationalInstruments.MocCommon.Distributions.SourceModel
{
   /// <summary>Distribution Output Type implementations provide services that are specific to a given distribution "Output Type".</summary>
   public interface IDistributionOutputType
   {
      /// <summary>Initializes a new distribution output created for this output type.</summary>
      /// <param name="distributionOutput">The distribution output.</param>
      void Initialize(DistributionOutput distributionOutput);

      /// <summary>Initializes a new or an existing distribution definition for the output type.</summary>
      /// <param name="distributionDefinition">The distribution definition root.</param>
      /// <param name="isForNewDefinition">if set to <c>true</c> [is for new definition].</param>
      void InitializeDefinition(DistributionDefinition distributionDefinition, bool isForNewDefinition);

      /// <summary>Uninitializes a distribution output created for this output type.</summary>
      /// <param name="distributionOutput">The distribution output.</param>
      void Uninitialize(DistributionOutput distributionOutput);

      /// <summary>Creates a distribution output strategy to handle performing the output portion of the build for this distribution.</summary>
      /// <param name="distributionOutput">The distribution output.</param>
      /// <returns>The newly created strategy.</returns>
      NationalInstruments.MocCommon.Distributions.DistributionBuild.IDistributionOutputStrategy CreateOutputStrategy(DistributionOutput distributionOutput);
   }
}
