/*
 * Defines the envoy-managed document type for package interfaces: it creates package interface
 * documents sharing the type's host, turns off creating an embedded name-tracking scope on
 * add-new, asserts that a new item's parent is an envoy or envoy manager, and chooses where new
 * items are placed. Placement prefers package-references or build-specification envoys as given,
 * and otherwise falls back to the default build specification of the owning target scope.
 */
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Design
{
   [NationalInstruments.MocCommon.Components.SourceModel.DisallowAsComponentMember]
   [EnvoyManagerContainer]
   [PartMetadata("ExportIdentifier", ExportIdentifierKey)]
   internal class PackageInterfaceDocumentType : EnvoyManagerDocumentType
   {
      #region Properties

      public const string ExportIdentifierKey = "{FE6AAB82-5672-42E3-9EAA-C7A61ADEFA10}";
      /// <summary>
      /// The envoy argument is not used; each call returns a new document that shares this type's
      /// host.
      /// </summary>
      protected override Document CreateDocumentCore(Envoy envoy)
      {
         return new PackageInterfaceDocument()
         {
            Host = Host
         };
      }

      /// <inheritdoc/>
      protected override bool CreateEmbeddedNameTrackingScopeOnAddNew
      {
         get
         {
            return false;
         }
      }

      /// <inheritdoc/>
      protected override void ValidateParents(NationalInstruments.SourceModel.Element parent, Envoy secondaryParent, EnvoyCreateInfo createInfo)
      {
         base.ValidateParents(parent, secondaryParent, createInfo);
         var parentAsEnvoy = parent as Envoy;
         var parentAsManager = parent as EnvoyManager;
         // After base validation, a parent that is neither an Envoy nor an EnvoyManager only trips
         // this assertion.
         Log.Assert(4191806318u, parentAsEnvoy != null || parentAsManager != null,
            "Expect the parent to be an Envoy or EnvoyManager");
      }

      /// <inheritdoc/>
      protected override Element GetPreferredParent(Element parent, EnvoyCreateInfo createInfo, out Envoy secondaryParent)
      {
         secondaryParent = null;
         var parentAsEnvoy = parent as Envoy;
         // Non-envoy parents, such as envoy managers, are used unchanged with no secondary parent.
         if (parentAsEnvoy == null)
         {
            return parent;
         }

         if (parentAsEnvoy.IsPackageReferencesDefinition())
         {
            // A package-references envoy under a real target stays the primary parent and gets the
            // package-references envoy under the null target as its secondary parent; one already
            // under the null target gets none.
            if (!parentAsEnvoy.IsUnderNullTarget())
            {
               secondaryParent = parentAsEnvoy.Project.GetPackageReferencesEnvoyUnderNullTarget();
            }
            return parent;
         }

         if (NationalInstruments.MocCommon.Components.SourceModel.BuildSpecificationExtensions.IsBuildSpecificationEnvoy(parent))
         {
            return parent;
         }

         // Any other envoy is redirected to its target scope's default build specification envoy,
         // falling back to the original parent when either is missing.
         return parent.GetSelfOwningTargetScope()?.GetDefaultBuildSpecEnvoy() ?? parent;
      }
      #endregion
   }
}
