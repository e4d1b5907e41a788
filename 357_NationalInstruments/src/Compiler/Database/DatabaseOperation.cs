/*
 * Represents queued changes to the compiled-code cache database as command objects. Callers create
 * them through the static factory methods and run each one later with Execute against a
 * CompiledCodeCacheDatabase. Several operations call a Prepare method on the database while they
 * are being built, storing a function or a row id, and then finish the work in Execute. If no
 * database is supplied at that point, Execute has nothing to do. Operations of one concrete type
 * compare equal when their CompileSpecification compares equal. Delete operations can be merged
 * into a single AggregateDeleteOperation that removes all their ids in one batched call. Some
 * operations also name a shared cleanup operation to run afterwards.
 */
using NationalInstruments.ExecutionFramework;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace NationalInstruments.Compiler.Database
{
    /// <summary>
    /// The debugger shows the DebuggerDisplay text without quotes. Subclasses override it to add
    /// the editor name.
    /// </summary>
    [DebuggerDisplay("{" + nameof(DebuggerDisplay) + ",nq}")]
    internal abstract class DatabaseOperation
    {
        /// <summary>
        /// The dynamicApis list is stored by reference and not copied, and parentClassName is not
        /// checked for null.
        /// </summary>
        public static DatabaseOperation CreateForSaveClassInformation(CompileSpecification className, CompileSpecification parentClassName, List<CompileSpecification> dynamicApis) =>
            new SaveClassInformationDatabaseOperation(className, parentClassName, dynamicApis);

        public static DatabaseOperation CreateForRemoveClassInformation(CompileSpecification className) => new RemoveClassInformationDatabaseOperation(className);

        public static DatabaseOperation CreateForSaveIsSemanticallyValid(CompileSpecification compileSpecification, bool isValid, GetRevisionTokenFunction getRevisionToken) =>
            new SaveIsSemanticallyValidDatabaseOperation(compileSpecification, isValid, getRevisionToken);

        public static DatabaseOperation CreateForDeleteIsSemanticallyValid(CompileSpecification compileSpecification) =>
            new DeleteIsSemanticallyValidDatabaseOperation(compileSpecification);

        /// <summary>
        /// The database is contacted right away to prepare the save. The hierarchy is written only
        /// when Execute runs.
        /// </summary>
        public static DatabaseOperation CreateForSaveBuildSpecHierarchy(CompileSpecification compileSpecification,
            AllDependencies allDependencies, GetRevisionTokenFunction getRevisionToken, CompiledCodeCacheDatabase database) =>
            new SaveBuildSpecHierarchyDatabaseOperation(compileSpecification, allDependencies, getRevisionToken, database);

        public static DatabaseOperation CreateForDeleteBuildSpecHierarchy(CompileSpecification compileSpecification, CompiledCodeCacheDatabase database) =>
            new DeleteBuildSpecHierarchyDatabaseOperation(compileSpecification, database);

        /// <summary>
        /// Creating the operation asks the database for an insert function. If the database is
        /// null, no function is stored and Execute does nothing.
        /// </summary>
        public static DatabaseOperation CreateForSaveCompiledCacheEntry(CompileSpecification compileSpecification, CompileCacheEntry compileCacheEntry,
            CompileSignature compileSignature, IBuiltPackage builtPackage, GetRevisionTokenFunction getRevisionToken, CompiledCodeCacheDatabase database) =>
            new SaveCompiledCacheEntryDatabaseOperation(compileSpecification, compileCacheEntry, compileSignature, builtPackage, getRevisionToken, database);
        
        public static DatabaseOperation CreateForDeleteCompiledCacheEntry(CompileSpecification compileSpecification, CompiledCodeCacheDatabase database) =>
            new DeleteCompiledCacheEntryDatabaseOperation(compileSpecification, database);

        public static DatabaseOperation CreateForSaveSemanticCacheEntry(CompileSpecification compileSpecification, SemanticCacheEntry semanticCacheEntry,
            GetRevisionTokenFunction getRevisionToken) =>
            new SaveSemanticCacheEntryDatabaseOperation(compileSpecification, semanticCacheEntry, getRevisionToken);

        /// <summary>
        /// By default this is the runtime type name. The nested operations override it with a label
        /// and the editor name.
        /// </summary>
        protected virtual string DebuggerDisplay => GetType().Name;

        /// <summary>
        /// Each operation receives the database when it runs, so it does not need the one given to
        /// its factory. Operations built without a database still need one here.
        /// </summary>
        public abstract void Execute(CompiledCodeCacheDatabase database);

        /// <summary>
        /// This type has no members of its own. It is the type that IPostOperationCleanup returns,
        /// which limits cleanup steps to subclasses of it.
        /// </summary>
        internal abstract class CleanupDatabaseOperation : DatabaseOperation
        {

        }

        /// <summary>
        /// T is the concrete operation type. As a result, Equals(object) matches only operations of
        /// the same type: a save and a delete for the same specification never compare equal.
        /// </summary>
        private abstract class CompileSpecificationEquatableDatabaseOperation<T> : DatabaseOperation, IEquatable<T>
            where T : CompileSpecificationEquatableDatabaseOperation<T>
        {
            protected CompileSpecificationEquatableDatabaseOperation(CompileSpecification compileSpecification)
            {
                Verifier.VerifyArgumentIsNotNull(compileSpecification, nameof(compileSpecification));
                CompileSpecification = compileSpecification;
            }

            protected CompileSpecification CompileSpecification { get; }

            /// <summary>
            /// Compares the specifications with ==. A null other yields a null specification, so
            /// the result is false because the constructor rejects a null specification here.
            /// </summary>
            public bool Equals(T other) => other?.CompileSpecification == CompileSpecification;

            public override bool Equals(object obj) => Equals(obj as T);

            /// <summary>
            /// Follows Equals, so equal operations land in the same hash bucket.
            /// </summary>
            public override int GetHashCode() => CompileSpecification.GetHashCode();
        }

        private sealed class SaveClassInformationDatabaseOperation : CompileSpecificationEquatableDatabaseOperation<SaveClassInformationDatabaseOperation>
        {
            private readonly CompileSpecification _parentClassName;
            private readonly List<CompileSpecification> _dynamicApis;

            public SaveClassInformationDatabaseOperation(CompileSpecification className, CompileSpecification parentClassName, List<CompileSpecification> dynamicApis) : base(className)
            {
                Verifier.VerifyArgumentIsNotNull(dynamicApis, nameof(dynamicApis));

                // Unlike dynamicApis, the parent class may be null.
                _parentClassName = parentClassName;
                _dynamicApis = dynamicApis;
            }

            protected override string DebuggerDisplay => $"Save Class Information: {CompileSpecification.EditorName}";

            public override void Execute(CompiledCodeCacheDatabase database) => database.SaveClassInformation(CompileSpecification, _parentClassName, _dynamicApis);

        }

        private sealed class RemoveClassInformationDatabaseOperation : CompileSpecificationEquatableDatabaseOperation<RemoveClassInformationDatabaseOperation>
        {
            public RemoveClassInformationDatabaseOperation(CompileSpecification className) : base(className)
            {
            }

            protected override string DebuggerDisplay => $"Remove Class Information: {CompileSpecification.EditorName}";

            public override void Execute(CompiledCodeCacheDatabase database) => database.RemoveClassInformation(CompileSpecification);
        }

        private sealed class SaveIsSemanticallyValidDatabaseOperation : CompileSpecificationEquatableDatabaseOperation<SaveIsSemanticallyValidDatabaseOperation>
        {
            private readonly bool _isValid;
            /// <summary>
            /// The revision token is not read here. The delegate is passed to the database, which
            /// calls it when the save runs.
            /// </summary>
            private readonly GetRevisionTokenFunction _getRevisionToken;

            public SaveIsSemanticallyValidDatabaseOperation(CompileSpecification compileSpecification, bool isValid, GetRevisionTokenFunction getRevisionToken) : base(compileSpecification)
            {
                Verifier.VerifyArgumentIsNotNull(compileSpecification, nameof(compileSpecification));
                Verifier.VerifyArgumentIsNotNull(getRevisionToken, nameof(getRevisionToken));

                _isValid = isValid;
                _getRevisionToken = getRevisionToken;
            }

            protected override string DebuggerDisplay => $"Save Is Semantically Valid: {CompileSpecification.EditorName}, IsValid={_isValid}";

            public override void Execute(CompiledCodeCacheDatabase database) => database.SaveIsSemanticallyValid(CompileSpecification, _isValid, _getRevisionToken);
        }

        private sealed class DeleteIsSemanticallyValidDatabaseOperation : CompileSpecificationEquatableDatabaseOperation<DeleteIsSemanticallyValidDatabaseOperation>
        {
            public DeleteIsSemanticallyValidDatabaseOperation(CompileSpecification compileSpecification) : base(compileSpecification)
            {
                Verifier.VerifyArgumentIsNotNull(compileSpecification, nameof(compileSpecification));
            }

            protected override string DebuggerDisplay => $"Delete Is Semantically Valid: {CompileSpecification.EditorName}";

            public override void Execute(CompiledCodeCacheDatabase database) => database.DeleteIsSemanticallyValid(CompileSpecification);
        }

        private sealed class SaveBuildSpecHierarchyDatabaseOperation : CompileSpecificationEquatableDatabaseOperation<SaveBuildSpecHierarchyDatabaseOperation>
        {
            private readonly AllDependencies _allDependencies;
            private readonly GetRevisionTokenFunction _getRevisionToken;

            public SaveBuildSpecHierarchyDatabaseOperation(CompileSpecification compileSpecification,
            AllDependencies allDependencies, GetRevisionTokenFunction getRevisionToken, CompiledCodeCacheDatabase database) : base(compileSpecification)
            {
                Verifier.VerifyArgumentIsNotNull(allDependencies, nameof(allDependencies));
                Verifier.VerifyArgumentIsNotNull(getRevisionToken, nameof(getRevisionToken));

                _allDependencies = allDependencies;
                _getRevisionToken = getRevisionToken;

                // Preparing is skipped when no database is given. CompleteSaveBuildSpecHierarchy
                // in Execute still runs.
                database?.PrepareToSaveBuildSpecHierarchy(compileSpecification);
            }

            protected override string DebuggerDisplay => $"Save BuildSpec Hierarchy: {CompileSpecification.EditorName}";

            public override void Execute(CompiledCodeCacheDatabase database) => database.CompleteSaveBuildSpecHierarchy(CompileSpecification, _allDependencies, _getRevisionToken);
        }

        private sealed class DeleteBuildSpecHierarchyDatabaseOperation : AggregableDeleteOperation<DeleteBuildSpecHierarchyDatabaseOperation>
        {
            public DeleteBuildSpecHierarchyDatabaseOperation(CompileSpecification compileSpecification, CompiledCodeCacheDatabase database) : base(compileSpecification)
            {
                // The id from the prepare step is what Execute or the aggregate deletes. If the
                // database is null, Id stays null and the delete is skipped.
                Id = database?.PrepareToDeleteBuildSpecHierarchy(compileSpecification);
            }

            protected override string DebuggerDisplay => $"Delete BuildSpec Hierarchy: {CompileSpecification.EditorName}";

            protected override void Delete(CompiledCodeCacheDatabase database, long id) => database.CompleteDeleteBuildSpecHierarchy(id);

            protected override void Delete(CompiledCodeCacheDatabase database, IReadOnlyList<long> ids) => database.CompleteDeleteBuildSpecHierarchies(ids);
        }

        /// <summary>
        /// After it runs, this operation names the shared dependency-table cleanup, as do the
        /// compiled-cache delete and the semantic-cache save.
        /// </summary>
        private sealed class SaveCompiledCacheEntryDatabaseOperation : CompileSpecificationEquatableDatabaseOperation<SaveCompiledCacheEntryDatabaseOperation>, IPostOperationCleanup
        {
            private readonly CompiledCodeCacheDatabase.SaveCompileCacheEntryFunction _insertFunction;
            private readonly CompileSignature _compileSignature;
            private readonly CompileCacheEntry _compileCacheEntry;
            private readonly IBuiltPackage _builtPackage;
            private readonly GetRevisionTokenFunction _getRevisionToken;
            
            public SaveCompiledCacheEntryDatabaseOperation(CompileSpecification compileSpecification, CompileCacheEntry compileCacheEntry,
                CompileSignature compileSignature, IBuiltPackage builtPackage, GetRevisionTokenFunction getRevisionToken, CompiledCodeCacheDatabase database) : base(compileSpecification)
            {
                Verifier.VerifyArgumentIsNotNull(compileCacheEntry, nameof(compileCacheEntry));
                Verifier.VerifyArgumentIsNotNull(getRevisionToken, nameof(getRevisionToken));

                _compileCacheEntry = compileCacheEntry;
                _compileSignature = compileSignature;
                _getRevisionToken = getRevisionToken;
                _builtPackage = builtPackage;
                // The insert function returned by the prepare step is what Execute calls. It may
                // be null when no database was given, or whenever the database returns null.
                _insertFunction = database?.PrepareToSaveCompileCacheEntry(compileSpecification);
            }

            protected override string DebuggerDisplay => $"Save Compile Cache Entry: {CompileSpecification.EditorName}";

            /// <summary>
            /// Returns the single shared instance, so every operation that needs cleanup refers to
            /// the same object.
            /// </summary>
            public CleanupDatabaseOperation CleanupOperation => CleanupDependencyTablesOperation.Instance;

            /// <summary>
            /// The database passed here, not the one used when preparing, is handed to the stored
            /// function together with the captured entry, signature, package and token delegate.
            /// </summary>
            public override void Execute(CompiledCodeCacheDatabase database) => _insertFunction?.Invoke(database, _compileCacheEntry, _compileSignature, _builtPackage, _getRevisionToken);
        }

        private sealed class DeleteCompiledCacheEntryDatabaseOperation : AggregableDeleteOperation<DeleteCompiledCacheEntryDatabaseOperation>, IPostOperationCleanup
        {
            public DeleteCompiledCacheEntryDatabaseOperation(CompileSpecification compileSpecification, CompiledCodeCacheDatabase database) : base(compileSpecification)
            {
                // Looked up when the operation is built, so the id reflects the database's state
                // at that time and not when the operation runs.
                Id = database?.PrepareToDeleteCompileCacheEntry(compileSpecification);
            }

            protected override string DebuggerDisplay => $"Delete Compile Cache Entry: {CompileSpecification.EditorName}";

            public CleanupDatabaseOperation CleanupOperation => CleanupDependencyTablesOperation.Instance;

            protected override void Delete(CompiledCodeCacheDatabase database, long id) => database.CompleteDeleteCompileCacheEntry(id);

            protected override void Delete(CompiledCodeCacheDatabase database, IReadOnlyList<long> ids) => database.CompleteDeleteCompileCacheEntries(ids);
        }

        private sealed class SaveSemanticCacheEntryDatabaseOperation : CompileSpecificationEquatableDatabaseOperation<SaveSemanticCacheEntryDatabaseOperation>, IPostOperationCleanup
        {
            private readonly SemanticCacheEntry _semanticCacheEntry;
            private readonly GetRevisionTokenFunction _getRevisionToken;

            public SaveSemanticCacheEntryDatabaseOperation(CompileSpecification compileSpecification, SemanticCacheEntry semanticCacheEntry, GetRevisionTokenFunction getRevisionToken) : base(compileSpecification)
            {
                Verifier.VerifyArgumentIsNotNull(semanticCacheEntry, nameof(semanticCacheEntry));
                Verifier.VerifyArgumentIsNotNull(getRevisionToken, nameof(getRevisionToken));

                _semanticCacheEntry = semanticCacheEntry;
                _getRevisionToken = getRevisionToken;
            }

            public CleanupDatabaseOperation CleanupOperation => CleanupDependencyTablesOperation.Instance;

            protected override string DebuggerDisplay => $"Save Semantic Cache Entry: {CompileSpecification.EditorName}";

            public override void Execute(CompiledCodeCacheDatabase database) => database.SaveSemanticCacheEntry(CompileSpecification, _semanticCacheEntry, _getRevisionToken);
        }

        /// <summary>
        /// Has one instance only, created by the static property. The private constructor stops any
        /// more from being made.
        /// </summary>
        private sealed class CleanupDependencyTablesOperation : CleanupDatabaseOperation
        {
            public static CleanupDependencyTablesOperation Instance { get; } = new CleanupDependencyTablesOperation();

            private CleanupDependencyTablesOperation()
            {
            }

            protected override string DebuggerDisplay => "Clean up cache entry dependency tables";

            /// <summary>
            /// Takes no specification, so one run covers the dependency tables for all the save and
            /// delete operations that asked for it.
            /// </summary>
            public override void Execute(CompiledCodeCacheDatabase database) => database.CleanupDependencyTables();
        }

        /// <summary>
        /// The base is closed over AggregableDeleteOperation&lt;T&gt; and not T. Equality still
        /// depends on the concrete type, because each concrete delete class supplies a different T.
        /// </summary>
        private abstract class AggregableDeleteOperation<T> : CompileSpecificationEquatableDatabaseOperation<AggregableDeleteOperation<T>>, IAggregableOperation
            where T : AggregableDeleteOperation<T>
        {
            /// <summary>
            /// A null value means there was nothing to delete: the database was null when the
            /// operation was built, or the prepare step returned null.
            /// </summary>
            public long? Id { get; protected set; }

            protected AggregableDeleteOperation(CompileSpecification compileSpecification) : base(compileSpecification)
            {
            }

            /// <summary>
            /// Deletes a single id. A batch of these operations can instead be merged through
            /// CreateAggregateOperation.
            /// </summary>
            public override void Execute(CompiledCodeCacheDatabase database)
            {
                if (Id.HasValue)
                {
                    Delete(database, Id.Value);
                }
            }

            /// <summary>
            /// The method group Delete resolves to the list overload, because that is the one that
            /// fits the Action&lt;CompiledCodeCacheDatabase, IReadOnlyList&lt;long&gt;&gt;
            /// parameter.
            /// </summary>
            public AggregateOperation CreateAggregateOperation(int initialCapacity) => new AggregateDeleteOperation<T>(Delete, initialCapacity);

            /// <summary>
            /// Deletes one row by the id returned from the prepare step.
            /// </summary>
            protected abstract void Delete(CompiledCodeCacheDatabase database, long id);

            /// <summary>
            /// Deletes many rows in one call. The aggregate uses it with the ids it has collected.
            /// </summary>
            protected abstract void Delete(CompiledCodeCacheDatabase database, IReadOnlyList<long> ids);
        }

        /// <summary>
        /// Collects the ids of many delete operations of one type T and deletes them all in one
        /// call. For example, added operations with ids 5, null and 9 give the list [5, 9] and one
        /// call to the batch delete.
        /// </summary>
        private sealed class AggregateDeleteOperation<T> : AggregateOperation
            where T : AggregableDeleteOperation<T>
        {
            private readonly Action<CompiledCodeCacheDatabase, IReadOnlyList<long>> _deleteFunction;
            private readonly List<long> _ids;
            
            /// <summary>
            /// The concrete operation type is passed to the base so the aggregate is tied to that
            /// type.
            /// </summary>
            public AggregateDeleteOperation(Action<CompiledCodeCacheDatabase, IReadOnlyList<long>> deleteFunction, int initialCapacity) : base(typeof(T))
            {
                _deleteFunction = deleteFunction;
                _ids = new List<long>(initialCapacity);
            }

            protected override void AddCore(IAggregableOperation operation)
            {
                // Any operation added must be an AggregableDeleteOperation<T>. Any other type
                // makes this cast throw InvalidCastException.
                AggregableDeleteOperation<T> typedOperation = (AggregableDeleteOperation<T>)operation;
                if (typedOperation.Id.HasValue)
                {
                    _ids.Add(typedOperation.Id.Value);
                }
            }

            /// <summary>
            /// Runs even when no ids were collected, in which case the batch delete receives an
            /// empty list.
            /// </summary>
            public override void Execute(CompiledCodeCacheDatabase database) => _deleteFunction(database, _ids);
        }

        /// <summary>
        /// Implemented by operations that need a follow-up step. The property gives the cleanup
        /// operation to run after them.
        /// </summary>
        internal interface IPostOperationCleanup
        {
            CleanupDatabaseOperation CleanupOperation { get; }
        }

    }
}
