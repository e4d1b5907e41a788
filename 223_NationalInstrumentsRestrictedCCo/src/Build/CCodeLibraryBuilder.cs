/*
 * Builds a native library from C source files by writing build scripts into a working directory
 * next to the output, running an external build tool, and turning the compiler and linker output
 * files into per-file error lists. Build writes the Jamfile, the exports .def file, the compile
 * batch and option files, and the link batch and option file, then deletes any existing library,
 * runs the tool and reads each output file. WriteJamfile must run before WriteCallLink, because it
 * fills _fileInfos, which supplies the linker's -in entries. WriteCallLink sets _linkerResultPath,
 * which is read once the tool finishes. Errors collect in _buildErrors, keyed by source path or by
 * the empty string for library-wide errors, and are handed to the caller before the field is
 * reset.
 */
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted.CCode.Resources;
using NationalInstruments.Restricted.CCode.Text.Parsing;
using NationalInstruments.TextCode;
using NationalInstruments.TextCode.SourceModel;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using ErrorLevel = NationalInstruments.TextCode.Text.ErrorLevel;

namespace NationalInstruments.Restricted.CCode.Build
{
    /// <summary>
    /// Create native library from C code.
    /// </summary>
    public class CCodeLibraryBuilder
    {
        /// <summary>
        /// Both compile option files are passed to the compiler with @ in CallCC.bat. The first
        /// holds the configured options and include directories; the second holds the force-include
        /// and remap entries.
        /// </summary>
        private const string CompileOptionsName = "CC_options.txt";
        private const string NonConfigurableCompileOptionsName = "CC_no_dep_options.txt";
        private const string LinkOptionsName = "link_options.txt";
        private const string JamfileName = "Jamfile";
        /// <summary>
        /// The main Jamfile pulls this second Jam file in with an include statement; it lists the
        /// object and library files that the output depends on.
        /// </summary>
        private const string JamfileLibrariesName = "Jamfile_alriren";
        /// <summary>
        /// Extension of each object's serialized diagnostics file, used only when binary
        /// diagnostics output is enabled.
        /// </summary>
        private const string DiagnosticsOutputFileExtension = ".binout";
        /// <summary>
        /// Paths recorded for one .c file. JammedPath is the escaped object path as written in Jam
        /// files, and ObjectPath is the plain path used in the linker options. ResultPath is the
        /// text file that receives the compiler's redirected output, and BinaryResultPath is the
        /// diagnostics file, or null when binary output is off.
        /// </summary>
        private struct SourceFileInfo
        {
            internal string JammedPath;
            internal string ObjectPath;
            internal string ResultPath;
            internal string BinaryResultPath;
        }

        private readonly string _libraryPath;
        /// <summary>
        /// Each tuple holds a source path and a flag. When the flag is true, the file is remapped
        /// to a copy under the build directory's Unsaved folder.
        /// </summary>
        private readonly IEnumerable<Tuple<string, bool>> _filePaths;
        private readonly IBuildOptions _buildOptions;
        private readonly IEnumerable<string> _exports;
        /// <summary>
        /// Created at the start of each Build call and set to null before it returns, so
        /// AddBuildError only works during a build.
        /// </summary>
        private Dictionary<string, List<CCodeParserError>> _buildErrors;
        /// <summary>
        /// Keyed by original source path, holding .c files only; WriteJamfile clears and refills
        /// it.
        /// </summary>
        private readonly Dictionary<string, SourceFileInfo> _fileInfos;
        private string _linkerResultPath;
        /// <summary>
        /// The output path without its extension: C:\out\lib.dll builds in C:\out\lib.
        /// </summary>
        private readonly string _buildDirectory;
        /// <summary>
        /// Maps the target platform to the linker's -arch value. Any other target throws
        /// KeyNotFoundException in WriteCallLink.
        /// </summary>
        private static readonly Dictionary<PlatformTarget, string> _architectures = new Dictionary<PlatformTarget, string>
        {
            {PlatformTarget.Win32, "x86"},
            {PlatformTarget.Win64, "x64"}
        };
        private static readonly Regex[] _errorMessageFormats =
            {
                new Regex("^(?<file>..[^:]+):(?<line>\\d+):(?<column>\\d+): ?(?<type>error|warning|note): (?<message>.*)$"),
                new Regex("^(?<file>..[^:]+):(?<line>\\d+):(?<column>\\d+): ?fatal (?<type>error): (?<message>.*)$"),
                new Regex("^(?<file>..[^:]+):(?<line>\\d+): ?(?<type>error|warning|note): (?<message>.*)$"),
                new Regex("^(?<type>error|warning|note): (?<message>.*)$"),
                new Regex("^(?<message>In file included from (?<file>..[^:]+):(?<line>\\d+):.*)$"),
                new Regex("^(?<message>.*)$")
            };
        /// <summary>
        /// Used only by IsSdkNotFoundError, which tests it against the standardized message text to
        /// pull out the undefined symbol.
        /// </summary>
        private static readonly Regex _linkerErrorMessageFormat = new Regex("^Undefined symbol '(?<symbol>.*)' referenced in \"(?<file>.*)\".$");
        /// <summary>
        /// Used only by IsSdkNotFoundError to pull the missing header's name out of the
        /// standardized message text.
        /// </summary>
        private static readonly Regex _missingIncludeErrorMessageFormat = new Regex("^'(?<file>.*)' file not found.$");
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="outputPath">Output path of library.</param>
        /// <param name="filePaths">Files to be compiled into a library</param>
        /// <param name="exports">Functions to be exported from the library</param>
        public CCodeLibraryBuilder(string outputPath, IEnumerable<Tuple<string, bool>> filePaths, IBuildOptions buildOptions, IEnumerable<string> exports)
        {
            _libraryPath = outputPath;
            _filePaths = filePaths;
            _buildOptions = buildOptions;
            _exports = exports;
            _fileInfos = new Dictionary<string, SourceFileInfo>();
            _buildDirectory = LongPath.ChangeExtension(_libraryPath, null);
        }

        /// <summary>
        /// Takes the code fragments and the input file paths and tries to generate a library.
        /// </summary>
        internal IDictionary<string, List<CCodeParserError>> Build()
        {
            // Always removes the build directory afterwards.
            return Build(true);
        }

        /// <summary>
        /// Runs one full build and returns the errors keyed by file. Passing false for cleanUp
        /// keeps the build directory and its generated files.
        /// </summary>
        internal IDictionary<string, List<CCodeParserError>> Build(bool cleanUp)
        {
            try
            {
                _buildErrors = new Dictionary<string, List<CCodeParserError>>();
                LongPathDirectory.CreateDirectory(_buildDirectory);
                // Order matters here: WriteJamfile fills _fileInfos, which WriteCallLink reads for
                // its -in lines, and WriteCallLink sets _linkerResultPath, which is read below.
                WriteJamfile();
                WriteExports();
                WriteCallCc();
                WriteCallLink();
                // With the old library removed, the build tool has to produce it again, and no
                // earlier output is left behind if this build fails.
                if (LongPathFile.Exists(_libraryPath))
                {
                    LongPathFile.Delete(_libraryPath);
                }
                RunBuildTool();
                // Compiler messages are filed under their source path, and linker messages under
                // the empty key.
                _fileInfos.SafeForEach(entry =>
                    {
                        CollectResult(entry.Value.ResultPath, _buildOptions, error => AddBuildError(entry.Key, error));
                    });
                CollectResult(_linkerResultPath, _buildOptions, error => AddBuildError(String.Empty, error));
            }
            catch (Exception exception) when (exception.IsStorageException())
            {
                AddBuildError(String.Empty, new CCodeParserError(ErrorLevel.Error, exception.Message, PositionRange.Invalid));
            }
            finally
            {
                if (cleanUp)
                {
                    // A failure to delete the directory becomes one more error entry instead of an
                    // exception.
                    var error = DeleteBuildDirectory();
                    if (error != null)
                    {
                        AddBuildError(String.Empty, error);
                    }
                }
            }
            var result = _buildErrors;
            _buildErrors = null; // clear errors so repeated builds won't produce duplicates.
            return result;
        }

        /// <summary>
        /// Deletes the build directory recursively. It returns null on success, or an error with an
        /// invalid position if storage fails.
        /// </summary>
        public CCodeParserError DeleteBuildDirectory()
        {
            try
            {
                LongPathDirectory.Delete(_buildDirectory, true);
            }
            catch (Exception exception) when (exception.IsStorageException())
            {
                return new CCodeParserError(ErrorLevel.Error, exception.Message, PositionRange.Invalid);
            }
            return null;
        }

        /// <summary>
        /// Only the file name is kept: C:\src\main.c maps to &lt;build dir&gt;\Unsaved\main.c.
        /// </summary>
        internal string GetUnsavedFilePath(string originalFilePath)
        {
            return LongPath.Combine(_buildDirectory, "Unsaved", LongPath.GetFileName(originalFilePath));
        }

        /// <summary>
        /// C:\src\main.c maps to &lt;build dir&gt;\main.obj.
        /// </summary>
        internal string GetObjectFilePath(string sourceFilePath)
        {
            return LongPath.Combine(_buildDirectory, LongPath.GetFileNameWithoutExtension(sourceFilePath) + ".obj");
        }

        /// <summary>
        /// Writes two Jam files: the main Jamfile with include directories, file locations and
        /// per-object rules, then the libraries file with the output's dependencies.
        /// </summary>
        private void WriteJamfile()
        {
            // Main build file
            var jamfilePath = LongPath.Combine(_buildDirectory, JamfileName);
            using (var jamfile = new StringWriter(CultureInfo.InvariantCulture))
            {
                jamfile.WriteLine("CCFLAGS = ;");
                jamfile.Write("HDRS = ");
                // HDRS lists the configured include directories first, then the user's, each
                // quoted and escaped on its own line.
                foreach (var includeDir in _buildOptions.IncludeDirectories)
                {
                    jamfile.WriteLine("\t\"{0}\"", EscapePath(includeDir));
                }
                foreach (var includeDir in _buildOptions.UsersIncludeDirectories)
                {
                    jamfile.WriteLine("\t\"{0}\"", EscapePath(includeDir));
                }
                jamfile.WriteLine("\t;");
                jamfile.WriteLine("include {0} ;", JamfileLibrariesName);

                // Files flagged as unsaved get their timestamp from the copy under Unsaved.
                foreach (var file in _filePaths.Where(f => f.Item2))
                {
                    jamfile.WriteLine("TIMESTAMPFILE on \"{0}\" = \"{1}\" ;", EscapePath(file.Item1), EscapePath(GetUnsavedFilePath(file.Item1)));
                }

                // LOCATE ties each bare file name to the directory that holds it.
                foreach (var file in _filePaths)
                {
                    jamfile.WriteLine("LOCATE on \"{0}\" = \"{1}\" ;", LongPath.GetFileName(file.Item1), EscapePath(LongPath.GetDirectoryName(file.Item1)));
                }

                // Cleared so that repeated builds do not keep entries for removed files. File
                // numbers count from 1 in the order the .c files appear.
                _fileInfos.Clear();
                foreach (var file in _filePaths.Where(f => LongPath.GetExtension(f.Item1).Equals(".c", StringComparison.OrdinalIgnoreCase)))
                {
                    // The lambda stores the recorded paths under the original source path.
                    WriteJamfileFileEntry(jamfile, file.Item1, _buildOptions, _fileInfos.Count + 1, info => _fileInfos[file.Item1] = info);
                }

                var escapedLibraryPath = EscapePath(_libraryPath);
                // PrjObjects has gathered every object path from the per-file entries above.
                jamfile.WriteLine("MainFromObjects \"{0}\" : $(PrjObjects) ;", escapedLibraryPath);

                string exportsFilePath = LongPath.Combine(_buildDirectory, LongPath.GetFileNameWithoutExtension(_libraryPath) + ".def");
                // Making the library depend on the .def and link option files means a change to
                // either one triggers a relink.
                jamfile.WriteLine("Depends \"{0}\" : \"{1}\" ;", escapedLibraryPath, EscapePath(exportsFilePath));
                string linkOptionsFile = LongPath.Combine(_buildDirectory, LinkOptionsName);
                jamfile.WriteLine("Depends \"{0}\" : \"{1}\" ;", escapedLibraryPath, EscapePath(linkOptionsFile));
                jamfile.WriteLine("Depends all : \"{0}\" ;", escapedLibraryPath);
            
                WriteIfDifferent(jamfile.ToString(), jamfilePath);
            }
            var jamfileLibrariesPath = LongPath.Combine(_buildDirectory, JamfileLibrariesName);
            using (var libraries = new StringWriter(CultureInfo.InvariantCulture))
            {
                var escapedLibraryPath = EscapePath(_libraryPath);
                foreach (var pair in _fileInfos)
                {
                    // JammedPath is already escaped, so it is written as is.
                    libraries.WriteLine("Depends \"{0}\" : \"{1}\" ;", escapedLibraryPath, pair.Value.JammedPath);
                }
                foreach (var path in _buildOptions.PlatformSpecificOptions.LibraryPaths)
                {
                    WriteLibraryPathEntry(libraries, path, escapedLibraryPath);
                }
                // An empty helper library path is skipped inside WriteLibraryPathEntry.
                WriteLibraryPathEntry(libraries, _buildOptions.HelperLibraryPath, escapedLibraryPath);
                foreach (var path in _buildOptions.UsersLibraryFiles)
                {
                    WriteLibraryPathEntry(libraries, path, escapedLibraryPath);
                }
                WriteIfDifferent(libraries.ToString(), jamfileLibrariesPath);
            }
        }

        /// <summary>
        /// A null or empty path writes nothing. Otherwise it adds a dependency and marks the file
        /// NoCare, so Jam does not require it to exist.
        /// </summary>
        private void WriteLibraryPathEntry(TextWriter libraries, string path, string escapedLibraryPath)
        {
            if (String.IsNullOrEmpty(path))
            {
                return;
            }
            var escapedLibraryPathOfFile = EscapePath(path);
            libraries.WriteLine("Depends \"{0}\" : \"{1}\" ;", escapedLibraryPath, escapedLibraryPathOfFile);
            libraries.WriteLine("NoCare \"{0}\" ;", escapedLibraryPathOfFile);
        }

        /// <summary>
        /// Writes the Jam rules for one .c file, then passes its recorded paths to the action.
        /// fileNum is the file's 1-based position among the .c files.
        /// </summary>
        private void WriteJamfileFileEntry(StringWriter jamfile, string file, IBuildOptions buildOptions, int fileNum, Action<SourceFileInfo> action)
        {
            var objectPath = GetObjectFilePath(file);
            var escapedObjectPath = EscapePath(objectPath);
            var outputPath = objectPath + ".out";
            // ChangeExtension replaces ".out", so main.obj.out becomes main.obj.binout.
            var binaryOutputPath = LongPath.ChangeExtension(outputPath, DiagnosticsOutputFileExtension);
            jamfile.WriteLine("Object \"{0}\" : \"{1}\" ;", escapedObjectPath, EscapePath(file));
            jamfile.WriteLine("FILENUM on \"{0}\" = {1} ;", escapedObjectPath, fileNum);
            
            if (buildOptions.UseBinaryDiagnosticsOutput)
            {
                var escapedDiagnosticsPath = EscapePath(binaryOutputPath);
                // Sets per-object compiler flags that send serialized diagnostics to the .binout
                // file.
                jamfile.WriteLine("CCFLAGS on \"{0}\" = \"{1} \\\"{2}\\\"\" ;", escapedObjectPath, "-serialize-diagnostic-file", escapedDiagnosticsPath);
            }
            // defprot file needs to be in the same directory as the obj
            jamfile.WriteLine("DEFPROTS on \"{0}\" = \"{1}\" ;", escapedObjectPath, escapedObjectPath + ".cvidefprots");

            // tell the build tool to output errors to a separate file.
            jamfile.WriteLine("OUTFILE on \"{0}\" = \"{1}\" ;", escapedObjectPath, escapedObjectPath + ".out");
            // Collects this object for the MainFromObjects rule.
            jamfile.WriteLine("PrjObjects += \"{0}\" ;", escapedObjectPath);

            action(new SourceFileInfo { JammedPath = escapedObjectPath, ObjectPath = objectPath, ResultPath = outputPath, BinaryResultPath = buildOptions.UseBinaryDiagnosticsOutput ? binaryOutputPath : null });
        }

        /// <summary>
        /// Writes the module definition file, which names the library and lists every export on its
        /// own line.
        /// </summary>
        private void WriteExports()
        {
            var libraryName = LongPath.GetFileNameWithoutExtension(_libraryPath);
            string exportsPath = LongPath.Combine(_buildDirectory, libraryName + ".def");
            using (var exports = new StringWriter(CultureInfo.InvariantCulture))
            {
                // Need to have no spaces in library name, otherwise linker fails.
                exports.WriteLine("LIBRARY \"{0}\"", StringUtilities.RemoveAllWhiteSpace(libraryName));
                exports.WriteLine();
                exports.WriteLine("EXPORTS");
                foreach (var export in _exports)
                {
                    exports.WriteLine(export);
                }
                WriteIfDifferent(exports.ToString(), exportsPath);
            }
        }

        /// <summary>
        /// "NAME=VALUE" is written as -DNAME="VALUE", and a bare "NAME" as -DNAME. Text with two
        /// equals signs, such as "A=B=C", splits into three parts and is written unchanged as
        /// -DA=B=C.
        /// </summary>
        private void WriteCompilerDefinitions(StringWriter callCc, IEnumerable<string> defines)
        {
            foreach (var define in defines)
            {
                var definition = define.Split(new [] { '=' });
                if (definition.Length == 2)
                {
                    callCc.Write("-D{0}=\"{1}\" ", definition[0], definition[1]);
                }
                else
                {
                    callCc.Write("-D{0} ", define);
                }
            }
        }

        /// <summary>
        /// Writes CallCC.bat, the compile options file and the file of options that do not depend
        /// on configuration.
        /// </summary>
        private void WriteCallCc()
        {
            const string callCcName = "CallCC.bat";
            string fileName = LongPath.Combine(_buildDirectory, callCcName);
            using (var callCc = new StringWriter(CultureInfo.InvariantCulture))
            {
                // INCLUDE and LIB are cleared so environment settings do not reach the compiler.
                // The script reads five positional arguments, shifting after each, and forwards up
                // to nine more.
                callCc.WriteLine(
@"@echo off
set INCLUDE=
set LIB=
set FileNum=%1
shift
set SrcFileName=%1
shift
set ObjFileName=%1
shift
set DefProts=%1
shift
set OutFileName=%1
shift
set REST=%1 %2 %3 %4 %5 %6 %7 %8 %9");
                // The format indices are swapped on purpose: the option file without dependencies
                // ({2}) comes before CC_options.txt ({1}).
                callCc.Write("\"{0}\" -cc1 %REST% @\"{2}\" @\"{1}\" ", _buildOptions.PlatformSpecificOptions.CompilerPath, CompileOptionsName, NonConfigurableCompileOptionsName);
                WriteCompilerDefinitions(callCc, _buildOptions.CompilerDefines);
                WriteCompilerDefinitions(callCc, _buildOptions.UsersCompilerDefinitions);
                // Both stdout and stderr go to the per-object .out file that CollectResult later
                // reads.
                callCc.WriteLine("-o %ObjFileName% %SrcFileName% > %OutFileName% 2>&1");
                WriteIfDifferent(callCc.ToString(), fileName);
            }

            var optionsFileName = LongPath.Combine(_buildDirectory, CompileOptionsName);
            using (var options = new StringWriter(CultureInfo.InvariantCulture))
            {
                // Each configured option goes on its own line; the include directories follow as
                // -I entries on one line.
                foreach (var option in _buildOptions.CompilerOptions)
                {
                    options.WriteLine("{0}", option);
                }
                foreach (var include in _buildOptions.IncludeDirectories)
                {
                    options.Write("-I \"{0}\" ", include);
                }
                foreach (var include in _buildOptions.UsersIncludeDirectories)
                {
                    options.Write("-I \"{0}\" ", include);
                }
                WriteIfDifferent(options.ToString(), optionsFileName);
            }
            // create an options file with the options not needing to be fixed in the project structure
            var noDepOptionsFile = LongPath.Combine(_buildDirectory, NonConfigurableCompileOptionsName);
            using (var options = new StringWriter(CultureInfo.InvariantCulture))
            {
                foreach (var file in _filePaths)
                {
                    // Every source file, .c or not, gets a force-include entry pairing its file
                    // name with its full path.
                    options.Write("-force-include-file \"{0}\";\"{1}\" ", LongPath.GetFileName(file.Item1), file.Item1);
                }

                foreach (var file in _filePaths.Where(f => f.Item2))
                {
                    // Unsaved files are remapped from their original path to the copy under
                    // Unsaved.
                    options.Write("-remap-file \"{0}\";\"{1}\" ", file.Item1, GetUnsavedFilePath(file.Item1));
                }
                
                WriteIfDifferent(options.ToString(), noDepOptionsFile);
            }
        }

        /// <summary>
        /// Writes only when the file is missing or its content differs, so unchanged files keep
        /// their timestamps.
        /// </summary>
        private void WriteIfDifferent(string text, string path)
        {
            if (!LongPathFile.Exists(path) || (text != LongPathFile.ReadAllText(path)))
            {
                LongPathFile.WriteAllText(path, text, Encoding.Default);
            }
        }

        /// <summary>
        /// Writes the linker option file from the platform, exports, objects and libraries, then a
        /// CallLink.bat that runs the linker with it and sends all output to link_step.out.
        /// </summary>
        private void WriteCallLink(
            )
        {
            string libraryName = LongPath.GetFileNameWithoutExtension(_libraryPath);
            string exportsPath = LongPath.Combine(_buildDirectory, libraryName + ".def");
            string importLibraryPath = LongPath.Combine(_buildDirectory, libraryName + ".lib");
            var linkOptionsPath = LongPath.Combine(_buildDirectory, LinkOptionsName);
            using (var linkOptions = new StringWriter(CultureInfo.InvariantCulture))
            {
                linkOptions.WriteLine(
                    "-nologo\r\n-arch:{0}\r\n-def:{1}\r\n-implib:{2}\r\n-out:{3}\r\n-stackreserve:1048576\r\n-stackcommit:4096\r\n-flags:0\r\n-expiry:2147483647\r\n-entry:{4}",
                    /*0*/ _architectures[_buildOptions.PlatformSpecificOptions.PlatformTarget],
                    /*1*/ exportsPath,
                    /*2*/ importLibraryPath,
                    /*3*/ _libraryPath,
                    /*4*/ _buildOptions.LowLevelEntryPointFunctionName);

                foreach (var option in _buildOptions.LinkerOptions)
                {
                    linkOptions.WriteLine(option);
                }
                // Relies on _fileInfos having been filled by WriteJamfile earlier in the same
                // build.
                foreach (var pair in _fileInfos)
                {
                    linkOptions.WriteLine("-in:{0}", pair.Value.ObjectPath);
                }
                foreach (var lib in _buildOptions.PlatformSpecificOptions.LibraryPaths)
                {
                    linkOptions.WriteLine("-more:{0}", lib);
                }
                if (!String.IsNullOrEmpty(_buildOptions.HelperLibraryPath))
                {
                    linkOptions.WriteLine("-more:{0}", _buildOptions.HelperLibraryPath);
                }
                // Empty entries among the user library files are skipped.
                foreach (var lib in _buildOptions.UsersLibraryFiles)
                {
                    if (!String.IsNullOrEmpty(lib))
                    {
                        linkOptions.WriteLine("-more:{0}", lib);
                    }
                }
                WriteIfDifferent(linkOptions.ToString(), linkOptionsPath);
            }

            _linkerResultPath = LongPath.Combine(_buildDirectory, "link_step.out");
            var callLinkPath = LongPath.Combine(_buildDirectory, "CallLink.bat");
            WriteIfDifferent(
                    String.Format(CultureInfo.InvariantCulture,
                    "@\"{0}\" -cmd:\"{1}\" > \"{2}\" 2>&1",
                    _buildOptions.PlatformSpecificOptions.LinkerPath,
                    linkOptionsPath,
                    _linkerResultPath),
                    callLinkPath);
        }

        /// <summary>
        /// Reads a result file line by line and passes one decoded error per line to the action. A
        /// missing file yields no errors.
        /// </summary>
        private void CollectResult(string resultPath, IBuildOptions buildOptions, Action<CCodeParserError> action)
        {
            if (!LongPathFile.Exists(resultPath))
            {
                return;
            }

            var lines = LongPathFile.ReadLines(resultPath);
            foreach (var line in lines)
            {
                foreach (var format in _errorMessageFormats)
                {
                    var match = format.Match(line);
                    if (match.Success)
                    {
                        action(DecodeErrorMessage(match, buildOptions));

                        // If a match is found, break to next line.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Converts one matched output line into an error. "error" and "warning" map to their
        /// levels, and anything else becomes Message. A missing line number becomes 0; a missing
        /// column becomes 1 when the line is known and 0 when it is not.
        /// </summary>
        private CCodeParserError DecodeErrorMessage(Match message, IBuildOptions buildOptions)
        {
            // "note", and lines with no type group, become Message.
            var type = ErrorLevel.Message;
            switch (message.Groups["type"].Value)
            {
                case "error":
                    type = ErrorLevel.Error;
                    break;
                case "warning":
                    type = ErrorLevel.Warning;
                    break;
            }
            var prettyErrorMessage = CCodeParserError.StandardizeErrorMessageFormatting(message.Groups["message"].Value);
            // If you're missing the SDKs, the include path might be incompletely configured, resulting in a couple of hundred errors.
            // Thus, if we detect this, just return one error with expanded text.
            if (type == ErrorLevel.Error && IsSdkNotFoundError(buildOptions, prettyErrorMessage))
            {
                prettyErrorMessage = prettyErrorMessage + "\n" + CNodeStrings.SdkNotFound;
            }

            var lineGroup = message.Groups["line"];
            // For "a.c:7: error: x", line is 7 and, with no column group, column is 1.
            var line = lineGroup.Success ? Convert.ToInt32(lineGroup.Value, CultureInfo.InvariantCulture) : 0;
            var columnGroup = message.Groups["column"];
            var column = columnGroup.Success ? Convert.ToInt32(columnGroup.Value, CultureInfo.InvariantCulture) : line > 0 ? 1 : 0;
            var file = message.Groups["file"].Value;
            // check if file path is invalid on current file system (e.g., linux filesystem)
            if (String.IsNullOrEmpty(file) || file.IndexOfAny(LongPath.GetInvalidPathChars()) > -1)
            {
                return new CCodeParserError(type, prettyErrorMessage, PositionRange.Invalid);
            }
            // A zero-width range at the reported line and column.
            var position = new PositionRange(line, column, line, column);
            return new CCodeParserError(type, prettyErrorMessage, position, file);
        }

        /// <summary>
        /// Depth-first: subdirectories first, then files, then the directory itself. A missing
        /// directory does nothing.
        /// </summary>
        internal static void DeleteDirectory(string directory)
        {
            if (LongPathDirectory.Exists(directory))
            {
                foreach (var subdir in LongPathDirectory.EnumerateDirectories(directory))
                {
                    DeleteDirectory(LongPath.Combine(directory, subdir));
                }
                foreach (var file in LongPathDirectory.EnumerateFiles(directory))
                {
                    LongPathFile.Delete(LongPath.Combine(directory, file));
                }
                LongPathDirectory.Delete(directory);
            }
        }

        /// <summary>
        /// Doubles each directory separator for Jam string literals, turning C:\a\b into C:\\a\\b.
        /// </summary>
        private static string EscapePath(string path)
        {
            var separatorString = LongPath.DirectorySeparatorChar.ToString(CultureInfo.InvariantCulture);
            return path.Replace(separatorString, separatorString + separatorString);
        }

        /// <summary>
        /// Appends the error to the list for filePath, creating the list on first use.
        /// </summary>
        private void AddBuildError(string filePath, CCodeParserError error)
        {
            List<CCodeParserError> errors;
            if (!_buildErrors.TryGetValue(filePath, out errors))
            {
                errors = new List<CCodeParserError>();
                _buildErrors.Add(filePath, errors);
            }
            errors.Add(error);
        }

        /// <summary>
        /// True when the path starts with two backslashes.
        /// </summary>
        private static bool IsPathUNC(string path)
        {
            return path.StartsWith(@"\\", StringComparison.OrdinalIgnoreCase);
        }

        private static string Quote(string input)
        {
            return "\"" + input + "\"";
        }

        /// <summary>
        /// Runs the build tool in the build directory. For a UNC path, it runs through a temporary
        /// batch script that pushd's into the directory passed as its first argument.
        /// </summary>
        private void RunBuildTool()
        {
            if (IsPathUNC(_buildDirectory))
            {
                // Jam cannot run on UNC paths, so create a temporary directory and a script file that changes directories and runs jam.
                var scriptName = "CCodeJam_" + Guid.NewGuid().ToString() + ".bat";
                var tempRunner = LongPath.Combine(LongPath.GetTempPath(), scriptName);
                var scriptCreated = false;
                FileStream stream = null;
                try
                {
                    // scriptCreated is set as soon as the file is opened, so the finally block
                    // deletes it even if writing fails.
                    stream = LongPathFile.Open(tempRunner, FileMode.Create);
                    scriptCreated = true;
                    using (var writer = new StreamWriter(stream))
                    {
                        // The StreamWriter now owns the stream, so the finally block disposes it
                        // only if creating the writer failed.
                        stream = null;
                        writer.WriteLine("@set JamfileDir=%1");
                        writer.WriteLine("@pushd %JamfileDir%");
                        // -j8 lets the build tool run up to eight jobs at once.
                        writer.WriteLine("{0} -j8", Quote(_buildOptions.PlatformSpecificOptions.BuildToolPath));
                    }
                    // The quoted build directory becomes the script's %1, and the script runs from
                    // the temp directory.
                    RunBuildTool(tempRunner, Quote(_buildDirectory), LongPath.GetDirectoryName(tempRunner));
                }
                finally
                {
                    if (scriptCreated)
                    {
                        LongPathFile.Delete(tempRunner);
                    }
                    stream?.Dispose();
                }
            }
            else
            {
                RunBuildTool(_buildOptions.PlatformSpecificOptions.BuildToolPath, "", _buildDirectory);
            }
        }

        /// <summary>
        /// Runs the tool and captures its output. stderr lines go both to their own buffer and into
        /// the combined output. An error is added only when the exit code is nonzero and stderr was
        /// not empty, and it carries the combined output.
        /// </summary>
        private void RunBuildTool(string buildToolPath, string buildToolArguments, string workingDirectory)
        {
            using (var process = new Process())
            {
                process.StartInfo.FileName = buildToolPath;
                process.StartInfo.Arguments = buildToolArguments;
                process.StartInfo.WorkingDirectory = workingDirectory;
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.CreateNoWindow = true;
                var output = new StringBuilder();
                process.StartInfo.RedirectStandardOutput = true;
                process.OutputDataReceived += (sender, arguments) =>
                    {
                        if (!String.IsNullOrEmpty(arguments.Data))
                        {
                            output.AppendLine(arguments.Data);
                        }
                    };

                var errors = new StringBuilder();
                process.StartInfo.RedirectStandardError = true;
                process.ErrorDataReceived += (sender, arguments) =>
                    {
                        if (!String.IsNullOrEmpty(arguments.Data))
                        {
                            errors.AppendLine(arguments.Data);
                            output.AppendLine(arguments.Data);
                        }
                    };

                process.Start();

                // Asynchronous reading starts before WaitForExit, so a full output pipe cannot
                // block the child process.
                process.BeginErrorReadLine();
                process.BeginOutputReadLine();
                process.WaitForExit();
                if ((process.ExitCode != 0) && (errors.Length != 0))
                {
                    var error = String.Format(CultureInfo.InvariantCulture,
                                            "{0} {1}.{2}{3}",
                                            CNodeStrings.BuildToolFailed,
                                            LongPath.GetFileNameWithoutExtension(_libraryPath), Environment.NewLine, output);
                    AddBuildError(String.Empty,
                                    new CCodeParserError(ErrorLevel.Error,
                                                        error,
                                                        new PositionRange(1, 1, 1, 1)));
                }
            }
        }

        /// <summary>
        /// A missing-header error counts as an SDK error only when no SDK headers location is set
        /// and the header belongs to the SDK. An undefined-symbol error counts only when no SDK
        /// libs location is set and the symbol belongs to the SDK.
        /// </summary>
        private bool IsSdkNotFoundError(IBuildOptions buildOptions, string errorText)
        {
            if (String.IsNullOrEmpty(buildOptions.SdkHeadersLocation))
            {
                var includeMatch = _missingIncludeErrorMessageFormat.Match(errorText);
                if (includeMatch.Success && buildOptions.HeaderIsInSdk(includeMatch.Groups["file"].Value))
                {
                    return true;
                }
            }
            if (String.IsNullOrEmpty(buildOptions.SdkLibsLocation))
            {
                var linkerMatch = _linkerErrorMessageFormat.Match(errorText);
                if (linkerMatch.Success && buildOptions.FunctionIsInSdk(linkerMatch.Groups["symbol"].Value))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
