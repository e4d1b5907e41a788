using System;
using System.Runtime.InteropServices;

/// <summary>
/// Wraps the native C runtime's own start and stop entry points so managed code can bring the
/// runtime up before use and take it down afterwards.
/// </summary>
internal sealed class Crt
   {
      /// <summary>
      /// Never returns a failure: if startup fails the whole process is killed at once, with no
      /// exception thrown and no finally blocks or finalizers run.
      /// </summary>
      public static void InitializeOrDie ()
         {
         if (!Crt.Initialize())
            //Higher reliability to not handle these exceptions,
            //but just quit this process.
            System.Diagnostics.Process.GetCurrentProcess().Kill();
         }

      //////////////////////////////////////////////////////////////////////////
      //
      // Method:      Initialize
      // Arguments:   None.
      //
      // Description: Initializes the CRT
      //
      //////////////////////////////////////////////////////////////////////////
      [System.Security.SuppressUnmanagedCodeSecurity]
      [DllImport ("msvcr90.dll", CallingConvention = CallingConvention.Cdecl)]
      private static extern int _crt_dll_initialize ();
      /// <summary>
      /// U1 marshals the result as a one-byte bool for callers on the native side.
      /// </summary>
      [return: MarshalAs (UnmanagedType.U1)]
      public static bool Initialize ()
         {
         // The try block overwrites this on every path, so the initial value is never the one
         // returned.
         bool success = true; // assume success
         try
            {
            // Any nonzero result from the native call counts as success; zero counts as failure.
            if (_crt_dll_initialize () == 0 ? false : true)
               success = true;
            else
               success = false;
            }
         catch (Exception)
            {
            //There are a number of places where exceptions can occur, so we have
            //chosen to not handle them all, and to just have one error handling
            //point at the top level.
            success = false;
            }

         // False covers both a zero result from the native call and any exception thrown while
         // calling it, such as a missing runtime library.
         return success;
         }

      //////////////////////////////////////////////////////////////////////////
      //
      // Method:      Terminate
      // Arguments:   None.
      //
      // Description: Terminates the CRT
      //
      //////////////////////////////////////////////////////////////////////////
      [System.Security.SuppressUnmanagedCodeSecurity]
      [DllImport ("msvcr90.dll", CallingConvention = CallingConvention.Cdecl)]
      private static extern int _crt_dll_terminate ();
      /// <summary>
      /// U1 marshals the result as a one-byte bool, matching Initialize.
      /// </summary>
      [return: MarshalAs(UnmanagedType.U1)]
      public static bool Terminate ()
         {
         bool success;
         try
            {
            // Same rule as Initialize: nonzero means success, zero means failure.
            if (_crt_dll_terminate () == 0 ? false : true)
               success = true;
            else
               success = false;
            }
         catch (Exception)
            {
            //There are a number of places where exceptions can occur, so we have
            //chosen to not handle them all, and to just have one error handling
            //point at the top level.
            success = false;
            }

         // False covers both a zero result and any exception thrown during the call.
         return success;
         }
   }
