using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Distributions.SourceModel
{
   /// <summary>Defines a member content part that will be notified when the fully qualified name of a build target associated with a distribution member changes.</summary>
   public interface IBuildTargetRenamedHandler
   {
      /// <summary>Called after the fully qualified name of a build target associated with a distribution member has been changed.</summary>
      /// <param name="member">The distribution member.</param>
      /// <param name="oldBuildTargetName">The old fully qualified name of the build target.</param>
      /// <param name="newBuildTargetName">The new fully qualified name of the build target.</param>
      void BuildTargetRenamed(IDistributionMemberContent member, QualifiedName oldBuildTargetName, QualifiedName newBuildTargetName);
   }
}
