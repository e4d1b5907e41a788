namespace NationalInstruments.NativeTarget.Compiler.Resources
{
    using System.ComponentModel;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// A strongly-typed resource class for looking up localized category description strings.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    internal class NativeTargetCategoryDescriptions
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal NativeTargetCategoryDescriptions()
        {
        }

        /// <summary>
        /// Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("NationalInstruments.NativeTarget.Compiler.Resources.NativeTargetCategoryDescriptions", typeof(NativeTargetCategoryDescriptions).Assembly);
                }

                return resourceMan;
            }
        }

        /// <summary>
        /// Overrides the current thread's CurrentUICulture property for all
        /// resource lookups using this strongly typed resource class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string HistoryBufferTooLarge
        {
            get { return ResourceManager.GetString("HistoryBufferTooLarge", resourceCulture); }
        }

        internal static string InputOutputUnsupported
        {
            get { return ResourceManager.GetString("InputOutputUnsupported", resourceCulture); }
        }

        internal static string MissingRuntimeName
        {
            get { return ResourceManager.GetString("MissingRuntimeName", resourceCulture); }
        }

        internal static string NativeMethodCallPathOnDiagramInCodeProcedure
        {
            get { return ResourceManager.GetString("NativeMethodCallPathOnDiagramInCodeProcedure", resourceCulture); }
        }

        internal static string NonDefaultFullFeatureRuntimeEngine
        {
            get { return ResourceManager.GetString("NonDefaultFullFeatureRuntimeEngine", resourceCulture); }
        }

        internal static string NonnativeMethodCallInCodeProcedure
        {
            get { return ResourceManager.GetString("NonnativeMethodCallInCodeProcedure", resourceCulture); }
        }

        internal static string UnresolvableOrBrokenDependency
        {
            get { return ResourceManager.GetString("UnresolvableOrBrokenDependency", resourceCulture); }
        }

        internal static string UnsupportedFunction
        {
            get { return ResourceManager.GetString("UnsupportedFunction", resourceCulture); }
        }

        internal static string UnsupportedLibrary
        {
            get { return ResourceManager.GetString("UnsupportedLibrary", resourceCulture); }
        }

        internal static string UnsupportedMethodCall
        {
            get { return ResourceManager.GetString("UnsupportedMethodCall", resourceCulture); }
        }

        internal static string UnsupportedNativeMethodCallCallbackInCodeProcedure
        {
            get { return ResourceManager.GetString("UnsupportedNativeMethodCallCallbackInCodeProcedure", resourceCulture); }
        }

        internal static string UnsupportedNativeMethodCallParameterInCodeProcedure
        {
            get { return ResourceManager.GetString("UnsupportedNativeMethodCallParameterInCodeProcedure", resourceCulture); }
        }

        internal static string UnsupportedNodeInCodeProcedure
        {
            get { return ResourceManager.GetString("UnsupportedNodeInCodeProcedure", resourceCulture); }
        }

        internal static string UnsupportedTunnelInCodeProcedures
        {
            get { return ResourceManager.GetString("UnsupportedTunnelInCodeProcedures", resourceCulture); }
        }
    }
}
