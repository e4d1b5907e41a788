namespace NationalInstruments.MocCommon.Distributions.SourceModel
{
   /// <summary>Defines the product a distribution build targets</summary>
   internal enum DistributionBuildProductTarget
   {
      /// <summary>Shared by all products</summary>
      Shared,

      /// <summary>LabVIEW</summary>
      LabVIEW,

      /// <summary>The end users of a built application: its add-ons install under the application files, since where the
      /// application is installed isn't known at build time (added: the Vellevia output strategy names it)</summary>
      EndUser,
   }
}
