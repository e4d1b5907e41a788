namespace NationalInstruments.MocCommon.Distributions.DistributionBuild
{
   /// <summary>Constants used by the VelleviaPackageOutputStrategy and associated build steps</summary>
   public static class VelleviaPackageOutputStrategyConstants
   {
      /// <summary>Directory name of the directory where the Package Builder Environment Settings will write their output.</summary>
      public const string ControlDirectoryName = "control";
      
      /// <summary>Directory name of the directory which becomes the Package Builder Destination Directory</summary>
      public const string DataDirectoryName = "data";
   }
}
