/*
 * Sets the assembly and file version attributes, and repeats those version strings as constants
 * that other code in the assembly can read.
 */
using System;
using System.Reflection;

[assembly: AssemblyVersion("20.0.0.0")]
[assembly: AssemblyFileVersion("20.0.0.52459")]

namespace NationalInstruments.Internal {
    
    /// <summary>
    /// Internal-only assembly version information.
    /// </summary>
    internal class LansaRel {
        
        /// <summary>
        /// Must match AssemblyVersion above by hand, since the attribute and this constant are
        /// separate literals.
        /// </summary>
        public const string Version = "20.0.0.0";
        public const string ReadableFileVersion = "20.0.0f3307";
        /// <summary>
        /// Must match AssemblyFileVersion above in the same way.
        /// </summary>
        public const string FileVersion = "20.0.0.52459";
    }
}
