namespace NationalInstruments.ModularInstruments.GaldaLor.Internal
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.Contracts;
    using System.Globalization;
    using System.Resources;
    using System.Reflection;

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), DebuggerNonUserCode]
    internal class Resources
    {
        internal Resources()
        {
        }

        private static System.Resources.ResourceManager resourceMan;

        private static System.Globalization.CultureInfo resourceCulture;

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new System.Resources.ResourceManager("NationalInstruments.ModularInstruments.GaldaLor.Internal.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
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
        
        internal static string xChannelName
        {
            get
            {
                return ResourceManager.GetString("xChannelName", resourceCulture);
            }
        }

        internal static string xComponentName
        {
            get
            {
                return ResourceManager.GetString("xComponentName", resourceCulture);
            }
        }
        
        internal static string xEmptyArgument
        {
            get
            {
                return ResourceManager.GetString("xEmptyArgument", resourceCulture);
            }
        }
        
        internal static string xErrorCode
        {
            get
            {
                return ResourceManager.GetString("xErrorCode", resourceCulture);
            }
        }
        
        internal static string xGuidCode
        {
            get
            {
                return ResourceManager.GetString("xGuidCode", resourceCulture);
            }
        }
        
        internal static string xIndexOutOfRange
        {
            get
            {
                return ResourceManager.GetString("xIndexOutOfRange", resourceCulture);
            }
        }
        
        internal static string xInvalidInstrumentHandle
        {
            get
            {
                return ResourceManager.GetString("xInvalidInstrumentHandle", resourceCulture);
            }
        }
        
        internal static string xMessage
        {
            get
            {
                return ResourceManager.GetString("xMessage", resourceCulture);
            }
        }
        
        internal static string xNullArgument
        {
            get
            {
                return ResourceManager.GetString("xNullArgument", resourceCulture);
            }
        }
        
        internal static string xObjectDisposed
        {
            get
            {
                return ResourceManager.GetString("xObjectDisposed", resourceCulture);
            }
        }

        internal static string xPrecisionTimeSpanOutOfRange
        {
            get
            {
                return ResourceManager.GetString("xPrecisionTimeSpanOutOfRange", resourceCulture);
            }
        }

        internal static string xSession
        {
            get
            {
                return ResourceManager.GetString("xSession", resourceCulture);
            }
        }
        
        internal static string xSimulate
        {
            get
            {
                return ResourceManager.GetString("xSimulate", resourceCulture);
            }
        }
        
        internal static string xUnknownChannel
        {
            get
            {
                return ResourceManager.GetString("xUnknownChannel", resourceCulture);
            }
        }
        
        internal static string xUnsupportedParameterValue
        {
            get
            {
                return ResourceManager.GetString("xUnsupportedParameterValue", resourceCulture);
            }
        }
        
        internal static string xUnsupportedPropertyValue
        {
            get
            {
                return ResourceManager.GetString("xUnsupportedPropertyValue", resourceCulture);
            }
        }
        
        internal static string xWarningCode
        {
            get
            {
                return ResourceManager.GetString("xWarningCode", resourceCulture);
            }
        }
    }
}
