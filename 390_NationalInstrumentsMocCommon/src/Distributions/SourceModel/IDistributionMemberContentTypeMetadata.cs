using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using System.ComponentModel.Composition;

namespace NationalInstruments.MocCommon.Distributions.SourceModel
{
   /// <summary>Metadata view interface for distribution member content types.</summary>
   [MetadataViewImplementation(typeof(DistributionMemberContentTypeMetadataView))]
   public interface IDistributionMemberContentTypeMetadata
   {
      /// <summary>Get the content type id of the distribution member contents content type.</summary>
      [DefaultValue((string)null)]
      XName MemberContentTypeId { get; }

      /// <summary>Get whether this distribution member contents content type supports having a installable location. If false, the Address Assignment
      /// service will not allow the user to specify a separate location for the contents content type. Defaults to true.</summary>
      [DefaultValue(true)]
      bool HasInstallableLocation { get; }

      /// <summary>Defines what root locations the distribution member contents supports in distribution. If null or empty,
      /// any root location is supported. Defaults to null.</summary>
      [DefaultValue((string)null)]
      IEnumerable<VelleviaRootLocation> SupportedRootLocations { get; }

      /// <summary>Get whether this distribution member contents content type is allowed inside of a SupportFile based contents content type or vice-versa.
      /// Defaults to false.</summary>
      [DefaultValue(false)]
      bool DisallowsSupportFileContentType { get; }

      /// <summary>Get the semantic keywords that apply for distribution member content types.  If null or empty, apply to ALL
      /// distribution member content types. Defaults to null.</summary>
      [DefaultValue((string)null)]
      IEnumerable<BindingKeyword> BindingKeywords { get; }

      /// <summary>Returns which file extensions the distribution member contents content type can be used with. If null or empty,
      /// the member contents content type can be used with ANY file extension.</summary>
      [DefaultValue((string)null)]
      IEnumerable<string> FileExtensions { get; }

      /// <summary>Gets the weight to query for when querying for members to choose from. Defaults to 0.5.</summary>
      [DefaultValue(0.5)]
      double Weight { get; }
   }
}
