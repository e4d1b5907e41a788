using System;

// Written new (declared in no part): a definition that holds its referencing envoy's file itself (267's text-code
// definition; 381's class reference service locks its owner's file), the lock that keeps that file attached while
// it is used, and the marker of a definition that leaves the project-wide file lifetime to itself.
namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// A definition that holds the file of its referencing envoy itself: the envoy's storage helper hands it the data
    /// read from the file (<see cref="AttachReferencedFile"/>), and the last release of its
    /// <see cref="ReferencedFileLock"/> unloads it (<see cref="DetachReferencedFile"/>).
    /// </summary>
    public interface IReferencedFileOwner
    {
        /// <summary>Gets the envoy whose file the owner holds.</summary>
        Envoy ReferencingEnvoy { get; }

        /// <summary>Gets the lock that counts the users of the file.</summary>
        ReferencedFileLock ReferencedFileLock { get; }

        /// <summary>Takes the data read from the file.</summary>
        /// <param name="file">The data (of the kind the envoy's storage helper reads the file into).</param>
        void AttachReferencedFile(object file);

        /// <summary>Lets the file go: its last user released it.</summary>
        void DetachReferencedFile();
    }

    /// <summary>
    /// A definition that says whether its file takes part in the project-wide management of source file lifetimes.
    /// </summary>
    public interface ISourceFileLifetimeManagement
    {
        /// <summary>Gets whether the file takes part in the project-wide management of source file lifetimes.</summary>
        bool ParticipatesInProjectWideSourceFileLifetimeManagement { get; }
    }

    /// <summary>
    /// Counts the users of the file an <see cref="IReferencedFileOwner"/> holds: each <see cref="Acquire"/> is one user
    /// until its handle is disposed; when the last one is disposed the owner lets the file go.
    /// </summary>
    public sealed class ReferencedFileLock
    {
        private readonly IReferencedFileOwner _owner;

        /// <summary>Initializes a new lock of an owner's file.</summary>
        /// <param name="owner">The owner.</param>
        public ReferencedFileLock(IReferencedFileOwner owner)
        {
            _owner = owner;
        }

        /// <summary>Gets the number of handles not yet disposed.</summary>
        public int UsageCount { get; private set; }

        /// <summary>
        /// Takes one use of the owner's file: the returned handle keeps it until disposed.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <returns>The handle (its envoy: the owner's referencing envoy).</returns>
        public static ILockedSourceFile Acquire(IReferencedFileOwner owner)
        {
            if (owner == null)
            {
                throw new ArgumentNullException(nameof(owner));
            }
            var fileLock = owner.ReferencedFileLock;
            fileLock.UsageCount++;
            return new Handle(fileLock, owner.ReferencingEnvoy);
        }

        private void Release()
        {
            if (UsageCount > 0 && --UsageCount == 0)
            {
                _owner.DetachReferencedFile();
            }
        }

        private sealed class Handle : ILockedSourceFile
        {
            private ReferencedFileLock _lock;

            public Handle(ReferencedFileLock fileLock, Envoy envoy)
            {
                _lock = fileLock;
                Envoy = envoy;
            }

            public Envoy Envoy { get; }

            public void Dispose()
            {
                _lock?.Release();
                _lock = null;
            }
        }
    }
}
