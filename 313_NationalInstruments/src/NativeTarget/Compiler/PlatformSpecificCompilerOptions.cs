using System.Collections.Generic;
using NationalInstruments.Core.IO;
using NationalInstruments.MocCommon.Components.Compiler;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// These are the platform specific compiler options.
    /// </summary>
    public abstract class PlatformSpecificCompilerOptions
	{
		/// <summary>
		/// The platform we are targetting.
		/// </summary>
		public abstract CPlatformTarget PlatformTarget { get; }

		/// <summary>
		/// The path to the compiler.
		/// </summary>
		public abstract string CompilerPath { get; }
        
        /// <summary>
        /// The locations of SDK containing folder.
        /// </summary>
        public string SdkLocation { get; set; }
        
        /// <summary>
		/// The compiler defines.
		/// </summary>
		public abstract IEnumerable<string> CompilerDefines { get; }

		/// <summary>
		/// The include directories.
		/// </summary>
		public abstract IEnumerable<string> IncludeDirectories { get; }

		/// <summary>
		/// The path to the linker.
		/// </summary>
		public abstract string LinkerPath { get; }


		/// <summary>
		/// The library paths.
		/// </summary>
		public abstract IEnumerable<string> LibraryPaths { get; }


        /// <summary>
        /// The path to the native build tool.
        /// </summary>
        public abstract string BuildToolPath { get; }
        
        /// <summary>
		/// The path to the CNode helper library path.
		/// </summary>
		public abstract string CNodeHelperLibraryPath { get; }

		/// <summary>
		/// The path to the CCodeDocument helper library path.
		/// </summary>
		public abstract string CCodeDocumentHelperLibraryPath { get; }

	}
}
