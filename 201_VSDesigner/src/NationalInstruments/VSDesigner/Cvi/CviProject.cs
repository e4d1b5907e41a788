/*
 * Parses an INI-like project file into an in-memory table of sections and keys, then derives
 * project settings from it: version, target type, project files, image base, compiler defines,
 * include paths and run-time support. Load resets all state and tokenizes the file into m_sections
 * with ParseProjectFile. It then runs a fixed series of Parse methods that read that table through
 * the Get...Value helpers and fill the private fields. File sections become CviProjectFile entries
 * in a CviProjectFileList, and function panel files are expanded through FunctionPanel into the
 * files they refer to. Include directories from file entries and from numbered settings keys share
 * one list, and each candidate is checked against it before being added.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Text.RegularExpressions;

using NationalInstruments.VSDesigner.ErrorHandling;
using NationalInstruments.VSDesigner.Utilities;

namespace NationalInstruments.VSDesigner.Cvi
{
    /// <summary>
    /// Holds the parsed state of one project file. One instance can be loaded again, because Load
    /// clears everything before parsing. The values are meaningful only after Load returns without
    /// throwing.
    /// </summary>
    public class CviProject
    {
        // -------------
        // Contructors
        // -------------
        #region Constructors
        public CviProject()
        {
            // The collections are created once here and reused across loads. ResetState clears
            // them rather than replacing them, so objects handed out by ProjectFiles,
            // CompilerDefines, IncludePaths and FunctionPanelErrors stay the same, but their
            // contents change on reload.
            m_sections = new SortedList();

            m_projectFiles = new CviProjectFileList();

            m_cCompilerDefines = new StringCollection();
            m_includePaths = new StringCollection();

            m_fpErrors = new StringCollection();

            // ResetState calls Clear on the collections above, so it must run after they are
            // created. It also sets the scalar defaults, such as ImageBaseAddress = -1.
            ResetState();
        }
        #endregion Constructors

        // -----------------
        // Enumerated Types
        // -----------------
        #region Enumerated Types
        public enum RuntimeSupport
        {
            /// <summary>
            /// Chosen by ParseRuntime from a string setting. Full is also the fallback when the
            /// setting is missing or not recognized.
            /// </summary>
            Full = 0,
            AlrirenOnly = 1,
            LvRealTime = 2
        };

        /// <summary>
        /// Chosen by ParseGeneralSettings. Exe is the value before Load and also the fallback for
        /// unrecognized target text.
        /// </summary>
        public enum TargetType
        {
            Exe = 0,
            Dll = 1,
            Lib = 2,
            Console = 3, // Win32 Console Application
        };
        #endregion Enumerated Types


        // ------------
        // Properties
        // ------------
        #region Properties
        public string PrjFile
        {
            // Path passed to Load. It is empty before any load and after ParseProjectFile fails,
            // because its catch calls ResetState.
            get
            {
                return (m_prjFile);
            }
        }

        /// <summary>
        /// Directory of the project file, passed through StringUtil.EnsureTrailingBackslash.
        /// GetFileTypePath and MuiiPathNameToPath use it as a base, and GetFileTypePath appends a
        /// postfix by plain string concatenation.
        /// </summary>
        public string PrjDir
        {
            get
            {
                return (m_prjDir);
            }
        }

        public int Version
        {
            get
            {
                // Format version read by ParseGeneralSettings. It is 0 until a load gets past the
                // version checks, and any load that passes them leaves a value of at least 600.
                return (m_version);
            }
        }

        public TargetType Target
        {
            get
            {
                return (m_target);
            }
        }

        public CviProjectFileList ProjectFiles
        {
            get
            {
                // Returns the live list, not a copy. Changes made by callers alter the project's
                // own entries, which HasProjectFile also scans.
                return (m_projectFiles);
            }
        }

        // Return -1 if not specified
        public int ImageBaseAddress
        {
            get
            {
                return (m_imageBaseAddress);
            }
        }

        public StringCollection CompilerDefines
        {
            get
            {
                return (m_cCompilerDefines);
            }
        }

        public StringCollection IncludePaths
        {
            get
            {
                return (m_includePaths);
            }
        }

        public RuntimeSupport Runtime
        {
            get
            {
                return (m_runtimeSupport);
            }
        }

        /// <summary>
        /// Linear scan that stops at the first Uir entry. An empty file list gives false.
        /// </summary>
        public bool HasUirFiles
        {
            get
            {
                bool foundUirFiles = false;

                foreach (CviProjectFile projFile in m_projectFiles)
                {
                    if (projFile.FileType == CviProjectFile.ProjectFileType.Uir)
                    {
                        foundUirFiles = true;
                        break;
                    }
                }

                return (foundUirFiles);
            }
        }

        /// <summary>
        /// Holds the paths of function panels for which FunctionPanel.GetFunctionPanelFiles
        /// returned false. Loading continues past these panels, so callers must read this list to
        /// learn that a panel resolved only partly.
        /// </summary>
        public StringCollection FunctionPanelErrors
        {
            get
            {
                return (m_fpErrors);
            }
        }
        #endregion Properties


        // ---------
        // Methods
        // ---------
        #region Methods
        public static StringCollection GetDefaultIncludePaths()
        {
            // First add the CVI include dir
            StringCollection includePaths = new StringCollection();
            // The configured include directory is added first, so a returned collection always has
            // at least one entry, ahead of any tools subdirectory.
            includePaths.Add(Config.CVI.IncludePath);

            // Then add all of the tools directories that are in
            // the tools lib directory
            try
            {
                string toolsLibDir = Config.CVI.ToolsLibPath;
                // Each immediate subdirectory of the tools library directory becomes one include
                // path; the call is not recursive.
                string[] libraryDirs = Directory.GetDirectories(toolsLibDir);

                foreach (string dirPath in libraryDirs)
                {
                    includePaths.Add(StringUtil.EnsureTrailingBackslash(dirPath));
                }
            }
            catch (MStudioException)
            {
                // Do not care if this fails
            }

            // If an MStudioException is thrown inside the try block, the paths collected before it
            // are still returned. Other exception types propagate to the caller.
            return (includePaths);
        }

        /// <summary>
        /// Validates the path, clears state and runs the parse steps in a fixed order. The order
        /// matters: every Parse step reads m_sections, which ParseProjectFile fills, and
        /// GetFileTypePath uses m_prjDir set there. ParseFiles adds directories of Include and Uir
        /// files to m_includePaths before ParseIncludePaths appends the configured ones, so those
        /// directories come first in the list.
        /// </summary>
        public void Load(string projectFile)
        {
            if (projectFile == null ||
                projectFile == String.Empty ||
                !( File.Exists(projectFile) ))
            {
                // Null, empty or nonexistent paths are rejected before ResetState runs, so a
                // previously loaded project stays intact in that case.
                throw new MStudioException(Resources2.RootKeys.NinthGroupKeys.Text01, projectFile);
            }

            ResetState();

            ParseProjectFile(projectFile);

            ParseGeneralSettings();

            ParseFiles();
            ParseImageBase();
            ParseCompilerDefines();
            ParseIncludePaths();
            ParseRuntime();
        }

        public bool HasSection(string sectionName)
        {
            // Exact key lookup in m_sections. A header whose name trims to empty is never stored,
            // so it can never be found here.
            return (m_sections.ContainsKey(sectionName));
        }

        // Parses a section looking for a boolean value.
        // Returns false if parsing the value failed.
        public bool GetBoolValue(string sectionName, string sectionKey, out bool sectionValue)
        {
            // Accepts exactly two literal values, compared with ordinal string equality. Any other
            // text, including different casing or an empty value, returns false with sectionValue
            // false, the same as a missing key.
            bool foundValue = false;
            sectionValue = false;

            string sectionValueStr;

            if (GetSectionValue(sectionName, sectionKey, out sectionValueStr))
            {
                if (sectionValueStr == StringDecoder.Decode("\u000E(/?"))
                {
                    sectionValue = true;
                    foundValue = true;
                }
                else if (sectionValueStr == StringDecoder.Decode("\u001C;6)?"))
                {
                    sectionValue = false;
                    foundValue = true;
                }
            }

            return (foundValue);
        }

        // Parses a section looking for a text value. (literally returns the string)
        // Returns false if the key is not found.
        public bool GetStringValue(string sectionName, string sectionKey, out string sectionValue)
        {
            // Unlike the other getters, this never rejects a key that is present: an empty stored
            // value is returned with true.
            bool foundValue = false;
            sectionValue = String.Empty;

            string stringValue;

            if (GetSectionValue(sectionName, sectionKey, out stringValue))
            {
                sectionValue = stringValue;
                foundValue = true;
            }

            return (foundValue);
        }

        // Parses a section looking for a file path value.
        // Returns false if parsing the value failed, or the
        // value evaluates to be string.empty.
        public bool GetPathValue(string sectionName, string sectionKey, out string pathValue)
        {
            // The stored text must match m_absPathRegex inside ConvertPathToFullPath. A value that
            // exists but does not match gives false and an empty path, just like a missing key.
            bool foundValue = false;
            pathValue = String.Empty;

            string stringValue = String.Empty;

            if (GetStringValue(sectionName, sectionKey, out stringValue))
            {
                if (!ConvertPathToFullPath(stringValue, out pathValue))
                {
                    pathValue = String.Empty;
                }
                else
                {
                    foundValue = true;
                }
            }

            return (foundValue);
        }

        // Parses a section looking for an int value.
        public bool GetIntValue(string sectionName, string sectionKey, out int sectionValue)
        {
            // Uses Int32.Parse with default styles, and every failure is swallowed and returns
            // false with sectionValue 0. This covers non-numeric text, an empty value, overflow
            // such as 2147483648, and hexadecimal text like 0x10, since only decimal digits with
            // an optional sign are accepted.
            bool foundValue = false;
            sectionValue = 0;

            string sectionValueStr;

            if (GetSectionValue(sectionName, sectionKey, out sectionValueStr))
            {
                try
                {
                    sectionValue = Int32.Parse(sectionValueStr);
                    foundValue = true;
                }
                catch (Exception)
                {
                    // Do Nothing
                }
            }

            return (foundValue);
        }
        #endregion Methods

        // ------------------
        // Private Members
        // ------------------
        #region Private Members
        // Methods
        //------------------------------------------------------------------------
        // This is the main parsing routine for the CVI project file.
        // The file is an INI-like file that has sections containing
        // key/value sets. A key can have multiple lines of data
        // (full key value is just appended.)
        //
        // Common flow is to find if a section exists. Try to get the data for
        // one or more of the expected keys. And then depending on if required
        // or not, throw an error if any of those keys could not be found. Often
        // there is a default that can be used instead of an error being thrown.
        //------------------------------------------------------------------------
        private void ParseProjectFile(string s)
        {
            // Existence is checked again here. On failure nothing has been recorded yet, so
            // m_prjFile and m_prjDir keep their previous values.
            if (!File.Exists(s))
            {
                throw new MStudioException(Resources2.RootKeys.NinthGroupKeys.Text01, s);
            }

            m_prjFile = s;
            // m_prjDir is later used as a base directory by GetFileTypePath and
            // MuiiPathNameToPath.
            m_prjDir = StringUtil.EnsureTrailingBackslash(Path.GetDirectoryName(s));

            try
            {
                using (StreamReader sr = new StreamReader(s))
                {
                    string line = null;
                    string currentSection = null;

                    while ((line = sr.ReadLine()) != null)
                    {
                        // Lines are trimmed first, so indentation and trailing spaces never reach
                        // the regexes, and blank lines are skipped.
                        line = line.Trim();

                        if (line == String.Empty)
                        {
                            continue;
                        }

                        // Check and see if this is a match to the section regex
                        Match sectionMatch = m_sectionRegex.Match(line);

                        // Section headers are tested before key lines, so a line matching both
                        // patterns is taken as a header.
                        if (sectionMatch.Success)
                        {
                            string newSection =
                                sectionMatch.Groups[StringDecoder.Decode("\t?9.354")].Value.Trim();

                            // A header that trims to empty is skipped without changing
                            // currentSection, so the keys that follow stay in the previous
                            // section.
                            if (newSection == String.Empty)
                            {
                                continue;
                            }

                            currentSection = newSection;

                            // A repeated header reuses the existing key table, so the keys from
                            // both occurrences merge into one section.
                            if (!HasSection(currentSection))
                            {
                                m_sections.Add(currentSection, new SortedList());
                            }

                            continue;
                        }

                        // Check and see if this is a match to the section data regex
                        Match sectionDataMatch = m_sectionDataRegex.Match(line);

                        // Key lines seen before any header (currentSection still null) are
                        // dropped, as are lines that match neither pattern.
                        if (sectionDataMatch.Success && currentSection != null)
                        {
                            GroupCollection groups = sectionDataMatch.Groups;
                            string key = groups[StringDecoder.Decode("\u0011?#")].Value.Trim();

                            if (key == String.Empty)
                            {
                                continue;
                            }

                            string sectionValue = groups[StringDecoder.Decode("\u000C;6/?")].Value.Trim();
                            string separator = groups[StringDecoder.Decode("\u001634?")].Value.Trim();

                            // If there is no separator, the key is added as a new key.
                            // If there is a separator, the data is appended to the
                            // key's existing value.
                            if (separator == String.Empty)
                            {
                                // Without a separator, SortedList.Add throws ArgumentException if
                                // the key already exists in this section. The outer catch turns
                                // that into an MStudioException after ResetState, so the whole
                                // load fails.
                                SortedList currentKeys = (SortedList)m_sections[currentSection];

                                currentKeys.Add(key, sectionValue);
                            }
                            else
                            {
                                SortedList currentKeys = (SortedList)m_sections[currentSection];

                                // With a separator, the first line creates the key and later lines
                                // are appended with no delimiter: values "a" then "b" give "ab".
                                // The value was trimmed, so spaces at the edges of each line are
                                // lost.
                                if (!currentKeys.ContainsKey(key))
                                {
                                    currentKeys.Add(key, sectionValue);
                                }
                                else
                                {
                                    currentKeys[key] = (string)currentKeys[key] + sectionValue;
                                }
                            }
                        }
                    }

                    sr.Close();
                }
            }
            catch (Exception e)
            {
                // Any exception while reading or tokenizing, including the duplicate-key case
                // above, clears all partly filled state, m_prjFile and m_prjDir included. It then
                // throws an MStudioException given the path and the caught exception.
                ResetState();
                throw new MStudioException(Resources2.RootKeys.NinthGroupKeys.Text03, s, e);
            }
        }

        // The general settings section is always mandatory as it defines
        // general properties about the project
        private void ParseGeneralSettings()
        {
            // Figure out what versions of projects are allowed to be
            // loaded by Measurement Studio
            if (!GetIntValue(StringDecoder.Decode("\n(50?9.z\u0012?;>?("), StringDecoder.Decode("\u000C?()354"), out m_version))
            {
                // The version key is mandatory: a missing or non-integer value aborts the load
                // with a message formatted from the project path and the section name.
                throw new MStudioException(Resources2.RootKeys.NinthGroupKeys.Text04,
                    String.Format(MagicString.STR22, m_prjFile, StringDecoder.Decode("\n(50?9.z\u0012?;>?(")));
            }

            // Versions below 600 are refused; for example, 550 throws, while 600 or higher
            // continues.
            if (m_version < 600)
            {
                throw new MStudioException(Resources2.RootKeys.NinthGroupKeys.Text05,
                    String.Format(MagicString.STR22, m_prjFile, StringDecoder.Decode("\n(50?9.z\u0012?;>?(")));
            }

            string targetType;

            // The target key is also mandatory; its text selects m_target below.
            if (!GetStringValue(StringDecoder.Decode("\n(50?9.z\u0012?;>?("), MagicString.STR22, out targetType))
            {
                throw new MStudioException(Resources2.RootKeys.NinthGroupKeys.Text06,
                    String.Format(MagicString.STR22, m_prjFile, StringDecoder.Decode("\n(50?9.z\u0012?;>?(")));
            }

            // For this target text, an integer setting in the same section is read as bit flags.
            // If bit 1024 is set (for example, 1025), the target becomes Console; otherwise it
            // stays Exe. A missing or non-integer flags value also leaves Exe.
            if (targetType == StringDecoder.Decode("\u001F\"?9/.;86?"))
            {
                m_target = TargetType.Exe;
                int linkerSettings;

                if (GetIntValue(StringDecoder.Decode("\n(50?9.z\u0012?;>?("), StringDecoder.Decode("\u001C6;=)"), out linkerSettings))
                {
                    if ((linkerSettings & 1024) > 0)
                    {
                        m_target = TargetType.Console;
                    }
                }
            }
            else if (targetType == MagicString.STR19)
            {
                m_target = TargetType.Dll;
            }
            else if (targetType == StringDecoder.Decode("\t.;.39z\u001638(;(#"))
            {
                m_target = TargetType.Lib;
            }
            else
            {
                // Unrecognized target text falls back to Exe instead of failing.
                m_target = TargetType.Exe;
            }
        }

        /// <summary>
        /// Walks sections in the SortedList's key order, so files are added in sorted section-name
        /// order, not in file order. Each section matching m_fileSectionRegex describes one file:
        /// its exclude flag defaults to false, and its type text defaults to a fixed literal when
        /// absent. The resulting type chooses between function panel expansion and a single
        /// CviProjectFile entry.
        /// </summary>
        private void ParseFiles()
        {
            // Loop through and find all of the file sections.
            foreach (string section in m_sections.Keys)
            {
                if (m_fileSectionRegex.IsMatch(section))
                {
                    bool exclude;

                    if (!GetBoolValue(section, StringDecoder.Decode("\u001F\"96/>?"), out exclude))
                    {
                        exclude = false;
                    }

                    string prjFileRelativePath;

                    if (!GetStringValue(section, StringDecoder.Decode("\u001C36?z\u000E#*?"), out prjFileRelativePath))
                    {
                        prjFileRelativePath = StringDecoder.Decode("\u000F4145-4");
                    }

                    CviProjectFile.ProjectFileType fileType =
                        GetProjectFileType(prjFileRelativePath);

                    // Function panels are validated and then expanded. The files referred to by
                    // the panel and by every auto-loaded panel are merged, all taking this
                    // section's exclude flag.
                    if (fileType == CviProjectFile.ProjectFileType.Fp)
                    {
                        string fpPath = GetFileTypePath(section);

                        // An invalid or unsupported panel aborts the whole load. Unlike resolution
                        // failures, these are not collected in m_fpErrors.
                        if (!FunctionPanel.IsValid(fpPath))
                        {
                            throw new MStudioException(Resources2.RootKeys.NinthGroupKeys.Text11, fpPath);
                        }

                        if (!FunctionPanel.IsSupported(fpPath))
                        {
                            throw new MStudioException(Resources2.RootKeys.NinthGroupKeys.Text12, fpPath);
                        }

                        ResolveFunctionPanel(fpPath, exclude);

                        StringCollection autoloadedPanels = new StringCollection();
                        FunctionPanel.GetAutoLoadedPanels(fpPath, autoloadedPanels);

                        foreach (string autoloadedPath in autoloadedPanels)
                        {
                            ResolveFunctionPanel(autoloadedPath, exclude);
                        }
                    }
                    else
                    {
                        // Every other type, Unknown included, becomes at most one entry.
                        // GetFileTypePath throws if the file cannot be located.
                        string filePath = GetFileTypePath(section);

                        // This first check compares the path as GetFileTypePath returned it. The
                        // second check, after Path.GetFullPath, compares the normalized form that
                        // entries are stored with, so a file written as dir\..\b.c and as b.c in
                        // the same folder is stored once.
                        if (!HasProjectFile(filePath))
                        {
                            CviProjectFile projectFile = new CviProjectFile();

                            projectFile.Exclude = exclude;
                            projectFile.FileType = fileType;
                            projectFile.Path = Path.GetFullPath(filePath);

                            // Directories of Include and Uir files join m_includePaths. This
                            // happens before the duplicate check below, and CheckForIncludePath
                            // skips directories already listed.
                            if (projectFile.FileType == CviProjectFile.ProjectFileType.Include ||
                                projectFile.FileType == CviProjectFile.ProjectFileType.Uir)
                            {
                                // Add the file's directory to the include paths
                                CheckForIncludePath(projectFile.Path);
                            }

                            if (!HasProjectFile(projectFile.Path))
                            {
                                m_projectFiles.Add(projectFile);
                            }
                        }
                    }
                }
            }
        }

        // Adds the files that a function panel refers to
        private void ResolveFunctionPanel(string path, bool exclude)
        {
            // Collects the panel's files into a temporary list, then merges them into
            // m_projectFiles, skipping paths already present.
            CviProjectFileList cnlFiles = new CviProjectFileList();

            // A false result only records the panel path in m_fpErrors; any files placed in
            // cnlFiles are still merged below.
            if (!FunctionPanel.GetFunctionPanelFiles(path, cnlFiles, exclude))
            {
                m_fpErrors.Add(path);
            }

            foreach(CviProjectFile projectFile in cnlFiles)
            {
                // Only Include entries add their directory here, whereas ParseFiles also does so
                // for Uir files.
                if (projectFile.FileType == CviProjectFile.ProjectFileType.Include)
                {
                    CheckForIncludePath(projectFile.Path);
                }

                if (!HasProjectFile(projectFile.Path))
                {
                    m_projectFiles.Add(projectFile);
                }
            }
        }

        /// <summary>
        /// m_imageBaseAddress keeps the -1 from ResetState when the key is missing, is not a
        /// decimal integer, or is not positive. For example, 0 and -5 are ignored, while 4194304 is
        /// stored.
        /// </summary>
        private void ParseImageBase()
        {
            int imageBase;

            if (!GetIntValue(StringDecoder.Decode("\u0008/4z\u0015*.354)"), MagicString.STR2, out imageBase))
            {
                return;
            }

            if (imageBase > 0)
            {
                m_imageBaseAddress = imageBase;
            }
        }

        /// <summary>
        /// Reads one string value and adds a named group from every m_defineRegex match, in order
        /// of appearance. A missing key leaves the list empty, and nothing is deduplicated, so a
        /// repeated define appears twice.
        /// </summary>
        private void ParseCompilerDefines()
        {
            string compilerDefines;

            if (!GetStringValue(MagicString.STR2, MagicString.STR2, out compilerDefines))
            {
                return;
            }

            MatchCollection matches = m_defineRegex.Matches(compilerDefines);

            foreach (Match aMatch in matches)
            {
                m_cCompilerDefines.Add(aMatch.Groups[StringDecoder.Decode("\t#7856")].Value);
            }
        }

        /// <summary>
        /// Gathers numbered include path entries from one section. Keys matching m_includePathRegex
        /// are grouped by their number group, and each group maps a description group to the key's
        /// value; a key without a description is stored under a fixed default name. Each group is
        /// then resolved either as a plain path through ConvertPathToFullPath, or as a root name
        /// plus postfix through MuiiPathNameToPath, and added only if not already listed.
        /// </summary>
        private void ParseIncludePaths()
        {
            if (!m_sections.ContainsKey(StringDecoder.Decode("\u0013496/>?z\n;.2)")))
            {
                return;
            }

            // The as cast yields null only for a value that is not a SortedList, which
            // ParseProjectFile never stores in m_sections.
            SortedList compilerKeys = m_sections[StringDecoder.Decode("\u0013496/>?z\n;.2)")] as SortedList;

            if (compilerKeys == null)
            {
                return;
            }

            // Group keys are number strings, so groups are visited in string order: "10" sorts
            // before "2", and paths are appended in that order.
            SortedList includePathKeys = new SortedList();

            foreach (string key in compilerKeys.Keys)
            {
                Match match = m_includePathRegex.Match(key);

                if (!match.Success)
                {
                    continue;
                }

                string keyNum = match.Groups[StringDecoder.Decode("\u0014/7")].Value;
                string description = match.Groups[StringDecoder.Decode("\u001954.?\".")].Value;

                if (!includePathKeys.ContainsKey(keyNum))
                {
                    includePathKeys.Add(keyNum, new SortedList());
                }

                SortedList currentKey = (SortedList)includePathKeys[keyNum];

                // Two keys that give the same number and description, or two without a
                // description, make SortedList.Add throw ArgumentException. Nothing here catches
                // it, so Load ends with that exception.
                if (description == String.Empty)
                {
                    currentKey.Add(StringDecoder.Decode("\u0013496/>?z\n;.2"), compilerKeys[key]);
                }
                else
                {
                    currentKey.Add(description, compilerKeys[key]);
                }
            }

            // Each group is handled in one of three ways. Without a flag entry, the default entry
            // is a plain path. A flag whose value differs from the literal GetBoolValue accepts as
            // true is handled the same way. A flag equal to that literal switches to
            // root-plus-postfix resolution, which needs both of those entries.
            foreach (SortedList includePath in includePathKeys.Values)
            {
                if (!includePath.ContainsKey(StringDecoder.Decode("\u0013)z\u0008?6")))
                {
                    if (includePath.ContainsKey(StringDecoder.Decode("\u0013496/>?z\n;.2")))
                    {
                        string includePathValue;
                        bool success = ConvertPathToFullPath(
                            (string)includePath[StringDecoder.Decode("\u0013496/>?z\n;.2")], out includePathValue);

                        // A group whose path text fails ConvertPathToFullPath is dropped without
                        // any error.
                        if (success &&
                            !StringUtil.CollectionContainsNoCase(
                            m_includePaths, includePathValue))
                        {
                            m_includePaths.Add(includePathValue);
                        }
                    }
                }
                else
                {
                    bool useCpper = (string)includePath[StringDecoder.Decode("\u0013)z\u0008?6")] == StringDecoder.Decode("\u000E(/?");

                    if (!useCpper)
                    {
                        if (includePath.ContainsKey(StringDecoder.Decode("\u0013496/>?z\n;.2")))
                        {
                            string includePathValue;
                            bool success = ConvertPathToFullPath(
                                (string)includePath[StringDecoder.Decode("\u0013496/>?z\n;.2")], out includePathValue);

                            if (success &&
                                !StringUtil.CollectionContainsNoCase(
                                    m_includePaths, includePathValue))
                            {
                                m_includePaths.Add(includePathValue);
                            }
                        }
                    }
                    else
                    {
                        if (includePath.ContainsKey(StringDecoder.Decode("\u0008?6z\u000E5")) &&
                            includePath.ContainsKey(StringDecoder.Decode("\u0008?6z\n;.2")))
                        {
                            string pathRoot = (string)includePath[StringDecoder.Decode("\u0008?6z\u000E5")];
                            string pathPostfix = (string)includePath[StringDecoder.Decode("\u0008?6z\n;.2")];

                            string absPathRoot = String.Empty;
                            // An unrecognized root name makes MuiiPathNameToPath return false, and
                            // the group is skipped. Otherwise the base directory and postfix are
                            // concatenated and normalized with Path.GetFullPath before the
                            // duplicate check.
                            if (MuiiPathNameToPath(pathRoot, out absPathRoot))
                            {
                                string absPath = Path.GetFullPath(absPathRoot + pathPostfix);
                                absPath = StringUtil.EnsureTrailingBackslash(absPath);

                                if (!StringUtil.CollectionContainsNoCase(m_includePaths, absPath))
                                {
                                    m_includePaths.Add(absPath);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Missing and unrecognized settings both give Full; only two exact literal values select
        /// the other members.
        /// </summary>
        private void ParseRuntime()
        {
            string runtimeSetting;

            if (!GetStringValue(StringDecoder.Decode("\u0019(?;.?z\u001F\"?9/.;86?"), MagicString.STR2, out runtimeSetting))
            {
                m_runtimeSupport = RuntimeSupport.Full;
                return;
            }

            // Determine the run-time support setting
            if (runtimeSetting == MagicString.STR0)
            {
                m_runtimeSupport = RuntimeSupport.Full;
            }
            else if (runtimeSetting == MagicString.STR16)
            {
                m_runtimeSupport = RuntimeSupport.AlrirenOnly;
            }
            else if (runtimeSetting == MagicString.STR33)
            {
                m_runtimeSupport = RuntimeSupport.LvRealTime;
            }
            else
            {
                m_runtimeSupport = RuntimeSupport.Full;
            }
        }

        /// <summary>
        /// Maps type text to the enum by exact, case-sensitive comparison. Anything unmatched,
        /// including empty text, becomes Unknown.
        /// </summary>
        private CviProjectFile.ProjectFileType
            GetProjectFileType(string prjFileType)
        {
            CviProjectFile.ProjectFileType returnValue = CviProjectFile.ProjectFileType.Unknown;

            if (prjFileType == StringDecoder.Decode("\u0019\t5/(9?"))
            {
                returnValue = CviProjectFile.ProjectFileType.CSource;
            }
            else if (prjFileType == StringDecoder.Decode("\u0013496/>?"))
            {
                returnValue = CviProjectFile.ProjectFileType.Include;
            }
            else if (prjFileType == StringDecoder.Decode("\u001638(;(#"))
            {
                returnValue = CviProjectFile.ProjectFileType.Library;
            }
            else if (prjFileType == MagicString.STR2)
            {
                returnValue = CviProjectFile.ProjectFileType.Uir;
            }
            else if (prjFileType == MagicString.STR1)
            {
                returnValue = CviProjectFile.ProjectFileType.Fp;
            }
            else if (prjFileType == StringDecoder.Decode("\u001580?9."))
            {
                returnValue = CviProjectFile.ProjectFileType.Object;
            }
            else
            {
                returnValue = CviProjectFile.ProjectFileType.Unknown;
            }

            return (returnValue);
        }

        /// <summary>
        /// Locates the file that a file section names, throwing an MStudioException formatted from
        /// the project path and section name on every failure. If a boolean flag key is missing,
        /// unparseable or false, one path key is read through GetPathValue and must exist on disk.
        /// Otherwise a root name and a postfix are read. Two root names prefix the postfix with a
        /// base directory, two others search a configured directory by file name, and any other
        /// root leaves the path empty and so throws.
        /// </summary>
        private string GetFileTypePath(string sectionName)
        {
            bool absoluteFlag;
            bool nonCppThreadLoad =
                GetBoolValue(sectionName, StringDecoder.Decode("\n;.2z\u0013)z\u0008?6"), out absoluteFlag);

            string filePath = String.Empty;

            if (!nonCppThreadLoad || !absoluteFlag)
            {
                if (!GetPathValue(sectionName, StringDecoder.Decode("\n;.2"), out filePath))
                {
                    throw new MStudioException(Resources2.RootKeys.NinthGroupKeys.Text07,
                        String.Format(MagicString.STR22, m_prjFile, sectionName));
                }

                if (!File.Exists(filePath))
                {
                    throw new MStudioException(Resources2.RootKeys.NinthGroupKeys.Text07,
                        String.Format(MagicString.STR22, m_prjFile, sectionName));
                }
            }
            else
            {
                string pathRoot;

                if (!GetStringValue(sectionName, MagicString.STR1, out pathRoot))
                {
                    throw new MStudioException(Resources2.RootKeys.NinthGroupKeys.Text07,
                        String.Format(MagicString.STR22, m_prjFile, sectionName));
                }

                string pathPostfix;

                if (!GetStringValue(sectionName, MagicString.STR25, out pathPostfix))
                {
                    throw new MStudioException(Resources2.RootKeys.NinthGroupKeys.Text07,
                        String.Format(MagicString.STR22, m_prjFile, sectionName));
                }

                if (pathRoot == StringDecoder.Decode("\n(50?9."))
                {
                    filePath = m_prjDir + pathPostfix;
                }
                else if (pathRoot == StringDecoder.Decode("\u0019\u000C\u0013"))
                {
                    filePath = Config.CVI.InstallDir + pathPostfix;
                }
                else if (pathRoot == StringDecoder.Decode("\u000C\u0002\u0013\n6/=|\n6;#"))
                {
                    // Only the file name of the postfix is searched for, so its directory part
                    // plays no role in this case.
                    if (!IoUtil.FindFileInPath(Config.VxiPnpPath,
                        Path.GetFileName(pathPostfix), out filePath))
                    {
                        throw new MStudioException(Resources2.RootKeys.NinthGroupKeys.Text07,
                            String.Format(MagicString.STR22, m_prjFile, sectionName));
                    }
                }
                else if (pathRoot == MagicString.STR16)
                {
                    // use file name to find file in VXI/VPP path
                    if (!IoUtil.FindFileInPath(Config.VxiPnpKBasePath,
                        Path.GetFileName(pathPostfix), out filePath))
                    {
                        throw new MStudioException(Resources2.RootKeys.NinthGroupKeys.Text07,
                            String.Format(MagicString.STR22, m_prjFile, sectionName));
                    }
                }

                // An unrecognized root leaves filePath empty, which fails here. The existence
                // check also covers the two concatenation cases.
                if (filePath == String.Empty || !(File.Exists(filePath)))
                {
                    throw new MStudioException(Resources2.RootKeys.NinthGroupKeys.Text07,
                        String.Format(MagicString.STR22, m_prjFile, sectionName));
                }
            }

            return (filePath);
        }

        /// <summary>
        /// Two-level lookup, section then key; both must exist for true. Values come back as
        /// stored: already trimmed, and possibly concatenated from several lines by
        /// ParseProjectFile.
        /// </summary>
        private bool GetSectionValue(string sectionName, string sectionKey,
            out string sectionValue)
        {
            bool foundValue = false;
            sectionValue = String.Empty;

            if ( HasSection(sectionName) )
            {
                SortedList sectionKeys = (SortedList)m_sections[sectionName];

                if ( sectionKeys.ContainsKey(sectionKey) )
                {
                    sectionValue = (string)sectionKeys[sectionKey];
                    foundValue = true;
                }
            }

            return (foundValue);
        }

        /// <summary>
        /// Resolves a root name to a base directory using the same four literals as
        /// GetFileTypePath. ParseIncludePaths appends the postfix to the result. Unknown names
        /// return false with an empty path, and an MStudioException from a Config getter also
        /// becomes false.
        /// </summary>
        private bool MuiiPathNameToPath(string muiiPathName, out string path)
        {
            bool success = true;
            path = String.Empty;

            try
            {
                if (muiiPathName == StringDecoder.Decode("\n(50?9."))
                {
                    path = m_prjDir;
                }
                else if (muiiPathName == StringDecoder.Decode("\u0019\u000C\u0013"))
                {
                    path = Config.CVI.InstallDir;
                }
                else if (muiiPathName == StringDecoder.Decode("\u000C\u0002\u0013\n6/=|\n6;#"))
                {
                    path = Config.VxiPnpPath;
                }
                else if (muiiPathName == MagicString.STR16)
                {
                    path = Config.VxiPnpKBasePath;
                }
                else
                {
                    path = String.Empty;
                    success = false;
                }
            }
            catch(MStudioException)
            {
                path = String.Empty;
                success = false;
            }

            return (success);
        }

        /// <summary>
        /// Accepts only text matching m_absPathRegex. That text is rewritten through the regex
        /// replacement, then one character is replaced by another throughout. If Path.HasExtension
        /// is false for the result, it goes through EnsureTrailingBackslash, as directories do in
        /// CheckForIncludePath and GetDefaultIncludePaths. Text that does not match returns false
        /// with an empty path.
        /// </summary>
        private bool ConvertPathToFullPath(string relativeOrAbsolutePath,
            out string fullPath)
        {
            bool success = false;
            fullPath = String.Empty;

            if (m_absPathRegex.IsMatch(relativeOrAbsolutePath))
            {
                fullPath =
                    m_absPathRegex.Replace(
                    relativeOrAbsolutePath, StringDecoder.Decode("~!\u001E(3,?'`~!\n;.2'"));
                fullPath = fullPath.Replace(StringDecoder.Decode("u"), StringDecoder.Decode("\u0006"));

                if (!Path.HasExtension(fullPath))
                {
                    fullPath = StringUtil.EnsureTrailingBackslash(fullPath);
                }

                success = true;
            }

            return (success);
        }
        
        /// <summary>
        /// Adds the directory that contains the given file, not the file itself: dir\a.h
        /// contributes dir. A directory already listed, as judged by CollectionContainsNoCase, is
        /// not added again.
        /// </summary>
        private void CheckForIncludePath(string includePath)
        {
            string path = StringUtil.EnsureTrailingBackslash(
                Path.GetDirectoryName(includePath));

            if (!StringUtil.CollectionContainsNoCase(m_includePaths, path))
            {
                m_includePaths.Add(path);
            }
        }

        /// <summary>
        /// Linear scan with StringUtil.CompareNoCase that stops at the first hit. Cost grows with
        /// the list, and ParseFiles may scan it twice per file.
        /// </summary>
        private bool HasProjectFile(string path)
        {
            bool foundFile = false;

            foreach (CviProjectFile projectFile in m_projectFiles)
            {
                if (StringUtil.CompareNoCase(path, projectFile.Path))
                {
                    foundFile = true;
                    break;
                }
            }

            return (foundFile);
        }

        /// <summary>
        /// Inner key tables are cleared before the outer table. Every collection is cleared in
        /// place, not replaced, so the objects returned by the public properties remain the same
        /// instances.
        /// </summary>
        private void ResetState()
        {
            foreach (object projectKeys in m_sections.Values)
            {
                SortedList keys = projectKeys as SortedList;

                if (keys != null)
                {
                    keys.Clear();
                }
            }

            m_sections.Clear();
            m_projectFiles.Clear();

            m_cCompilerDefines.Clear();
            m_includePaths.Clear();

            m_fpErrors.Clear();

            // Reset to defaults
            m_prjFile = String.Empty;
            m_prjDir = String.Empty;
            m_version = 0;
            m_target = TargetType.Exe;
            m_imageBaseAddress = -1;
            m_runtimeSupport = RuntimeSupport.Full;
        }
        #endregion Private Members

        // Member Data
        #region Private Members
        private static readonly Regex m_sectionRegex
            = new Regex(StringDecoder.Decode("\u0004\u0006\u0001ref\t?9.354dtqes\u0006\u0007~"));

        /// <summary>
        /// Both tokenizing patterns are static and shared by every instance. m_sectionRegex
        /// supplies newSection, and this one supplies the key, sectionValue and separator groups
        /// read in ParseProjectFile.
        /// </summary>
        private static readonly Regex m_sectionDataRegex
           = new Regex(StringDecoder.Decode("\u0004ref\u0011?#dtqesre`\u0006)qref\u001634?d\u001634?\u0006>!n'sse\u0006)pg\u0006)p\u0006\"hheref\u000C;6/?dtpes\u0006\"hhe\u0006)p~"));

        /// <summary>
        /// Decides which section names ParseFiles treats as file entries.
        /// </summary>
        private static readonly Regex m_fileSectionRegex
            = new Regex(MagicString.STR23);

        /// <summary>
        /// ConvertPathToFullPath uses this both as the acceptance test and as the source of the
        /// rewrite.
        /// </summary>
        private static readonly Regex m_absPathRegex
            = new Regex(StringDecoder.Decode("\u0004uref\u001E(3,?d\u0001;w \u001Bw\0\u0007sref\n;.2dre`u\u0001\u0004u\u0007qsps~"));

        /// <summary>
        /// Applied with Matches to the whole value, so one string can yield many defines.
        /// </summary>
        private static readonly Regex m_defineRegex
            = new Regex(StringDecoder.Decode("u\u001Eref\t#7856d\u0006\tqs"));

        /// <summary>
        /// Matched against key names in ParseIncludePaths; its number and description groups drive
        /// the grouping there.
        /// </summary>
        private static readonly Regex m_includePathRegex
            = new Regex(MagicString.STR28);

        /// <summary>
        /// Maps each section name to a SortedList of key to string value. Only ParseProjectFile
        /// fills it, and ResetState clears it.
        /// </summary>
        private SortedList m_sections;

        private string m_prjFile;
        private string m_prjDir;
        private int m_version;
        private TargetType m_target;
        private CviProjectFileList m_projectFiles;
        /// <summary>
        /// Stays -1 unless ParseImageBase read a positive value.
        /// </summary>
        private int m_imageBaseAddress;
        private StringCollection m_cCompilerDefines;
        private StringCollection m_includePaths;
        private RuntimeSupport m_runtimeSupport;

        private StringCollection m_fpErrors;
        #endregion Private Members
    }

    //------------------------------------------------------------
    // This class represents a project file object.  This has the
    // absolute path, the type of file, and whether it has been
    // excluded from projects.  This class is packaged with the
    // collection in CviProject.cs named CviProjectFileList.
    //------------------------------------------------------------
    public class CviProjectFile
    {
        /// <summary>
        /// Set by CviProject.GetProjectFileType for file sections. Unknown is both the default of a
        /// new instance and the result for unrecognized type text.
        /// </summary>
        public enum ProjectFileType
        {
            CSource = 0,
            Include = 1,
            Library = 2,
            Uir = 3,
            Fp = 4,
            Object = 5,
            Unknown = 6
        };

        /// <summary>
        /// A new instance describes no file yet: empty path, Unknown type, not excluded.
        /// </summary>
        public CviProjectFile()
        {
            m_path = String.Empty;
            m_fileType = ProjectFileType.Unknown;
            m_exclude = false;
        }

        /// <summary>
        /// For section-based entries, CviProject stores a Path.GetFullPath result here and compares
        /// entries with StringUtil.CompareNoCase in HasProjectFile.
        /// </summary>
        public string Path
        {
            get
            {
                return (m_path);
            }
            set
            {
                m_path = value;
            }
        }

        public ProjectFileType FileType
        {
            get
            {
                return (m_fileType);
            }
            set
            {
                m_fileType = value;
            }
        }

        public bool Exclude
        {
            get
            {
                return (m_exclude);
            }
            set
            {
                m_exclude = value;
            }
        }

        private string m_path;
        private ProjectFileType m_fileType;
        private bool m_exclude;
    }

    /// <summary>
    /// Typed wrapper over CollectionBase; each public member casts to or from CviProjectFile and
    /// forwards to the inherited List.
    /// </summary>
    public class CviProjectFileList : CollectionBase
    {
        public CviProjectFileList() : base()
        {
        }

        /// <summary>
        /// Copies references, not objects: the new list holds the same CviProjectFile instances, so
        /// setting Exclude on one is visible through both lists. A null argument throws when
        /// foreach enumerates it.
        /// </summary>
        public CviProjectFileList(CviProjectFileList item) : base()
        {
            AddRange(item);
        }

        public CviProjectFileList(CviProjectFile[] item) : base()
        {
            AddRange(item);
        }

        public CviProjectFile this[int index]
        {
            get
            {
                return ( (CviProjectFile)List[index] );
            }
            set
            {
                List[index] = value;
            }
        }

        public int Add(CviProjectFile item)
        {
            return (List.Add(item));
        }

        public void AddRange(CviProjectFile[] item)
        {
            foreach(CviProjectFile aFile in item)
            {
                Add(aFile);
            }
        }

        public void AddRange(CviProjectFileList item)
        {
            foreach (CviProjectFile aFile in item)
            {
                Add(aFile);
            }
        }

        public bool Contains(CviProjectFile item)
        {
            return (List.Contains(item));
        }

        public void CopyTo(CviProjectFile[] array, int index)
        {
            List.CopyTo(array, index);
        }

        public int IndexOf(CviProjectFile item)
        {
            return (List.IndexOf(item));
        }

        public void Insert(int index, CviProjectFile item)
        {
            List.Insert(index, item);
        }

        /// <summary>
        /// Hides CollectionBase.GetEnumerator, so foreach over a variable typed as
        /// CviProjectFileList yields CviProjectFile values without casts. Code holding the list as
        /// IEnumerable still gets the base enumerator.
        /// </summary>
        public new CviProjectFileEnumerator GetEnumerator()
        {
            return (new CviProjectFileEnumerator(this));
        }

        public void Remove(CviProjectFile item)
        {
            List.Remove(item);
        }

        /// <summary>
        /// Thin adapter over the base enumerator; the explicit interface members forward to the
        /// same wrapped enumerator as the public ones.
        /// </summary>
        public class CviProjectFileEnumerator : IEnumerator
        {
            private IEnumerator wrapped;
            private IEnumerable collection;

            public CviProjectFileEnumerator(CviProjectFileList mappings)
            {
                this.collection = mappings;
                // The call goes through IEnumerable and so reaches CollectionBase's
                // implementation, not the hiding GetEnumerator, which prevents recursion. The
                // wrapped enumerator behaves as the base one does if the list changes during
                // enumeration.
                this.wrapped = collection.GetEnumerator();
            }

            public CviProjectFile Current
            {
                // The cast relies on elements being CviProjectFile, which the typed Add, Insert
                // and indexer setter guarantee.
                get { return (CviProjectFile)(this.wrapped.Current); }
            }

            object IEnumerator.Current
            {
                get { return (this.wrapped.Current); }
            }

            public bool MoveNext()
            {
                return (this.wrapped.MoveNext());
            }

            bool IEnumerator.MoveNext()
            {
                return (this.wrapped.MoveNext());
            }

            public void Reset()
            {
                this.wrapped.Reset();
            }

            void IEnumerator.Reset()
            {
                this.wrapped.Reset();
            }
        }
    }
}
