namespace NationalInstruments.MocCommon.Distributions.SourceModel
{
   /// <summary>Defines services specific to distribution contents that allow inclusion of files specifically for a given build target.</summary>
   public interface IDistributionBuildTargetSupport
   {
      /// <summary>Returns whether the distribution content type supports build target specific distribution support</summary>
      bool SupportsDistributionBuild { get; }
   }
}
