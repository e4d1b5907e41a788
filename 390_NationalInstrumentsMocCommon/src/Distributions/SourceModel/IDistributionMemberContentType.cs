using NationalInstruments.Core;
using NationalInstruments.MocCommon.Distributions.DistributionBuild;
using NationalInstruments.PackageManagement.SourceModel;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace NationalInstruments.MocCommon.Distributions.SourceModel
{
   /// <summary>Defines a distribution member content type.</summary>
   public interface IDistributionMemberContentType
   {
      /// <summary>Determines Whether this distribution member contents content type is default for the member content where it is referenced.</summary>
      /// <param name="initializationInfo">The InitializationInfo</param>
      /// <returns>True if applies by default, otherwise False.</returns>
      Task<bool> IsDefaultForDistributionMemberContentAsync(IDistributionMemberContentTypeInitializationInfo initializationInfo);

      /// <summary>Initializes the distribution member content when created.</summary>
      /// <param name="distributionMemberContent"> The distribution member content.</param>
      /// <param name="initializationInfo">The InitilalizationInfo.</param>
      /// <remarks>This code is called after the distribution member content part is initialized.</remarks>
      void InitializeDistributionMemberContent(IDistributionMemberContent distributionMemberContent, IDistributionMemberContentTypeInitializationInfo initializationInfo);

      /// <summary>Generates additional build steps for this member contents content type.</summary>
      /// <param name="distributionBuilder">The DistribtionBuilder</param>
      /// <param name="members">The Distribution content members.</param>
      /// <returns>IEnumerable of IDistributionBuildStep.</returns>
      IEnumerable<IDistributionBuildStep> GenerateBuildSteps(DistributionBuilder distributionBuilder, IEnumerable<IDistributionMemberContent> members);

      /// <summary>Calculates an aggregate dependency result for the provided member contents.</summary>
      /// <param name="members">The Distribution content members.</param>
      /// <param name="cancellationToken">The cancellationToken used to cancel the asynchronous operation</param>
      /// <returns>Aggregate dependency result</returns>
      Task<PackageDependencyCalculationResult> CalculatePackageDependenciesAsync(IEnumerable<IDistributionMemberContent> members, CancellationToken cancellationToken);
   }
}
