using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Dfir;
using NationalInstruments.ExternalFileSupport.SourceModel;
using NationalInstruments.FeatureToggles;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.Execution;
using NationalInstruments.MocCommon.Licensing;
using LicenseDefinition = NationalInstruments.MocCommon.Components.SourceModel.LicenseDefinition; // the component's own (390), which its licensing envoy holds; 309's MocCommon.Licensing one has the same name
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.MocCommon.Components.Compiler;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.ComponentEditor.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Extensions methods for the ComponentDefinition envoy type. The methods that the newer version's extension classes
    /// (390's ComponentEnvoyExtensions, ComponentDefinitionExtensions, ComponentConfigurationExtensions, ...) also declare
    /// with the same parameters are plain static methods here, so that an extension call binds to one of them.
    /// </summary>
    public static partial class ComponentExtensions
    {
        private const string ExternalFileTypeKeyword = "NationalInstruments.ProjectExplorer.ExternalFileSupport.Modeling.ExternalFileType";
        private const string PaletteDocumentKeyword = "NationalInstruments.SourceModel.PaletteDocument";
        private const string ReferencedComponentDefinitionKeyword = "ReferencedComponentDefinition";

        /// <summary>
        /// Get or create an explicit reference to the default component in the project's design-time build spec.
        /// </summary>
        /// <param name="componentDefinition">The component definition whose component reference will be returned.</param>
        /// <returns>The explicit reference to the given component definition's default version.</returns>
        public static ComponentConfigurationReference GetOrCreateDefaultComponentConfigurationReference(ComponentDefinition componentDefinition)
        {
            // A reference that exists but is detached or detaching is treated as missing, and a
            // new one is looked up or created.
            var defaultConfigurationReference = componentDefinition.DefaultConfigurationReference;
            if (defaultConfigurationReference == null || defaultConfigurationReference.IsDetachedOrDetaching())
            {
                // We can't rely on the component definition envoy to give us false targets on legacy targets because it may itself be in a false target.
                var targetEnvoy = componentDefinition.GetOwningTrueTargetScope();
                // For a component under a null target, the project's active target supplies the
                // build spec instead.
                if (targetEnvoy.IsNullTarget())
                {
                    targetEnvoy = componentDefinition.ReferencingEnvoy.Project.ActiveTarget;
                }

                defaultConfigurationReference = GetOrCreateComponentConfigurationReferenceForComponent(targetEnvoy, componentDefinition);
            }

            return defaultConfigurationReference;
        }

        private static ComponentConfigurationReference GetOrCreateComponentConfigurationReferenceForComponent(this ITargetScopeService target, ComponentDefinition componentDefinition)
        {
            var buildSpecEnvoyDefinition = DefaultComponentHelpers.GetOrCreateDefaultBuildSpec(target);
            // The upgradeable read lock lets the scan for an existing reference move into the add
            // transaction below without releasing the lock.
            using (buildSpecEnvoyDefinition.AcquireModelReadLock(ReadLockType.Upgradeable))
            {
                ComponentConfigurationReference componentReference = null;
                foreach (var componentConfigurationReference in buildSpecEnvoyDefinition.ComponentConfigurationReferences)
                {
                    if (componentConfigurationReference.Configuration != null)
                    {
                        using (componentConfigurationReference.Configuration.AcquireModelReadLock())
                        {
                            // The match is on the component definition, so whichever configuration
                            // of it is referenced first is returned, even if that is not the
                            // default configuration.
                            if (componentConfigurationReference.Configuration.ComponentDefinition == componentDefinition)
                            {
                                componentReference = componentConfigurationReference;
                                break;
                            }
                        }
                    }
                }

                // A new reference is added only when no existing one matches, so repeated calls
                // leave a single reference per component.
                if (componentReference == null)
                {
                    using (var activeTransaction = buildSpecEnvoyDefinition.TransactionManager.BeginTransaction("Add the default component reference"))
                    {
                        componentReference = buildSpecEnvoyDefinition.AddNewComponentConfigurationReference(componentDefinition.DefaultConfiguration);
                        activeTransaction.Commit();
                    }
                }

                return componentReference;
            }
        }

        /// <summary>
        /// Licenses the component by creating a dependency to the license file named with the feature name and version.
        /// Marks all source files as protected by checking "Protect When Built". This method expects to be called on a mutable component definition.
        /// </summary>
        /// <param name="componentDefinition">The component definition being licensed</param>
        /// <param name="licenseFeatureName">The name of the required license feature</param>
        /// <param name="licenseVersion">Version number for license. Should be in <version>.<enhancement>.<bugfix> form</param>
        /// <param name="protectSourceFiles">Should all source files be protected when built</param>
        /// <returns>An Envoy for the license.</returns>
        public static Envoy LicenseComponent(ComponentDefinition componentDefinition, string licenseFeatureName, string licenseVersion, bool protectSourceFiles)
        {
            // The licensing envoy is added under the content reference root, and that needs an
            // attached definition.
            if (componentDefinition.State != ElementState.Attached)
            {
                throw new InvalidOperationException("The ComponentDefinition must be attached when we license it.");
            }

            // Create the dependency envoy if it doesn't exist
            var licensingEnvoy = componentDefinition.GetLicensingEnvoy();
            // An existing licensing envoy is reused, so calling again only updates the feature
            // name, the version and the protect flag.
            if (licensingEnvoy == null)
            {
                // Need to create the envoy
                licensingEnvoy = componentDefinition.ComponentContentReferenceRoot.AddNewEmbeddedDefinitionReference(
                    EnvoyCreateInfo.CreateForNew(LicenseDefinition.ModelDefinitionTypeKeyword, new QualifiedName(Guid.NewGuid().ToString())));
            }

            // Set license details on the license definition object
            (licensingEnvoy.ReferenceDefinition as LicenseDefinition).SetLicenseDetails(licenseFeatureName, licenseVersion);

            // Update the protect setting
            componentDefinition.ProtectWhenBuilt = protectSourceFiles;

            return licensingEnvoy;
        }

        /// <summary>
        /// Protects and licenses the source file. This should be done for all source files that will required to be licensed when deployed to a real-time or embedded target.
        /// </summary>
        public static void LicenseSourceFile(ComponentDefinition componentDefinition, ILockedSourceFile lockedSourceFile)
        {
            // Get the license envoy
            var licensingEnvoy = componentDefinition.GetLicensingEnvoy();
            // Only function definitions are tagged, and only once the component has a licensing
            // envoy. All other files are left unchanged.
            if (lockedSourceFile.Envoy.ReferenceDefinition is FunctionDefinition functionDefinition && licensingEnvoy != null)
            {
                // Mark the source file to associate the license dependency with it
                ApplyLicensingToSourceFile(functionDefinition, licensingEnvoy);
            }
        }

        private static void ApplyLicensingToSourceFile(FunctionDefinition definition, Envoy licensingEnvoy)
        {
            using (var transaction = definition.TransactionManager.BeginTransaction("Adding required license feature names and license version."))
            {
                // The file refers to the license through the licensing envoy's name.
                definition.LicenseIdentifier = licensingEnvoy.Name;

                transaction.Commit();
            }
        }

        /// <summary>
        /// Marks the source file for protection. This should be done for all source files that should be protected when deployed to a real-time or embedded target.
        /// </summary>
        /// <param name="componentDefinition">The component definition.</param>
        /// <param name="lockedSourceFile">The locked source file.</param>
        public static void ProtectSourceFile(ComponentDefinition componentDefinition, ILockedSourceFile lockedSourceFile)
        {
            // Determine if the source file is protectable
            if (CanDocumentBeProtected(lockedSourceFile.Envoy))
            {
                // Convert to protected file type (mark for protection)
                lockedSourceFile.Envoy.ConvertToProtectedFile();
            }
        }

        private static bool CanDocumentBeProtected(Envoy envoy)
        {
            // The file can only be protected if the document has an implementation of the protected file service.
            var protectedFileService = envoy.QueryService<IProtectedFileService>().FirstOrDefault();
            return protectedFileService != null;
        }

        /// <summary>
        /// Adds a new type instance object to the document
        /// </summary>
        /// <param name="componentDefinition">ComponentDefinition to which file is to be added</param>
        /// <param name="qualifiedName">Target name of the file to be added</param>
        /// <param name="info">TypeInfo of Object to be added</param>
        /// <param name="fileType">The file type of the envoy to add</param>
        /// <param name="parentEnvoy">Envoy under which new object envoy has to be added. If the parent envoy is null, we default to the root component envoy.</param>
        public static ILockedSourceFile AddNewFile(
            this ComponentDefinition componentDefinition,
            QualifiedName qualifiedName,
            IFileTypeInfo info,
            IFileType fileType,
            Envoy parentEnvoy)
        {
            // This goes through the default configuration reference, and creates that reference in
            // the build spec if it is missing.
            return componentDefinition.GetOrCreateDefaultComponentConfigurationReference().AddNewFile(qualifiedName, info, fileType, parentEnvoy);
        }

        /// <summary>
        /// Adds a new type instance object to the document
        /// </summary>
        /// <param name="componentDefinition">ComponentDefinition to which file is to be added</param>
        /// <param name="qualifiedName">Target name of the file to be added</param>
        /// <param name="modelDefinitionType">Type of new object to add, ex. NationalInstruments.VI.SourceModel.TypeDefinition</param>
        /// <param name="fileType">The file type of the envoy to add</param>
        /// <param name="parentEnvoy">Envoy under which new object envoy has to be added</param>
        public static ILockedSourceFile AddNewFile(
            this ComponentDefinition componentDefinition,
            QualifiedName qualifiedName,
            BindingKeyword modelDefinitionType,
            IFileType fileType,
            Envoy parentEnvoy)
        {
            // Make sure parent envoy is a valid location to put the file (inside of component or is the component).
            parentEnvoy = EnsureValidParentEnvoy(parentEnvoy, GetOrCreateDefaultComponentConfigurationReference(componentDefinition));

            var envoyCreateInfo = EnvoyCreateInfo.CreateForNew(modelDefinitionType, qualifiedName);

            ILockedSourceFile newObject;

            // Start transaction because the AddNewEnvoy API requires it
            using (var transaction = parentEnvoy.TransactionManager.BeginTransactionIfNecessary("ComponentExtensions.AddNewFile"))
            {
                newObject = fileType.AddNewEnvoy(parentEnvoy, envoyCreateInfo);
                transaction?.Commit();
            }

            return newObject;
        }
        
        /// <summary>
        /// Upgrade support files to rename support file names in the component. Useful for migrating from a legacy naming schema (such as production name)
        /// to a new component-first schema.
        /// </summary>
        /// <param name="componentDefinition">ComponentDefinition</param>
        /// <param name="nameMap">Dictionary containing the old names of supports files and it's replacement name</param>
        /// <param name="savePath">Specify a particular location to save the upgrade file to, defaulting to the component directory.</param>
        [Obsolete("Use DependencyUpgrader.CreateAndAddUpgradeFileAsync instead")]
        public static async Task CreateAndAddUpgradeFileAsync(this ComponentDefinition componentDefinition, Dictionary<string, string> nameMap, string savePath = "")
        {
            var settings = new XmlWriterSettings
            {
                Indent = true,
                IndentChars = LocalizationHelpers.NotLocalized("\t"),
            };
            // Only the ".gcomp" text is replaced, so "X.gcomp" becomes "X.upgrade". A name without
            // ".gcomp" is left unchanged and will collide with the component's own name.
            string upgradeFileName = componentDefinition.Name.Last.Replace(".gcomp", ".upgrade");
            if (string.IsNullOrEmpty(savePath))
            {
                // By default the upgrade file is written next to the component's storage file.
                savePath = LongPath.Combine(LongPath.GetDirectoryName(componentDefinition.EnvoyManager.StoragePath), upgradeFileName);
            }

            try
            {
                // An existing file at the save path is overwritten. Each map entry becomes one
                // file element with old-name and new-name attributes.
                using (XmlWriter writer = XmlWriter.Create(savePath, settings))
                {
                    writer.WriteStartElement(LocalizationHelpers.NotLocalized("files"));

                    foreach (var pair in nameMap)
                    {
                        writer.WriteStartElement(LocalizationHelpers.NotLocalized("file"));
                        writer.WriteAttributeString(LocalizationHelpers.NotLocalized("old-name"), pair.Key);
                        writer.WriteAttributeString(LocalizationHelpers.NotLocalized("new-name"), pair.Value);
                        writer.WriteEndElement();
                    }

                    writer.WriteEndElement();
                }

                // Only import the upgrade file if the component does not already contain it.
                if (componentDefinition.GetDescendantEnvoysBreadthFirst()
                         .Where(e => e.ModelDefinitionType == (BindingKeyword)ExternalFileTypeKeyword)
                         .All(e => e.Name.Last != upgradeFileName))
                {
                    await componentDefinition.ImportFilesAsync(componentDefinition.RootNamespace, new List<string>() { savePath });
                }
            }
            catch (IOException e)
            {
                NIMessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Adds a new type instance object to the document
        /// </summary>
        /// <param name="configurationReference">Configuration Reference for the component configuration a file is to added to</param>
        /// <param name="qualifiedName">Target name of the file to be added</param>
        /// <param name="info">TypeInfo of Object to be added</param>
        /// <param name="fileType">The file type of the envoy to add</param>
        /// <param name="parentEnvoy">Envoy under which new object envoy has to be added. If the parent envoy is null, we default to the component configuration envoy.</param>
        public static ILockedSourceFile AddNewFile(
            this ComponentConfigurationReference configurationReference,
            QualifiedName qualifiedName,
            IFileTypeInfo info,
            IFileType fileType,
            Envoy parentEnvoy)
        {
            var envoyCreateInfo = EnvoyCreateInfo.CreateForNew(info.ModelDefinitionType, qualifiedName);
            return AddNewFileInternal(configurationReference, fileType, parentEnvoy, envoyCreateInfo);
        }

        /// <summary>
        /// Adds a new type instance object to the document
        /// </summary>
        /// <param name="configurationReference">Configuration Reference for the component configuration a file is to added to</param>
        /// <param name="fileType">The file type of the envoy to add</param>
        /// <param name="parentEnvoy">Envoy under which new object envoy has to be added.</param>
        /// <param name="envoyCreateInfo">Create Info for the envoy to create.</param>
        public static ILockedSourceFile AddNewFile(
            this ComponentConfigurationReference configurationReference,
            IFileType fileType,
            Envoy parentEnvoy,
            EnvoyCreateInfo envoyCreateInfo)
        {
            return AddNewFileInternal(configurationReference, fileType, parentEnvoy, envoyCreateInfo);
        }

        private static ILockedSourceFile AddNewFileInternal(
            ComponentConfigurationReference configurationReference,
            IFileType fileType,
            Envoy parentEnvoy,
            EnvoyCreateInfo envoyCreateInfo)
        {  
            // All AddNewFile overloads that start from a configuration reference pass through this
            // one parent check.
            parentEnvoy = EnsureValidParentEnvoy(parentEnvoy, configurationReference);

            ILockedSourceFile newObject;

            // Start transaction because the AddNewEnvoy API requires it.
            using (var transaction = parentEnvoy.TransactionManager.BeginTransactionIfNecessary("ComponentExtensions.AddNewFile"))
            {
                newObject = fileType.AddNewEnvoy(parentEnvoy, envoyCreateInfo);
                transaction?.Commit();
            }

            return newObject;
        }

        // The compiler turns file extensions into all lowercase, and it turns   .die    files   into   .di.cache    files.
        public static bool IsFileTypeAllowed(IFileTypeInfo fileTypeInfo, string fileExtension, ICompositionHost host)
        {           
            ComponentMemberBlacklist componentMemberBlacklist;

            // Cache files can't be added to a component as a member since we promote cache files.
            if (fileTypeInfo == null && fileExtension.EndsWith("cache"))
            {
                // The trailing "cache" is cut off and the rest is looked up as an extension. For
                // example, ".di.cache" has 9 characters, and cutting 5 leaves ".di.".
                string modifiedFileExtension = fileExtension.Substring(0, fileExtension.Length - "cache".Length);

                // If the modified extension is a registered file type then it is a cache file that can't be added.
                if (host.GetSharedExportedValue<IFileTypeManager>().GetFileTypeAndInfoForExtension(modifiedFileExtension) != null)
                {
                    return false;
                }
            }
            
            // File types may be disallowed to be members of a component.
            var disallowAsMemberMetadata = fileTypeInfo?.QueryService<IDisallowAsComponentMemberMetadata>().FirstOrDefault();
            // A missing file type, or a type with no such metadata, does not block the file at
            // this step.
            if (disallowAsMemberMetadata?.DisallowAsComponentMember ?? false)
            {
                return false;
            }

            componentMemberBlacklist = host.GetSharedExportedValue<ComponentMemberBlacklist>();

            // Not all file types should be added to a component.
            var shouldAllowFileType = !componentMemberBlacklist.GetBlacklistedFileExtensions().Contains(fileExtension);

            return shouldAllowFileType;
        }

        [Export(typeof(ComponentMemberBlacklist))]
        private class ComponentMemberBlacklist
        {
            private HashSet<string> _blackListedExtensions;

            [Import]
            private ICompositionHost Host { get; set; }

            public HashSet<string> GetBlacklistedFileExtensions()
            {
                // The set is built once, on first use, and then reused. It holds the project file
                // extensions plus three fixed ones.
                if (_blackListedExtensions == null)
                {
                    _blackListedExtensions = new HashSet<string>();

                    _blackListedExtensions.AddRange(ProjectExtensions.GetProjectFileExtensions(Host));
                    _blackListedExtensions.Add(".wbx");
                    _blackListedExtensions.Add(".gpal");
                    _blackListedExtensions.Add(".sls");
                }

                return _blackListedExtensions;
            }
        }

        /// <summary>
        /// Gets a user-friendly string indicating the type of the component
        /// </summary>
        /// <param name="componentType">Type of component</param>
        /// <returns>Display string indicating the component type</returns>
        public static string GetComponentDisplayName(ComponentType componentType)
        {
            return
                componentType == ComponentType.Application ? LocalizedStrings.ComponentBaseType_Application : LocalizedStrings.ComponentBaseType_Library;
        }

        /// <summary>
        /// Determines whether a give document type can be added as a new document to the component.
        /// </summary>
        /// <param name="componentDefinition">The target component.</param>
        /// <param name="info">The instance of DocumentType.</param>
        /// <returns>True, if the given document type can be added as a new Document otherwise false.</returns>
        internal static bool CanAddAsNewDocument(this ComponentDefinition componentDefinition, IDocumentTypeInfo info)
        {
            var fileTypeAndInfo = info.GetFileTypeAndInfo(componentDefinition.Host);
            if (fileTypeAndInfo == null)
            {
                return false;
            }
            
            // A document type must also be editable in the project and creatable by the user, on
            // top of the member file type rules.
            return IsFileTypeAllowed(fileTypeAndInfo.Metadata, fileTypeAndInfo.Metadata.FileExtension, componentDefinition.Host) && info.CanEditInProject && info.UserCreatable;
        }

        internal static bool CanAddAsExistingFile(this ComponentDefinition componentDefinition, string fileExtension)
        {
            var fileTypeManager = componentDefinition.Host.GetSharedExportedValue<IFileTypeManager>();
            var fileTypeAndInfo = fileTypeManager.GetFileTypeAndInfoForExtension(fileExtension);
            // An unregistered extension passes a null file type. That reaches the cache-file check
            // in IsFileTypeAllowed.
            return IsFileTypeAllowed(fileTypeAndInfo?.Metadata, fileExtension, componentDefinition.Host);
        }

        /// <summary>
        /// Creates a new source file as a member of the given <see cref="ComponentDefinition"/>. This type of create does not support environment 
        /// source files which are source files that use file types that are dependency on Visual Studio. The following tables shows the library 
        /// and application support state:
        /// 		File Type	     |	Application	      |	Library
        /// ------------------------+---------------------+-----------------
        /// 		VI		         |	Not Supported	  |	Fully Supported
        /// 		Type Definition	 |	Not Supported	  |	Fully Supported
        /// 		Project 	     |	Not Supported	  |	Fully Supported
        /// 		C# 4.0 supporting|	Source Code	      | Not Supported
        ///         File
        /// </summary>
        public static Envoy AddExistingFile(ComponentDefinition componentDefinition, Envoy parentEnvoy, string filePath, BindingKeyword modelDefinitionType)
        {
            return componentDefinition.GetOrCreateDefaultComponentConfigurationReference().AddExistingFile(parentEnvoy, filePath, modelDefinitionType);
        }

        /// <summary>
        /// Adds an existing file as a member of the given <see cref="ComponentDefinition"/>. This type of create does not support environment 
        /// source files which are source files that use file types that are dependency on Visual Studio. The following tables shows the library 
        /// and application support state:
        /// 		File Type	     |	Application	      |	Library
        /// ------------------------+---------------------+-----------------
        /// 		VI		         |	Not Supported	  |	Fully Supported
        /// 		Type Definition	 |	Not Supported	  |	Fully Supported
        /// 		Project 	     |	Not Supported	  |	Fully Supported
        /// 		C# 4.0 supporting|	Source Code	      | Not Supported
        ///         File
        /// </summary>
        public static Envoy AddExistingFile(this ComponentConfigurationReference configurationReference, Envoy parentEnvoy, string filePath)
        {
            return configurationReference.AddExistingFile(parentEnvoy, filePath, BindingKeyword.Empty);
        }

        /// <summary>
        /// Adds an existing file as a member of the given <see cref="ComponentConfigurationReference"/>. This type of create does not support environment 
        /// source files which are source files that use file types that are dependency on Visual Studio. The following tables shows the library 
        /// and application support state:
        /// 		File Type	     |	Application	      |	Library
        /// ------------------------+---------------------+-----------------
        /// 		VI		         |	Not Supported	  |	Fully Supported
        /// 		Type Definition	 |	Not Supported	  |	Fully Supported
        /// 		Project 	     |	Not Supported	  |	Fully Supported
        /// 		C# 4.0 supporting|	Source Code	      | Not Supported
        ///         File
        /// </summary>
        private static Envoy AddExistingFile(this ComponentConfigurationReference configurationReference, Envoy parentEnvoy, string filePath, BindingKeyword modelDefinitionType)
        {
            string fileExtension = StringUtilities.GetFileNameExtension(filePath);
            IFileTypeManager fileTypeManager = configurationReference.Host.GetSharedExportedValue<IFileTypeManager>();
            // An explicit model definition type takes precedence over the extension when the file
            // type is picked.
            Lazy<IFileType, IFileTypeInfo> fileTypeAndInfo = modelDefinitionType.IsEmpty()
                ? fileTypeManager.GetFileTypeAndInfoForExtension(fileExtension)
                : fileTypeManager.GetFileTypeAndInfo(modelDefinitionType);

            // If there is no file type registered for the specified modelDefinitionType or file extension, then default to the ExternalFileService
            // This will permit "Add Existing File" with an unknown extension to default to the ExternalFileService.
            if (fileTypeAndInfo == null)
            {
                // A given parent is not validated on this path (an icon file goes under the
                // component's own envoy); a null parent is defaulted.
                fileTypeAndInfo = fileTypeManager.GetFileTypeAndInfo((BindingKeyword)ExternalFileTypeKeyword);
                parentEnvoy = parentEnvoy ?? EnsureValidParentEnvoy(null, configurationReference);
            }
            else
            {
                parentEnvoy = EnsureValidParentEnvoy(parentEnvoy, configurationReference);
            }
            
            // Disallowed files return null instead of throwing. Callers must check the result.
            if (!IsFileTypeAllowed(fileTypeAndInfo.Metadata, fileExtension, configurationReference.Host))
            {
                return null;
            }

            IFileType fileType = fileTypeAndInfo.Value;

            // The envoy is created for the existing file path, not as a new document.
            EnvoyCreateInfo createInfo = EnvoyCreateInfo.CreateForFile(fileTypeAndInfo.Metadata.ModelDefinitionType, filePath);
            Envoy newFileEnvoy;

            using (var transaction = parentEnvoy.TransactionManager.BeginTransactionIfNecessary("ComponentExtensions.AddExistingFile"))
            {
                newFileEnvoy = fileType.AddEnvoyForFile(parentEnvoy, createInfo);
                transaction?.Commit();
            }

            return newFileEnvoy;
        }

        /// <summary>
        /// Adds a new namespace envoy to a custom parent envoy, which must be a descendent of the original component's
        /// AssociatedEnvoyHierarchyRoot.
        /// </summary>
        public static Envoy AddNewNamespace(ComponentDefinition componentDefinition, string name, Envoy parentEnvoy)
        {
            if (parentEnvoy == null)
            {
                parentEnvoy = componentDefinition.GetDefaultParentEnvoy();
            }
            else if (!(componentDefinition.IsRootNamespaceOrDescendant(parentEnvoy)))
            {
                throw new ArgumentException(FormattableString.Invariant($"Parent envoy {EnvoyNameDebugHelper.MakeDebugAbsoluteQualifiedName(parentEnvoy)} is not a descendant of component's root namepsace {EnvoyNameDebugHelper.MakeDebugAbsoluteQualifiedName(componentDefinition.RootNamespace)}"), nameof(parentEnvoy));
            }

            // Names are made unique across envoy types, so a namespace cannot share a name with a
            // sibling file.
            return AddNewNamespaceWithNameUniquenessUnsafe(componentDefinition, name, parentEnvoy, NameUniqueness.AcrossEnvoyTypes);
        }

        /// <summary>
        /// Indicates whether the given envoy descends from the root namespace of the given component.
        /// </summary>
        internal static bool IsRootNamespaceOrDescendant(this ComponentDefinition componentDefinition, Envoy envoy)
        {
            return componentDefinition.RootNamespace == envoy || componentDefinition.RootNamespace.IsAncestorOf(envoy);
        }

        /// <summary>
        /// Used by Component Editor's "Add Namespace" UI, where the namespace should be added at the top level under the root namespace and the user is prompted for a name.
        /// </summary>
        public static Envoy AddNewNamespaceUnderRootNamespace(ComponentDefinition componentDefinition, string name)
        {
            // The hierarchy root is used only when the root namespace is null, and it then passes
            // the check in AddNewNamespace because it is the root namespace.
            var parentEnvoy = componentDefinition.RootNamespace ?? componentDefinition.AssociatedEnvoyHierarchyRoot;
            return componentDefinition.AddNewNamespace(name, parentEnvoy);
        }

        /// <summary>
        /// Adds an envoy as a namespace namescoping envoy to another envoy using the given uniqueness scope. This method bypasses validation
        /// that the parent is actually under the root namespace of the given component, and users should never use this method directly.
        /// It's used to circumvent this validation in order to add an additional placeholder namespace (not within the project model, but rather
        /// a namescoping envoy added to the LabVIEW instance) whose scope for uniqueness does not exactly match the scope in the target.
        /// </summary>
        internal static Envoy AddNewNamespaceWithNameUniquenessUnsafe(this ComponentDefinition componentDefinition, string name, Envoy parentEnvoy, NameUniqueness uniquenessScope)
        {
            return parentEnvoy.AddNewAutoResolveUpScope(new QualifiedName(name), uniquenessScope).Envoy;
        }

        /// <summary>
        /// Gets the envoy that should be the default parent if a new envoy is added to the component without a specified parent.
        /// This is just the component's AssociatedEnvoyHierarchyRoot, unless the root namespace is not null (which it never should be),
        /// in which case it is the root namespace.
        /// </summary>
        public static Envoy GetDefaultParentEnvoy(ComponentDefinition componentDefinition)
        {
            return componentDefinition.RootNamespace ?? componentDefinition.AssociatedEnvoyHierarchyRoot;
        }

        /// <summary>
        /// Reparent envoys, optionally updating the references contained within.  Only modifications
        /// that are not considered breaking will be made to references. 
        ///
        /// Will mark all files being reparented as modified to save as We can't give false references a new storage path.
        /// We need to resave to the new storage path now that it's no longer a false target.
        /// </summary>
        /// <param name="componentDefinition">The component definition being operated on.</param>
        /// <param name="envoys">A list of envoys being moved.  Only envoys underneath componentDefinition are moved.</param>
        /// <param name="parentEnvoy">The new parentEnvoy that the envoys should be moved to in the project.</param>
        /// <param name="doNotSetReparentedEnvoysToExported">Set to false if we don't need to modify properties on component configuration.</param>
        public static Task<IEnumerable<ILockedSourceFile>> ReparentAndRefactorAsync(
            this ComponentDefinition componentDefinition,
            IList<Envoy> envoys,
            Envoy parentEnvoy,
            bool doNotSetReparentedEnvoysToExported)
        {
            return componentDefinition.ReparentAndRefactorAsync(envoys, parentEnvoy, doNotSetReparentedEnvoysToExported, reportProgress: null);
        }

        /// <summary>
        /// Reparent envoys, optionally updating the references contained within.  Only modifications
        /// that are not considered breaking will be made to references. 
        ///
        /// Will mark all files being reparented as modified to save as We can't give false references a new storage path.
        /// We need to resave to the new storage path now that it's no longer a false target.
        /// </summary>
        /// <param name="componentDefinition">The component definition being operated on.</param>
        /// <param name="envoys">A list of envoys being moved.  Only envoys underneath componentDefinition are moved.</param>
        /// <param name="parentEnvoy">The new parentEnvoy that the envoys should be moved to in the project.</param>
        /// <param name="doNotSetReparentedEnvoysToExported">Set to false if we don't need to modify properties on component configuration.</param>
        /// <param name="reportProgress">The progress callback for the ReparentAndRefactorOperation</param>
        public static Task<IEnumerable<ILockedSourceFile>> ReparentAndRefactorAsync(
            this ComponentDefinition componentDefinition,
            IList<Envoy> envoys,
            Envoy parentEnvoy,
            bool doNotSetReparentedEnvoysToExported,
            UpdateDependenciesProgress reportProgress)
        {
            // The new parent must belong to this same component, or an argument exception is
            // thrown.
            if (parentEnvoy.GetOwningComponentDefinitionEnvoy() != componentDefinition.ReferencingEnvoy)
            {                
                ExceptionGenerator.ThrowArgument(FormattableString.Invariant($"The new parent {parentEnvoy} for the items being reparented should be under the component {componentDefinition}."));
            }                        

            // An empty list returns a completed task with no files, and no operation is created.
            if (envoys.Any())
            {
                // the operation of the built generation leaves the exported flags as they are: doNotSetReparentedEnvoysToExported has no effect on it
                var operation = new ComponentReparentAndRefactorOperation(parentEnvoy, envoys, string.Empty);
                return operation.ReparentAndRefactorAsync(reportProgress);
            }

            return Task.FromResult(Enumerable.Empty<ILockedSourceFile>());
        }
        
        /// <summary>
        /// Sets the specified owned envoys considered source files as exported and specified owned envoys considered support files as AlwaysInclude on all configurations.
        /// </summary>
        /// <param name="componentDefinition"> The component definition of interest.</param>
        /// <param name="ownedEnvoys"> Enumerable of owned envoys including all envoy types, ex. double config items, containing namespaces, clear.vi.</param>
        internal static void SetOwnedSourceFilesAsExportedAndOwnedSupportFilesAsAlwaysIncludeOnAllConfigurations(
            this ComponentDefinition componentDefinition, IEnumerable<Envoy> ownedEnvoys)
        {
            foreach (var envoy in ownedEnvoys)
            {
                // Every configuration is updated. External files get AlwaysInclude, and other
                // envoys are exported only in Library configurations.
                foreach (var configuration in componentDefinition.Configurations)
                {
                    if (envoy.IsExternalFile())
                    {
                        configuration.SetAlwaysInclude(envoy, true);
                    }
                    else if (configuration.ComponentSubtype.ComponentType == ComponentType.Library)
                    {
                        configuration.MakeExportedIfAllowed(envoy);
                    }
                }
            }
        }

        /// <summary>
        /// Removes this <see cref="ComponentConfiguration"/> from its containing document.
        /// </summary>
        public static void RemoveComponentConfiguration(this ComponentConfiguration config)
        {
            config.Delete();
        }

        /// <summary>
        /// Gets if there is a ComponentConfiguration with the given name associated with this component.
        /// </summary>
        public static ComponentConfiguration GetComponentConfigurationByName(this ComponentDefinition componentDefinition, string configName)
        {
            return componentDefinition.Configurations.FirstOrDefault(c => c.Name == configName);
        }

        internal static string UniquifyConfigName(this ComponentDefinition componentDefinition, string configName)
        {
            int i = 1;
            string uniqueName = configName;

            // The loop starts at 2 because the bare name counts as the first. If "Cfg" and "Cfg_2"
            // both exist, the result is "Cfg_3". Names are compared with the default,
            // case-sensitive comparer.
            var configurationNames = componentDefinition.Configurations.Select(cfg => cfg.Name).ToHashSet();

            while (configurationNames.Contains(uniqueName))
            {
                ++i;
                uniqueName = configName + "_" + i;
            }

            return uniqueName;
        }

        /// <summary>
        /// Removes a component item from all configurations that come from this component.
        /// </summary>
        public static void RemoveComponentItem(this ComponentDefinition componentDefinition, Envoy componentItemEnvoy)
        {
            foreach (ComponentConfiguration config in componentDefinition.Configurations)
            {
                config.RemoveComponentItemProperties(componentItemEnvoy);
            }
        }


        /// <summary>
        /// Gets all component references associated with this ComponentDefinition, including its references in other environments.
        /// </summary>
        /// <param name="componentDefinition">ComponentDefinition</param>
        public static IEnumerable<ComponentConfigurationReference> GetAssociatedConfigurationReferences(this ComponentDefinition componentDefinition)
        {
            var ownedBuildSpecEnvoys = componentDefinition.ReferencingEnvoy.Project.GetDescendantScopes().Where(scope => scope.Envoy.IsBuildSpecificationEnvoy());
            foreach (var buildSpecEnvoy in ownedBuildSpecEnvoys)
            {
                // Each build spec contributes at most its first matching reference, so a component
                // referenced twice in one spec is returned once.
                ComponentConfigurationReference componentConfigurationReference = ((BuildSpecificationDefinition)buildSpecEnvoy.Envoy.ReferenceDefinition).ComponentConfigurationReferences.FirstOrDefault(cr => cr.Configuration != null && cr.Configuration.ComponentDefinition == componentDefinition);

                if (componentConfigurationReference != null)
                {
                    yield return componentConfigurationReference;
                }
            }
        }
        
        /// <summary>
        /// Removes the component reference from the project (both from the build spec, and also call ProjectComponentFilesUtilities.RemoveAllSupportingComponentFiles())
        /// </summary>
        /// <param name="componentDefinition">ComponentDefinition to remove reference file for.</param>
        public static void RemoveAssociatedConfigurationReferencesFromProject(this ComponentDefinition componentDefinition)
        {      
            // The component envoy is deleted before its reference.
            foreach (var configurationReference in componentDefinition.GetAssociatedConfigurationReferences())
            {
                // Since we are not looping through the project's component configuration references, we won't encounter one component subtype's 
                // configuration reference pointing at our component, and try to remove it from envoy manager recurse into envoy manager envoys like the ExternalFileType.
                configurationReference.ComponentEnvoy.Delete();
                configurationReference.Delete();
            }
        }

        /// <summary>
        /// Gets a list of all descendant envoys.
        /// </summary>
        public static IEnumerable<Envoy> GetDescendantEnvoysBreadthFirst(ComponentDefinition componentDefinition)
        {
            using (var lockManager = new SourceModelHierarchyLockingManager())
            {
                // The result is materialised before the lock manager is disposed. Iterating a lazy
                // sequence after disposal would run without those locks.
                return GetDescendantEnvoysBreadthFirst(componentDefinition, lockManager).ToList();
            }
        }

        /// <summary>
        /// Gets a list of all descendant envoys.
        /// </summary>
        public static IEnumerable<Envoy> GetDescendantEnvoysBreadthFirst(this ComponentDefinition componentDefinition, SourceModelHierarchyLockingManager lockManager)
        {
            Verifier.VerifyArgumentIsNotNull(componentDefinition, nameof(componentDefinition));

            return componentDefinition.AssociatedEnvoyHierarchyRoot.GetDescendantsBreadthFirst(
                        lockManager,
                        elem => elem.RecurseIntoEnvoyManagers(EnvoySearchFlags.ModelAndReferencedDocuments | EnvoySearchFlags.SearchListElements))
                    .OfType<Envoy>();
        }

        /// <summary>
        /// Gets the collection of all descendant ReferencedFileServices.
        /// </summary>
        /// <param name="componentDefinition">Component to transverse all descendants of to search for referenced file envoys.</param>
        /// <returns>Enumeration of all referenced file envoys descending from a component.</returns>
        public static IEnumerable<Envoy> GetDescendantReferencedFileEnvoys(ComponentDefinition componentDefinition)
        {
            return componentDefinition.GetDescendantEnvoysBreadthFirst().Where(
                (Envoy envoy) => envoy.IsReferencedFileEnvoy() && !envoy.IsContentReference());
        }

        /// <summary>
        /// Gets the collection of all descendant ReferencedFileServices.
        /// </summary>
        /// <param name="componentDefinition">Component to transverse all descendants of to search for referenced file envoys.</param>
        /// <param name="lockManager">The lock manager to use for the operation.</param>
        /// <returns>Enumeration of all referenced file envoys descending from a component.</returns>
        public static IEnumerable<Envoy> GetDescendantReferencedFileEnvoys(this ComponentDefinition componentDefinition, SourceModelHierarchyLockingManager lockManager)
        {
            return componentDefinition.GetDescendantEnvoysBreadthFirst(lockManager).Where(
                (Envoy envoy) => envoy.IsReferencedFileEnvoy() && !envoy.IsContentReference());
        }

        /// <summary>
        /// Gets the collection of all descendant SourceFileReferenceService (this includes NIGPilReference subtypes).
        /// </summary>
        /// <param name="componentDefinition">Component to transverse all descendants of to search for source file envoys.</param>
        /// <returns>Enumeration of all source file reference envoys descending from a component.</returns>
        public static IEnumerable<Envoy> GetDescendantSourceFileEnvoys(ComponentDefinition componentDefinition)
        {
            return componentDefinition.GetDescendantEnvoysBreadthFirst().Where(
                (Envoy envoy) => envoy.IsSourceFileReference());
        }

        /// <summary>
        /// Gets the collection of all descendant SourceFileReferenceService (this includes NIGPilReference subtypes).
        /// </summary>
        /// <param name="componentDefinition">Component to transverse all descendants of to search for source file envoys.</param>
        /// <param name="lockManager">The lock manager to use for the operation.</param>
        /// <returns>Enumeration of all source file reference envoys descending from a component.</returns>
        public static IEnumerable<Envoy> GetDescendantSourceFileEnvoys(ComponentDefinition componentDefinition, SourceModelHierarchyLockingManager lockManager)
        {
            return componentDefinition.GetDescendantEnvoysBreadthFirst(lockManager).Where(
                (Envoy envoy) => envoy.IsSourceFileReference());
        }
        
        /// <summary>
        /// Gets the collection of all descendant envoy that are support files with given extensions.
        /// </summary>        
        /// <param name="componentDefinition">Component containing support files</param>
        /// <param name="extensions">File extensions to find</param>        
        /// <returns>Enumeration of all file envoys that have matching extensions</returns>
        public static IEnumerable<Envoy> GetDescendantSupportFileEnvoys(this ComponentDefinition componentDefinition, IEnumerable<string> extensions)
        {
            return componentDefinition.GetDescendantEnvoysBreadthFirst().Where(envoy => IsSupportFileWithSpecificExtension(envoy, extensions));
        }

        private static bool IsSupportFileWithSpecificExtension(string filename, IEnumerable<string> extensions)
        {
            var fileExtension = LongPath.GetExtension(filename);

            // A path without an extension never matches, even if the list contains an empty
            // string.
            if (String.IsNullOrEmpty(fileExtension))
                return false;

            return extensions.Any(ext => fileExtension.Equals(ext, StringComparison.OrdinalIgnoreCase));
        }

        private static bool IsSupportFileWithSpecificExtension(Envoy envoy, IEnumerable<string> extensions)
        {
            // Only external file envoys can be support files. Their storage path supplies the
            // extension, which is compared ignoring case, so ".TXT" matches ".txt".
            if (envoy.ModelDefinitionType != (BindingKeyword)ExternalFileTypeKeyword)
            {
                return false;
            }

            var definition = (ExternalFileType)envoy.ReferenceDefinition;

            return definition != null && IsSupportFileWithSpecificExtension(definition.StoragePath, extensions);
        }

        /// <summary>
        /// Gets a collection of all namescoping envoys beneath this component, breadth-first.
        /// </summary>
        public static IEnumerable<Envoy> GetDescendantComponentNamespaces(ComponentDefinition componentDefinition)
        {
            using (var lockManager = new SourceModelHierarchyLockingManager())
            {
                return GetDescendantComponentNamespaces(componentDefinition, lockManager).ToList();
            }
        }

        /// <summary>
        /// Gets a collection of all namescoping envoys beneath this component, breadth-first.
        /// </summary>
        public static IEnumerable<Envoy> GetDescendantComponentNamespaces(this ComponentDefinition componentDefinition, SourceModelHierarchyLockingManager lockManager)
        {
            Verifier.VerifyArgumentIsNotNull(componentDefinition, nameof(componentDefinition));

            // Only scope elements are kept, and each one is mapped back to the envoy that
            // references it.
            return componentDefinition.AssociatedEnvoyHierarchyRoot.GetDescendantsBreadthFirst(lockManager, null).OfType<IQualifiedScope>().Select(scope => scope.ReferencingEnvoy);
        }

        /// <summary>
        /// Determines whether the given ComponentDefinition is an application subtype that is debuggable while running.
        /// </summary>
        public static async Task<bool> IsDebuggableApplicationAsync(this ComponentDefinition componentDefinition)
        {
            // Only envoys carrying the application keyword are checked. The default
            // configuration's subtype then decides the result.
            if (!componentDefinition.ReferencingEnvoy.BindingKeywords.Contains(ComponentDefinition.ApplicationComponentTypeKeyword))
            {
                return false;
            }

            var defaultSubtype = componentDefinition.DefaultConfiguration.ComponentSubtype;
            return defaultSubtype is ApplicationComponentSubtype;           
        }

        /// <summary>
        /// Gets all component configuration references associated with this configuration, including its references in other environments.
        /// </summary>
        /// <param name="componentConfiguration">ComponentConfiguration</param>
        public static IEnumerable<ComponentConfigurationReference> GetAllComponentConfigurationReferences(ComponentConfiguration componentConfiguration)
        {
            var ownedBuildSpecEnvoys = componentConfiguration.ComponentDefinition.ReferencingEnvoy.Project.GetDescendantScopes().Where(scope => scope.IsBuildSpecificationScope());
            foreach (var buildSpecEnvoy in ownedBuildSpecEnvoys)
            {
                ComponentConfigurationReference componentConfigurationReference = ((BuildSpecificationDefinition)buildSpecEnvoy.Envoy.ReferenceDefinition).ComponentConfigurationReferences.FirstOrDefault(cr => cr.Configuration == componentConfiguration);

                if (componentConfigurationReference != null)
                {
                    yield return componentConfigurationReference;
                }
            }
        }

        /// <summary>
        /// Find the ContentReference envoy associated with the given ComponentConfiguration, or null not found.
        /// </summary>
        public static Envoy FindAssociatedContentReference(this ComponentConfiguration config)
        {
            var componentDefinitionScope = config.ComponentDefinition;
            if (componentDefinitionScope == null)
            {
                return null;
            }

            var contentReferenceEnvoy = componentDefinitionScope.ComponentContentReferenceRoot;
            if (contentReferenceEnvoy == null)
            {
                return null;
            }

           // The content reference is matched to the configuration by name, using the last name
           // segment.
           return contentReferenceEnvoy.Envoys.FirstOrDefault(envoy => envoy.Name.Last == config.Name);
        }

        /// <summary>
        /// Gets the output directory for a configuration's component build, taking into account the project's build directory (project-base\Builds by default),
        /// the given component name, configuration name, and the build specification's name. Throws an exception if the component subtype
        /// is not a buildable component subtype.
        /// </summary>
        public static string GetOutputDirectory(ComponentConfiguration componentConfiguration)
        {
            // Only buildable subtypes have an output folder. Other subtypes throw instead of
            // returning an empty path.
            if (!(componentConfiguration.ComponentSubtype is IBuildableComponentSubtype))
            {
                throw new InvalidOperationException("Build output directory is only valid on buildable component subtypes.");
            }

            var buildsDirectory = GetProjectBuildsDirectory(componentConfiguration.ComponentDefinition.ReferencingEnvoy.Project);
            // An unsaved project, or one with no storage path, has no builds folder and yields an
            // empty string.
            if (string.IsNullOrEmpty(buildsDirectory))
            {
                return string.Empty;
            }

            // This is only meaning full at runtime where the build output paths for configuration subtypes other than the default
            // configuration subtypes are resolved.  At build time or archive time there is not sufficient information to get the
            // build output directory of a configuration subtypes other than the default configuration subtype.
            var buildSpecScope = componentConfiguration.GetOwningTrueTargetScope();
            // A mirrored target scope gives way to its mirror, so the folder name uses the
            // mirror's display name.
            if (buildSpecScope.MirroredScope != null)
            {
                buildSpecScope = buildSpecScope.MirroredScope;
            }

            string targetDisplayName = buildSpecScope.GetFullScopeDisplayName();
            string componentName = componentConfiguration.ComponentDefinition.ComponentName;
            string configurationName = componentConfiguration.Name;
            // With multiple configurations enabled the folder is "C_Cfg_T". Otherwise it is "C_T",
            // so configurations of the same component on the same target share one folder.
            string outputDirectoryName = ComponentEditorFeatureToggles.IsMultipleComponentConfigurationsEnabled
                ? string.Format("{0}_{1}_{2}", componentName, configurationName, targetDisplayName)
                : string.Format("{0}_{1}", componentName, targetDisplayName);

            return LongPath.Combine(buildsDirectory, outputDirectoryName);
        }

        internal static string GetProjectBuildsDirectory(Project project)
        {
            var path = project.StoragePath;
            if (string.IsNullOrEmpty(path) || project.ConsiderUnsaved)
            {
                return string.Empty;
            }

            // The builds folder is "Builds" next to the project file, for example "Proj\Builds"
            // for "Proj\P.lvproject".
            return LongPath.Combine(LongPath.GetDirectoryName(path), "Builds");
        }

        /// <summary>
        /// Gets the top-most component definition that owns this element (or itself)
        /// </summary>
        public static Envoy GetOwningComponentDefinitionEnvoy(Element element)
        {
            if (element == null)
            {
                return null;
            }

            using (element.AcquireModelReadLock())
            {
                // The search starts from the element's owner, so a component envoy passed in finds
                // its enclosing component rather than itself.
                return GetSelfOrOwningComponentDefinitionEnvoyCore(element.Owner);
            }
        }

        /// <summary>
        /// Gets the top-most component definition envoy that owns this element (or itself)
        /// </summary>
        internal static Envoy GetSelfOrOwningComponentDefinitionEnvoy(this Element element)
        {
            if (element == null)
            {
                return null;
            }

            using (element.AcquireModelReadLock())
            {
                return GetSelfOrOwningComponentDefinitionEnvoyCore(element);
            }
        }

        private static Envoy GetSelfOrOwningComponentDefinitionEnvoyCore(Element element)
        {
            var envoy = (element as Envoy) ?? element.ElementServices.ReferencingEnvoy;
            // The search climbs through referencing envoys until it finds a component definition
            // envoy, and returns null at the top.
            while (envoy != null && !envoy.IsComponentDefinitionEnvoy())
            {
                envoy = envoy.ElementServices.ReferencingEnvoy;
            }

            return envoy;
        }

        /// <summary>
        /// Gets the default component host envoy manager underneath the given build specification envoy.
        /// </summary>
        /// <param name="buildSpecEnvoy">The build specification envoy can be the BuildSpecificationEnvoy or BuildSpecificationReferenceEnvoy</param>
        public static SparseEnvoyManager GetDefaultComponentSparseEnvoyManager(this Envoy buildSpecEnvoy)
        {
            // Only the child named after the default component that references a sparse envoy
            // manager counts. A name match alone is not enough.
            return buildSpecEnvoy.Envoys.Where(
                                e => e.ReferencesSparseEnvoyManager() && e.Name.Equals(DefaultComponentHelpers.DefaultComponentName)).Select(e => e.ReferenceDefinition)
                        .OfType<SparseEnvoyManager>().FirstOrDefault();
        }

        /// <summary>
        /// Determines if an envoy refers to an external file.
        /// </summary>
        public static bool IsExternalFile(this Envoy envoy)
        {
            return envoy.ModelDefinitionType == (BindingKeyword)ExternalFileTypeKeyword;
        }

        /// <summary>
        /// Determines if an envoy refers to a palette file.
        /// </summary>
        public static bool IsPaletteFile(this Envoy envoy)
        {
            return envoy.OverridingModelDefinitionType == (BindingKeyword)PaletteDocumentKeyword;
        }

        /// <summary>
        /// Determines if component envoy is a ReferencedComponentEnvoy.
        /// </summary>
        public static bool IsReferencedComponentEnvoy(Envoy componentEnvoy)
        {
            // A null envoy returns false instead of throwing.
            return componentEnvoy != null
                   && componentEnvoy.OverridingModelDefinitionType == (BindingKeyword)ReferencedComponentDefinitionKeyword;
        }

        /// <summary>
        /// Mark the list of files for import into the project.
        /// </summary>
        /// <param name="componentDefinition">ComponentDefinition to import files into.</param>
        /// <param name="parentEnvoy">Parent that the source files will be a child of in the ComponentDefinition.</param>
        /// <param name="filePaths">The paths of the files to import.</param>
        /// <returns>The imported envoys.</returns>
        public static async Task<IEnumerable<Envoy>> ImportFilesAsync(
            this ComponentDefinition componentDefinition,
            Envoy parentEnvoy,
            IEnumerable<string> filePaths)
        {
            var importer = await componentDefinition.TryImportFilesAsync(parentEnvoy, filePaths);

            // Every failure goes into the AggregateException. Failures without their own exception
            // carry the user-visible message instead.
            if (!importer.ImportSucceeded)
            {
                throw new AggregateException(
                    from failure in importer.ImportFailures 
                    select failure.Exception ?? new InvalidOperationException(failure.UserVisibleMessage));
            }

            return importer.ImportedEnvoys;
        }

        /// <summary>
        /// Tries to import files to a component
        /// </summary>
        /// <param name="componentDefinition">ComponentDefinition to import files into.</param>
        /// <param name="parentEnvoy">Parent that the source files will be a child of in the ComponentDefinition.</param>
        /// <param name="filePaths">The paths of the files to import.</param>
        /// <returns>ComponentFileImporter</returns>
        public static async Task<ComponentFileImporter> TryImportFilesAsync(
            this ComponentDefinition componentDefinition,
            Envoy parentEnvoy,
            IEnumerable<string> filePaths)
        {
            IStorageManager storageManager = parentEnvoy.Project.StorageManager;

            var streamList = new List<FileStreamInfo>();
            foreach (string path in filePaths)
            {
                // Each path becomes absolute through the project's storage manager before it is
                // streamed.
                streamList.Add(new FileStreamInfo(storageManager.MakeFullStoragePath(path), storageManager.GetFileName(path), null));
            }
            var importer = new ComponentFileImporter(parentEnvoy, streamList);
            // The import is committed before refactoring, so the refactor sees the imported envoys
            // as part of the model.
            using (var trans = componentDefinition.TransactionManager.BeginTransaction("Import files"))
            {
                importer.Import();
                trans.Commit();
            }
            await importer.RefactorEnvoysAsync();

            return importer;
        }

        /// <summary>
        /// Determines if an envoy is the component definition's component envoy hierarchy root
        /// </summary>
        public static bool IsComponentEnvoyHierarchyRoot(this Envoy envoy)
        {
            return envoy.ModelDefinitionType == ComponentDefinitionEnvoyHierarchyRoot.ModelDefinitionTypeKeyword;
        }

        /// <summary>
        /// Determines if an envoy is the component definition's content reference root envoy
        /// </summary>
        public static bool IsComponentContentReferenceRoot(this Envoy envoy)
        {
            return envoy.ModelDefinitionType == ComponentDefinitionContentReferenceRoot.ModelDefinitionTypeKeyword;
        }

        /// <summary>
        /// Determines if an envoy is referring to a component (both explicit and default)
        /// </summary>
        public static bool IsComponentDefinitionEnvoy(Envoy envoy)
        {
            // A component counts whether it is referenced directly, through its sparse envoy
            // manager, or through either keyword in the full bindings. This covers both explicit
            // and default components.
            return envoy != null &&
                   (envoy.ModelDefinitionType == ComponentDefinition.ModelDefinitionTypeKeyword
                    || envoy.IsEnvoyToComponentSparseEnvoyManager()
                    || envoy.FullBindingKeywords.Contains(ComponentDefinition.ModelDefinitionTypeKeyword)
                    || envoy.FullBindingKeywords.Contains(ComponentDefinition.ReferencedModelDefinitionTypeKeyword));
        }

        private static bool IsEnvoyToComponentSparseEnvoyManager(this Envoy envoy)
        {
            // The envoy counts only if its sparse envoy manager leads to a ComponentDefinition.
            var componentDefinition = (envoy.ReferenceDefinition as SparseEnvoyManager)?.ReferencingEnvoy?.GetAssociatedComponentDefinition();
            return componentDefinition != null;
        }

        /// <summary>
        /// Determines if an envoy is a child of the default component.
        /// </summary>
        /// <param name="envoy">Envoy being examined.</param>
        public static bool IsEnvoyOwnedDirectlyByDefaultComponent(this Envoy envoy)
        {
            // Check if the parent Envoy is an envoy to a component's sparse envoy manager (that's the structure the component envoys have)
            var parentCandidate = envoy.Owner as Envoy;

            if (parentCandidate == null)
            {
                return false;
            }

            return parentCandidate.IsEnvoyToComponentSparseEnvoyManager();
        }

        /// <summary>
        /// Gets the top-most component definition that owns this element (or if this element is a component).
        /// </summary>
        public static ComponentDefinition GetSelfOrOwningComponentDefinition(Element element)
        {
            var owningComponent = element.GetSelfOrOwningComponentDefinitionEnvoy();

            if (owningComponent == null)
            {
                return null;
            }

            return owningComponent.GetAssociatedComponentDefinition();
        }
        
        /// <summary>
        ///  Associated Component Definition of EnvoyToSparseEnvoyManager used to maintain an envoy to component.
        ///  If envoy doesn't correspond to a component associated definition is null.
        /// </summary>
        public static ComponentDefinition GetAssociatedComponentDefinition(Envoy envoy)
        {
            Verifier.VerifyArgumentIsNotNull(envoy, nameof(envoy));

            // A sparse envoy manager is followed to its associated root. With no root the result
            // is null, not the manager.
            if (envoy.ReferenceDefinition is SparseEnvoyManager sparseEnvoyManager)
            {
                envoy = sparseEnvoyManager.AssociatedRootEnvoy;
                if (envoy == null)
                {
                    return null;
                }
            }

            return envoy.ReferenceDefinition as ComponentDefinition;
        }

        /// <summary>
        /// Determines an envoys component type.
        /// </summary>
        /// <param name="envoy">The component type to determine.</param>
        /// <param name="componentType">The component type.</param>
        /// <note type="implement">
        /// Assumes the envoy is a component definition.  Component subtypes may not have Library in the binding
        /// keywords so there are no guarantees that library keyword check will return false when its not an application.
        /// The application keyword check is finite and will return true only if its an application component subtype.
        /// </note>
        /// <returns>Whether the component type could be determined.</returns>
        public static bool TryGetComponentTypeUnsafe(Envoy envoy, out ComponentType componentType)
        {
            if (!envoy.IsComponentDefinitionEnvoy())
            {
                throw new ArgumentException("Cannot get component type of an envoy that does not reference a component. Envoy: " + EnvoyNameDebugHelper.MakeDebugAbsoluteQualifiedName(envoy), nameof(envoy));
            }

            // The application keyword is checked first. When it is present the result is
            // Application, whatever other keywords the envoy has.
            if (envoy.FullBindingKeywords.Contains(ComponentDefinition.ApplicationComponentTypeKeyword))
            {
                componentType = ComponentType.Application;
                return true;
            }
            else if (envoy.FullBindingKeywords.Contains(ComponentDefinition.LibraryComponentTypeKeyword))
            {
                componentType = ComponentType.Library;
                return true;
            }

            // Without either keyword the result is Library, but false is returned, so callers
            // cannot trust the value.
            componentType = ComponentType.Library;
            return false;
        }

        /// <summary>
        /// Determines whether an element is an envoy that references a component definition.
        /// </summary>
        public static bool ReferencesComponentDefinition(this Element element)
        {
            return (element as Envoy)?.ReferenceDefinition is ComponentDefinition;
        }

        /// <summary>
        /// Gets whether or not an envoy needs to be saved.
        /// </summary>
        public static bool GetIfEnvoyNeedsSaving(this Envoy envoy)
        {
            // New, never-saved envoys always need saving. Otherwise only an
            // IDirtyStateNotificationService can report them dirty.
            if (envoy.IsNewAndUnsaved)
            {
                return true;
            }

            IDirtyStateNotificationService dirtyNotificationService =
                envoy.QueryService<IDirtyStateNotificationService>().
                      FirstOrDefault();
            return dirtyNotificationService != null && dirtyNotificationService.IsDirty;
        }

        public static Envoy EnsureValidParentEnvoy(Envoy parentEnvoy, ComponentConfigurationReference configurationReference)
        {
            var componentDefinition = configurationReference.Configuration.ComponentDefinition;
            if (parentEnvoy == null)
            {
                parentEnvoy = componentDefinition.GetDefaultParentEnvoy();
            }
            else if (componentDefinition.AssociatedEnvoyHierarchyRoot != parentEnvoy && !componentDefinition.AssociatedEnvoyHierarchyRoot.IsAncestorOf(parentEnvoy))
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture,
                    "Parent envoy {0} must be (or a descendant of) the configuration's component definition's AssociatedEnvoyHierarchyRoot",
                    parentEnvoy.MakeDebugAbsoluteQualifiedName()), nameof(parentEnvoy));
            }

            // If component is under a false target, then the namescoping envoys have to be instantiated
            // in order to resolve the same target that we are in.
            if (!componentDefinition.ReferencingEnvoy.IsUnderNullTarget())
            {
                return parentEnvoy;
            }

            var relativeQuailifedName = parentEnvoy.MakeRelativeQualifiedName(parentEnvoy.Project);
            return configurationReference.GetOwningTargetScope().PullScopingEnvoyUsingSparseEnvoyManagerUnsafe(relativeQuailifedName).FirstOrDefault();
        }

        /// <summary>
        /// Gets the first configuration reference in the build spec that points to the given envoy's owning component definition.
        /// </summary>
        public static ComponentConfigurationReference GetOwningComponentConfigurationReference(Envoy envoy)
        {
            Envoy componentDefinitionEnvoy = envoy.GetSelfOrOwningComponentDefinitionEnvoy();
            var buildSpecDefinition = (BuildSpecificationDefinition)componentDefinitionEnvoy?.GetOwningBuildSpecificationScope()?.Envoy.ReferenceDefinition;
            if (buildSpecDefinition == null)
            {
                return null;
            }

            // References are matched by component name, not by identity, and the first match wins.
            return buildSpecDefinition.ComponentConfigurationReferences.FirstOrDefault(ccr => ccr.ComponentName == componentDefinitionEnvoy.Name);
        }

        /// <summary>
        /// Gets the active ComponentConfiguration for a given component definition envoy or one of its envoys.
        /// Returns null if it is not possible for a reference to the default configuration to exist (for example, if the envoy is true-component scoped already).
        /// </summary>
        public static ComponentConfiguration GetActiveComponentConfiguration(Envoy envoy)
        {
            Verifier.VerifyArgumentIsNotNull(envoy, nameof(envoy));
            using (envoy.AcquireModelReadLock())
            {
                // Unrooted envoys and envoys under a null target cannot have an active
                // configuration reference. Both return null before any build spec lookup is made.
                if (!envoy.Rooted || envoy.IsUnderNullTarget())
                {
                    return null;
                }

                Envoy componentDefinitionEnvoy = envoy.GetSelfOrOwningComponentDefinitionEnvoy();
                if (componentDefinitionEnvoy == null)
                {
                    // envoy did not come from a component
                    return null;
                }
                
                ComponentConfiguration returnConfiguration;
                var buildSpecificationReferenceScope = componentDefinitionEnvoy.GetOwningBuildSpecificationReferenceScope();
                // Components seen through a build specification reference take a different lookup
                // path from those owned directly by a build specification. In the reference case,
                // the component envoy's ReferenceDefinition is cast straight to
                // SparseEnvoyManager, which throws if it is anything else.
                if (buildSpecificationReferenceScope != null)
                {
                    var sparseEnvoyManager = (SparseEnvoyManager)componentDefinitionEnvoy.ReferenceDefinition;
                    returnConfiguration = GetActiveComponentConfigurationFromBuildSpecificationReferenceScope(buildSpecificationReferenceScope, sparseEnvoyManager);
                }
                else
                {
                    var buildSpecificationScope = componentDefinitionEnvoy.GetOwningBuildSpecificationScope();
                    Log.Assert(2638238009, buildSpecificationScope != null, "componentDefinitionEnvoy is not owned by a build specification");

                    returnConfiguration = GetActiveComponentConfigurationFromBuildSpecificationScope(buildSpecificationScope, componentDefinitionEnvoy);
                }

                // A configuration that was found but has since been detached is reported as null,
                // the same as one that was not found.
                if (returnConfiguration == null || !returnConfiguration.Rooted)
                {
                    return null;
                }

                return returnConfiguration;
            }
        }

        private static ComponentConfiguration GetActiveComponentConfigurationFromBuildSpecificationScope(ITargetScopeService buildSpecificationScope, Envoy componentDefinitionEnvoy)
        {
            Verifier.VerifyArgumentIsNotNull(buildSpecificationScope, nameof(buildSpecificationScope));
            Verifier.VerifyArgumentIsNotNull(componentDefinitionEnvoy, nameof(componentDefinitionEnvoy));

            Envoy specEnvoy = buildSpecificationScope.Envoy;
            using (specEnvoy.AcquireModelReadLock())
            {
                // Envoy is no longer rooted if deleted
                if ( !specEnvoy.Rooted)
                {
                    return null;
                }

                var specDefinition = (BuildSpecificationDefinition)specEnvoy.ReferenceDefinition;

                ComponentConfigurationReference configurationReference = specDefinition
                    ?.ComponentConfigurationReferences.FirstOrDefault(
                        configurationReference => componentDefinitionEnvoy == configurationReference.ComponentEnvoy);

                // If no reference exists, or it has no configuration, this falls back to the
                // component's default configuration. So a component that no build spec entry
                // points at still has an active configuration.
                if (configurationReference?.Configuration == null)
                {
                    return componentDefinitionEnvoy.GetAssociatedComponentDefinition()?.DefaultConfiguration;
                }

                return configurationReference.Configuration;
            }
        }

        private static ComponentConfiguration GetActiveComponentConfigurationFromBuildSpecificationReferenceScope(ITargetScopeService buildSpecificationReferenceScope, SparseEnvoyManager sparseEnvoyManager)
        {
            Verifier.VerifyArgumentIsNotNull(buildSpecificationReferenceScope, nameof(buildSpecificationReferenceScope));
            Verifier.VerifyArgumentIsNotNull(sparseEnvoyManager, nameof(sparseEnvoyManager));

            // Envoy is no longer rooted if deleted
            if (buildSpecificationReferenceScope.Envoy.IsDetachedOrDetaching())
            {
                return null;
            }

            using (buildSpecificationReferenceScope.Envoy.AcquireModelReadLock())
            {
                // Inside a build specification reference, the configurations live in the true
                // target's scope, not in the reference's own scope. The associated build spec name
                // is therefore resolved against the true target.
                ITargetScopeService trueComponentScopeForScopingEnvoy = buildSpecificationReferenceScope.Envoy.TargetEnvoy.Target;
                var buildSpecificationReferenceDefinition =
                    (BuildSpecificationReferenceDefinition)buildSpecificationReferenceScope.Envoy.ReferenceDefinition;

                // An empty associated name means the reference points at no build spec, so no
                // configuration can be active.
                if (buildSpecificationReferenceDefinition.AssociatedBuildSpecificationName.IsEmpty)
                {
                    return null;
                }

                var buildSpecificationEnvoy = trueComponentScopeForScopingEnvoy.Scope.LocalResolve(buildSpecificationReferenceDefinition.AssociatedBuildSpecificationName).FirstOrDefault();

                if (buildSpecificationEnvoy == null)
                {
                    return null;
                }

                var configurationReference = ((BuildSpecificationDefinition)buildSpecificationEnvoy.ReferenceDefinition).ComponentConfigurationReferences
                    .FirstOrDefault(
                        configurationReference =>
                        {
                            // References whose configuration is null are skipped rather than
                            // dereferenced. Each configuration is read under its own read lock
                            // while its ComponentDefinition is compared.
                            if (configurationReference.Configuration != null)
                            {
                                using (configurationReference.Configuration.AcquireModelReadLock())
                                {
                                    // The sparse envoy manager stands in for the component inside
                                    // the reference scope. Its AssociatedRootEnvoy is what leads
                                    // to the real ComponentDefinition for the comparison.
                                    return sparseEnvoyManager.AssociatedRootEnvoy.ReferenceDefinition ==
                                           configurationReference.Configuration.ComponentDefinition;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        });

                if (configurationReference != null)
                {
                    return configurationReference.Configuration;
                }
            }
            
            return null;
        }

        /// <summary>
        /// Returns the relative path to the image that should be used to represent the component in the UI
        /// </summary>
        public static string GetComponentIconResourcePath(this Envoy componentEnvoy)
        {
            // The icon path is "Resources/Application" or "Resources/Library". An envoy with
            // neither keyword gets an empty string.
            if (componentEnvoy == null)
            {
                return string.Empty;
            }

            string typeToken;
            if (componentEnvoy.FullBindingKeywords.Contains(ComponentDefinition.ApplicationComponentTypeKeyword))
            {
                typeToken = LocalizationHelpers.NotLocalized("Application");
            }
            else if (componentEnvoy.FullBindingKeywords.Contains(ComponentDefinition.LibraryComponentTypeKeyword))
            {
                typeToken = LocalizationHelpers.NotLocalized("Library");
            }
            else
            {
                return string.Empty;
            }

            return "Resources/" + typeToken;
        }

        /// <summary>
        /// Calculates the storage path for a component member using the actual name of the envoy. This method is only
        /// valid for envoys that are direct members of a component envoys.
        /// </summary>
        internal static string CalculateComponentMemberRelativeStoragePath(this Envoy componentMemberEnvoy)
        {
            return CalculateComponentMemberRelativeStoragePath(componentMemberEnvoy, componentMemberEnvoy.Name.Last);
        }

        /// <summary>
        /// Calculates the relative storage path in the component directory for a component member with the given name using.
        /// The method that opening SourceFileReferenceEnvoys use is CalculateStoragePathForReferencedFile.
        /// </summary>
        /// <remarks>
        /// The assumption from callers of this is that the .gcomp continues to be stored in the component directory, and that the item directory continues to be
        /// stored as sub-directory in the component storage path. Names that are longer than MaxPath may be shortened by this method.
        /// </remarks>
        /// <param name="componentMemberEnvoy">Item to get the path for.</param>
        /// <param name="desiredName">The desired name of the item in the project. This is necessary due to file moving, and knowing in the instance method of
        /// Envoy when file moving occurs is complicated due to the structures we use in R1+ projects.</param>
        /// <returns>The path to a storage location for an item.</returns>
        internal static string CalculateComponentMemberRelativeStoragePath(this Envoy componentMemberEnvoy, string desiredName)
        {
            Verifier.VerifyArgumentIsNotNull(componentMemberEnvoy, nameof(componentMemberEnvoy));
            // The envoy must be rooted and owned directly by a component's envoy manager. Nested
            // members throw.
            if (!componentMemberEnvoy.Rooted)
            {
                throw new ArgumentException("Envoy is not rooted.", nameof(componentMemberEnvoy));
            }

            if (!componentMemberEnvoy.EnvoyManager.ReferencingEnvoy.IsComponentDefinitionEnvoy())
            {
                throw new ArgumentException(
                    "Envoy is not a direct member of a component: " + EnvoyNameDebugHelper.MakeDebugAbsoluteQualifiedName(componentMemberEnvoy),
                    nameof(componentMemberEnvoy));
            }

            return CalculateComponentMemberStoragePath(componentMemberEnvoy, string.Empty, desiredName);
        }

        /// <summary>
        /// Calculates the storage path of a component member below the given component directory, following the namespaces
        /// between the member and the component's root namespace.
        /// </summary>
        internal static string CalculateComponentMemberStoragePath(this Envoy componentMemberEnvoy, string componentDirectory, string desiredName)
        {
            var componentDefinition = componentMemberEnvoy.GetSelfOrOwningComponentDefinition();
            // The root namespace, whether old or new, maps to the component folder itself.
            if (componentMemberEnvoy == componentDefinition.RootNamespace || componentMemberEnvoy == componentDefinition.NewRootNamespace)
            {
                return componentDirectory;
            }

            // Prefer the new root namespace while a root namespace rename is in progress.
            IQualifiedScope rootNamespaceScope = null;
            if (componentDefinition.NewRootNamespace != null)
            {
                rootNamespaceScope = componentDefinition.NewRootNamespace == componentDefinition.AssociatedEnvoyHierarchyRoot
                    ? componentDefinition.NewRootNamespace.ElementServices.Scope
                    : componentDefinition.NewRootNamespace.GetTargetScopeService().Scope;
                // During a rename, members not yet moved under the new root still get paths
                // relative to the old root.
                if (!componentMemberEnvoy.IsUnderScope(rootNamespaceScope))
                {
                    rootNamespaceScope = null;
                }
            }

            if (rootNamespaceScope == null)
            {
                rootNamespaceScope = componentDefinition.RootNamespace == componentDefinition.AssociatedEnvoyHierarchyRoot
                    ? componentDefinition.RootNamespace.ElementServices.Scope
                    : componentDefinition.RootNamespace.GetTargetScopeService().Scope;
            }

            var parentEnvoy = (Envoy)componentMemberEnvoy.ParentScope;
            string namespaceDirectory = string.Empty;
            IStorageManager storageManager = componentMemberEnvoy.Project.StorageManager;
            if (parentEnvoy != rootNamespaceScope)
            {
                // Each namespace between the member's parent and the root becomes one folder. For
                // example, a parent at Root.B.C gives "B\C".
                namespaceDirectory = LongPath.Combine(parentEnvoy.MakeRelativeQualifiedName(rootNamespaceScope).Split().Select(qname => qname.Last).ToArray());
            }

            if (componentMemberEnvoy.RequiresItemFolder())
            {
                // Types needing an item folder repeat their name, so "x" is stored as "x\x". For
                // example, a member "x" under Root.B.C becomes "B\C\x\x".
                desiredName = storageManager.Combine(desiredName, desiredName);
            }

            return LongPath.Combine(componentDirectory, namespaceDirectory, desiredName);
        }
        
        /// <summary>
        /// Determines if an envoy is capable of being reparented into a component. Namely dll files.
        /// </summary>
        /// <param name="envoy">The envoy in question.</param>
        public static bool EnvoyCanEverBeReparentedInComponent(Envoy envoy)
        {
            if (!IsFileTypeAllowed(envoy.Host.GetSharedExportedValue<IFileTypeManager>().GetFileTypeInfo(envoy.ModelDefinitionType), StringUtilities.GetFileNameExtension(envoy.Name.Last), envoy.Host))
            {
                return false;
            }
            
            var componentDefinitionEnvoy = envoy.GetOwningComponentDefinitionEnvoy();
            if (componentDefinitionEnvoy == null)
            {
                return false;
            }

            // Only members of the default component can ever be reparented into a component.
            if (componentDefinitionEnvoy.Name != DefaultComponentHelpers.DefaultComponentName)
            {
                return false;
            }

            if (envoy.IsRepositoryManager())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Determines if an envoy can currently be reparented. If so, it returns Yes, otherwise it indicates why the envoy interferes with reparenting.
        /// </summary>
        /// <param name="envoy">The envoy in question.</param>
        public static CanReparentIntoComponent EnvoyCanCurrentlyBeReparentedInComponent(this Envoy envoy)
        {
            // The "ever" check only logs under sanity checks. The answer depends only on the saved
            // state.
            if (GlobalTestingState.AllSanityChecksEnabled && !EnvoyCanEverBeReparentedInComponent(envoy))
            {
                Log.ReportError(3472309992, FormattableString.Invariant($"Envoy is not allowed to be reparented - {envoy}"));
            }

            using (envoy.AcquireModelReadLock())
            {
                // Unsaved envoys block reparenting, because moving them changes their storage
                // path.
                if (envoy.GetIfEnvoyNeedsSaving())
                {
                    return CanReparentIntoComponent.EnvoyIsUnsaved;
                }
            }

            return CanReparentIntoComponent.Yes;
        }

        /// <summary>
        ///  Returns the relative path to the image that should be used to represent the 
        ///  component in the UI based on Component Type
        /// </summary>
        public static string GetComponentIconResourcePath(this ComponentType componentType)
        {
            string typeToken = string.Empty;

            switch (componentType)
            {
                case ComponentType.Library:
                    typeToken = LocalizationHelpers.NotLocalized("Library");
                    break;
                case ComponentType.Application:
                    typeToken = LocalizationHelpers.NotLocalized("Application");
                    break;
            }

            // Any value other than Library or Application yields an empty string.
            if (string.Empty.Equals(typeToken))
            {
                return string.Empty;
            }

            return "Resources/" + typeToken;
        }

        /// <summary>
        /// Gets if a component subtype can be built on the given target
        /// </summary>
        /// <param name="target">The target to check compatibility for</param>
        public static bool SupportsComponentSubtype(this ITargetScopeService target, IComponentSubtype componentSubtype)
        {
            var xmlPlatform = target.Envoy.QueryInheritedService<ITargetPlatformService>().FirstOrDefault();
            if (xmlPlatform == null)
            {
                return false;
            }

            var xName = xmlPlatform.PlatformXName;
            // The target needs a platform with a name that the subtype supports. A missing
            // platform service gives false.
            if (xName == null || !componentSubtype.SupportsPlatform(xName))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Create a new component (.gcomp) with the defaults
        /// </summary>
        /// <param name="parent"> Parent project </param>
        /// <param name="name"> Name of component </param>
        /// <param name="componentSubtypeIdentifier">ID for the subtype of component you want to create</param>
        public static ILockedSourceFile CreateComponent(
            Envoy parent,
            QualifiedName name,
            string componentSubtypeIdentifier)
        {
            return CreateComponent(
                parent,
                new ComponentCreateOptions()
                {
                    Name = name,
                    ComponentSubtypeIdentifier = componentSubtypeIdentifier
                });
        }

        /// <summary>
        /// Create a new component (.gcomp) with the defaults
        /// </summary>
        /// <param name="parent"> Parent project </param>
        /// <param name="name"> Name of component </param>
        /// <param name="componentSubtypeIdentifier">ID for the subtype of component you want to create</param>
        /// <param name="rootNamespace">QualifiedName of root namespace you want to set</param>
        public static ILockedSourceFile CreateComponent(
            Envoy parent,
            QualifiedName name,
            string componentSubtypeIdentifier,
            QualifiedName rootNamespace)
        {
            return CreateComponent(
                parent,
                new ComponentCreateOptions()
                {
                    Name = name,
                    ComponentSubtypeIdentifier = componentSubtypeIdentifier,
                    RootNamespace = rootNamespace
                });
        }

        /// <summary>
        /// Create a new Component with the specified options
        /// </summary>
        /// <param name="parent"> Parent envoy</param>
        /// <param name="componentCreateOptions">Envoy create options associated with a particular component type.</param>
        public static ILockedSourceFile CreateComponent(Envoy parent, ComponentCreateOptions componentCreateOptions)
        {
            // The subtype id must be registered, and the name must end in ".gcomp", which is
            // checked case-sensitively.
            if (ComponentSubtypeHelpers.GetComponentSubtype(parent.Host, componentCreateOptions.ComponentSubtypeIdentifier) == null)
            {
                throw new ArgumentException("Missing component subtype for", componentCreateOptions.ComponentSubtypeIdentifier);
            }

            if (!componentCreateOptions.Name.Last.EndsWith(".gcomp"))
            {
                throw new ArgumentException(string.Format("Component name must end with {0}.", ".gcomp"));
            }

            // Names are unique only within the parent envoy. The options are attached so the file
            // type can read the subtype and root namespace.
            var createInfo = EnvoyCreateInfo.CreateForNew(ComponentDefinition.ModelDefinitionTypeKeyword, componentCreateOptions.Name?.ToString(), NameUniqueness.InParentEnvoy, componentCreateOptions.OverridingModelDefinitionType);
            createInfo.AttachService(componentCreateOptions);

            return parent.Host.GetSharedExportedValue<IFileTypeManager>().GetFileType(ComponentDefinition.ModelDefinitionTypeKeyword).AddNewEnvoy(parent, createInfo);
        }

        /// <summary>
        /// Creates the library component.
        /// </summary>
        /// <param name="parent"> Parent envoy </param>
        /// <param name="name"> Name of component </param>
        public static ILockedSourceFile CreateLibraryComponent(Envoy parent, QualifiedName name)
        {
            return CreateComponent(parent, new ComponentCreateOptions() { Name = name });
        }

        /// <summary>
        /// Creates the library component.
        /// </summary>
        /// <param name="parent"> Parent envoy </param>
        public static ILockedSourceFile CreateLibraryComponent(Envoy parent)
        {
            return CreateComponent(parent, ComponentCreateOptions.DefaultComponentCreateOptions);
        }
        
        /// <summary>
        /// Given a child envoy, recurses up the containment chain to the envoy that is owned directly by the component, and returns it.
        /// If the envoy given is already owned directly by the component, the input envoy itself will be returned.
        /// </summary>
        /// <param name="envoy">The (child) envoy to be asked about.</param>
        public static Envoy GetEnvoyOwnedDirectlyByComponent(Envoy envoy)
        {
            var child = envoy;
            var parent = child.EnvoyManager;

            using (parent.AcquireModelReadLock())
            {
                // The climb stops at the project, so an envoy outside any component returns the
                // child just below the project.
                while (parent is not Project && !parent.ReferencingEnvoy.IsComponentDefinitionEnvoy())
                {
                    child = parent.ReferencingEnvoy;
                    parent = child.EnvoyManager;
                }
            }

            return child;
        }

        /// <summary>
        /// Creates a new component configuration reference for an upgraded component.
        /// </summary>
        /// <param name="parent">The build spec to add the reference to.</param>
        /// <param name="name">The name of the newly created component.</param>
        /// <param name="componentSubtypeIdentifier">The component subtype of the reference.</param>
        internal static ILockedSourceFile CreateReferencedComponent(
            Envoy parent,
            QualifiedName name,
            string componentSubtypeIdentifier)
        {
            Verifier.VerifyArgumentIsNotNull(parent, nameof(parent));

            if (name.IsEmpty)
            {
                throw new ArgumentException("Component name cannot be empty", "name");
            }

            Verifier.VerifyArgumentIsNotNullOrEmpty(componentSubtypeIdentifier, nameof(componentSubtypeIdentifier));

            if (ComponentSubtypeHelpers.GetComponentSubtype(parent.Host, componentSubtypeIdentifier) == null)
            {
                throw new ArgumentException("Missing component subtype for", componentSubtypeIdentifier);
            }

            var componentCreateOptions = new ComponentCreateOptions()
            {
                Name = name,
                ComponentSubtypeIdentifier = componentSubtypeIdentifier,
                OverridingModelDefinitionType = (BindingKeyword)ReferencedComponentDefinitionKeyword
            };

            var componentEnvoy = CreateComponent(parent, componentCreateOptions);

            // Permit referenced components to be DDL.
            var component = GetAssociatedComponentDefinition(componentEnvoy.Envoy);
            // Referenced components without a default configuration get one here, so later lookups
            // of the default configuration succeed.
            if (component.DefaultConfiguration == null)
            {
                component.AddDefaultComponentConfiguration();
            }

            return componentEnvoy;
        }

        /// <summary>
        /// Renames the root namespace of a component.
        ///
        /// If the new name is a parent scope of the old name, namespaces will be added.
        /// Otherwise, namespaces in the old root namespace will be remove and items will be
        /// refactored when necessary.
        /// </summary>
        /// <param name="definition">The definition.</param>
        /// <param name="newName">The new name.</param>
        /// <returns>Whether the root namespace was changed.</returns>
        internal static async Task<bool> RenameRootNamespaceAsync(this ComponentDefinition definition, QualifiedName newName)
        {
            // The old name is taken relative to the parent scope of the hierarchy root, so it
            // holds every namespace segment from the root down. For example, a root namespace
            // nested as A then B gives "A.B".
            var oldName = definition.RootNamespace.MakeRelativeQualifiedName(definition.AssociatedEnvoyHierarchyRoot.ParentScope);
            // The ordinal comparison returns false only for an exact match, so a name that differs
            // only in case still counts as a change.
            if (newName.TestEquality(oldName, StringComparison.Ordinal))
            {
                return false;
            }

            // A case-only change keeps the same envoys. The existing namespace envoys are renamed
            // in place, and nothing is reparented.
            if (newName.TestEquality(oldName, StringComparison.OrdinalIgnoreCase))
            {
                // Special case - if we simply want to rename a namespace
                // to have different case, we can just change the name of the envoy
                // itself without doing any other fancy move operation.
                RenameRootNamespaceSameNameDifferentCase(definition, newName);

                return true;
            }
                            
            // These two values are the segments each name has beyond the shared leading segments.
            // For example, old "A.B.C" and new "A.D" share "A", which leaves "D" to add and "B.C"
            // to remove.
            var namespacesToAdd = newName.TrimCommonBeginningSegment(oldName);
            var namespaceToRemove = oldName.TrimCommonBeginningSegment(newName);

            // The children are captured before any namespaces are added or moved. The later
            // reparent then moves exactly the members the old root namespace held at the start.
            var childElementsOfRootNamespace = definition.RootNamespace
                .GetChildElements()
                .OfType<Envoy>()
                .ToList();

            Envoy newRootNamespace;
            // New segments are created one below another, starting from the deepest namespace the
            // two names share. The last one created becomes the new root namespace.
            if (!namespacesToAdd.IsEmpty)
            {
                var leafmostCommonNamespace = definition.LeafmostCommonNamespace(newName, oldName);

                using (var trans = definition.TransactionManager.BeginTransaction("add namespaces"))
                {
                    foreach (var namespaceToAdd in namespacesToAdd.Identifiers)
                    {
                        // NameUniqueness.None is passed so each added namespace keeps exactly the
                        // requested identifier, without any uniquifying suffix.
                        leafmostCommonNamespace = definition.AddNewNamespaceWithNameUniquenessUnsafe(namespaceToAdd, leafmostCommonNamespace, NameUniqueness.None);
                    }

                    // NewRootNamespace is set while the move is in progress.
                    // CalculateComponentMemberStoragePath prefers it, so members that are already
                    // moved get paths under the new namespace.
                    definition.NewRootNamespace = leafmostCommonNamespace;
                    trans.Commit();
                }

                newRootNamespace = leafmostCommonNamespace;
            }
            else
            {
                // We're removing namespaces from the root namespace, so no need to
                // add any namespaces.  Find an existing namespace we can reuse.

                newRootNamespace = definition.GetDescendantComponentNamespaces()
                    .FirstOrDefault(
                        namescopingEnvoy => namescopingEnvoy.MakeRelativeQualifiedName(definition.AssociatedEnvoyHierarchyRoot.ParentScope) == newName);

                newRootNamespace = newRootNamespace ?? definition.AssociatedEnvoyHierarchyRoot;

                definition.TransactionManager.Transact("Set new root namespace", () => definition.NewRootNamespace = newRootNamespace);
            }

            IEnumerable<ILockedSourceFile> lockedSourceFilesOfDuplicatedEnvoys = null;
            try
            {
                // The children are moved before any old namespace is deleted. Deleting the old
                // namespaces first would take the not-yet-moved members with them.
                lockedSourceFilesOfDuplicatedEnvoys = await definition.ReparentAndRefactorAsync(
                    childElementsOfRootNamespace,
                    newRootNamespace,
                    doNotSetReparentedEnvoysToExported: false);

                // RootNamespace is switched and NewRootNamespace is cleared in a single
                // transaction, so the two are never seen together in a half-updated state.
                definition.RemoveNamespacesAndSetRootNamespace(namespaceToRemove, oldName, newRootNamespace);
                // The undo history is discarded once the rename has been applied, because the
                // rename is not meant to be undone step by step.
                definition.TransactionManager.DiscardAllTransactions();

                // Saves run only after the model changes are finished. The locked files are
                // disposed in the finally block whether the saves succeed or not.
                await SaveFilesIfNecessaryAsync(lockedSourceFilesOfDuplicatedEnvoys);
            }
            finally
            {
                // The locked files stay held until the saves complete. The null check covers a
                // reparent that failed before it returned any files.
                lockedSourceFilesOfDuplicatedEnvoys?.DisposeAll();
            }

            return true;
        }

        /// <summary>
        /// Saves the given source files where necessary and reports all failures together.
        /// </summary>
        private static async Task SaveFilesIfNecessaryAsync(IEnumerable<ILockedSourceFile> lockedSourceFiles)
        {
            var exceptions = new List<Exception>();
            // A failed save does not stop the others. Every file is attempted, and all failures
            // are thrown together as a single AggregateException.
            foreach (var lockedSourceFile in lockedSourceFiles)
            {
                try
                {
                    await lockedSourceFile.SaveFileIfNecessaryAsync();
                }
                catch (Exception ex)
                {
                    exceptions.Add(ex);
                }
            }

            if (exceptions.Any())
            {
                throw new AggregateException(exceptions);
            }
        }

        private static void RenameRootNamespaceSameNameDifferentCase(ComponentDefinition definition, QualifiedName newName)
        {
            var namespaceToRename = definition.RootNamespace;
            using (var trans = definition.TransactionManager.BeginTransaction("rename root namespace segment."))
            {
                // First rename the namespace hierarchy.
                for (int i = newName.NumberOfIdentifiers - 1; i >= 0; i--)
                {
                    namespaceToRename.Name = new QualifiedName(newName.Identifiers.ElementAt(i));
                    namespaceToRename = ((IElementServices)namespaceToRename.ParentScope).ReferencingEnvoy;
                }

                // Now refresh the new root namespace.
                definition.TransactionRecruiter.EnlistPropertyItem(definition, ComponentDefinition.RootNamespacePropertyName, definition.RootNamespace, definition.RootNamespace, (b, _) => definition.RootNamespace = b, TransactionHints.Semantic);
                trans.Commit();
            }

            definition.TransactionManager.DiscardAllTransactions();
        }

        private static void RemoveNamespacesAndSetRootNamespace(
            this ComponentDefinition definition,
            QualifiedName namespaceToRemove,
            QualifiedName oldName,
            Envoy rootNamespace)
        {
            using (var trans = definition.TransactionManager.BeginTransaction("Replace root namespace"))
            {
                definition.RemoveNamespacesForRenameRootNamespace(namespaceToRemove, oldName);
                definition.NewRootNamespace = null;
                definition.RootNamespace = rootNamespace;
                trans.Commit();
            }
        }

        private static void RemoveNamespacesForRenameRootNamespace(
            this ComponentDefinition definition,
            QualifiedName namespaceToRemove,
            QualifiedName oldName)
        {
            // Each pass deletes the namespace whose full name equals the current old name, then
            // drops the last identifier from both names. For example, removing "B.C" from "A.B.C"
            // deletes "A.B.C" first, then "A.B", and stops when nothing is left to remove.
            if (!namespaceToRemove.IsEmpty)
            {
                while (!namespaceToRemove.IsEmpty)
                {
                    var namespaceToDelete = definition.GetDescendantComponentNamespaces()
                            .FirstOrDefault(namescopingEnvoy =>
                                    namescopingEnvoy.MakeRelativeQualifiedName(definition.AssociatedEnvoyHierarchyRoot.ParentScope) ==
                                    oldName);

                    // A namespace that no longer exists is skipped, and the trimming still goes
                    // on.
                    namespaceToDelete?.RemoveFromProject();
                    namespaceToRemove = namespaceToRemove.RemoveIdentifiers(namespaceToRemove.NumberOfIdentifiers - 1, 1);
                    oldName = oldName.RemoveIdentifiers(oldName.NumberOfIdentifiers - 1, 1);
                }
            }
        }

        private static Envoy LeafmostCommonNamespace(this ComponentDefinition definition, QualifiedName newName, QualifiedName oldName)
        {
            var commonSegment = newName.GetCommonBeginningSegment(oldName);
            Envoy leafmostCommonNamespace;
            // With no shared leading segment, new namespaces start directly under the hierarchy
            // root.
            if (commonSegment.IsEmpty)
            {
                leafmostCommonNamespace = definition.AssociatedEnvoyHierarchyRoot;
            }
            else if (commonSegment == oldName)
            {
                leafmostCommonNamespace = definition.RootNamespace;
            }
            else
            {
                // First throws if no namespace has the shared prefix as its full name. The caller
                // relies on that namespace existing somewhere in the component.
                leafmostCommonNamespace = definition.GetDescendantComponentNamespaces()
                        .First(namescopingEnvoy =>
                                namescopingEnvoy.MakeRelativeQualifiedName(definition.AssociatedEnvoyHierarchyRoot.ParentScope) ==
                                commonSegment);
            }

            return leafmostCommonNamespace;
        }

        /// <summary>
        /// Changes the type of a component envoy referencing a <see cref="ComponentDefinition"/>.
        /// </summary>
        /// <param name="componentEnvoyToUpdate">The envoy referencing the component to update.</param>
        /// <param name="componentType">The new component type.</param>
        /// <exception cref="NationalInstruments.Core.InvalidStateException"> is invalid component type passed.</exception>
        internal static void UpdateBindingKeywordsForComponentType(
            this Envoy componentEnvoyToUpdate,
            ComponentType componentType)
        {
            switch (componentType)
            {
                case ComponentType.Library:
                // Setting one type removes the other keyword, so an envoy never carries both at
                // once.
                componentEnvoyToUpdate.ChangeBindingKeywords(new[] { ComponentDefinition.LibraryComponentTypeKeyword }, new[] { ComponentDefinition.ApplicationComponentTypeKeyword });
                break;
                case ComponentType.Application:
                componentEnvoyToUpdate.ChangeBindingKeywords(new[] { ComponentDefinition.ApplicationComponentTypeKeyword }, new[] { ComponentDefinition.LibraryComponentTypeKeyword });
                break;
                default:
                    throw new InvalidStateException("Invalid Component Type");
            }
        }

        /// <summary>
        /// Given a qualified scope on which a build specification reference scope is contained, resolves a target-based
        /// name only within the content of the scope in which true names are contained, rather than the build specification reference scope. This is for
        /// situations where it is desirable to perform translations on different lexical scopes than the ones they actually exist in. Not a generic
        /// (and thus unsafe) version, but one that will work wherever build spec references are in use without additional modification.
        /// </summary>
        /// <param name="scopeContainingBuildSpec">The scope that <b>contains</b> the build specification scope -- in other words, if
        /// the target name is under the default build specification for a given component, this scope should be the <b>component itself</b>
        /// rather than the default build specification itself.</param>
        /// <param name="targetName">The qualified name of the child under that build specification to resolve.</param>
        public static IEnumerable<Envoy> ResolveUnderDefaultBuildSpec(this IQualifiedScope scopeContainingBuildSpec, QualifiedName targetName)
        {
            // The "Interactive" child scope is tried first. If it is missing, the name resolves in
            // the containing scope itself.
            return (scopeContainingBuildSpec.Resolve(new QualifiedName("Interactive")).OfType<IQualifiedScope>().FirstOrDefault() ?? scopeContainingBuildSpec.Scope).Resolve(targetName);
        }

        /// <summary>
        /// These are the names generated by the CIL frontend.
        /// </summary>
        public static bool IsComponentRuntimeName(this string runtimeName)
        {
            // The last identifier of the parsed runtime name must end with ".gcomp".
            return runtimeName.ParseSimpleFullyQualifiedNameWithExtraNameInfo().GetLastStringIdentifier().EndsWith(".gcomp");
        }

        /// <summary>
        /// Determines if a component is considered reserved is such that it is not allowed to edit the source (assuming other
        /// checks for locked components also fail). Currently only licensed components disallow editing, but in the future more checks
        /// should be put here.
        /// </summary>
        /// <param name="componentDefinition">The component definition to check for reserved status for.</param>
        public static bool IsReserved(this ComponentDefinition componentDefinition)
        {
            Verifier.VerifyArgumentIsNotNull(componentDefinition, nameof(componentDefinition));

            return componentDefinition.IsReserved(out _);
        }

        /// <summary>
        /// Determines if a component is reserved.
        /// </summary>
        /// <param name="componentDefinition">The component definition in question.</param>
        /// <param name="reservedEnvoyStrings">List of the locked envoy names.</param>
        /// <returns>Whether the component is reserved.</returns>
        public static bool IsReserved(this ComponentDefinition componentDefinition, out List<string> reservedEnvoyStrings)
        {
            Verifier.VerifyArgumentIsNotNull(componentDefinition, nameof(componentDefinition));

            // The null-conditional operators also cover a missing ReferencingEnvoy, in which case
            // the method returns true.
            var lockService = componentDefinition?.ReferencingEnvoy
                               ?.QueryService<ILockDocument>()
                               .OfType<ComponentLockService>()
                               .FirstOrDefault();

            reservedEnvoyStrings = lockService?.LockedEnvoyNames.ToList() ?? new List<string>();
            // When no ComponentLockService is found, the component counts as reserved, so editing
            // is refused by default. The name list is then empty.
            return lockService?.IsLocked ?? true;
        }

        /// <summary>
        /// Return if an envoy is currently reserved or not.
        /// </summary>
        /// <param name="envoy">Envoy to check reservation status for.</param>
        public static bool IsReserved(this Envoy envoy)
        {
            // Check the parent component and the envoy itself. In the future, this code may be moved to a common
            // helper if this same logic is needed for other models of computation.
            var executionService = envoy.QueryService<IExecutionService>();
            // The envoy counts as reserved if any execution service on the envoy itself reports
            // IsReserved, or if any service on a linked envoy in the project does.
            if (executionService.Any(service => service.IsReserved))
            {
                return true;
            }

            foreach (var componentDefinitionEnvoy in envoy.Project.GetLinkedEnvoys(envoy))
            {
                var executionServices = componentDefinitionEnvoy.QueryService<IExecutionService>();
                if (executionServices.Any(service => service.IsReserved))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
