using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using System.Globalization;

using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Shell;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Compiler;

using NationalInstruments.Linking;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel.Envoys;

using NationalInstruments.TextCode.Dfir;
using NationalInstruments.TextCode.SourceModel;
using NationalInstruments.TextCode.CLanguageParsing;
using NationalInstruments.TextCode.Text;

using NationalInstruments.Restricted.CCode.Build;
using NationalInstruments.Restricted.CCode.Build.Dfir;
using NationalInstruments.Restricted.CCode.Debugging;
using NationalInstruments.Restricted.CCode.Resources;
using NationalInstruments.Restricted.CCode.Text.Parsing;
using NationalInstruments.Restricted.TextCode.Editor.UserSettings;
using Direction = NationalInstruments.SourceModel.Direction;
using Node = NationalInstruments.Dfir.Node;

namespace NationalInstruments.Restricted.CCode.Modeling
{
    public class CCodeNode : TextCodeNode, IQualifiedSource, IDebuggableCCode
    {
        /// <summary> node namespace-prefixed XML node name </summary>
        internal const string CXmlNodeName = "CCodeNode";
        /// <summary> facade identifier for errors </summary>
        internal const string ErrorVariableFacade = "CNodeErrorVariableFacade";
        /// <summary>
        /// fill in language information for this node - must be done lazily since the text code node is constructed with no host
        /// also lets us share a single language instance across all nodes saving a bunch of memory
        /// </summary>
        private CLanguage _language;
        /// <summary> flag to only call loadcvi dll once</summary>
        private static bool _loadedCVIDlls;
        private CNodeDfirNode _lastCreatedDfirNode;
        private int _lastCreatedDfirNodeTextVersion;
        public const string CNodeSubfolderName = "CNode";
        private readonly object _pathRecalcLock = new object();
        /// <summary>
        /// The directory is created once per node on first use. It is shared by the
        /// storage-directory fallback and the write-test fallback.
        /// </summary>
        private Lazy<string> _uniqueTemporaryDirectory = new Lazy<string>(() => TempFileManagement.CreateUniqueTempDirectory(CNodeSubfolderName));

        #region protected methods

        protected CCodeNode()
        { }

        #endregion

        #region internal methods

        /// <summary> gets the name of the file containing the node </summary>
        internal string SourceFileName
        {
            get { return (File != null && File.ReferencingEnvoy != null) ? File.ReferencingEnvoy.Name.First : string.Empty; }
        }

        /// <summary>
        /// Returns a qualified name that is suitable to use a MEF exported value type filter.
        /// </summary>
        internal string QualifiedNodeName
        {
            get
            {
                if (ElementServices.ReferencingEnvoy == null)
                {
                    return string.Empty;
                }

                string qualifiedNodeName = NationalInstruments.Compiler.ExtendedQualifiedNameHelper.CreateExtendedQualifiedName(
                    ElementServices.ReferencingEnvoy).ToEncodedString();
                // The separators are replaced with tokens that contain none of ':', '\' or '.', so
                // the order of the replacements does not matter. For example, "a:b\c.d" becomes
                // "a~@~b~[~c~^~d".
                qualifiedNodeName = qualifiedNodeName.Replace(":", "~@~");
                qualifiedNodeName = qualifiedNodeName.Replace("\\", "~[~");
                qualifiedNodeName = qualifiedNodeName.Replace(".", "~^~");
                // The node Identifier between '@' marks keeps several nodes in one file apart.
                qualifiedNodeName += "@" + Identifier + "@";
                return qualifiedNodeName;
            }
        }

        /// <summary>
        /// First() throws if no CCodeNodeDll component exists. Nodes created for parsing skip
        /// adding one in Init, so the parsed content must supply it.
        /// </summary>
        public CCodeNodeDll NodeDll => Components.OfType<CCodeNodeDll>().First();

        #endregion

        #region Model

        [XmlParserFactoryMethod(CXmlNodeName, "http://www.ni.com/CCode")]
        public static CCodeNode Create(IElementCreateInfo createInfo)
        {
            var newObject = new CCodeNode();   // only called from parsing, so don't populate the initial contents.
            newObject.Init(createInfo);
            return newObject;
        }

        public override XName XmlElementName => XName.Get(CXmlNodeName, "http://www.ni.com/CCode");

        protected override IDocumentation CreateDocumentation()
        {
            Documentation documentation = new Documentation();

            string nodeName = string.Format(CultureInfo.CurrentCulture, "{0}", CNodeStrings.CNodeDisplayName);

            documentation.Name = nodeName;

            documentation.InstanceName = nodeName;

            return documentation;
        }

        #endregion

        #region Root Diagram

        /// <summary>
        /// The Language that this element uses in it's text code.
        /// </summary>
        public override TextCodeLanguage TextCodeLanguage => _language ?? (_language = Host.GetSharedExportedValue<CLanguage>());

        /// <summary>
        /// Input and output error variables share one name.
        /// </summary>
        protected override string ErrorInVariableName => "error";

        protected override string ErrorOutVariableName => "error";

        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);

            // No content in first pass, so don't add node dll either.
            if (!info.ForParse)
            {
                // add a dll to this node to represent this node uniquely
                AddComponent(new CCodeNodeDll());
            }
            
            // Add dependency to simple error handler
            Dependencies = DependencyCollection.CreateReadOnly(new IQualifiedDependency[]
            {
                new Dependency(
                    this,
                    new QualifiedName( "NI","G Core","Error","Legacy","Simple Error Handler.gvi"))
            });
        }

        protected override TerminalVariable CreateTerminalVariable()
        {
            return CVariable.CreateCVariable(new ElementCreateInfo(Host));
        }

        protected override ErrorTerminalVariable CreateErrorVariable()
        {
            var errVariable = base.CreateErrorVariable();
            errVariable.Facade = ErrorVariableFacade;
            return errVariable;
        }

        protected override TextCodeParser CreateParser() => LanguageServiceProvider.GetLanguageService<CNodeParser>();

        protected override Node CreateDfirNode(IEnumerable<VariableInfo> variableInfo, TextCodeParser textCodeParser)
        {
            List<VariableInfo> currentInfo = variableInfo.ToList();

            bool reuseParseResult = false;
            // The old parse result is reused only if the text version is unchanged and the
            // terminal infos match the current list in the same order. The terminals are ordered
            // by Index to match that list.
            if (_lastCreatedDfirNode != null && TextCodeContent.VersionNumber == _lastCreatedDfirNodeTextVersion)
            {
                IEnumerable<VariableInfo> infoFromTerminals = _lastCreatedDfirNode.Terminals.OrderBy(t => t.Index).Select(t => _lastCreatedDfirNode.GetInfoFromTerminal(t));
                reuseParseResult = infoFromTerminals.SequenceEqual(currentInfo);
            }

            // The path is recalculated on every DFIR creation. This probes the file system and
            // deletes any DLL already at the chosen name.
            DllPath = RecalculateDllPath();
           
            _lastCreatedDfirNode = new CNodeDfirNode(null,
                                                    DllPath,
                                                    DllRelativePathToComponentDirectory,
                                                    currentInfo,
                                                    TextCodeContent,
                                                    textCodeParser,
                                                    NationalInstruments.Compiler.ExtendedQualifiedNameHelper.CreateExtendedQualifiedName(NodeDll.ModelReference),
                                                    reuseParseResult ? _lastCreatedDfirNode.ParseResult : null);
            // The version is recorded after creation so that the next call compares against the
            // text this node was built from.
            _lastCreatedDfirNodeTextVersion = TextCodeContent.VersionNumber;
            return _lastCreatedDfirNode;
        }

        /// <summary>
        /// The file name of the dll.
        /// </summary>
        private string DefaultDllFileName => Definition.ReferencingEnvoy.Name.Last + "-" + NodeDll.PersistentId + ".dll";

        /// <summary>
        /// The recommended directory for the dll. Not necessarily writable.
        /// </summary>
        private string DllPreferredDirectoryPath => LongPath.Combine(GetValidStorageDirectoryPath(), CNodeSubfolderName);

        /// <summary>
        /// The directory for the dll. It's relative path to the containing container.
        /// </summary>
        internal string DllRelativePathToComponentDirectory
        {
            get
            {
                string containerPath = NationalInstruments.ComponentEditor.SourceModel.ComponentExtensions.GetSelfOrOwningComponentDefinition(this)?.ReferencingEnvoy?.GetReferencedFileService()?.StoragePath;
                // If any link in the chain is missing, or the container path is not rooted, no
                // relative path is given and an empty string is returned.
                if (string.IsNullOrEmpty(containerPath) || !LongPath.IsPathRooted(containerPath))
                {
                    return string.Empty;
                }
                return MakeRelativePath(containerPath, DllPath);
            }
        }

        /// <summary>
        /// Creates a relative path from one file or folder to another.
        /// </summary>
        /// <param name="fromPath">The from path.</param>
        /// <param name="toPath">The to path.</param>
        /// <returns>The relative path. If the paths cannot be made relative, the original path is returned.</returns>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="fromPath"/> is <see langword="null"/>
        /// <para>-or-</para>
        /// <para><paramref name="toPath"/> is null.</para>
        /// </exception>
        /// <exception cref="ArgumentException">
        /// <paramref name="fromPath"/> is empty.
        /// <para>-or</para>
        /// <para><paramref name="toPath"/> is empty.</para>
        /// </exception>
        private static string MakeRelativePath(string fromPath, string toPath)
        {
            Verifier.VerifyArgumentIsNotNullOrEmpty(fromPath, nameof(fromPath));
            Verifier.VerifyArgumentIsNotNullOrEmpty(toPath, nameof(toPath));

            Uri fromUri = new Uri(fromPath);
            Uri toUri = new Uri(toPath);

            // A different scheme returns toPath unchanged, as an absolute path.
            if (fromUri.Scheme != toUri.Scheme) { return toPath; } // path can't be made relative.

            // The relative path is resolved from the container file's directory. For example, from
            // C:\p\a.gcomp to C:\p\CNode\x.dll gives "CNode/x.dll". Unescaping turns %20 back into
            // spaces.
            string relativePath = Uri.UnescapeDataString(fromUri.MakeRelativeUri(toUri).ToString());

            // Uri uses forward slashes, so file paths are converted back to the platform
            // separator.
            if (toUri.Scheme.ToUpperInvariant() == "FILE")
            {
                relativePath = relativePath.Replace(LongPath.AltDirectorySeparatorChar, LongPath.DirectorySeparatorChar);
            }

            return relativePath;
        }

        /// <summary>
        /// Method to find a path that we can write to. This *should not* be used if a build is going to occur - otherwise we spawn a million
        /// weird random-looking files.  DllPath can be used to retrieve the path of the last call to this method.
        /// </summary>
        /// <returns></returns>
        /// <remarks>
        /// Significantly behaviorally changed 03-12.  [CRAWID 107006] Note the paths that the file is written to, once a first (
        /// successful) build occurs subsequently while this editor is open.  This function is likely to be inefficient because of
        /// Storage exceptions, ideally 
        /// it could save somewhere changes to the state that we need to find a new path
        /// </remarks>
        private string RecalculateDllPath()
        {
            // The lock stops concurrent recalculations from racing on the create, delete and probe
            // of the same file.
            lock (_pathRecalcLock)
            {
                string dllDir = DllPreferredDirectoryPath;

                string dllPath = GetWritableFileNameInDirectory(dllDir, DefaultDllFileName);

                // If the preferred directory fails, the node's unique temp directory is tried. If
                // the preferred directory already was that temp directory, the same attempt is
                // repeated there.
                if (dllPath == null)
                {
                    dllDir = _uniqueTemporaryDirectory.Value;

                    dllPath = GetWritableFileNameInDirectory(dllDir, DefaultDllFileName);

                    // Reached only when both directories fail. The caller, including the DllPath
                    // getter, then sees the exception.
                    if (dllPath == null) { throw new InvalidOperationException("Could not find a writeable path."); }
                }

                return LongPath.Combine(dllDir, dllPath);
            }
        }

        /// <summary>
        /// (bug 107006). Note - if a site is set, we can do a few other things. that's for future cleanup and optimization.
        /// see bug 107813.
        /// this can be rite something and delete if we have to check missing storage exception in all of the functions
        /// that can throw DWFE.
        /// </summary>
        /// <param name="directory">The directory.</param>
        /// <param name="fileName">The file name.</param>
        /// <returns></returns>
        private static string GetWritableFileNameInDirectory(string directory, string fileName)
        {
            // Returns only a file name, either the given one or a suffixed one, after showing it
            // can be written in the directory, or null on a storage failure. Other exceptions
            // propagate. An existing file at the name is deleted, not kept.
            string targetName = LongPath.GetFileNameWithoutExtension(fileName);
            string targetExtension = LongPath.GetExtension(fileName);

            int count = 0;

            string fileNameWithDirectory;

            // The assignment in the condition keeps fileNameWithDirectory on the current
            // candidate, so after the loop it names a file that does not exist yet. For example,
            // "Foo-abc.dll" becomes "Foo-abc.1.dll", then "Foo-abc.2.dll".
            while (LongPathFile.Exists(fileNameWithDirectory = LongPath.Combine(directory, fileName)))
            {
                try
                {
                    LongPathFile.Delete(fileNameWithDirectory);
                    // Deleting the existing file proves write access, so the name is reused
                    // without the probe below.
                    return fileName;
                }
                catch (Exception ex) when (ExceptionHelper.IsStorageException(ex))
                {
                    count++;
                    // we won't ever hit this branch,
                    // but when we do, this is a reasonable way
                    // to ensure that the filename is unique
                    fileName = targetName + '.' + count + targetExtension;
                }
            }

            // test to see if we have "lightswitch" access to this path
            try
            {
                if (!LongPathDirectory.Exists(directory))
                {
                    LongPathDirectory.CreateDirectory(directory);
                }

                //Try to create an actual file.
                using (LongPathFile.Create(fileNameWithDirectory)) { }
                // The probe file is removed at once, so a successful check leaves nothing behind
                // in the directory.
                LongPathFile.Delete(fileNameWithDirectory);

                return fileName;
            }
            catch (Exception ex) when (ExceptionHelper.IsStorageException(ex))
            {
            }

            return null;
        }

        /// <summary>
        /// Path to the dll. This should be valid at all times, and point to the most recently
        /// built dll if a build already exists, or a preferred location, whichever is most recent.
        /// </summary>
        internal string DllPath
        {
            get
            {
                // The path is computed lazily on first read. CreateDfirNode overwrites it with a
                // fresh value each time.
                return _dllPath ?? (_dllPath = RecalculateDllPath());
            }
            set
            {
                _dllPath = value;
            }
        }
        private string _dllPath;

        /// <summary>
        /// The signature of the method that is associated with this node.
        /// </summary>
        internal ValriTor DllFunctionSignature
        {
            get
            {
                // Duplicate terminals for one parameter are collapsed before the signature is
                // built against the current DllPath.
                CTerminalParameter[] parameters = ParameterFactory.GetDistinctParametersFromTerminals(Variables.Select(CreateVariableInfo)).ToArray();

                return GetNativeMethodType(DllPath, parameters);
            }
        }

        /// <summary>
        /// If model is bad, may return a null, or values based on bad information.
        /// </summary>
        /// <returns></returns>
        private string GetValidStorageDirectoryPath()
        {
            string containerPath = File.ReferencingEnvoy.GetReferencedFileService().StoragePath;

            // An empty, relative or application-temp container path falls back to the node's temp
            // directory. Otherwise the DLL goes beside the container file, under the CNode
            // subfolder.
            if (string.IsNullOrEmpty(containerPath) || !LongPath.IsPathRooted(containerPath) || IsFileUnderApplicationTempDirectory(containerPath))
            {
                return _uniqueTemporaryDirectory.Value;
            }
            else
            {
                // I'd say the else will virtually always be hit. this isn't going to be a problem.
                return LongPath.GetDirectoryName(containerPath);
            }
        }

        private bool IsFileUnderApplicationTempDirectory(string filePath)
        {
            // The comparison is a case-insensitive prefix match under the current culture. The
            // temp directory is fetched on each call.
            return filePath.StartsWith(Host.GetSharedExportedValue<IApplicationFeatureSet>().CreateApplicationTempDirectory(),
                StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// We need to know to show a message occurs on this node.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="subpartId"></param>
        public override void ReportMessage(MessageCreator message, string subpartId)
        {
            // Every message in this category is consumed here and never reaches the base class,
            // even descriptors other than the two handled.
            if ((message as CompilerMessageCreator)?.Category == "NationalInstruments.Restricted.CCode.Build.Dfir.ActionMessage")
            {
                if (message.Descriptor == DfirMessageIds.LoadCNodeDependencies)
                {
                    LoadCVIDllsIfNecessary();
                }
                else if (message.Descriptor == DfirMessageIds.CNodeSemanticAnalysisComplete)
                {
                    // if we are outdated, compile a new dll
                    TriggerCNodeDllRebuildIfNecessary();
                }
                return;
            }
            base.ReportMessage(message, subpartId);
        }

        #endregion

        protected override string GetDefaultVariableName(Direction direction)
        {
            var variableName = base.GetDefaultVariableName(direction);
            var parseResult = this.GetParseResult() as ParseResult;
            var sourceCodeAnalyzer = parseResult?.Analyzer as ICNodeSemanticAnalyzer;
            if (sourceCodeAnalyzer != null)
            {
                // The base default name is changed only when the C source already declares a
                // variable with exactly that text. The comparison is ordinal and case-sensitive.
                if (sourceCodeAnalyzer.UserVisibleVariableDeclarations.Any(v => v.Text.Equals(variableName)))
                {
                    variableName = GetUniqueVariableName(direction, variableName);
                }
            }
            return variableName;
        }

        public override string SpecificKind => "NI.LV.CNode.CNodeFrame:CNode";

        #region implement IQualifiedModelSymbol

        public virtual DependencyCollection Dependencies { get; private set; }

        #endregion

        #region implement ITypedConfigurationData

        public string LocationLabel
        {
            get
            {
                // The result is "DefinitionName, LabelText", or the label text alone when there is
                // no definition, and null when both are missing.
                string label = null;
                string filename = null;
                if (Label != null)
                {
                    filename = Label.Text;
                }
                // Prefix file name before the node label
                if ((ElementServices != null) && (ElementServices.Definition != null))
                {
                    label = ElementServices.Definition.Name.Last;
                    if (filename != null)
                    {
                        label = label + ", " + filename;
                    }
                }
                else
                {
                    label = filename;
                }
                return label;
            }
        }

        public string DebuggingFileName => NodeDll.SourceFileNameForDebugger;

        public Content Model => this;

        public void HighlightRange(PositionRange range, DocumentEditSite editSite)
        {
            // present for non-ccc tests
            if (editSite != null)
            {
                var options = new FindViewModelOptions(true, true, true);
                options.AttachService(range);
                editSite.FindViewModelForModelElement(this, options, null);
            }
        }

        #endregion

        /// <summary>
        /// Get a native method type from just a file name and the parameter types.
        /// </summary>
        /// <param name="dllPath"></param>
        /// <param name="variables"></param>
        /// <remarks>
        /// This is a static method for the express purpose of facilitating unit tests.
        /// </remarks>
        /// <returns></returns>
        internal static ValriTor GetNativeMethodType(string dllPath, IEnumerable<CTerminalParameter> variables)
        {
            // These exported symbol names are fixed. Every built node DLL is called through the
            // same entry point and callbacks.
            const string entryPointMethod = "__cnode_EntryPoint";
            const string reserveCallbackMethod = "__cnode_reserve_callback";
            const string unreserveCallbackMethod = "__cnode_unreserve_callback";
            const string abortCallbackMethod = "__cnode_abort_callback";

            NativeMethodCallTargetBuilder nmtb = new NativeMethodCallTargetBuilder(entryPointMethod, dllPath)
            {
                NativeCallingConvention = CallingConvention.Cdecl,
                SpecifyPathOnDiagram = true,
                ThreadingRestriction = NativeMethodThreadingRestriction.LockMLock,
                ReserveCallbackMethodName = reserveCallbackMethod,
                UnreserveCallbackMethodName = unreserveCallbackMethod,
                AbortCallbackMethodName = abortCallbackMethod,
                ReturnType = PFTypes.Void
            };

            // The instance data pointer is always added first, so user parameters follow it in
            // terminal order.
            nmtb.AddParameter(NativeMethodParameterType.InstanceDataPointer, "__cnode_func_instance");

            foreach (var terminal in variables)
            {
                // In and Out are checked independently. An in/out parameter is required in both
                // directions, and a parameter with neither flag is allowed in neither.
                NIParameterPassingRule inRule = terminal.ParameterDirection.HasFlag(ParameterDirections.Input) ? NIParameterPassingRule.Required : NIParameterPassingRule.NotAllowed;
                NIParameterPassingRule outRule = terminal.ParameterDirection.HasFlag(ParameterDirections.Output) ? NIParameterPassingRule.Required : NIParameterPassingRule.NotAllowed;

                nmtb.AddParameter(GetParameterType(terminal), terminal.ParameterName, inRule, outRule);
            }

            return nmtb.CreateNativeMethodType();
        }

        private string GetUniqueVariableName(Direction direction, string name)
        {
            // Worked values: "x" has no underscore and becomes "x_1". "x_2" has a numeric suffix
            // and becomes "x_3". The counter keeps rising while the name is taken.
            int numSuffix = 1;
            string nameWithoutSuffix = name;
            var nameSplit = name.Split('_');
            if (nameSplit.Length > 1 && int.TryParse(nameSplit.Last(), out numSuffix))
            {
                numSuffix++;
                nameWithoutSuffix = string.Join("_", nameSplit, 0, nameSplit.Length - 1);
            }
            // Only terminals of the same direction are compared, together with every variable the
            // C source declares.
            var existingNames = TerminalVariables.Where(t => t.Direction == direction)
                                                .Select( s => s.Name)
                                                .Where( n => !string.IsNullOrEmpty(n))
                                                .ToList();

            var parseResult = this.GetParseResult() as ParseResult;
            var sourceCodeAnalyzer = parseResult?.Analyzer as ICNodeSemanticAnalyzer;
            if (sourceCodeAnalyzer != null)
            {
                existingNames.AddRange(sourceCodeAnalyzer.UserVisibleVariableDeclarations.Select(s => s.Text));
            }

            string retVal = nameWithoutSuffix + "_" + numSuffix.ToString(CultureInfo.InvariantCulture);
            while (existingNames.Contains(retVal))
            {
                numSuffix++;
                retVal = nameWithoutSuffix + "_" + numSuffix.ToString(CultureInfo.InvariantCulture);
            }
            return retVal;
        }

        /// <summary>
        /// Determines the data type to use as an argument to MDF_DFInitCNode
        /// </summary>
        private static ValriTor GetParameterType(CTerminalParameter variable)
        {
            // Error and void types become AdaptToTypeHandleByValue, and handle parameters keep
            // their type. Neither is ever made a pointer. Boolean is passed as UInt8. For example,
            // Int32 Out becomes Int32*, Boolean In becomes UInt8, and Boolean Out becomes UInt8*.
            var instanceDataType = variable.DataType;

            bool hasSpecialType = false;
            // we need to override some types
            if (variable.DataType.IsError() || instanceDataType.IsVoid())
            {
                // no void pointers in NI types -- replace with u8*
                // silly to have error* but that is what we declare our
                // common error type in the NI type system as,
                // so override it with a u8* to be consistent with 
                // the way we declare it in the node
                // also we do this with objects in CVI and it doesn't
                // make any difference in ABI so it is good logically as well.
                instanceDataType = NativeMethodParameterType.AdaptToTypeHandleByValue;
                hasSpecialType = true;
            }
            else if (instanceDataType.IsBoolean())
            {
                instanceDataType = PFTypes.UInt8;
            }
            else if (variable is CHandleTerminalParameter)
            {
                hasSpecialType = true;
            }

            // Any direction other than pure In, meaning Out and in/out, is passed by pointer so
            // the callee can write back.
            if (!hasSpecialType && variable.ParameterDirection != ParameterDirections.Input)
            {
                instanceDataType = instanceDataType.MakePointer();
            }

            return instanceDataType;
        }

        private void LoadCVIDllsIfNecessary()
        {
            // The flag is static, so the helper library is loaded at most once per process across
            // all nodes.
            if (!_loadedCVIDlls)
            {
                LoadCVIResourceDisposerDll();
                _loadedCVIDlls = true;
            }
        }

        private void LoadCVIResourceDisposerDll()
        {
            // The call with a zero pointer serves to load the library. A result below -100 is
            // treated as a load failure and only asserted.
            if (NativeMethods.DisposeCVIResource(UIntPtr.Zero) < -100)
            {
                Log.Assert(1797003850u, false, "failed to load CVI resource disposer dll");
            }
        }

        private void TriggerCNodeDllRebuildIfNecessary()
        {
            if (IsCNodeDllRebuildNecessary())
            {
                NodeDll.TriggerFrontEndBackEndCompile();
            }
        }

        private bool IsCNodeDllRebuildNecessary()
        {
            int dllStateHash;
            // If no build hash is recorded, no rebuild is requested.
            if (!NodeDll.GetLastBuiltStateHash(out dllStateHash))
            {
                return false;
            }

            var parseResult = (ParseResult)this.GetParseResult();
            // The hash covers the debugger source name, DllPath and the source text. A change to
            // any of them, including a new path from RecalculateDllPath, differs from the built
            // hash and causes a rebuild.
            return CCodeMocPlugin.GetNodeDllStateHash(NodeDll.SourceFileNameForDebugger, DllPath, parseResult.Analyzer.SourceCode) != dllStateHash;
        }
    }


    /// <summary>
    /// Exported through MEF so the text code preferences can pick up the C language page name.
    /// </summary>
    [Export(typeof(ITextCodePreferencePageName))]
    public class CNodePreferencePageName : ITextCodePreferencePageName
    {
        public string Name => CNodeStrings.CLanguageName;
    }
}
