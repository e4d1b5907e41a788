/*
 * Mirrors the Win32 SECURITY_ATTRIBUTES structure so it can be passed to native calls through
 * platform invoke.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
// ReSharper disable InconsistentNaming

// ReSharper disable once CheckNamespace
namespace NationalInstruments.Skyline.SkylineUtilities
{
    /// <summary>
    /// Sequential layout keeps declaration order, which must match the native field order.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    [SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes", Justification = "Suppressed to enable code analysis ruleset.  Evaluate and potentially fix.")]
    [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores", Justification = "Suppressed to enable code analysis ruleset.  Evaluate and potentially fix.")]
    public struct SECURITY_ATTRIBUTES
    {
        /// <summary>
        /// Native code reads this as the structure size in bytes.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields", Justification = "Suppressed to enable code analysis ruleset.  Evaluate and potentially fix.")]
        public uint NLength;
        /// <summary>
        /// Private, yet it keeps the pointer slot so later field offsets match.
        /// </summary>
        private IntPtr _lpSecurityDescriptor;
        /// <summary>
        /// Nonzero makes the created handle inheritable by child processes.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields", Justification = "Suppressed to enable code analysis ruleset.  Evaluate and potentially fix.")]
        public int BInheritHandle;
    }
}
