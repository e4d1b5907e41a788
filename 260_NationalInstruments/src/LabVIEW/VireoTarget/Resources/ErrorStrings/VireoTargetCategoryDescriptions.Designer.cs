namespace NationalInstruments.LabVIEW.VireoTarget.Resources.ErrorStrings;

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
internal class VireoTargetCategoryDescriptions
{
    private static global::System.Resources.ResourceManager resourceMan;

    private static global::System.Globalization.CultureInfo resourceCulture;

    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    internal VireoTargetCategoryDescriptions()
    {
    }

    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Resources.ResourceManager ResourceManager
    {
        get
        {
            if (object.ReferenceEquals(resourceMan, null))
            {
                resourceMan = new global::System.Resources.ResourceManager("NationalInstruments.LabVIEW.VireoTarget.Resources.ErrorStrings.VireoTargetCategoryDescriptions", typeof(VireoTargetCategoryDescriptions).Assembly);
            }

            return resourceMan;
        }
    }

    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Globalization.CultureInfo Culture
    {
        get
        {
            return resourceCulture;
        }

        set
        {
            resourceCulture = value;
        }
    }

    internal static string ConflictingHtmlFileNames => ResourceManager.GetString("ConflictingHtmlFileNames", resourceCulture);

    internal static string HtmlCharsetMismatchParseError => ResourceManager.GetString("HtmlCharsetMismatchParseError", resourceCulture);

    internal static string HtmlEndTagInvalidHereParseError => ResourceManager.GetString("HtmlEndTagInvalidHereParseError", resourceCulture);

    internal static string HtmlEndTagNotRequiredParseError => ResourceManager.GetString("HtmlEndTagNotRequiredParseError", resourceCulture);

    internal static string HtmlLinkTagMissingHrefAttributeError => ResourceManager.GetString("HtmlLinkTagMissingHrefAttributeError", resourceCulture);

    internal static string HtmlNonScriptAndLinkTagError => ResourceManager.GetString("HtmlNonScriptAndLinkTagError", resourceCulture);

    internal static string HtmlScriptTagMissingSrcAttributeError => ResourceManager.GetString("HtmlScriptTagMissingSrcAttributeError", resourceCulture);

    internal static string HtmlTagContainingContentError => ResourceManager.GetString("HtmlTagContainingContentError", resourceCulture);

    internal static string HtmlTagNotClosedParseError => ResourceManager.GetString("HtmlTagNotClosedParseError", resourceCulture);

    internal static string HtmlTagNotOpenedParseError => ResourceManager.GetString("HtmlTagNotOpenedParseError", resourceCulture);

    internal static string HtmlTagReferencingInvalidFileTypeError => ResourceManager.GetString("HtmlTagReferencingInvalidFileTypeError", resourceCulture);

    internal static string HtmlTextContentDisallowedError => ResourceManager.GetString("HtmlTextContentDisallowedError", resourceCulture);

    internal static string InvalidHtmlFileNameCharacters => ResourceManager.GetString("InvalidHtmlFileNameCharacters", resourceCulture);

    internal static string MalformedHtml => ResourceManager.GetString("MalformedHtml", resourceCulture);

    internal static string NamespaceReservedNameError => ResourceManager.GetString("NamespaceReservedNameError", resourceCulture);

    internal static string UnsupportedConnectorPaneDuplicateTerminals => ResourceManager.GetString("UnsupportedConnectorPaneDuplicateTerminals", resourceCulture);

    internal static string UnsupportedStackShiftRegister => ResourceManager.GetString("UnsupportedStackShiftRegister", resourceCulture);

    internal static string WebVIIsNotTopLevelOrSubVI => ResourceManager.GetString("WebVIIsNotTopLevelOrSubVI", resourceCulture);
}
