using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Distributions.SourceModel
{
   /// <summary>Defines the category of a distribution</summary>
   public enum DistributionCategory
   {
      /// <summary>Programming environments</summary>
      [CodeReadiness(CodeReadiness.Experimental)]
      ProgrammingEnvironments,

      /// <summary>Application</summary>
      Application,

      /// <summary>Add-on</summary>
      Addon,

      /// <summary>Driver</summary>
      Driver,

      /// <summary>Runtime</summary>
      [CodeReadiness(CodeReadiness.Experimental)]
      Runtime,

      /// <summary>Utility</summary>
      Utility,

      /// <summary>Documentation</summary>
      Documentation,

      /// <summary>Infrastructure</summary>
      Infrastructure,

      /// <summary>Feed</summary>
      [CodeReadiness(CodeReadiness.Experimental)]
      Feed,

      /// <summary>Library</summary>
      [CodeReadiness(CodeReadiness.Experimental)]
      Library,

      /// <summary>Firmware</summary>
      [CodeReadiness(CodeReadiness.Experimental)]
      Firmware,

      /// <summary>LabVIEW</summary>
      [CodeReadiness(CodeReadiness.Experimental)]
      LabVIEW,

      /// <summary>Other software</summary>
      [CodeReadiness(CodeReadiness.Experimental)]
      OtherSoftware,
   }
}
