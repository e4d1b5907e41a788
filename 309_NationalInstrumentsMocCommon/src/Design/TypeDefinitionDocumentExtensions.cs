namespace NationalInstruments.MocCommon.Design
{
    using NationalInstruments.Core;
    using NationalInstruments.Core.IO;
    using NationalInstruments.MocCommon.SourceModel;
    using NationalInstruments.Shell;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Envoys;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    
    ///<summary>
    ///  The Typedef extensions.
    ///</summary>
    public static class TypeDefinitionDocumentExtensions
    {
        /// <summary>
        /// Must match the binding keyword in the ExportDocumentAndFileType attribute on
        /// TypeDefinitionDocumentType, or documents created through these helpers will not resolve
        /// to that document type.
        /// </summary>
        private static readonly BindingKeyword TypeDefinitionBindingKeyword = (BindingKeyword)"NationalInstruments.MocCommon.Modeling.TypeDefinition";

        /// <summary>
        /// Creates a new detached type definition document.
        /// </summary>
        /// <param name="documentManager">The document manager.</param>
        /// <returns>A task that resolves to the new type definition document.</returns>
        public static Task<TypeDefinitionDocument> CreateNewTypeDefinitionAsync(this IDocumentManager documentManager)
        {
            // Null options leave target selection to the document manager's defaults, so the
            // document is created detached.
            return documentManager.CreateNewDocumentAsync<TypeDefinitionDocument>(TypeDefinitionBindingKeyword, null, null);
        }
        
        /// <summary>
        /// Creates a new type definition document on the active project target.
        /// </summary>
        /// <param name="documentManager">The document manager.</param>
        /// <returns>A task that resolves to the new type definition document.</returns>
        public static Task<TypeDefinitionDocument> CreateNewTypeDefinitionOnActiveTargetAsync(this IDocumentManager documentManager)
        {
            // Target selection prompting is turned off so the document goes straight to the active
            // target.
            return documentManager.CreateNewDocumentAsync<TypeDefinitionDocument>(
                TypeDefinitionBindingKeyword,
                null,
                new CreateNewDocumentOptions
                {
                    PromptForTargetSelection = false
                });
        }

        /// <summary>
        /// Adds a new type definition with the default name to the project active target.
        /// </summary>
        public static ILockedSourceFile AddNewTypeDefinition(this Project project)
        {
            var envoy = project.ActiveTargetEnvoy;
            // The trailing true is passed the same way in every AddNewTypeDefinition overload.
            return envoy.AddNewSourceFileReference(TypeDefinitionBindingKeyword, new QualifiedName(TypeDefinitionDocument.DefaultDocumentName), true);
        }

        /// <summary>
        /// Adds a new type definition with the specified name to the project active target.
        /// </summary>
        public static ILockedSourceFile AddNewTypeDefinition(this Project project, QualifiedName name)
        {
            var envoy = project.ActiveTargetEnvoy;
            return envoy.AddNewSourceFileReference(TypeDefinitionBindingKeyword, name, true);
        }
        
        /// <summary>
        /// Adds a new type definition with the default name to the specified envoy.
        /// </summary>
        public static ILockedSourceFile AddNewTypeDefinition(this Envoy parent)
        {
            return parent.AddNewSourceFileReference(TypeDefinitionBindingKeyword, new QualifiedName(TypeDefinitionDocument.DefaultDocumentName), true);
        }

        /// <summary>
        /// Adds a new type definition with the specified name to the specified envoy.
        /// </summary>
        public static ILockedSourceFile AddNewTypeDefinition(this Envoy parent, QualifiedName name)
        {
            return parent.AddNewSourceFileReference(TypeDefinitionBindingKeyword, name, true);
        }
        
        internal static IEnumerable<IDocumentTypeInfo> UserCreatableMemberDocumentTypes(this GTypeDefinition typeDefinition)
        {
            // Resolves the shared document manager from the type definition's host composition
            // container.
            var documentManager = typeDefinition.Host.GetSharedExportedValue<IDocumentManager>();
            // FirstOrDefault yields null when a document type exposes no IFileTypeInfo;
            // user-creatable types are expected to provide one.
            return documentManager.GetDocumentTypeInfos(info =>
                info.UserCreatable &&
                info.QueryService<IFileTypeInfo>().FirstOrDefault().CreationAllowedForModelDefinitionTypes.Contains(TypeDefinitionBindingKeyword));
        }
        
        /// <summary>
        ///  Adds a new functional/callback/property resource to the specified type definition.
        /// </summary>
        ///  <param name="typeDefinition">The TypeDefinition to which the new function will be added.</param>
        ///  <param name="modelType">The type of function to create.</param>
        ///  <returns>The newly created Document.</returns>
        [Obsolete("This function is test-specific. Produce code should specify a RenameMemberLocation. Use ITypeDefinitionTest.AddNewMemberFunctionWithoutUserRename instead.", true)]
        public static Document AddNewMemberFunction(this GTypeDefinition typeDefinition, BindingKeyword modelType)
        {
            // Kept only as a compile-time error to redirect callers; it never prompts a rename.
            return typeDefinition.AddNewMemberFunction(modelType, RenameMemberLocation.DoNotRename);
        }

        /// <summary>
        ///  Adds a new functional/callback/property resource to the specified type definition.
        /// </summary>
        ///  <param name="typeDefinition">The TypeDefinition to which the new function will be added.</param>
        ///  <param name="modelType">The type of function to create.</param>
        ///  <param name="renameMemberLocation">Where to initiate the inplace rename action (if any) for the new member</param>
        ///  <returns>The newly created Document.</returns>
        public static Document AddNewMemberFunction(this GTypeDefinition typeDefinition, BindingKeyword modelType, RenameMemberLocation renameMemberLocation)
        {
            return typeDefinition.AddNewMemberFunction(modelType, null, renameMemberLocation);
        }

        /// <summary>
        ///  Adds a new functional/callback/property/member-variable resource to the specified Typedef Property.
        /// </summary>
        ///  <param name="typeDefinition">The TypeDefinition to which the new function will be added.</param>
        ///  <param name="modelType">The type of function to create.</param>
        ///  <param name="parentProperty">The parent typedef property in which to add the member.
        /// If this parameter is null, the member is added to the top-level typedef.</param>
        ///  <returns>The newly created Document.</returns>
        [Obsolete("This function is test-specific. Produce code should specify a RenameMemberLocation. Use ITypeDefinitionTest.AddNewMemberFunctionToPropertyWithoutUserRename instead.", true)]
        public static Document AddNewMemberFunctionToProperty(this GTypeDefinition typeDefinition, BindingKeyword modelType, TypeDefinitionMemberProperty parentProperty)
        {
            // Kept only as a compile-time error to redirect callers; it never prompts a rename.
            return typeDefinition.AddNewMemberFunctionToProperty(modelType, parentProperty, RenameMemberLocation.DoNotRename);
        }

        /// <summary>
        ///  Adds a new functional/callback/property/member-variable resource to the specified Typedef Property.
        /// </summary>
        ///  <param name="typeDefinition">The TypeDefinition to which the new function will be added.</param>
        ///  <param name="modelType">The type of function to create.</param>
        ///  <param name="parentProperty">The parent typedef property in which to add the member.
        /// If this parameter is null, the member is added to the top-level typedef.</param>
        ///  <param name="renameMemberLocation">Where to initiate the inplace rename action (if any) for the new member</param>
        ///  <returns>The newly created Document.</returns>
        public static Document AddNewMemberFunctionToProperty(this GTypeDefinition typeDefinition, BindingKeyword modelType, TypeDefinitionMemberProperty parentProperty, RenameMemberLocation renameMemberLocation)
        {
            return typeDefinition.AddNewMemberFunction(modelType, parentProperty, renameMemberLocation);
        }

        /// <summary>
        /// Shared core of the public overloads; a null parentProperty adds the member at the top
        /// level of the type definition.
        /// </summary>
        private static Document AddNewMemberFunction(this GTypeDefinition typeDefinition, BindingKeyword modelType, TypeDefinitionMemberProperty parentProperty, RenameMemberLocation renameMemberLocation)
        {
            var documentManager = typeDefinition.Host.GetSharedExportedValue<IDocumentManager>();
            ILockedSourceFile newMemberSourceFile = null;
            // The name is computed before the transaction opens, so it reflects the members that
            // exist before this one is added.
            var qualifiedNameForNewMember = typeDefinition.GetAncestrallyUniqueNameForNewMember(modelType);
            try
            {
                Envoy newMemberFunctionEnvoy = null;
                using (var transaction = typeDefinition.TransactionManager.BeginTransaction("Adding a member function and parenting it under selected property"))
                {
                    // The new member file is placed in the same folder as the type definition
                    // file.
                    string containingFolderPath = LongPath.GetDirectoryName(typeDefinition.ReferencingEnvoy.GetFilePath());

                    var envoyCreateInfo = EnvoyCreateInfo.CreateForNew(modelType, LongPath.Combine(containingFolderPath, qualifiedNameForNewMember.Last), typeDefinition.ReferencingEnvoy.Project.StorageManager);
                    envoyCreateInfo.Uniqueness = NameUniqueness.ModifyIfNotUnique;
                    // ModifyIfNotUnique lets the file name be adjusted when a file with the
                    // computed name already exists in the folder, so the final envoy name can
                    // differ from the computed name.
                    newMemberSourceFile = typeDefinition.ReferencingEnvoy.Project.CreateNewFile(typeDefinition.Scope, envoyCreateInfo);
                    newMemberFunctionEnvoy = newMemberSourceFile.Envoy;

                    // The member has to be registered before parenting, because the lookup below
                    // searches MemberFunctions for this envoy.
                    typeDefinition.AddMemberFunction(newMemberFunctionEnvoy);

                    if (parentProperty != null)
                    {
                        // Single throws if no member, or more than one member, targets the new
                        // envoy, which would abort the transaction before it commits.
                        var memberForParenting = typeDefinition.MemberFunctions.Single(member => member.MemberDependency.SelectedTargetEnvoy == newMemberFunctionEnvoy);
                        parentProperty.AddAccessor(memberForParenting);
                    }

                    // The rename tag is attached to the transaction so that the in-place rename
                    // starts when it commits; DoNotRename adds no tag.
                    if (renameMemberLocation == RenameMemberLocation.RenameInFilesPane)
                    {
                        transaction.AddTag(new BasicTag(NationalInstruments.Core.TransactionTagNames.RenameProjectItemTag));
                    }
                    else if (renameMemberLocation == RenameMemberLocation.RenameInDocumentTab)
                    {
                        transaction.AddTag(new BasicTag(NationalInstruments.Core.TransactionTagNames.RenameProjectItemInDocumentTabTag));
                    }

                    // Leaving the using block without this commit, for example when an exception
                    // is thrown above, disposes the transaction uncommitted.
                    transaction.Commit();
                }

                // Binding happens after the commit so the document is created for the committed
                // envoy.
                return documentManager.BindDocument(newMemberFunctionEnvoy);
            }
            finally
            {
                // The locked source file is released even when creation or binding throws; it
                // stays null if CreateNewFile was never reached.
                if (newMemberSourceFile != null)
                    newMemberSourceFile.Dispose();
            }
        }

        /// <summary>
        /// Uses the project's default file name for the model type, made unique across the type
        /// definition's ancestry.
        /// </summary>
        private static QualifiedName GetAncestrallyUniqueNameForNewMember(this GTypeDefinition typeDefinition, BindingKeyword modelType)
        {
            var defaultFileName = typeDefinition.Scope.Project.GetDefaultFileName(modelType);
            return new QualifiedName(typeDefinition.GetAncestrallyUniqueFunctionName(defaultFileName));
        }
    }
}
