/*
 * Supplies localized label strings, looked up by key from an embedded resource table, for use in
 * error messages, such as the TaskName and StatusCode labels that the exception builder places
 * before values. A ResourceManager is created on the first read of ResourceManager and kept in a
 * static field. Every string property then asks it for its own key, passing the Culture value.
 * Because that field is static, setting Culture changes the language of all later lookups in the
 * process.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Resources;

namespace NationalInstruments.DAQmx.Resources
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class UsageTypes
    {
        /// <summary>
        /// Stays null until the first read of ResourceManager; the getter fills it then and reuses
        /// it afterwards.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan = null;
        /// <summary>
        /// While this is null, GetString falls back to the current thread's UI culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture = null;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        private protected UsageTypes()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // The check is not locked, so two threads making the first call together may each
                // build a manager, and whichever assignment runs last is kept.
                if (object.ReferenceEquals(resourceMan, null))
                {
                    // The base name must match the embedded resource's full name in this assembly,
                    // or lookups throw MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("NationalInstruments.DAQmx.Resources.UsageTypes", typeof(UsageTypes).Assembly);
                    resourceMan = temp;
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
            // The value applies to every property below, since each one passes resourceCulture to
            // GetString.
            set
            {
                resourceCulture = value;
            }
        }

        internal static string ChannelName
        {
            get
            {
                // Each key equals its property name; if a key is absent from the table, GetString
                // returns null, and the label then formats as empty text.
                return ResourceManager.GetString("ChannelName", resourceCulture);
            }
        }
        
        internal static string DeviceSpecified
        {
            get
            {
                return ResourceManager.GetString("DeviceSpecified", resourceCulture);
            }
        }
        
        internal static string InvalidTaskName
        {
            get
            {
                return ResourceManager.GetString("InvalidTaskName", resourceCulture);
            }
        }
        
        internal static string NumberOfChannelsInData
        {
            get
            {
                return ResourceManager.GetString("NumberOfChannelsInData", resourceCulture);
            }
        }
        
        internal static string NumberOfChannelsInTask
        {
            get
            {
                return ResourceManager.GetString("NumberOfChannelsInTask", resourceCulture);
            }
        }
        
        internal static string NumberOfLinesInChannel
        {
            get
            {
                return ResourceManager.GetString("NumberOfLinesInChannel", resourceCulture);
            }
        }

        internal static string NumberOfLinesInData
        {
            get
            {
                return ResourceManager.GetString("NumberOfLinesInData", resourceCulture);
            }
        }

        internal static string StatusCode
        {
            get
            {
                // DaqExceptionWithCodeAndTaskName uses this label before the numeric error code,
                // which ends every message it builds.
                return ResourceManager.GetString("StatusCode", resourceCulture);
            }
        }
        
        internal static string SuggestedDevices
        {
            get
            {
                return ResourceManager.GetString("SuggestedDevices", resourceCulture);
            }
        }
        
        internal static string TaskName
        {
            get
            {
                // DaqExceptionWithCodeAndTaskName adds this label only for a non-empty task name,
                // but the EveryNSamples builders always append it.
                return ResourceManager.GetString("TaskName", resourceCulture);
            }
        }
        
        internal static string ValidValues
        {
            get
            {
                return ResourceManager.GetString("ValidValues", resourceCulture);
            }
        }

        internal static string PhysicalChannelName
        {
            get
            {
                return ResourceManager.GetString("PhysicalChannelName", resourceCulture);
            }
        }

        internal static string ParameterName
        {
            get
            {
                return ResourceManager.GetString("ParameterName", resourceCulture);
            }
        }

        internal static string ScaleName
        {
            get
            {
                return ResourceManager.GetString("ScaleName", resourceCulture);
            }
        }
    }
}
