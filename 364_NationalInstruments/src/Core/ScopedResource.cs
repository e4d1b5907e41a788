using System;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Resource that wraps cleanup behavior for an inner resources that must be cleaned up some time.
    /// </summary>
    public class ScopedResource<T> : Disposable
    {
        private readonly Action<T> _cleanup;

        /// <summary>
        /// Creates a new ScopedResource
        /// </summary>
        /// <param name="resource">The innner resource</param>
        /// <param name="cleanup">Action that can be provided to do cleanup when the resource is disposed.</param>
        public ScopedResource(T resource, Action<T> cleanup)
        {
            Resource = resource;
            _cleanup = cleanup;
        }

        /// <summary> The inner resource that must be disposed of at some point. </summary>
        public T Resource { get; }

        /// <inheritdoc />
        protected override void DisposeManagedResources()
        {
            // Cleanup is optional; with a null action, disposal only runs the base cleanup.
            _cleanup?.Invoke(Resource);
            base.DisposeManagedResources();
        }
    }
}
