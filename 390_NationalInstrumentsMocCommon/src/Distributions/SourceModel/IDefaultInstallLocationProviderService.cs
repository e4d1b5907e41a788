using System.Xml.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Distributions.SourceModel
{
   /// <summary>This service provides the default location for the contents of a distribution member content part.</summary>
   /// <remarks>Generally speaking, this service may not be accessed until after the corresponding member content part has been initialized.</remarks>
   /// <remarks>The expected consumption of this service is for advice to surface and on computed properties related to the location of distribution member content.
   /// In general, code dealing with distribution member content location is advised to use the DistributionUtilities class in the design namespace instead of
   /// directly querying this service.</remarks>
   public interface IDefaultInstallLocationProviderService
   {
      /// <summary>Gets the root install location that is used by default for the distribution member content for which this service is available.</summary>
      VelleviaRootLocation RootLocation { get; }

      /// <summary>Gets the relative location that is used by default for the distribution member content for which this service is available.</summary>
      /// <param name="distributionMemberName">The member name for which the default relative installation location is required.</param>
      /// <returns>The default relative installation location.</returns>
      /// <remarks>The value returned is a relative location under the location returned by the RootLocation property.</remarks>
      string GetRelativeLocation(QualifiedName distributionMemberName);

      /// <summary>Determines whether this service supports the provided member content type.</summary>
      /// <param name="contentTypeId">The type of the DistributionMemberContentType to query for support.</param>
      /// <returns>true if this service supports member content of the provided type; otherwise false.</returns>
      /// <remarks>Using a null reference for <paramref name="contentTypeId"/> will always return false.</remarks>
      bool SupportsMemberContentType(XName contentTypeId);
   }
}
