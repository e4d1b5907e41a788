namespace NationalInstruments.LabVIEW.VireoTarget.Resources;

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
internal class LocalizedStrings
{
    private static global::System.Resources.ResourceManager resourceMan;

    private static global::System.Globalization.CultureInfo resourceCulture;

    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    internal LocalizedStrings()
    {
    }

    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Resources.ResourceManager ResourceManager
    {
        get
        {
            if (object.ReferenceEquals(resourceMan, null))
            {
                resourceMan = new global::System.Resources.ResourceManager("NationalInstruments.LabVIEW.VireoTarget.Resources.LocalizedStrings", typeof(LocalizedStrings).Assembly);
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

    internal static string JSDataType_Boolean => ResourceManager.GetString("JSDataType_Boolean", resourceCulture);

    internal static string JSDataType_Number => ResourceManager.GetString("JSDataType_Number", resourceCulture);

    internal static string JSDataType_String => ResourceManager.GetString("JSDataType_String", resourceCulture);

    internal static string JSDataType_TypedArray => ResourceManager.GetString("JSDataType_TypedArray", resourceCulture);

    internal static string JSDataType_Undefined => ResourceManager.GetString("JSDataType_Undefined", resourceCulture);

    internal static string JSLibrary_JavaScriptGlobalCommand => ResourceManager.GetString("JSLibrary_JavaScriptGlobalCommand", resourceCulture);

    internal static string JSLibraryDocument_DefaultDocumentName => ResourceManager.GetString("JSLibraryDocument_DefaultDocumentName", resourceCulture);

    internal static string JSLibraryDocument_DisplayName => ResourceManager.GetString("JSLibraryDocument_DisplayName", resourceCulture);

    internal static string JSLibraryDocument_LibraryEditorDisplayName => ResourceManager.GetString("JSLibraryDocument_LibraryEditorDisplayName", resourceCulture);

    internal static string JSLibraryDocument_MenuDisplayName => ResourceManager.GetString("JSLibraryDocument_MenuDisplayName", resourceCulture);

    internal static string JSLibraryDocument_UnsupportedTarget => ResourceManager.GetString("JSLibraryDocument_UnsupportedTarget", resourceCulture);

    internal static string JSLibraryEntryPoint_InvalidCharacters => ResourceManager.GetString("JSLibraryEntryPoint_InvalidCharacters", resourceCulture);

    internal static string JSLibraryParameter_Control => ResourceManager.GetString("JSLibraryParameter_Control", resourceCulture);

    internal static string JSLibraryParameter_ControlAndIndicator => ResourceManager.GetString("JSLibraryParameter_ControlAndIndicator", resourceCulture);

    internal static string JSLibraryParameter_Indicator => ResourceManager.GetString("JSLibraryParameter_Indicator", resourceCulture);

    internal static string JSLibraryParameter_InputOutputGroupCommand => ResourceManager.GetString("JSLibraryParameter_InputOutputGroupCommand", resourceCulture);

    internal static string JSLibraryParameter_JSRepresentation => ResourceManager.GetString("JSLibraryParameter_JSRepresentation", resourceCulture);

    internal static string JSLibraryParameter_LVRepresentation => ResourceManager.GetString("JSLibraryParameter_LVRepresentation", resourceCulture);

    internal static string JSLibraryParameter_Name => ResourceManager.GetString("JSLibraryParameter_Name", resourceCulture);

    internal static string JSLibraryParameter_Type => ResourceManager.GetString("JSLibraryParameter_Type", resourceCulture);

    internal static string RunInBrowser_CommandLabel => ResourceManager.GetString("RunInBrowser_CommandLabel", resourceCulture);

    internal static string RunInBrowser_InfoTipDescription => ResourceManager.GetString("RunInBrowser_InfoTipDescription", resourceCulture);

    internal static string RunInBrowser_InfoTipTitle => ResourceManager.GetString("RunInBrowser_InfoTipTitle", resourceCulture);

    internal static string VireoBrowserSystemModelNamespaceSchema_FeatureSetName => ResourceManager.GetString("VireoBrowserSystemModelNamespaceSchema_FeatureSetName", resourceCulture);

    internal static string VireoExecutableFunction_CantRunRegularVIError => ResourceManager.GetString("VireoExecutableFunction_CantRunRegularVIError", resourceCulture);

    internal static string WebApplicationComponentSubtype_HtmlPanelFileName => ResourceManager.GetString("WebApplicationComponentSubtype_HtmlPanelFileName", resourceCulture);

    internal static string WebApplicationComponentSubtype_HtmlPanelUrl => ResourceManager.GetString("WebApplicationComponentSubtype_HtmlPanelUrl", resourceCulture);

    internal static string WebApplicationComponentSubtype_InjectJSLibraryDependencies => ResourceManager.GetString("WebApplicationComponentSubtype_InjectJSLibraryDependencies", resourceCulture);

    internal static string WebApplicationComponentSubtype_JSLibraryDependenciesGroup => ResourceManager.GetString("WebApplicationComponentSubtype_JSLibraryDependenciesGroup", resourceCulture);

    internal static string WebApplicationComponentSubtype_RunCommand => ResourceManager.GetString("WebApplicationComponentSubtype_RunCommand", resourceCulture);

    internal static string WebApplicationComponentSubtype_WebApplicationComponentSubtype => ResourceManager.GetString("WebApplicationComponentSubtype_WebApplicationComponentSubtype", resourceCulture);

    internal static string WebModuleDisplayName => ResourceManager.GetString("WebModuleDisplayName", resourceCulture);

    internal static string WebPaletteCategory_WebPaletteDisplayName => ResourceManager.GetString("WebPaletteCategory_WebPaletteDisplayName", resourceCulture);

    internal static string WebServerTargetDisplayName => ResourceManager.GetString("WebServerTargetDisplayName", resourceCulture);

    internal static string WebServerTargetInitialLabelName => ResourceManager.GetString("WebServerTargetInitialLabelName", resourceCulture);
}
