using NationalInstruments.Core.IO;
using NationalInstruments.MocCommon.Components.Compiler;

namespace NationalInstruments.NativeTarget.Compiler
{
	/// <summary>
	/// A file builder that creates native windows dynamically linked libraries (.dlls).
	/// </summary>
	public sealed class PEGllFileBuilder : PEFileBuilder
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PEGllFileBuilder"/> class using the specified build information.
		/// </summary>
		public PEGllFileBuilder(
			NationalInstruments.Dfir.DfirRoot targetDfir,
			NationalInstruments.MocCommon.Components.Compiler.ComponentBuildResult componentBuildResult,
			IExecutableDataBuilder leifBuilder,
			LeifConfiguration leifConfiguration)
			: base(targetDfir, componentBuildResult, leifBuilder, leifConfiguration)
		{
		}

		/// <summary>
		/// Gets template file name to use for GLL builds.
		/// </summary>
		protected override string TemplateFileName
		{
			// Apart from its template, a GLL is built exactly like the base PE file, including
			// version, panel and help resources.
			get { return @"gllshell.lib"; }
		}
	}
}
