using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Reflection.Emit;
using NationalInstruments.LabVIEW.ILBackEndCompiler.Model;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler
{
    /// <summary>
    /// Front-End for VI compilation to IL code.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT015:TypeNamesDoNotUseMfcConventions", Justification = "TODO")]
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "CLR", Justification = "TODO")]
    public sealed class CLRBackEnd : IDisposable
    {
        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="CLRBackEnd"/> class.
        /// </summary>
        /// <param name="assemblyBuilder">
        /// The <c>AssemblyBuilder</c> to use for generating type members.
        /// </param>
        /// <param name="moduleBuilder">
        /// The <c>ModuleBuilder</c> in which the types are compiled.
        /// </param>
        public CLRBackEnd(AssemblyBuilder assemblyBuilder, ModuleBuilder moduleBuilder)
        {
            Verifier.VerifyArgumentIsNotNull(assemblyBuilder, "assemblyBuilder");
            Verifier.VerifyArgumentIsNotNull(moduleBuilder, "moduleBuilder");

            this.AssemblyBuilder = assemblyBuilder;
            this.ModuleBuilder = moduleBuilder;
        }

        #endregion

        #region Destruction

        /// <summary>
        /// Finalizes an instance of the <see cref="CLRBackEnd"/> class.
        /// </summary>
        ~CLRBackEnd()
        {
            Dispose(false);
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        /// <param name="disposing">
        ///   <see langword="true"/> to release both managed and unmanaged resources; <see langword="false"/> to release
        ///   only unmanaged resources.
        /// </param>
        private void Dispose(bool disposing)
        {
            // The namespace is released only on an explicit Dispose. The finalizer path skips it,
            // since that managed object may already have been finalized.
            if (disposing)
            {
                // Clean managed resources
                if (_namespace != null)
                {
                    _namespace.Dispose();
                }
            }

            // This is set on both the Dispose and finalizer paths, so any later CompileModel or
            // CompileTypes call throws ObjectDisposedException.
            _disposed = true;
        }

        #endregion

        #region Utility methods

        /// <summary>
        /// Throws an <c>ObjectDisposedException</c> if the object has already been disposed.
        /// </summary>
        /// <exception cref="ObjectDisposedException">The object has already been disposed.</exception>
        private void ThrowIfDisposed()
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(this.ToString());
            }
        }

        #endregion

        #region Private properties and fields

        /// <summary>
        /// This is set to <see langword="true"/> when the object is disposed
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// This is the root element for the compiled code.
        /// </summary>
        private Namespace _namespace;

        /// <summary>
        /// Gets or sets the assembly builder.
        /// </summary>
        /// <value>The assembly builder.</value>
        private AssemblyBuilder AssemblyBuilder { get; set; }

        /// <summary>
        /// Gets or sets the module builder.
        /// </summary>
        /// <value>The module builder.</value>
        private ModuleBuilder ModuleBuilder { get; set; }

        #region ExecutionTarget Type

        /// <summary>
        /// Gets or sets the type compiled for the execution target.
        /// </summary>
        /// <value>The execution target type.</value>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        public TypeBuilder ExecutionTargetType { get; private set; }

        #endregion

        #endregion

        #region Methods

        /// <summary>
        /// Compiles all method bodies.
        /// </summary>
        /// <param name="rootElement">The root element of the model.</param>
        public void CompileModel(Element rootElement)
        {
            // The argument is checked before the disposed state, so a null root reports the
            // argument even after Dispose.
            Verifier.VerifyArgumentIsNotNull(rootElement, "rootElement");
            ThrowIfDisposed();
            // This replaces any earlier root. A root that is not a Namespace leaves _namespace
            // null, compiles nothing, and leaves Dispose with nothing to release.
            _namespace = rootElement as Namespace;

            if (_namespace != null)
            {
                _namespace.Compile(AssemblyBuilder, ModuleBuilder);
            }
        }

        /// <summary>
        /// Compiles all types.
        /// </summary>
        /// <param name="rootElement">The root element of the model.</param>
        public void CompileTypes(Namespace rootElement)
        {
            Verifier.VerifyArgumentIsNotNull(rootElement, "rootElement");
            ThrowIfDisposed();
            // The namespace passed here is not stored, so Dispose releases it only if the same
            // object was also given to CompileModel.
            rootElement.CompileTypes(AssemblyBuilder, ModuleBuilder);
        }

        #endregion
    }
}
