namespace NationalInstruments.MocCommon.Distributions.DistributionBuild
{
   /// <summary>Defines the step of a package during which a custom execute runs</summary>
   public enum VelleviaCustomExecuteStep
   {
      /// <summary>Package installation</summary>
      Install,

      /// <summary>Package uninstallation</summary>
      Uninstall,
   }
}
