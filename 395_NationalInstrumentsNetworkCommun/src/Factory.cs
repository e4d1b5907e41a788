using System.Diagnostics.CodeAnalysis;
using NationalInstruments.NetworkCommunication.LogosXT.DSC;
using NationalInstruments.NetworkCommunication.LogosXT.DSC.OSDependencies;
using NationalInstruments.NetworkCommunication.LogosXT.Internal;

namespace NationalInstruments.NetworkCommunication.LogosXT
{
    //----------------------------------------------------------------------

    /// @brief ILogosXT library factory class.
    /// 
    /// This class is a factory that constructs the object that implements the ILogosXT
    /// interface.  Also defined are all public constants used by that interface
    /// 
    /// The design used is known as the "Singleton Design Pattern" and does not break any
    /// rules of .NET programming model (http://msdn.microsoft.com/en-us/library/ms954631.aspx)
    /// 
    /// LogosXT C# object is created by making a call to the Factory.LibraryInterfaceInstance,
    /// hereinafter referred to as "LibraryInterfaceInstance" which returns a reference to
    /// a LogosXT interface object.  The factory's LibraryInterfaceInstance is routed to an
    /// internal "LogosXTImpl.Instance()".  This makes sure that there is only one
    /// LogosXT object being shared by any programs running within the scope of an application
    /// domain.
    /// 
    /// All other functions are exported via the ILogosXT interface.

    public static class Factory
    {
        /// @brief Constant that reports this implementation's platform.
        [SuppressMessage("Microsoft.Performance", "CA1805:DoNotInitializeUnnecessarily", Justification = "Analysis tool is confused")]
        public const ProtocolType ProtocolTypeForPlatform = ProtocolType.LogosXT;
#if CODE_ANALYSIS
        [SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations", Justification = "Code is constant")]
#endif
        /// @brief Gets reference to LogosXT interface.
        /// @return a reference to the LogosXT services interface. Throws exception under
        /// conditions listed.
        /// @throw LogosXTErrorException
        ///   Occurs if the underlying implementation has not correctly initialized.
        /// @throw ShutdownInProgressException
        ///   Thrown from methods called after Dispose has been called on this object.
        public static ILogosXT LibraryInterfaceInstance
        {
            [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", Justification = "literal in constructor for verification")]
            get
            {
                return LogosXTImpl.Instance();
            }
        }
    }
}
