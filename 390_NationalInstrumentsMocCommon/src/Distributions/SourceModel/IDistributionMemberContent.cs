using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Distributions.SourceModel
{
   /// <summary>Defines the distribution member contents for a particular part of the structure.</summary>
   public interface IDistributionMemberContent
   {
      /// <summary>Gets the content type id of the distribution member contents content type of this part.</summary>
      string MemberContentTypeId { get; }

      /// <summary>Gets whether this part has a content error. The content type is responsible for adding the appropriate dependencies.</summary>
      bool HasError { get; }

      /// <summary>Gets whether this part has a content warning. The content type is responsible for adding the appropriate dependencies.</summary>
      bool HasWarning { get; }

      /// <summary>Gets the installation root location of the item under this part.</summary>
      VelleviaRootLocation RootLocation { get; }

      /// <summary>Gets the installation relative location of the item under this part.</summary>
      string RelativeLocation { get; }

      /// <summary>Handle the build target changing on a member container.</summary>
      /// <param name="oldBuildTarget">The Old Build Target.</param>
      /// <param name="newBuildTarget">The New Build Target.</param>
      void OnBuildTargetChanged(QualifiedName oldBuildTarget, QualifiedName newBuildTarget);
   }
}
