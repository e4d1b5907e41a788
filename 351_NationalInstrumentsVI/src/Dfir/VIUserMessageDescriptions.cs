using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;

namespace NationalInstruments.VI.Dfir {
    /// <summary>
    /// Provide Description, and UITitle for Warning, and Suggestion Messages
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class VIUserMessageDescriptions {
        
        /// <summary>
        /// This field is null until the first ResourceManager read, and after that it is reused.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// This field stays null unless Culture is set. A null culture makes GetString use the
        /// thread's CurrentUICulture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal VIUserMessageDescriptions() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // The manager is created on first use and cached for later reads.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name is the namespace plus the class name of the embedded
                    // resources. It has to match the resx's manifest name, or every lookup finds
                    // nothing.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("NationalInstruments.VI.Dfir.VIUserMessageDescriptions", typeof(VIUserMessageDescriptions).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ActiveX reference is required..
        /// </summary>
        internal static string ActiveXReferenceExpected {
            get {
                // Every getter passes resourceCulture, so setting Culture affects all of these
                // lookups together.
                return ResourceManager.GetString("ActiveXReferenceExpected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to One or more alternatives were found. The list of available resources have been modified. (tip: Check Options-&gt;LabVIEW Next-&gt;Connectivity-&gt;Resource Interfaces, to automatically configure to selections).
        /// </summary>
        internal static string AmbiguousResourceSelected {
            get {
                return ResourceManager.GetString("AmbiguousResourceSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Get Component Directory cannot be inlined in compiled applications due to the dynamic nature of component information. A component&apos;s root directory must be known at compile time to include it in the installer. If this component directory is required at runtime you should place it on disk adjacent to your application..
        /// </summary>
        internal static string CannotInlineGetComponentDirectory {
            get {
                return ResourceManager.GetString("CannotInlineGetComponentDirectory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Control needs to be placed on the front panel to access it programmatically..
        /// </summary>
        internal static string ControlReferenceNodePointingToUnplacedControl {
            get {
                return ResourceManager.GetString("ControlReferenceNodePointingToUnplacedControl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Control parent type is invalid..
        /// </summary>
        internal static string CreateControlInvalidControlParentType {
            get {
                return ResourceManager.GetString("CreateControlInvalidControlParentType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Control type is invalid..
        /// </summary>
        internal static string CreateControlInvalidGType {
            get {
                return ResourceManager.GetString("CreateControlInvalidGType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Constant data type not compatible with currently selected resource..
        /// </summary>
        internal static string IONameConstantDataTypeNotCompatibleWithSelectedResource {
            get {
                return ResourceManager.GetString("IONameConstantDataTypeNotCompatibleWithSelectedResource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to More than one control is bound to data item {0}.
        /// </summary>
        internal static string MoreThanOneControlBindingToDataItemNotAllowed {
            get {
                // The text contains a {0} placeholder that callers must fill with a format
                // argument.
                return ResourceManager.GetString("MoreThanOneControlBindingToDataItemNotAllowed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Input Terminal is not wired.
        /// </summary>
        internal static string TdmsInputTerminalUnwired {
            get {
                return ResourceManager.GetString("TdmsInputTerminalUnwired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Specific Node does not support ValriTorName input..
        /// </summary>
        internal static string WaveformUnaryNodeUnsupportedInput {
            get {
                // The text contains the word ValriTorName, which callers presumably replace with the
                // actual type name.
                return ResourceManager.GetString("WaveformUnaryNodeUnsupportedInput", resourceCulture);
            }
        }
    }
}
