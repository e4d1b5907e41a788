/*
 * Defines the error descriptors the web target reports and exports the provider that serves their
 * text. Each descriptor pairs the resource dictionary name with a key string. The exported
 * provider's metadata repeats that dictionary name as a literal rather than referencing the
 * constant. Descriptions come from VireoTargetCategoryDescriptions.ResourceManager, and the
 * provider offers no attribute titles or value translator.
 */
using NationalInstruments;
using NationalInstruments.SourceModel;
using System.ComponentModel.Composition;
using System.Resources;
using NationalInstruments.CommonModel;
using NationalInstruments.LabVIEW.VireoTarget.Resources.ErrorStrings;

namespace NationalInstruments.VireoTarget.Compiler
{
  /// <summary>
  /// defines various VireoTarget-specific messages
  /// </summary>
  public static class VireoTargetErrorMessage
  {
    /// <summary>
    /// Resource keys here must match names in the associated resource file (Resources/ErrorStrings/VireoTargetErrors.resx) 
    /// </summary>
    public const string ResourceDictionaryName = @"VireoTargetErrors";

    #region Helper Methods

    /// <summary>
    /// Every descriptor below is built through this helper, so all share ResourceDictionaryName,
    /// and each passes a key equal to its own field name.
    /// </summary>
    private static MessageDescriptor CreateMessageDescriptor(string messageKey)
    {
      return new MessageDescriptor(ResourceDictionaryName, messageKey);
    }

    #endregion

    /// <summary>
    /// ResourceDictionaryName is a const, so these static initializers can use it regardless of
    /// field order. This descriptor is set on every member whose HTML output path is shared with
    /// another member.
    /// </summary>
    public static readonly MessageDescriptor ConflictingHtmlFileNames =
      CreateMessageDescriptor("ConflictingHtmlFileNames");

    /// <summary>
    /// Set on a member whose top-level HTML file name is null, empty, or contains a character that
    /// is invalid in file names.
    /// </summary>
    public static readonly MessageDescriptor InvalidHtmlFileNameCharacters =
      CreateMessageDescriptor("InvalidHtmlFileNameCharacters");

    public static readonly MessageDescriptor WebVIIsNotTopLevelOrSubVI =
      CreateMessageDescriptor("WebVIIsNotTopLevelOrSubVI");

    /// <summary>
    /// Set on the compile root when any namespace, at any depth, is named the reserved resource
    /// directory name, compared without regard to case.
    /// </summary>
    public static readonly MessageDescriptor NamespaceReservedNameError =
      CreateMessageDescriptor("NamespaceReservedNameError");

    public static readonly MessageDescriptor UnsupportedStackShiftRegister =
      CreateMessageDescriptor("UnsupportedStackShiftRegister");

    public static readonly MessageDescriptor UnsupportedConnectorPaneDuplicateTerminals =
      CreateMessageDescriptor("UnsupportedConnectorPaneDuplicateTerminals");

    public static readonly MessageDescriptor MalformedHtml = CreateMessageDescriptor("MalformedHtml");

    public static readonly MessageDescriptor HtmlTagContainingContentError =
      CreateMessageDescriptor("HtmlTagContainingContentError");

    public static readonly MessageDescriptor HtmlNonScriptAndLinkTagError =
      CreateMessageDescriptor("HtmlNonScriptAndLinkTagError");

    public static readonly MessageDescriptor HtmlScriptTagMissingSrcAttributeError =
      CreateMessageDescriptor("HtmlScriptTagMissingSrcAttributeError");

    public static readonly MessageDescriptor HtmlLinkTagMissingHrefAttributeError =
      CreateMessageDescriptor("HtmlLinkTagMissingHrefAttributeError");

    public static readonly MessageDescriptor HtmlInvalidURLError = CreateMessageDescriptor("HtmlInvalidURLError");

    public static readonly MessageDescriptor HtmlTagReferencingInvalidFileTypeError =
      CreateMessageDescriptor("HtmlTagReferencingInvalidFileTypeError");

    public static readonly MessageDescriptor HtmlTagNotClosedParseError =
      CreateMessageDescriptor("HtmlTagNotClosedParseError");

    public static readonly MessageDescriptor HtmlTagNotOpenedParseError =
      CreateMessageDescriptor("HtmlTagNotOpenedParseError");

    public static readonly MessageDescriptor HtmlCharsetMismatchParseError =
      CreateMessageDescriptor("HtmlCharsetMismatchParseError");

    public static readonly MessageDescriptor HtmlEndTagNotRequiredParseError =
      CreateMessageDescriptor("HtmlEndTagNotRequiredParseError");

    public static readonly MessageDescriptor HtmlEndTagInvalidHereParseError =
      CreateMessageDescriptor("HtmlEndTagInvalidHereParseError");

    public static readonly MessageDescriptor HtmlTextContentDisallowedError =
      CreateMessageDescriptor("HtmlTextContentDisallowedError");

  }
  /// <summary>
  /// Exported as an IStringResourceProvider. Its metadata holds the same value as
  /// ResourceDictionaryName as a separate literal, so renaming one means renaming the other.
  /// </summary>
  [Export(typeof(IStringResourceProvider))]
  [ExportMetadata(@"ResourceDictionary", @"VireoTargetErrors")]
  public sealed class VireoTargetUserMessageProvider : IStringResourceProvider
  {
    public System.Resources.ResourceManager Descriptions
    {
      get { return VireoTargetCategoryDescriptions.ResourceManager; }
    }

    public System.Resources.ResourceManager AttributeTitles
    {
      // This provider supplies descriptions only, so callers asking for attribute titles get null.
      get { return null; }
    }

    public System.Func<string, object, string> AttributeValuesTranslator
    {
      // No translator for attribute values is provided, so this returns null.
      get { return null; }
    }
  }
}
