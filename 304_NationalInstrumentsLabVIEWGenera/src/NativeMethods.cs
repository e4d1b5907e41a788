/*
 * Declares Kernel32 imports for BeginUpdateResource, UpdateResource and EndUpdateResource with
 * Int32 handles, and provides a helper that joins a namespace and a class name.
 */
using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.LabVIEW.Generator
{
    internal static class NativeMethods
    {
        // DLL method import list
        [DllImport("Kernel32", CharSet = CharSet.Ansi)]
        extern private static Int32 BeginUpdateResource(String pFileName, Int32 bDeleteExistingResources);

        [DllImport("Kernel32", CharSet = CharSet.Ansi)]
        extern private static Int32 UpdateResource(Int32 hUpdate, Int32 lpType, Int32 lpName, Int16 wLanguage, IntPtr lpData, Int32 cbData);

        [DllImport("Kernel32", CharSet = CharSet.Ansi)]
        extern private static Int32 EndUpdateResource(Int32 hUpdate, Int32 fDiscard);

        /// <summary>
        /// The dot is always inserted, so "A" and "B" give "A.B", while an empty namespace gives
        /// ".B".
        /// </summary>
        public static string GetFullClassName(string namespaceName, string className)
        {
            return namespaceName + '.' + className;
        }
    }
}
