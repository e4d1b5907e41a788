/*
 * Maps a component type, or the binding keywords of a component envoy, to the resource path of its
 * small (16x16) or large (32x32) icon. The envoy overloads check for the application keyword
 * before the library keyword, then delegate to the ComponentType overloads. An envoy carrying both
 * keywords therefore gets the application icon. Every unmatched case returns an empty string. The
 * distribution content provider treats an empty string as a signal to keep its default component
 * icon.
 */
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Linq;

namespace NationalInstruments.MocCommon.Components.Design
{
    public static class ComponentIconPathProvider
    {
        /// <summary>
        /// Only Library and Application have icons here. Any other ComponentType value yields
        /// string.Empty.
        /// </summary>
        public static string GetSmallComponentIconResourcePath(ComponentType componentType)
        {
            if (componentType == ComponentType.Library)
            {
                return "Resources/Library_16x16.xml";
            }
            else if (componentType == ComponentType.Application)
            {
                return "Resources/Application_16x16.xml";
            }
            return string.Empty;
        }

        public static string GetLargeComponentIconResourcePath(ComponentType componentType)
        {
            if (componentType == ComponentType.Library)
            {
                return "Resources/Library_32x32.xml";
            }
            else if (componentType == ComponentType.Application)
            {
                return "Resources/Application_32x32.xml";
            }
            return string.Empty;
        }
        /// <summary>
        /// A null envoy gives an empty string: the null-conditional produces null, which is not
        /// equal to true.
        /// </summary>
        internal static string GetSmallComponentIconResourcePath(Envoy componentEnvoy)
        {
            if (componentEnvoy?.BindingKeywords.Contains(ComponentDefinition.ApplicationComponentTypeKeyword) == true)
            {
                return GetSmallComponentIconResourcePath(ComponentType.Application);
            }
            else if (componentEnvoy?.BindingKeywords.Contains(ComponentDefinition.LibraryComponentTypeKeyword) == true)
            {
                return GetSmallComponentIconResourcePath(ComponentType.Library);
            }
            return string.Empty;
        }

        /// <summary>
        /// Uses the same keyword order as the small variant. Keeping the two in step ensures both
        /// icon sizes agree for the same envoy.
        /// </summary>
        internal static string GetLargeComponentIconResourcePath(Envoy componentEnvoy)
        {
            if (componentEnvoy?.BindingKeywords.Contains(ComponentDefinition.ApplicationComponentTypeKeyword) == true)
            {
                return GetLargeComponentIconResourcePath(ComponentType.Application);
            }
            else if (componentEnvoy?.BindingKeywords.Contains(ComponentDefinition.LibraryComponentTypeKeyword) == true)
            {
                return GetLargeComponentIconResourcePath(ComponentType.Library);
            }
            return string.Empty;
        }
    }
}
