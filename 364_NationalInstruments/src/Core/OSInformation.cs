using System;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Operating environment info.
    /// </summary>
    public static partial class OSInformation
    {
        private const string CoreNamespaceName = "http://www.vendor.example/Core";

        /// <summary>
        /// The OS type is worked out once, on first access, and then reused.
        /// </summary>
        private static readonly Lazy<OSType> _osType = new Lazy<OSType>(DetermineOSType);

        /// <summary>
        /// Gets the type of the operating system.
        /// </summary>
        /// <value>The type of the operating system.</value>
        public static OSType OSType { get { return _osType.Value; } }
        
        /// <summary>Binding keyword for Windows.</summary> 
        public static readonly BindingKeyword WindowsKeyword = new BindingKeyword("Windows", CoreNamespaceName);

        /// <summary>Binding keyword for Linux.</summary> 
        public static readonly BindingKeyword LinuxKeyword = new BindingKeyword("Linux", CoreNamespaceName);
    }
}
