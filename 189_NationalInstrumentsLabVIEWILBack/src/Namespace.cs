using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection.Emit;
using System.IO;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model
{
    [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Namespace", Justification = "This is a good name in this case")]
    public class Namespace : Element, IDisposable
    {
        private bool _disposed;

        /// <summary>
        /// Gets the XAML generator for the namespace.
        /// </summary>
        internal IXamlGenerator XamlGenerator
        {
            get;
            private set;
        }

        /// <summary>
        /// Constructs an instance of the <see cref="Namespace"/>.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="name">The name.</param>
        /// <param name="xamlGenerator">The xaml generator.</param>
        public Namespace(Element parent, string name, IXamlGenerator xamlGenerator)
            : base(parent, name, null)
        {
            // The name must be non-empty. xamlGenerator is stored without a null check.
            Verifier.VerifyArgumentIsNotNullOrEmpty(name, "name");
            XamlGenerator = xamlGenerator;
        }

        /// <summary>
        /// Namespace finalizer.
        /// </summary>
        ~Namespace()
        {
            Dispose(false);
        }

        /// <summary>
        /// Closes all open streams associated with this Namespace.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Streams are closed only on an explicit Dispose. The finalizer path must not touch other
        /// managed objects, so it only sets the flag.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (var stream in _streams)
                {
                    stream.Dispose();
                }
            }

            // Either path marks the instance disposed, after which Compile and CompileTypes throw
            // ObjectDisposedException.
            _disposed = true;
        }

        /// <summary>
        /// Verifies that this instance has not been disposed.
        /// </summary>
        private void ThrowIfDisposed()
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(ToString());
            }
        }

        // We want to keep instances of streams alive as long as the namespace is alive since the namespace is used to generate XAML.
        private readonly List<Stream> _streams = new List<Stream>();
        /// <summary>
        /// Registrations are not de-duplicated, so a stream registered twice is disposed twice.
        /// </summary>
        internal void RegisterStreamForDispose(Stream stream)
        {
            _streams.Add(stream);
        }

        internal IEnumerable<Class> Classes
        {
            get
            {
                // Children that are not Class are skipped; the order follows Children.
                return Children.Where(child => child is Class).Select(child => child as Class);
            }
        }

        /// <summary>
        /// Compiles the model.
        /// </summary>
        /// <param name="assemblyBuilder">The assembly builder to generate into.</param>
        /// <param name="moduleBuilder">The module builder to generate into.</param>
        internal void Compile(AssemblyBuilder assemblyBuilder, ModuleBuilder moduleBuilder)
        {
            Verifier.VerifyArgumentIsNotNull(assemblyBuilder, "assemblyBuilder");
            Verifier.VerifyArgumentIsNotNull(moduleBuilder, "moduleBuilder");
            ThrowIfDisposed();

            // Classes compile in child order.
            foreach (var diagram in Classes)
                diagram.Compile(assemblyBuilder, moduleBuilder);
        }

        /// <summary>
        /// Compiles just the types needed for this namespace
        /// </summary>
        /// <param name="assemblyBuilder">The assembly builder to generate into.</param>
        /// <param name="moduleBuilder">The module builder to generate into.</param>
        internal void CompileTypes(AssemblyBuilder assemblyBuilder,
            ModuleBuilder moduleBuilder)
        {
            Verifier.VerifyArgumentIsNotNull(assemblyBuilder, "assemblyBuilder");
            Verifier.VerifyArgumentIsNotNull(moduleBuilder, "moduleBuilder");
            ThrowIfDisposed();

            // Whitespace is stripped from the stored Name before any class defines its types. The
            // change is permanent, and repeating it leaves the name as it is.
            Name = NationalInstruments.StringUtilities.RemoveAllWhiteSpace(Name);
            foreach (var diagram in Classes)
                diagram.CompileTypes(assemblyBuilder, moduleBuilder);
        }
    }
}
