using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace NationalInstruments.LabVIEW.HtmlVI.Resources
{
    /// <summary>
    /// Strongly typed access to the localized strings.
    /// </summary>
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [DebuggerNonUserCode]
    internal class LocalizedStrings
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal LocalizedStrings()
        {
        }

        /// <summary>
        /// Gets the cached resource manager of this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("NationalInstruments.LabVIEW.HtmlVI.Resources.LocalizedStrings", typeof(LocalizedStrings).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Gets or sets the culture used for resource lookups.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        private static string Get(string key) => ResourceManager.GetString(key, resourceCulture);

        internal static string ClipboardConversionError_FileNotFoundInProject => Get("ClipboardConversionError_FileNotFoundInProject");

        internal static string ClipboardConversionError_FileNotInSameComponent => Get("ClipboardConversionError_FileNotInSameComponent");

        internal static string ClipboardConversionError_PanelNotInApplicationComponent => Get("ClipboardConversionError_PanelNotInApplicationComponent");

        internal static string CopyControlReference_Failed => Get("CopyControlReference_Failed");

        internal static string EditHtmlSourceCommandTitle => Get("EditHtmlSourceCommandTitle");

        internal static string HtmlImageBrowseWindow_NoSupportedImagesFound => Get("HtmlImageBrowseWindow_NoSupportedImagesFound");

        internal static string HtmlImageBrowseWindow_Title => Get("HtmlImageBrowseWindow_Title");

        internal static string HtmlImageMergeScriptDataService_ClipboardFormatDescription => Get("HtmlImageMergeScriptDataService_ClipboardFormatDescription");

        internal static string HtmlSourcePanelControl_ApplyLabel => Get("HtmlSourcePanelControl_ApplyLabel");

        internal static string HtmlUrlImageCommands_SourceBrowseToolTip => Get("HtmlUrlImageCommands_SourceBrowseToolTip");

        internal static string HtmlUrlImageCommands_SourceBrowseToolTip_VINotInApplicationComponent => Get("HtmlUrlImageCommands_SourceBrowseToolTip_VINotInApplicationComponent");

        internal static string HtmlUrlImageCommands_SourceTitle => Get("HtmlUrlImageCommands_SourceTitle");

        internal static string HtmlVIDocument_CommandGroup => Get("HtmlVIDocument_CommandGroup");

        internal static string HtmlVIDocument_DebugUrl => Get("HtmlVIDocument_DebugUrl");

        internal static string HtmlVIDocument_DefaultDocumentName => Get("HtmlVIDocument_DefaultDocumentName");

        internal static string HtmlVIDocument_DisplayName => Get("HtmlVIDocument_DisplayName");

        internal static string HtmlVIDocument_FrontPanelName => Get("HtmlVIDocument_FrontPanelName");

        internal static string HtmlVIDocument_MenuDisplayName => Get("HtmlVIDocument_MenuDisplayName");

        internal static string HtmlVIDocument_SourcePanelName => Get("HtmlVIDocument_SourcePanelName");

        internal static string HtmlVIHttpContentProvider_ComponentNotFound => Get("HtmlVIHttpContentProvider_ComponentNotFound");

        internal static string HtmlVIHttpContentProvider_ResourceNotFound => Get("HtmlVIHttpContentProvider_ResourceNotFound");

        internal static string HtmlVINamespaceSchema_FeatureSetName => Get("HtmlVINamespaceSchema_FeatureSetName");

        internal static string HtmlVIPanelControl_ClipboardDataFormatDisplayName => Get("HtmlVIPanelControl_ClipboardDataFormatDisplayName");

        internal static string HtmlVIPanelControl_GeneralBrowserHttpErrorMessage => Get("HtmlVIPanelControl_GeneralBrowserHttpErrorMessage");

        internal static string HtmlVIPanelControl_GeneralJavaScriptErrorMessage => Get("HtmlVIPanelControl_GeneralJavaScriptErrorMessage");

        internal static string HtmlVIPanelControl_SpecificJavaScriptErrorMessage => Get("HtmlVIPanelControl_SpecificJavaScriptErrorMessage");

        internal static string HtmlVISystemModelNamespaceSchema_FeatureSetName => Get("HtmlVISystemModelNamespaceSchema_FeatureSetName");

        internal static string WebVIInactivePanelDescription => Get("WebVIInactivePanelDescription");

        internal static string WebVIUnsupportedTargetError_Message => Get("WebVIUnsupportedTargetError_Message");
    }
}
