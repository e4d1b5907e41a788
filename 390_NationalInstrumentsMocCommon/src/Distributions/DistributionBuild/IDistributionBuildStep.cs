using System.Threading.Tasks;

namespace NationalInstruments.MocCommon.Distributions.DistributionBuild
{
   /// <summary>
   /// A distribution build step that can be executed
   /// </summary>
   public interface IDistributionBuildStep
   {
      /// <summary>The phase this build step should be ordered either for</summary>
      DistributionBuildPhase Phase { get; }

      /// <summary>Executes this distribution build step.</summary>
      /// <param name="state">The distribution build state</param>
      /// <returns>Task that completes when the build step completes</returns>
      Task ExecuteAsync(DistributionBuildState state);
   }
}
