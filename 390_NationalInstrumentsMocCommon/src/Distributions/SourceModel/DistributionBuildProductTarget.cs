namespace NationalInstruments.MocCommon.Distributions.SourceModel
{
   /// <summary>Defines the product a distribution build targets</summary>
   internal enum DistributionBuildProductTarget
   {
      /// <summary>Shared by all products</summary>
      Shared,

      /// <summary>LabVIEW</summary>
      LabVIEW,
   }
}
