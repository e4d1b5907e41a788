using System;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Diagnostics;
namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Internally used for interacting with the low level driver.
    /// </summary>
    sealed internal class Crt
    {
        /// <summary>
        /// Private ctor to remove the generated public ctor.
        /// CRT does not have to be instanced.
        /// </summary>
        Crt() { }
        /// <summary>
        /// Initializes the Visual C++ Runtime Library or dies.
        /// </summary>
        public static void InitializeOrDie()
        {
            // A false result is not returned to the caller; the current process is terminated
            // instead.
            if (!Initialize())
            {
                Process theApp = Process.GetCurrentProcess();
                theApp.Kill();
            }            
        } // InitializeOrDie    


        /// <summary>
        /// Initializes the Visual C++ Runtime Library.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool Initialize()
        {
            bool result = true;
            try
            {
                // Any nonzero native result counts as success. An exception from the native call
                // is reported as failure rather than propagated.
                result = (global::Module.__crt_dll_initialize() != 0) ? true : false;
            }
            catch (Exception)
            {
                result = false;
            }            
            return result;
        } // Initialize        


        /// <summary>
        /// Decrements the application domain reference count.
        /// Uninitializes the runtime library if the count reaches zero
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool Terminate()
        {
            bool result = true;
            try
            {
                // Each call lowers the native reference count by one, so calls should pair with
                // successful Initialize calls.
                result = (global::Module.__crt_dll_terminate() != 0) ? true : false;
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        } // Terminate     
    } //class Crt
} // namespace NationalInstruments.DAQmx.Internal
