using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace NationalInstruments.Restricted.Conversion.Classic.Resources
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0"), DebuggerNonUserCode]
    internal class ClassicResources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal ClassicResources() { }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("NationalInstruments.Conversion.Classic.Resources.ClassicResources", typeof(ClassicResources).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture { get => resourceCulture; set => resourceCulture = value; }

        internal static string CorruptData => ResourceManager.GetString("CorruptData", resourceCulture);
        internal static string ImportStandaloneVI_ConvertingMessage => ResourceManager.GetString("ImportStandaloneVI_ConvertingMessage", resourceCulture);
        internal static string ImportStandaloneVI_DialogTitle => ResourceManager.GetString("ImportStandaloneVI_DialogTitle", resourceCulture);
        internal static string ImportStandaloneVI_LoadingMessage => ResourceManager.GetString("ImportStandaloneVI_LoadingMessage", resourceCulture);
        internal static string ImportStandaloneVIErrorDialog_MoreInfoLinkText => ResourceManager.GetString("ImportStandaloneVIErrorDialog_MoreInfoLinkText", resourceCulture);
        internal static string ImportStandaloneVIErrorDialog_Title => ResourceManager.GetString("ImportStandaloneVIErrorDialog_Title", resourceCulture);
        internal static string OpenFileStringName => ResourceManager.GetString("OpenFileStringName", resourceCulture);
        internal static string StandaloneFileConversionCommands_ConvertVI => ResourceManager.GetString("StandaloneFileConversionCommands_ConvertVI", resourceCulture);
        internal static string StandaloneFileConversionCommands_ConvertVI_DialogFilter => ResourceManager.GetString("StandaloneFileConversionCommands_ConvertVI_DialogFilter", resourceCulture);
        internal static string StandaloneFileConversionCommands_ConvertVI_DialogTitle => ResourceManager.GetString("StandaloneFileConversionCommands_ConvertVI_DialogTitle", resourceCulture);
        internal static string StandaloneFileConversionCompleteDialog_Body => ResourceManager.GetString("StandaloneFileConversionCompleteDialog_Body", resourceCulture);
        internal static string StandaloneFileConversionCompleteDialog_Body_NameChange => ResourceManager.GetString("StandaloneFileConversionCompleteDialog_Body_NameChange", resourceCulture);
        internal static string StandaloneFileConversionCompleteDialog_OpenVI => ResourceManager.GetString("StandaloneFileConversionCompleteDialog_OpenVI", resourceCulture);
        internal static string StandaloneFileConversionCompleteDialog_Title => ResourceManager.GetString("StandaloneFileConversionCompleteDialog_Title", resourceCulture);
        internal static string StandaloneFileConversionCompleteDialog_ViewReport => ResourceManager.GetString("StandaloneFileConversionCompleteDialog_ViewReport", resourceCulture);
        internal static string VersionTooOld => ResourceManager.GetString("VersionTooOld", resourceCulture);
    }
}
