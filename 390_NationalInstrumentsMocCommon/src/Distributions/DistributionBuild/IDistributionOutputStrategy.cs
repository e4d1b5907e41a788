using NationalInstruments.MocCommon.Distributions.SourceModel;
using System.Collections.Generic;

namespace NationalInstruments.MocCommon.Distributions.DistributionBuild
{
   /// <summary>Defines a distribution output strategy.  This object handles the output build step phase, performing the necessary steps to allow
   /// a DistributionBuilder to produce a distribution of this type.</summary>
   public interface IDistributionOutputStrategy
   {
      /// <summary>Initializes the state that will be used when the build steps are constructed and executed. Called on the main thread.</summary>
      /// <param name="state">The state to initialize.</param>
      void SetupBuildState(DistributionBuildState state);

      /// <summary>Generates the build steps that are used to produce this distribution type.</summary>
      /// <param name="state">The distribution build state</param>
      /// <returns>An enumerable of build steps.</returns>
      IEnumerable<IDistributionBuildStep> GenerateBuildSteps(DistributionBuildState state);
      
      /// <summary>Gets the base output directory that should be used for the specified distribution member, if this member will be included in the payload.  Called for each
      /// top level member to determine the base output path.  Nested members can override their parent's output directory by returning another value.  The path returned
      /// can be an absolute path, or relative, in which case it is relative to the DistributionOutput's OutputDirectory.</summary>
      /// <param name="state">The build state</param>
      /// <param name="distributionMember">The distribution member</param>
      /// <returns>The relative or absolute path into which the member's contents should be written.</returns>
      string GetBasePayloadDirectory(DistributionBuildState state, IDistributionMemberContent distributionMember);

      /// <summary>Gets the base output directory that should be used for addon members.  Addons need to be placed in a special directory that is not under the normal
      /// payload directory.  This method will be called for each addon during the build, and should always returnt he same value.</summary>
      /// <param name="state">The build state</param>
      /// <returns>An absolute directory path</returns>
      string GetBaseAddonsDirectory(DistributionBuildState state);

      /// <summary>Performs any final validation needed to ensure that this distribution output strategy can handle the specified <paramref name="distributionDefinition"/>.
      /// An exception can be thrown if the distribution definition is invalid.</summary>
      /// <param name="distributionDefinition">The distribution definition</param>
      /// <param name="distributionBuilder">The distribution builder</param>
      void VerifyBuildIsValid(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder);
   }
}
