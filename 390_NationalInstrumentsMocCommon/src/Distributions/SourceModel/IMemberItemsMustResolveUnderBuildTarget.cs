namespace NationalInstruments.MocCommon.Distributions.SourceModel
{
   /// <summary>Defines a member content part that declares whether, for a custom distribution only (not personalized distribution), the items it defines must match up with
   /// its parent build target in order to be included in the build.</summary>
   public interface IMemberItemsMustResolveUnderBuildTarget
   {
      /// <summary>Returns whether the members defined in the member content content type must live under the parent build target
      /// to be included in the build and appears in the UI.</summary>
      /// <param name="distributionMember">The distribution member to check.</param>
      /// <returns>True if this member content must be resolved under the build target, otherwise False.</returns>
      bool IsMemberResolvedUnderBuildTarget(IDistributionMemberContent distributionMember);
   }
}
