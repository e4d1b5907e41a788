/*
 * Registers the shared library document type with the shell through its attributes. They tie the
 * type to SharedLibraryDocument, the .sli file extension, the namespace also used by the
 * document's binding keyword, and the icon and image resources for new-document commands. Other
 * behaviour comes from the generic external library document type base, closed over
 * SharedLibraryDocument. The class body itself adds only a preference key name.
 */
using Foundation;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.ExternalCode.Design
{
  /// <summary>
  /// This class declares
  /// building blocks for creating new shared libraries.
  /// </summary>
  [SuppressMessage("Microsoft.Design", "CA1010:CollectionsShouldImplementGenericInterface", Justification = "Dynamically registered.")]
  [Preserve(AllMembers = true)]
  [ExportDocumentAndFileType(
  typeof(SharedLibraryDocument), "SharedLibrary",
  typeof(SharedLibraryDocument),
  "http://www.ni.com/ExternalCode",
  null,
  false,
  ".sli",
  "{0} for {1}",
  0.9,
  "Icons\\NationalInstruments.ExternalCode.SharedLibrary.ico",
  true,
  true,
  "openDocument {0}",
  "SharedLibrary/Resources/NewSharedLibrary_16x16.png",
  "SharedLibrary/Resources/NewSharedLibrary_32x32.png",
  "SharedLibrary/Resources/NewSharedLibrary_40x40.xml",
  true,
  default(UserAddableState),
  true,
  false,
  "SharedLibrary/Resources/NewSharedLibrary_16x16.png",
  "SharedLibrary/Resources/NewSharedLibrary_32x32.png",
  false,
  false,
  default(CodeReadiness),
  null,
  default(CodeReadiness),
  true,
  false)]
  [PartMetadata("ExportIdentifier", "{7D71B6C4-5E87-47C4-99DE-8A0AEA6B0D73}")]
  [NationalInstruments.MocCommon.Components.SourceModel.NativeBuildableComponentSubtypeSupport]
  public class SharedLibraryDocumentType : ExternalLibraryDocumentType<SharedLibraryDocument>
  {
    /// <summary>
    /// The preference key for the Enabled state.
    /// </summary>
    private static readonly string _enabledPreferenceKey = "Enabled";

    /// <summary>
    /// Gets the preference key for the Enabled state.
    /// </summary>
    public static string EnabledPreferenceKey
    {
      // The key text lives in a private static readonly field, and this getter returns that same
      // string on every call. Code that reads or writes the preference can then use one shared
      // spelling instead of repeating the literal.
      get
      {
        return _enabledPreferenceKey;
      }
    }
  }
}
