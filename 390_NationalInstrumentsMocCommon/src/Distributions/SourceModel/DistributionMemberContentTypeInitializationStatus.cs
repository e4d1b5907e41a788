namespace NationalInstruments.MocCommon.Distributions.SourceModel
{
   /// <summary>Defines the initialization status of the content type of a distribution member</summary>
   public enum DistributionMemberContentTypeInitializationStatus
   {
      /// <summary>No content type has been assigned yet</summary>
      Unassigned,

      /// <summary>No content type is available</summary>
      Unavailable,

      /// <summary>A content type has been assigned</summary>
      Assigned,
   }
}
