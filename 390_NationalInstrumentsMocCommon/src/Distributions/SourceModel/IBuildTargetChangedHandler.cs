using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Distributions.SourceModel
{
   /// <summary>Defines a member content part that will be notified when a build target associated with a distribution member changes.</summary>
   public interface IBuildTargetChangedHandler
   {
      /// <summary>Called after the set of build targets associated with a particular member has been changed.</summary>
      /// <param name="member">The distribution member.</param>
      /// <param name="oldBuildTarget">The old build target.</param>
      /// <param name="newBuildTarget">The new build target.</param>
      void BuildTargetChanged(IDistributionMemberContent member, QualifiedName oldBuildTarget, QualifiedName newBuildTarget);
   }
}
