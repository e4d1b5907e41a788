/*
 * Adds VI members to a type definition, either by copying a base member's file to make an override
 * or by loading template files, and then reworks each new VI's data items and block diagram. The
 * public entry points choose template paths or base-member streams and all pass through
 * AddMembersFromStreamsAsync. That method creates the envoys and member entries in one
 * transaction, waits for the loads and sets each VI's declaring type. The caller then edits the
 * diagrams and runs the initialization services. OnImportsSatisfied must run before any file-type
 * property is read, and the caller owns the locked source files that are returned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments;
using NationalInstruments.CommonModel;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Dfir;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.DataTypes;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.SourceModel;
using DataAccessor = NationalInstruments.MocCommon.SourceModel.DataAccessor;
using DataItem = NationalInstruments.MocCommon.SourceModel.DataItem;
using PropertyNode = NationalInstruments.MocCommon.SourceModel.PropertyNode;
using TypeDefinitionMemberFunction = NationalInstruments.MocCommon.SourceModel.TypeDefinitionMemberFunction;
using TypeDefinitionMemberProperty = NationalInstruments.MocCommon.SourceModel.TypeDefinitionMemberProperty;
using VIResources = NationalInstruments.VI.Resources.LocalizedStrings;
using IO = System.IO;
using MocCommonResources = NationalInstruments.MocCommon.Resources.LocalizedStrings;
using ParameterCallUsage = NationalInstruments.Compiler.ParameterCallUsage;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Helper class for creating VIs that are members of a <see cref="GTypeDefinition"/>.
    /// </summary>
    [Export(typeof (ITypeDefinitionMemberCreator))]
    public class VITypeDefinitionMemberCreator : ITypeDefinitionMemberCreator, IPartImportsSatisfiedNotification
    {
        /// <summary>
        /// Placeholder text inside template data item names. Only items whose names contain it (a
        /// case-sensitive Contains) are selected, and then every occurrence is replaced
        /// case-insensitively with the declaring type's base file name.
        /// </summary>
        private const string MemberTemplateTerminalName = "DNL_LabVIEW Object";

        /// <summary>
        /// Set once in OnImportsSatisfied and null before that, so FileTypeInfo, FileType,
        /// DefaultFileName and FileExtension all depend on composition having completed. Value
        /// creates the file type on first access, while Metadata is read without creating it.
        /// </summary>
        private Lazy<IFileType, IFileTypeInfo> _fileTypeAndInfo;

        /// <summary>
        /// Proposed file name for a basic member: the file type's default name plus its extension.
        /// GetAncestrallyUniqueFunctionName then makes it unique before use.
        /// </summary>
        private string DefaultFileName
        {
            get { return FileTypeInfo.DefaultFileName + FileExtension; }
        }

        private string FileExtension
        {
            get { return FileTypeInfo.FileExtension; }
        }

        /// <summary>
        /// Can be overridden to specify a different <see cref="BindingKeyword"/> for the
        /// type definition that the member is being added to. For example, this is used
        /// by a subclass of this class for creating members on Usher Host definition types.
        /// </summary>
        protected virtual BindingKeyword ModelDefinitionType
        {
            // Read only once, in OnImportsSatisfied, to choose which registered file type this
            // creator produces. An override therefore changes both the created file type and
            // FileTypeInfo.
            get { return VirtualInstrument.ModelDefinitionTypeKeyword; }
        }

        /// <summary>
        /// Can be overridden to specify whether the created member supports inlining.
        /// </summary>
        protected virtual bool SupportsInlining
        {
            // When true, accessor members created without dynamic dispatch are made reentrant and
            // inlined in UpdateAccessorVIBlockDiagramAsync. Dynamic accessors are never inlined,
            // whatever this returns.
            get { return true; }
        }

        [Import]
        private ICompositionHost Host { get; set; }

        [Import]
        private Lazy<GTypeTemplateSource, IGTypeTemplateSourceMetadata> TemplateSourceExport { get; set; }

        #region IPartImportsSatisfiedNotification

        /// <summary>
        /// Runs after Host and TemplateSourceExport are imported. It calls the virtual
        /// ModelDefinitionType, so a subclass's override decides which file type and metadata are
        /// stored.
        /// </summary>
        public void OnImportsSatisfied()
        {
            var fileTypeManager = Host.GetSharedExportedValue<IFileTypeManager>();
            _fileTypeAndInfo = fileTypeManager.GetFileTypeAndInfo(ModelDefinitionType);
        }

        #endregion

        #region ITypeDefinitionMemberCreator Members

        /// <summary>
        /// Defines the <see cref="IFileTypeInfo"/> that the
        /// member creator supports.
        /// </summary>
        public IFileTypeInfo FileTypeInfo
        {
            get { return _fileTypeAndInfo.Metadata; }
        }

        /// <summary>
        /// Defines the <see cref="ImporterMetadata.RelativeImportance"/> in
        /// the menu for the member item.
        /// </summary>
        public double RelativeImportance
        {
            get { return FileTypeInfo.RelativeImportance; }
        }

        /// <summary>
        /// Defines the name for type definition's 'Add Member Group' menu item
        /// </summary>
        public virtual string MemberCreationSubmenuUniqueId
        {
            // Fixed identifier for the submenu group. Subclasses override it to place their
            // members in a different group.
            get { return "NI.VITypeDefinitionMemberCreator:AddVIMemberGroup"; }
        }

        /// <summary>
        /// Defines the file type command name that this creator is associated with.
        /// </summary>
        public virtual string FileTypeCommandName
        {
            get { return VIResources.VIDocument_DisplayName; }
        }

        /// <summary>
        /// Defaults to the command's display name, so the subgroup and the command share one label
        /// unless this is overridden.
        /// </summary>
        public virtual string FileTypeSubGroupName
        {
            get { return FileTypeCommandName; }
        }

        #endregion

        private IFileType FileType
        {
            get { return _fileTypeAndInfo.Value; }
        }


        /// <summary>
        /// Adds functions optionally overriding base methods, returning a list of locked source files corresponding to the newly added functions.
        /// </summary>
        /// <param name="typeDefinition">The type definition.</param>
        /// <param name="memberToOverrideInfos">The member to override infos.</param>
        /// <returns>The locked source files.</returns>
        public async Task<IEnumerable<ILockedSourceFile>> AddOverridesAsync(
            GTypeDefinition typeDefinition, IEnumerable<TypeDefinitionMemberOverrideInfo> memberToOverrideInfos)
        {
            // Declared outside the try block so the catch can dispose every file already created
            // when a later base member fails.
            var overrideLockedSourceFiles = new List<ILockedSourceFile>();

            try
            {
                // get all the method overrides
                var nonOverriddenVIs = new List<QualifiedName>();

                foreach (var memberToOverrideInfo in memberToOverrideInfos)
                {
                    var memberName = memberToOverrideInfo.BaseMethodQualifiedName;
                    var parentPropertyName = memberToOverrideInfo.ParentPropertyName;

                    // Only the last segment of the base member's qualified name is checked against
                    // files in the type definition's folder. The override copy is added under
                    // envoy.Name with DoNotRename, so its file name would match the base file's
                    // name.
                    if (DoesFileWithSameNameAlreadyExistInTypeDefinitionDirectory(typeDefinition, memberName))
                    {
                        //We can't override because we can't have two files with the same name, so skip.
                        nonOverriddenVIs.Add(memberName);
                        continue;
                    }

                    // Resolves the base member's qualified name within the type definition's
                    // dependency scope to reach the envoy of the member being overridden.
                    var dependencyResolutionScope = typeDefinition.GetDependencyResolutionScope();
                    var associatedEnvoys = await dependencyResolutionScope.ResolveAsync(memberName);

                    // If the resolution is empty, First below throws; the catch then disposes the
                    // files created so far and rethrows.
                    Log.Assert(681594639, associatedEnvoys.Count() == 1, "More than one Envoy found to override from");

                    var envoy = associatedEnvoys.First();
                    // Keeps the base member loaded while its signature, access scope and file
                    // content are read; the base member is released at the end of this block.
                    using (await envoy.LoadAsync())
                    {
                        // The access scope is looked up by the member's last name segment in the
                        // base signature, so the override gets the same visibility as the base
                        // method.
                        var methodCall = envoy.File.ReferencingEnvoy.GetTypeFromSignatureCache();
                        var methodAccessScope = methodCall.GetMemberAccessScopeByName(memberName.Last);

                        var preferredEnvoy = envoy.GetPreferredEnvoy();
                        ILockedSourceFile overrideLockedSourceFile;
                        // The preferred envoy's file content is saved to a stream and becomes the
                        // new member's content. The stream is disposed only after
                        // AddMemberFromStreamAsync has created and loaded the new member.
                        using (var updatedStream = ((ReferencedFileService)preferredEnvoy.GetReferencedFileService()).SaveReferencedFileToStream())
                        {
                            // Passing true for isForOverride sends property membership through
                            // GetOrAddMemberPropertyForOverride instead of the ordinary
                            // find-or-create path.
                            overrideLockedSourceFile = await AddMemberFromStreamAsync(typeDefinition, envoy.Name, updatedStream, methodAccessScope, parentPropertyName,
                                RenameMemberLocation.DoNotRename, true);
                        }

                        if (overrideLockedSourceFile != null)
                        {
                            overrideLockedSourceFiles.Add(overrideLockedSourceFile);
                            var memberVI = (VirtualInstrument)overrideLockedSourceFile.Envoy.ReferenceDefinition;
                            // Rewires the copied diagram into a call to the parent method first,
                            // and only then runs the initialization services with isOverride set
                            // to true.
                            await UpdateOverrideVIBlockDiagramAsync(memberVI, memberName);
                            await DoMemberInitializationServicesAsync(memberVI, true);
                        }
                    }
                }

                // One warning lists every skipped member. Members that were added are still
                // returned, even if some were skipped.
                if (nonOverriddenVIs.Any())
                {
                    DisplayMessageBoxForNonOverriddenVIs(nonOverriddenVIs);
                }

                return overrideLockedSourceFiles;
            }
            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                // The files are disposed and the original exception is rethrown unchanged.
                // Exceptions that ShouldExceptionBeCaught rejects skip this cleanup.
                foreach (var lockedSourceFile in overrideLockedSourceFiles)
                {
                    // Dispose all of the locked files we were able to load before.
                    lockedSourceFile.Dispose();
                }
                throw;
            }
        }

        /// <summary>
        /// Creates one accessor VI per option, for example a read accessor and a write accessor for
        /// the same field. Whether they go under a property is decided from the first option alone,
        /// and an empty option list makes First throw.
        /// </summary>
        public async Task<IEnumerable<ILockedSourceFile>> AddFromFieldReadOrWriteTemplateAsync(GTypeDefinition typeDefinition, IEnumerable<TypeDefinitionAccessorCreateOptions> readAndWriteAccessorOptions, RenameMemberLocation renameMemberLocation)
        {
            string propertyToAddMemberTo = null;
            if (readAndWriteAccessorOptions.First().ExposeAsProperty)
            {
                var fieldToAccess = readAndWriteAccessorOptions.First().FieldToAccess;
                // Property name based on the first option's field, made unique across the type
                // definition's ancestors.
                propertyToAddMemberTo = typeDefinition.GetAncestrallyUniquePropertyName(fieldToAccess);
            }

            var templatePaths = new List<string>();
            var qualifiedNames = new List<QualifiedName>();

            foreach (var option in readAndWriteAccessorOptions)
            {
                // The template follows the option's operation and error-terminal flag. The member
                // name is the accessor name plus the file extension, made ancestrally unique.
                var templateName = GetTemplateNameForMemberAccess(option);
                var templatePath = GetTemplatePath(templateName);
                var qualifiedName = GetAncestrallyUniqueFunctionName(typeDefinition,option.AccessorName + FileExtension);

                templatePaths.Add(templatePath);
                qualifiedNames.Add(qualifiedName);
            }

            // With two or more accessors, the requested rename location is replaced by
            // DoNotRename, so no rename is started. A single accessor keeps the caller's choice.
            var lockedSourceFiles = await AddMembersFromTemplatePathsAsync(typeDefinition, qualifiedNames, templatePaths, propertyToAddMemberTo, qualifiedNames.Count > 1 ? RenameMemberLocation.DoNotRename : renameMemberLocation);
            // The pairing is positional. It holds because AddMembersFromStreamsAsync returns files
            // in the same order as its inputs.
            var zippedResult = EnumerableHelper.Zip(lockedSourceFiles, readAndWriteAccessorOptions);
            foreach (var lockedSourceFileOptionsPair in zippedResult)
            {
                var options = lockedSourceFileOptionsPair.Value;
                var vi = (VirtualInstrument) lockedSourceFileOptionsPair.Key.Envoy.ReferenceDefinition;
                // Each accessor's diagram is bound to its option's field and operation before the
                // initialization services run with isOverride set to false.
                await UpdateAccessorVIBlockDiagramAsync(typeDefinition, vi, options.FieldToAccess, options.Operation, options.MakeDynamicDispatch);
                await DoMemberInitializationServicesAsync(vi, false);
            }

            return lockedSourceFiles;
        }

        /// <summary>
        /// Adds a function to a type definition from the basic type definition member template.
        /// </summary>
        /// <param name = "typeDefinition">The type definition to add the function to.</param>
        /// <param name = "isDynamic">Whether or not the function has dynamic dispatch.</param>
        /// <param name = "renameMemberLocation">Location of the new member.</param>
        /// <returns>The locked source file corresponding to the newly added function.</returns>
        public async Task<ILockedSourceFile> AddFromTemplateAsync(GTypeDefinition typeDefinition, bool isDynamic, RenameMemberLocation renameMemberLocation)
        {
            // The null is cast to string to select the private overload, so the new member is not
            // placed under any property.
            return await AddFromTemplateAsync(typeDefinition, isDynamic, renameMemberLocation, (string)null);
        }

        public async Task<ILockedSourceFile> AddFromTemplateAsync(GTypeDefinition typeDefinition, bool isDynamic, RenameMemberLocation renameMemberLocation, TypeDefinitionMemberProperty memberProperty)
        {
            // Fails early with an argument-null error, before memberProperty is dereferenced for
            // its name.
            Verifier.Verify(() => memberProperty != null, ExceptionGenerator.ArgumentNull, "A valid class property must be passed in.");

            // Only the property's name is passed on; the private overload finds the property again
            // by that name, or creates it, inside the add transaction.
            return await AddFromTemplateAsync(typeDefinition, isDynamic, renameMemberLocation, memberProperty.MemberPropertyName);
        }

        private async Task<ILockedSourceFile> AddFromTemplateAsync(GTypeDefinition typeDefinition, bool isDynamic, RenameMemberLocation renameMemberLocation, string propertyToAddMemberTo)
        {
            // The basic template comes from the template export's metadata, and the member name is
            // DefaultFileName made ancestrally unique.
            var templatePath = GetTemplatePath(TemplateSourceExport.Metadata.BasicTemplateName);
            var memberName = GetAncestrallyUniqueFunctionName(typeDefinition, DefaultFileName);
            var lockedSourceFile = await AddMemberFromTemplatePathAsync(typeDefinition, memberName, templatePath, propertyToAddMemberTo, renameMemberLocation);
            var vi = (VirtualInstrument)lockedSourceFile.Envoy.ReferenceDefinition;

            // The placeholder data items are renamed after the declaring type and retyped, and
            // marked for dynamic dispatch when isDynamic is set, before initialization runs.
            await UpdateDeclaringTypeDataItemsAsync(vi, isDynamic);
            await DoMemberInitializationServicesAsync(vi, false);

            return lockedSourceFile;
        }

        private QualifiedName GetAncestrallyUniqueFunctionName(GTypeDefinition typeDefinition, string proposedName)
        {
            // Wraps the unique name string produced by the type definition into a QualifiedName.
            return new QualifiedName(typeDefinition.GetAncestrallyUniqueFunctionName(proposedName));
        }

        private static void DisplayMessageBoxForNonOverriddenVIs(IEnumerable<QualifiedName> nonoverriddenVIs)
        {
            // Each name is preceded by a newline. For skipped members A and B the text is
            // "\nA\nB", which is inserted into the localized message format.
            var vis = new StringBuilder();

            foreach (var name in nonoverriddenVIs)
            {
                vis.Append(Environment.NewLine);
                vis.Append(name.Last);
            }

            var statementBody = string.Format(CultureInfo.CurrentCulture, MocCommonResources.TypeDefinitionVIsNotOverridden, vis);

            // A warning dialog with only an OK button and the close button hidden.
            new NIMessageBox
            {
                MessageBoxText = statementBody,
                Caption = MocCommonResources.TypeDefinitionAddOverrideDialog_Title,
                Button = NIMessageBoxButton.OK,
                Icon = NIMessageBoxImage.Warning,
                HideCloseButton = true
            }.Show();
        }

        private bool DoesFileWithSameNameAlreadyExistInTypeDefinitionDirectory(GTypeDefinition typeDefinition, QualifiedName memberName)
        {
            // Resolves the folder that holds the type definition's own file through the project's
            // storage manager, which also performs the existence check.
            var storageManager = typeDefinition.ReferencingEnvoy.Project.StorageManager;
            var directory = storageManager.GetDirectory(typeDefinition.ReferencingEnvoy.GetFilePath());

            return storageManager.FileExists(memberName.Last, directory);
        }

        private async Task<ILockedSourceFile> AddMemberFromTemplatePathAsync(GTypeDefinition typeDefinition, QualifiedName memberName, string templatePath, string propertyToAddMemberTo, RenameMemberLocation renameMember)
        {
            // Wraps the single name and path into one-element sequences. Single then requires
            // exactly one returned file.
            return (await AddMembersFromTemplatePathsAsync(typeDefinition, memberName.ToEnumerable(), templatePath.ToEnumerable(), propertyToAddMemberTo, renameMember)).Single();
        }

        private async Task<IEnumerable<ILockedSourceFile>> AddMembersFromTemplatePathsAsync(GTypeDefinition typeDefinition, IEnumerable<QualifiedName> memberNames, IEnumerable<string> templatePaths, string propertyToAddMemberTo, RenameMemberLocation renameMember)
        {
            // Declared outside the try block so the finally block disposes every stream opened so
            // far, even if opening a later template fails.
            var streams = new List<IO.Stream>();

            try
            {
                var project = Project.GetProject(typeDefinition);

                foreach (var templatePath in templatePaths)
                {
                    // Each template is opened at high worker priority with no cancellation. The
                    // streams stay open until the members built from them have been loaded.
                    IO.Stream memberStream = await project.StorageManager.OpenReadStreamAsync(templatePath, AsyncTaskPriority.WorkerHigh, CancellationToken.None);
                    streams.Add(memberStream);
                }

                // Template members always get NIAccessScope.None and the non-override property
                // path.
                return await AddMembersFromStreamsAsync(typeDefinition, memberNames, streams, NIAccessScope.None, propertyToAddMemberTo, renameMember, false);
            }
            finally
            {
                foreach (var stream in streams)
                {
                    // Disposes every stream in the list once the members have been created and
                    // loaded, or once an exception has been thrown.
                    stream?.Dispose();
                }
            }
        }

        private async Task<ILockedSourceFile> AddMemberFromStreamAsync(GTypeDefinition typeDefinition, QualifiedName memberName, IO.Stream stream, NIAccessScope accessScope, string propertyToAddMemberTo, RenameMemberLocation renameMember, bool isForOverride)
        {
            // Single requires exactly one file from the one name and stream given.
            return (await AddMembersFromStreamsAsync(typeDefinition, memberName.ToEnumerable(), stream.ToEnumerable(), accessScope, propertyToAddMemberTo, renameMember, isForOverride)).Single();
        }

        private async Task<IEnumerable<ILockedSourceFile>> AddMembersFromStreamsAsync(GTypeDefinition typeDefinition, IEnumerable<QualifiedName> memberNames, IEnumerable<IO.Stream> streams, NIAccessScope accessScope, string propertyToAddMemberTo, RenameMemberLocation renameMember, bool isForOverride)
        {
            // Declared outside the try block so the catch can dispose the files whose loads had
            // already completed.
            var lockedSourceFiles = new List<ILockedSourceFile>();

            try
            {
                var loadTasks = new List<EnvoyAndLoadResult>();
                // All envoys, member entries and property memberships are added in one
                // transaction. The tags added before commit select the new items and can start a
                // rename.
                using (var transaction = typeDefinition.Scope.TransactionManager.BeginTransaction("Add class members"))
                {
                    // Names and streams are paired by position, so the caller must supply them in
                    // the same order.
                    foreach (var memberNameStreamPair in EnumerableHelper.Zip(memberNames, streams))
                    {
                        // Creates the envoy and starts its load. The load task is awaited only
                        // after the transaction has committed.
                        var envoyAndLoadResult = AddEnvoyForStream(typeDefinition, memberNameStreamPair.Key, memberNameStreamPair.Value);
                        typeDefinition.AddMemberFunction(envoyAndLoadResult.Envoy);
                        // Finds the new entry by comparing only the last segment of the target
                        // name. If two entries share that segment, First returns the earlier one.
                        var newMember = typeDefinition.MemberFunctions.First(item => item.Target.Last.Equals(envoyAndLoadResult.Envoy.Name.Last));

                        // A null or empty property name leaves the member as a plain function that
                        // belongs to no property.
                        if (!string.IsNullOrEmpty(propertyToAddMemberTo))
                        {
                            if (isForOverride)
                            {
                                FindOrCreatePropertyAndAddAccessorForOverride(typeDefinition, newMember, propertyToAddMemberTo);
                            } 
                            else
                            {
                                FindOrCreatePropertyAndAddAccessor(typeDefinition, newMember, propertyToAddMemberTo);
                            }
                        }
                        
                        // Every member created in one call gets the same access scope: the base
                        // method's scope for an override, or None for templates.
                        newMember.AccessScope = accessScope;

                        loadTasks.Add(envoyAndLoadResult);

                    }

                    transaction.AddTag(new UnselectAllProjectItemsTag());
                    transaction.AddTag(new BasicTag(TransactionTagNames.SelectProjectItemTag));

                    // DoNotRename adds no rename tag, so the new items are only selected.
                    if (renameMember == RenameMemberLocation.RenameInFilesPane)
                    {
                        transaction.AddTag(new BasicTag(TransactionTagNames.RenameProjectItemTag));
                    }
                    else if (renameMember == RenameMemberLocation.RenameInDocumentTab)
                    {
                        transaction.AddTag(new BasicTag(TransactionTagNames.RenameProjectItemInDocumentTabTag));
                    }

                    transaction.Commit();
                }

                // Loads are awaited one at a time in input order, so the returned list keeps the
                // order of memberNames.
                foreach (var envoyResult in loadTasks)
                {
                    var lockedSourceFile = await envoyResult.LoadTask;

                    lockedSourceFiles.Add(lockedSourceFile);

                    var memberVI = lockedSourceFile.Envoy.ReferenceDefinition as VirtualInstrument;

                    // Every member must load as a VirtualInstrument, because later steps cast the
                    // loaded definition to one.
                    Log.Assert(792426787, memberVI != null, "Must have loaded VirtualInstrument");
                    // The declaring type is written into each loaded VI in its own transaction,
                    // after the add transaction has committed.
                    UpdateDeclaringTypeOnVI(typeDefinition, memberVI);
                }

                return lockedSourceFiles;
            }
            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                // Only loads that finished before the failure are disposed; a load that threw is
                // never added to the list.
                foreach (var lockedSourceFile in lockedSourceFiles)
                {
                    // Dispose all of the locked files we were able to load before.
                    lockedSourceFile.Dispose();
                }
                throw;
            }
        }

        private EnvoyAndLoadResult AddEnvoyForStream(GTypeDefinition typeDefinition, QualifiedName name, IO.Stream stream)
        {
            // The new file goes in the same folder as the type definition's file. For a type
            // definition file in folder D and a name N, the path is D combined with N.
            var controlStorageFolder = LongPath.GetDirectoryName(typeDefinition.ReferencingEnvoy.GetFilePath());

            var newEnvoyCreateInfo = EnvoyCreateInfo.CreateForStream(this.FileTypeInfo.ModelDefinitionType, LongPath.Combine(controlStorageFolder, name.Last), typeDefinition.ReferencingEnvoy.Project.StorageManager, stream);

            // Physical uniqueness is requested for the name of the file created from the stream.
            newEnvoyCreateInfo.Uniqueness = NameUniqueness.Physical;

            // The file type is created on first use from the lazy export obtained in
            // OnImportsSatisfied.
            return this.FileType.AddEnvoyForStream(typeDefinition.Scope, newEnvoyCreateInfo);
        }

        private static void FindOrCreatePropertyAndAddAccessorForOverride(GTypeDefinition typeDefinition, TypeDefinitionMemberFunction accessor,
            string propertyToAddMemberTo)
        {
            // Override properties are found or added through a dedicated method on the type
            // definition, and the new member function is attached as an accessor.
            typeDefinition.GetOrAddMemberPropertyForOverride(propertyToAddMemberTo).AddAccessor(accessor);
        }

        private static void FindOrCreatePropertyAndAddAccessor(GTypeDefinition typeDefinition, TypeDefinitionMemberFunction accessor, string propertyToAddMemberTo)
        {
            var typeDefinitionProperty = FindOrCreateNewTypeDefinitionProperty(typeDefinition, propertyToAddMemberTo);

            typeDefinitionProperty.AddAccessor(accessor);
        }

        /// <summary>
        /// Gets the relevant <see cref="TypeDefinitionMemberProperty"/> with the given <paramref name="propertyName"/> from the <paramref name="typeDefinition"/>.
        /// If no such property exists, this creates a new <see cref="TypeDefinitionMemberProperty"/> within <paramref name="typeDefinition"/> with the 
        /// given <paramref name="propertyName"/>.
        /// </summary>
        private static TypeDefinitionMemberProperty FindOrCreateNewTypeDefinitionProperty(GTypeDefinition typeDefinition, string propertyName)
        {
            // Names are matched exactly. SingleOrDefault throws if two properties share the name,
            // and a new property is added when none matches.
            var property = typeDefinition.MemberProperties.SingleOrDefault(item => item.MemberPropertyName == propertyName);
            return property ?? typeDefinition.AddMemberProperty(propertyName);
        }

        private static void UpdateDeclaringTypeOnVI(GTypeDefinition typeDefinition, VirtualInstrument vi)
        {
            // The declaring type name is updated inside the VI's own transaction, which is
            // separate from the type definition's add transaction.
            using (var transaction = vi.TransactionManager.BeginTransaction("Update the member VI's declaring type name"))
            {
                vi.UpdateDeclaringTypeName(typeDefinition);
                transaction.CommitAndDiscardUnsafely();
            }
        }        

        private static async Task DoMemberInitializationServicesAsync(VirtualInstrument vi, bool isOverride)
        {
            // The services are queried from the VI's envoy and run one after another in the order
            // returned. Each is awaited before the next starts.
            foreach (var init in GetInitializationServices(vi))
            {
                await init.InitializeMemberAsync(vi, isOverride);
            }
        }

        private static IEnumerable<ITypeDefinitionMemberInitialization> GetInitializationServices(VirtualInstrument vi)
        {
            return vi.Envoy.QueryService<ITypeDefinitionMemberInitialization>();
        }

        private static bool OwnsControlOnConnectorPane(DataAccessor dataAccessor)
        {
            // Only an accessor whose bound control is a container can own a connector-pane
            // control; any other accessor gives false.
            return dataAccessor.ItemBindingControlElement is IViewElementParent &&
                   OwnsControlOnConnectorPane((IViewElementParent)dataAccessor.ItemBindingControlElement);
        }

        private static bool OwnsControlOnConnectorPane(IViewElementParent container)
        {
            // Depth-first search: it returns true at the first descendant, at any depth, whose
            // default property data item is on the connector pane.
            foreach (var child in container.Children)
            {
                var dataItem = (child as UIModel)?.ToBindable().GetDefaultPropertyDataItem();
                if ((dataItem != null && dataItem.IsOnConnectorPane)
                    || (child is IViewElementParent && OwnsControlOnConnectorPane((IViewElementParent)child)))
                {
                    return true;
                }
            }

            return false;
        }

        private static async Task UpdateOverrideVIBlockDiagramAsync(VirtualInstrument vi, QualifiedName memberToOverride)
        {
            // Clean-up must come first, so the base diagram's nodes are gone before the dispatch
            // items are renamed and the CallParentMethod node is wired to the remaining accessors.
            CleanUpVI(vi);
            // Only the last name in the qualified name's beginning segment is passed on; its
            // extension is stripped later.
            var memberToOverrideName = memberToOverride.BeginningSegment.Last;
            await UpdateDynamicDispatchDataItemsAsync(vi, memberToOverrideName);
            await DropAndWireCallParentMethodNodeAsync(vi);
        }

        private static void CleanUpVI(VirtualInstrument vi)
        {
            using (var transaction = vi.TransactionManager.BeginTransaction("Remove unnecessary children from VI's BlockDiagram."))
            {
                // First clean up the data accessors.
                CleanUpDataAccessors(vi);
                // Runs after the accessors are handled: reparented accessors survive because
                // DataAccessor children are never removed here.
                CleanUpBlockDiagram(vi);
                transaction.CommitAndDiscardUnsafely();
            }
        }

        private static void CleanUpDataAccessors(VirtualInstrument vi)
        {
            // Snapshot taken with ToList because reparenting and deleting change the data items'
            // accessor collections during the loop.
            var dataAccessors = vi.DataItems.SelectMany(di => di.DataAccessors).ToList();

            foreach (var dataAccessor in dataAccessors)
            {
                ReparentOrDeleteDataAccessor(vi, dataAccessor);
            }
        }

        private static void CleanUpBlockDiagram(VirtualInstrument vi)
        {
            // Keeps accessors, labels and comments, and deletes every other child, such as nodes
            // and wires. ToList snapshots the children before deleting.
            var unnecessaryChildren = vi.BlockDiagram.Children.Where(c => !(c is DataAccessor) && !(c is DiagramLabel) && !(c is Comment)).ToList();

            foreach (var child in unnecessaryChildren)
            {
                child.Delete();
            }
        }

        private static void ReparentOrDeleteDataAccessor(VirtualInstrument vi, DataAccessor dataAccessor)
        {
            // Every accessor is disconnected first, so none keeps a wire to the nodes that
            // CleanUpBlockDiagram deletes.
            DisconnectDataAccessor(dataAccessor);

            // Connector-pane accessors go on the diagram to be wired to the parent call. Accessors
            // that only contain a connector-pane control go to the unplaced items. All others are
            // deleted.
            if (dataAccessor.DataItem.IsOnConnectorPane)
            {
                dataAccessor.ReparentUnder(vi.BlockDiagram);
            }
            else if (OwnsControlOnConnectorPane(dataAccessor))
            {
                // Reparenting is skipped when the accessor is already among the unplaced items.
                if (dataAccessor.Owner != vi.DiagramUnplacedItems)
                {
                    dataAccessor.ReparentUnder(vi.DiagramUnplacedItems);
                }
            }
            else
            {
                dataAccessor.Delete();
            }
        }

        private static void DisconnectDataAccessor(DataAccessor dataAccessor)
        {
            // Both ends of the connection are cleared, so neither terminal keeps pointing at the
            // other.
            var connectedTerminal = dataAccessor.Terminal.ConnectedTerminal;
            if (connectedTerminal != null)
            {
                connectedTerminal.ConnectedTerminal = null;
                dataAccessor.Terminal.ConnectedTerminal = null;
            }
        }

        private string GetTemplatePath(string templateName)
        {
            // Template files are looked up in the template export's directory, which creates the
            // lazy export value on first use.
            return LongPath.Combine(TemplateSourceExport.Value.TemplateDirectory, templateName);
        }

        private string GetTemplateNameForMemberAccess(TypeDefinitionAccessorCreateOptions options)
        {
            // Any operation other than Read uses the write template.
            if (options.Operation != TypeDefinitionAccessorCreateOptions.DataOperation.Read)
            {
                return GetWriteTemplateName(options.AddErrorTerminals);
            }
            return GetReadTemplateName(options.AddErrorTerminals);
        }

        private string GetReadTemplateName(bool includeErrorTerminals)
        {
            // When includeErrorTerminals is false, the variant without error terminals is chosen;
            // when it is true, the standard read template is chosen.
            return !includeErrorTerminals ? TemplateSourceExport.Metadata.ReadWithoutErrorsTemplateName : TemplateSourceExport.Metadata.ReadTemplateName;
        }

        private string GetWriteTemplateName(bool includeErrorTerminals)
        {
            // Same choice for writes: the variant without error terminals is used unless error
            // terminals are requested.
            return !includeErrorTerminals ? TemplateSourceExport.Metadata.WriteWithoutErrorsTemplateName : TemplateSourceExport.Metadata.WriteTemplateName;
        }

        private static TypeDefinitionMemberProperty CreateNewTypeDefinitionProperty(GTypeDefinition typeDefinition, string propertyName)
        {
            using (var tx = typeDefinition.Scope.TransactionManager.BeginTransaction("Add class members"))
            {
                var property = typeDefinition.AddMemberProperty(propertyName);
                tx.Commit();

                return property;
            }
        }

        private async Task UpdateAccessorVIBlockDiagramAsync(GTypeDefinition typeDefinition, VirtualInstrument vi, string fieldName, TypeDefinitionAccessorCreateOptions.DataOperation operation, bool isDynamic)
        {
            // Dynamic dispatch accessors are never inlined, even when SupportsInlining is true.
            if (SupportsInlining && !isDynamic)
            {
                SetToInline(vi);
            }

            // Data items are retyped first. The "Value" item then takes the field's type, and the
            // property node is finally pointed at the field.
            await UpdateDeclaringTypeDataItemsAsync(vi, isDynamic);
            await UpdateValueDataItemsAsync(vi, typeDefinition, fieldName);
            UpdatePropertyNode(vi, typeDefinition.UnderlyingType, fieldName, operation);
        }

        private static void SetToInline(VirtualInstrument vi)
        {
            using (var transaction = vi.TransactionManager.BeginTransaction("Setting reentrancy and inlining."))
            {
                // Reentrancy and inlining are set together in one transaction.
                vi.Reentrancy = FunctionReentrancy.Reentrant;
                vi.InlineIntoCaller = true;
                transaction.CommitAndDiscardUnsafely();
            }
        }

        private static void UpdatePropertyNode(VirtualInstrument vi, ValriTor instanceType, string fieldName, TypeDefinitionAccessorCreateOptions.DataOperation operation)
        {
            using (var transaction = vi.TransactionManager.BeginTransaction("Update PropertyNode on accessor VI's block diagram"))
            {
                // The template's diagram, searched breadth-first, must contain exactly one
                // PropertyNode; Single throws otherwise.
                var propertyNode = vi.BlockDiagram.GetSelfAndDescendantsBreadthFirst().OfType<PropertyNode>().Single();
                propertyNode.InstanceDataType = instanceType;
                // Any operation other than Write gets the Read policy.
                var action = operation == TypeDefinitionAccessorCreateOptions.DataOperation.Write ? NIFieldAccessPolicies.Write : NIFieldAccessPolicies.Read;
                UpdatePropertyItemTerminal(propertyNode, fieldName, action);
                propertyNode.ListViewAutoSize = true;
                transaction.CommitAndDiscardUnsafely();
            }
        }

        private static void UpdatePropertyItemTerminal(PropertyNode propertyNode, string fieldName, NIFieldAccessPolicies readWritePrefix)
        {
            // Only the first property terminal in semantic order is retargeted to the field.
            var terminal = propertyNode.PropertyItemTerminalsInSemanticOrder.First();

            var item = terminal.Property;
            // The template's path must have exactly one element. The new element keeps that
            // element's declaring type and replaces only the field name.
            var path = item.Path.Single();
            var newPath = new PropertyPathElement(path.DeclaringType, fieldName, ValriTorKind.Undetermined);
            item.Path = new PropertyPath(newPath.ToReadOnlyList());
            terminal.Property = item;
            terminal.Action = readWritePrefix;
        }

        private static async Task UpdateDeclaringTypeDataItemsAsync(VirtualInstrument vi, bool isDynamic)
        {
            // The extension is stripped from the declaring type's name. For a type named Motor.x,
            // a data item named "<placeholder> in" becomes "Motor in".
            var declaringTypeBasename = LongPath.GetFileNameWithoutExtension(vi.DeclaringType.GetUserDefinedName());
            var templateBasedDataItems = vi.DataItems.Where(di => di.Name.Contains(MemberTemplateTerminalName)).ToList();

            foreach (var dataItem in templateBasedDataItems)
            {
                var name = dataItem.Name.Replace(MemberTemplateTerminalName, declaringTypeBasename, StringComparison.CurrentCultureIgnoreCase);
                await UpdateDataItemAsync(dataItem, vi.DeclaringType, name, isDynamic);
            }
        }

        private static async Task UpdateValueDataItemsAsync(VirtualInstrument vi, GTypeDefinition typeDefinition, string fieldName)
        {
            // The accessor template must contain exactly one data item named exactly "Value".
            var valueDataItem = vi.DataItems.Single(di => di.Name == "Value");
            var memberType = typeDefinition.UnderlyingType.GetField(fieldName).GetDataType();
            // The "Value" item is renamed to the field name and given the field's data type. Its
            // call usage is left unchanged.
            await UpdateDataItemAsync(valueDataItem, memberType, fieldName, false);
        }

        private static async Task UpdateDynamicDispatchDataItemsAsync(VirtualInstrument vi, string overriddenMemberName)
        {
            // For a base member file Compute.x on a class file Child.y, every case-insensitive
            // occurrence of "Compute" in the dispatch item names becomes "Child".
            var memberName = LongPath.GetFileNameWithoutExtension(overriddenMemberName);
            var className = LongPath.GetFileNameWithoutExtension(vi.DeclaringType.GetUserDefinedName());

            // Only items already marked for dynamic dispatch in the copied base VI are renamed.
            // Each is retyped to the declaring type and keeps dynamic dispatch usage.
            var templateBasedDataItems = vi.DataItems.Where(di => di.CallUsage == ParameterCallUsage.DynamicDispatch).ToList();

            foreach (var dataItem in templateBasedDataItems)
            {
                var name = dataItem.Name.Replace(memberName, className, StringComparison.CurrentCultureIgnoreCase);
                await UpdateDataItemAsync(dataItem, vi.DeclaringType, name, true);
            }
        }

        private static async Task UpdateDataItemAsync(DataItem dataItem, ValriTor dataType, string name, bool isDynamic)
        {
            using (var transaction = dataItem.TransactionManager.BeginTransaction("Update DynamicDispatch with new name and, type and callusage."))
            {
                // Call usage changes only when isDynamic is true; otherwise the template's usage
                // is kept.
                dataItem.DataType = dataType;
                dataItem.Name = name;
                if (isDynamic)
                {
                    dataItem.CallUsage = ParameterCallUsage.DynamicDispatch;
                }
                transaction.CommitAndDiscardUnsafely();
            }

            // The control is rebuilt after the commit, so the merge script reflects the data
            // item's new type and name.
            await ReplaceMergeScriptAsync(dataItem);
        }

        private static async Task ReplaceMergeScriptAsync(DataItem dataItem)
        {
            var mergeScriptBuildResult = await GetDataItemMergeScriptAsync(dataItem);

            using (var transaction = dataItem.TransactionManager.BeginTransaction("Replace mergescript with new information."))
            {
                dataItem.SingleBinding.Bindable.Control.Replace(MergeScript.FromResult(mergeScriptBuildResult, dataItem.Host));
                transaction.CommitAndDiscardUnsafely();
            }
        }

        private static async Task<MergeScriptBuildResult> GetDataItemMergeScriptAsync(DataItem dataItem)
        {
            // Any call direction other than Input builds an output control.
            var directionality = dataItem.CallDirection == ParameterCallDirection.Input ? Directionality.Input : Directionality.Output;

            var createControlContext = new CreateControlContext(
                dataItem.Host,
                dataItem.GetPanelPaletteIdentifier(),
                dataItem.ParentScope,
                dataItem.DataType,
                directionality);

            var controlBuilder = ControlBuilder.GetControlBuilder(dataItem.Host);
            //Be optimistic that our values will appear in the mergescript we produce
            var resultsOfBuildControl = await controlBuilder.CreateControlAsync(createControlContext);

            // Only the first build result is used; an empty result gives null.
            return resultsOfBuildControl.FirstOrDefault();
        }

        private static async Task DropAndWireCallParentMethodNodeAsync(VirtualInstrument vi)
        {
            CallParentMethod callParentMethodNode;
            using (var transaction = vi.TransactionManager.BeginTransaction("Drop CallParentMethod node"))
            {
                // The node is created and added inside a transaction, but its dependencies are
                // resolved after the commit.
                callParentMethodNode = CallParentMethod.Create(ElementCreateInfo.ForNew);
                vi.BlockDiagram.AddNode(callParentMethodNode);

                transaction.CommitAndDiscardUnsafely();
            }

            // Have to resolve the node outside of a transaction so events are sent to the node for proper
            // initialization. Also, ensure that the dependencies are resolved so that the node has terminals.
            await callParentMethodNode.ResolveAndInitializeDependenciesAsync();
            
            Log.Assert(2757098531, callParentMethodNode.Terminals.Any(), "CallParentMethod node should have terminals now: " + callParentMethodNode.Target.ToUserVisibleString());

            using (var transaction = vi.TransactionManager.BeginTransaction("Wire CallParentMethod node"))
            {
                // Each connector-pane data item's first accessor is wired to the parent-call
                // terminal at the same connector-pane position. This requires at least one
                // accessor per such item.
                foreach (var dataItem in vi.DataItems)
                {
                    var terminal = dataItem.ConnectorPane.FindTerminalForParameter(dataItem);
                    if (terminal != null)
                    {
                        var connectorPaneTerminalIndex = terminal.GetSideIndex();
                        var dataAccessorTerminal = dataItem.DataAccessors.First().Terminal;
                        var callParentTerminal = callParentMethodNode.GetTerminal(connectorPaneTerminalIndex.SideIndexIdentifier);

                        vi.BlockDiagram.WireBetween(dataAccessorTerminal, callParentTerminal);
                    }
                }

                // The layout runs inside the wiring transaction, so the new wires and the layout
                // are committed together.
                LayoutBlockDiagram(vi);

                transaction.CommitAndDiscardUnsafely();
            }
        }

        private static void LayoutBlockDiagram(VirtualInstrument vi)
        {
            var autoLayoutManager = vi.Host.GetSharedExportedValue<AutoLayoutManager>();

            // The 'DoLayoutNonTransacted' requires the procedure parameters defaults to this 'template' VI's landmarks. 
            // Else we'll get the default parameter values.
            // Always use the default layout context that has the proper filters initialized, so that the auto layout engine is aware of original template used to produce the block diagram.
            var autoLayoutContext = autoLayoutManager.CreateDefaultAutoLayoutContext(vi.BlockDiagram, Enumerable.Empty<Content>());
            // The non-transacted layout changes the diagram within the caller's open transaction.
            autoLayoutManager.DoLayoutNonTransacted(vi.BlockDiagram, autoLayoutContext);
        }
    }
}
