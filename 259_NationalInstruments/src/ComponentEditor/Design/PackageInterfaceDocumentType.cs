namespace NationalInstruments.ComponentEditor.Design
{
  using System.ComponentModel.Composition;
  using System.Linq;
  using ComponentEditor.SourceModel;
  using NationalInstruments.Shell;
  using NationalInstruments.SourceModel;
  using NationalInstruments.SourceModel.Envoys;
  using PackageManagement.SourceModel;
  using Restricted.ComponentEditor.SourceModel;

  /// <summary>
  /// The file type for package interface documents.
  /// </summary>
  [DisallowAsComponentMember]
  [EnvoyManagerContainer]
  [PartMetadata("ExportIdentifier", ExportIdentifierKey)]
  public class PackageInterfaceDocumentType : EnvoyManagerFileTypeDeprecated
  {
    /// <summary>
    /// The export identifier of this document type.
    /// </summary>
    public const string ExportIdentifierKey = "{FE6AAB82-5672-42E3-9EAA-C7A61ADEFA10}";

    /// <inheritdoc />
    public override Document CreateDocument(Envoy envoy)
    {
      // The envoy is ignored. Every call returns a new document created through Host.
      return Host.CreateInstance<PackageInterfaceDocument>();
    }

    /// <inheritdoc />
    protected override Element GetPreferredParent(Element parent, EnvoyCreateInfo createInfo, out Envoy secondaryParent)
    {
      // An out parameter must be assigned on every path, including the early returns.
      secondaryParent = null;

      var preferredParent = parent as Envoy;

      // Double-check the parent in case we are being created from a cart action that provided us an alternate parent.
      if (preferredParent == null)
      {
        // A parent that is not an Envoy is returned unchanged and has no secondary parent.
        return parent;
      }
      else if (preferredParent.IsPackageReferencesDefinition())
      {
        // A package references definition outside the null target also gets the project's
        // null-target package references envoy as its secondary parent. The primary parent stays
        // unchanged.
        if (!preferredParent.IsUnderNullTarget())
        {
          secondaryParent = preferredParent.Project.GetPackageReferencesEnvoyUnderNullTarget();
        }

        return preferredParent;
      }

      // Other envoys use the base rules, which also set secondaryParent.
      return base.GetPreferredParent(parent, createInfo, out secondaryParent);
    }
  }
}
