using System;
using System.Globalization;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.HierarchyViewer.Design
{
    /// <summary>
    /// Helper methods to manage hierarchy document creation
    /// </summary>
    public static class HierarchyDocumentHelper
    {
        /// <summary>
        /// Finds the existing document with the contract type or creates a new one
        /// </summary>
        /// <typeparam name="TDocument">Your custom hierarchy document type</typeparam>
        /// <param name="parentEnvoy">If this dynamic hierarchy is being created from a stub, set this to the stub's envoy, the owner of the stub will be used to generate a file name</param>
        /// <param name="modelDefinitionType">Custom defined hierarchy string</param>
        /// <returns> The hierarchy viewer document.</returns>
        public static TDocument FindOrCreateHierarchyDocument<TDocument>(Envoy parentEnvoy, BindingKeyword modelDefinitionType)
            where TDocument : HierarchyDocument
        {
            // Looks up before creating, so repeated calls for the same parent and definition type
            // reuse one document.
            var documentFound = FindExisitingHierarchyDocument<TDocument>(parentEnvoy, modelDefinitionType);

            return documentFound ?? CreateHierarchyDocument<TDocument>(parentEnvoy, modelDefinitionType);
        }

        /// <summary>
        /// Finds the existing document with the document name (if it has been created)
        /// </summary>
        /// <typeparam name="TDocument">Your custom hierarchy document type</typeparam>
        /// <param name="parentEnvoy">If this dynamic hierarchy is being created from a stub, set this to the stub's envoy, the owner of the stub will be used to generate a file name</param>
        /// <param name="modelDefinitionType">Custom defined hierarchy string</param>
        /// <returns> The hierarchy viewer document.</returns>
        public static TDocument FindExisitingHierarchyDocument<TDocument>(Envoy parentEnvoy, BindingKeyword modelDefinitionType) where TDocument : HierarchyDocument
        {
            // Uses the same name as CreateHierarchyDocument, so a document created there is found
            // here. The name is resolved locally in the parent's self-owning scope.
            var fileName = new QualifiedName(GetDefaultFileName(modelDefinitionType, parentEnvoy));
            var documentEnvoyFound = parentEnvoy.GetSelfOwningScope().Scope.LocalResolve(fileName).FirstOrDefault();
            if (documentEnvoyFound == null)
            {
                return null;
            }

            // Binding throws InvalidCastException if the found envoy binds to a document that is
            // not TDocument.
            return BindToDocument<TDocument>(documentEnvoyFound);
        }

        /// <summary>
        /// Creates non invasive document based on <typeparamref name="TDocument"/>.
        /// </summary>
        /// <typeparam name="TDocument"> The type of document to be created.</typeparam>
        /// <param name="parentEnvoy"> The parent envoy.</param>
        /// <param name="modelDefinitionType">Custom defined hierarchy string</param>
        /// <returns> The file document.</returns>
        public static TDocument CreateHierarchyDocument<TDocument>(Envoy parentEnvoy, BindingKeyword modelDefinitionType) where TDocument : HierarchyDocument
        {
            ILockedSourceFile lockedSourceFile;
            // The file is created inside a commit transaction on the parent's transaction manager.
            // It is committed with CommitAndDiscardUnsafely rather than Commit.
            using (var transaction = parentEnvoy.TransactionManager.BeginTransaction("Create new document", TransactionPurpose.Commit))
            {
                var fileName = GetDefaultFileName(modelDefinitionType, parentEnvoy);
                lockedSourceFile = parentEnvoy.Project.CreateNewFile(parentEnvoy, EnvoyCreateInfo.CreateForNew(modelDefinitionType, fileName));
                transaction.CommitAndDiscardUnsafely();
            }

            var document = BindToDocument<TDocument>(lockedSourceFile.Envoy);
            // After binding, the file's envoy is marked non-persistent and the referenced file is
            // kept in memory.
            lockedSourceFile.Envoy.SetPersistent(false);
            lockedSourceFile.Envoy.GetReferencedFileService().KeepReferencedFileInMemory();

            return document;
        }

        private static T BindToDocument<T>(Envoy envoy) where T : HierarchyDocument
        {
            // The cast throws if the document manager binds the envoy to a different document
            // type.
            return (T)envoy.Host.GetSharedExportedValue<IDocumentManager>().BindDocument(envoy);
        }

        private static string GetDefaultFileName(BindingKeyword modelDefinitionType, Envoy parentEnvoy)
        {
            // Takes the owner of the true target scope, so for a stub the name comes from the
            // stub's owner rather than the stub.
            var envoyWhoOwnsStub = parentEnvoy.GetOwningTrueTargetScope().Envoy;
            var defaultName = parentEnvoy.Project.GetDefaultFileName(modelDefinitionType);
            // Owner name "Main" and default name "Hierarchy" give "Main Hierarchy". Uses the
            // current culture.
            return String.Format(CultureInfo.CurrentCulture, "{0} {1}", envoyWhoOwnsStub.Name.Last, defaultName);
        }
    }
}
