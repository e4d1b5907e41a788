using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Class to provide a debugger display as a dot graph.
    /// </summary>
    [DebuggerDisplay("{DebuggerDisplay,nq}")]
    public sealed class DotGraphDebuggerDisplay
    {
        private const string DotExeFileName = "dot.exe";
        private const int DotExeTimeoutMilliseconds = 15 * 1000;
        /// <summary>
        /// The search runs once per process in the static initializer. If dot.exe is installed
        /// later, the debugger is not updated until restart.
        /// </summary>
        private static readonly string _dotExePath = FindDotExe();

        /// <summary>
        /// flag for whether any svg/dot files have already been generated for this debug display
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _hasGenerated;

        /// <summary>
        /// filename of the generated dot file
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _dotFile;

        /// <summary>
        /// filename of the svg file
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _svgFile;

        /// <summary>
        /// The contents of the dot graph.
        /// </summary>
        public string Contents { get; private set; }

        /// <summary>
        /// Name of the dot graph.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Constructor for the dot graph debugger display.
        /// </summary>
        /// <param name="contents">The contents of the dot graph.</param>
        public DotGraphDebuggerDisplay(string contents)
            : this("DfirRoot", contents)
        {
        }

        /// <summary>
        /// Constructor for the dot graph debugger display.
        /// </summary>
        /// <param name="name">The name of the dot graph.</param>
        /// <param name="contents">The contents of the dot graph.</param>
        public DotGraphDebuggerDisplay(string name, string contents)
        {
            Name = name;
            Contents = contents;
        }

        /// <summary>
        /// A string that will be displayed in the Visual Studio debugger contents
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string DebuggerDisplay
        {
            get
            {
                if (_dotExePath != null)
                {
                    return "Expand to view dot file.";
                }
                return "Install graphviz and put dot.exe on system path.";
            }
        }

        private static string FindDotExe()
        {
            // The system path is tried first. The packages folder is only searched when "where"
            // cannot find dot.exe.
            return FindDotExeOnPath() ?? FindDotExeInPackagesFolder();
        }

        private static string FindDotExeOnPath()
        {
            try
            {
                using (var process = new Process())
                {
                    process.StartInfo.UseShellExecute = false;
                    process.StartInfo.CreateNoWindow = true;
                    // "where" exits with 0 only when it finds the file, and then the bare name is
                    // returned so the path is resolved at launch.
                    process.StartInfo.FileName = "where";
                    process.StartInfo.Arguments = DotExeFileName;
                    process.Start();
                    process.WaitForExit();

                    if (process.ExitCode == 0)
                    {
                        return DotExeFileName;
                    }
                }
            }
            catch (Win32Exception)
            {
                // Ignored.
            }
            return null;
        }

        private static string FindDotExeInPackagesFolder()
        {
            var directory = ExecutingDirectory;

            try
            {
                // The search walks up from the assembly folder to the root, checking each ancestor
                // for a packages folder.
                while (!string.IsNullOrEmpty(directory))
                {
                    var packagesDirectory = LongPath.Combine(directory, "packages", "GraphvizWindowsBinaries");
                    if (LongPathDirectory.Exists(packagesDirectory))
                    {
                        // Version folders are sorted by ordinal string order and the last one is
                        // taken. This is lexical order, so "10" sorts before "9".
                        var workingGraphvizFolder = LongPathDirectory.EnumerateDirectories(packagesDirectory)
                                                                     .OrderBy(x => x)
                                                                     .LastOrDefault();
                        if (workingGraphvizFolder != null && LongPathDirectory.Exists(workingGraphvizFolder))
                        {
                            var potentialDotExePath = LongPath.Combine(workingGraphvizFolder,
                                                                       "graphviz",
                                                                       DotExeFileName);
                            if (LongPathFile.Exists(potentialDotExePath))
                            {
                                return potentialDotExePath;
                            }
                        }
                    }

                    // At the root, GetDirectoryName returns null and ends the loop.
                    directory = LongPath.GetDirectoryName(directory);
                }
            }
            catch (UnauthorizedAccessException)
            {
                // Ignored.
            }

            return null;
        }

        /// <summary>
        /// The directory of the currently executing assembly.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static string ExecutingDirectory
        {
            get
            {
                return LongPath.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            }
        }

        /// <summary>
        /// Fully qualified filename of the svg file.
        /// </summary>
        public string SvgFile
        {
            get
            {
                // The first property read starts dot and opens the viewer as a side effect of
                // debugger inspection.
                Generate();
                return _svgFile;
            }
        }

        /// <summary>
        /// Fully qualified filename of the dot file.
        /// </summary>
        public string DotFile
        {
            get
            {
                Generate();
                return _dotFile;
            }
        }

        private void Generate()
        {
            // Files are generated at most once per instance. Without dot, both file names stay
            // null.
            if ((_dotExePath == null) || _hasGenerated)
            {
                return;
            }

            // The flag is set before the work starts, so a timeout or exception is never retried
            // on a later read.
            _hasGenerated = true;

            _dotFile = GenerateDotFileName() + ".dot";
            LongPathFile.WriteAllText(_dotFile, Contents);

            // With the -O flag, dot names its output by appending the format suffix to the input
            // path, which matches this name.
            _svgFile = _dotFile + ".svg";
            using (var process = new Process())
            {
                process.StartInfo.CreateNoWindow = true; // Do not show a console
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.FileName = _dotExePath;
                process.StartInfo.Arguments = string.Format(CultureInfo.InvariantCulture,
                                                            "\"{0}\" -O -Tsvg",
                                                            _dotFile);
                process.Start();
                bool exited = process.WaitForExit(DotExeTimeoutMilliseconds);
                if (!exited || process.ExitCode != 0)
                {
                    // On timeout or error the SVG may be missing, so the viewer is not opened. The path is
                    // still returned.
                    return;
                }
            }

            // The shell opens the SVG with its registered viewer.
            using (var p = new Process
            {
                StartInfo = {FileName = _svgFile, UseShellExecute = true}
            })
            {
                p.Start();
            }
        }

        private string GenerateDotFileName()
        {
            // The temp file name is a unique prefix. Adding Name makes the graph easy to identify,
            // for example "tmpAB12.tmp.DfirRoot.dot".
            return LongPath.GetTempFileName() + "." + Name;
        }
    }
}
