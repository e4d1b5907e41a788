#nullable disable
namespace QuaneniaSoftware.Products.SyntaxEditor;

/// <summary>
/// Represents the licensing token for SyntaxEditor.
/// </summary>
public sealed class SyntaxEditorLicenseToken : QuaneniaLicenseToken
{
    /// <summary>
    /// A token with no owner; it simply forwards null to the owner constructor.
    /// </summary>
    public SyntaxEditorLicenseToken() : this(null) { }
    /// <summary>
    /// The owner is passed unchanged to the base licensing token.
    /// </summary>
    public SyntaxEditorLicenseToken(object owner)
      : base(owner) { }
}
