using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Reflection.Emit;
using System.Resources;
using System.Runtime.Versioning;
using NationalInstruments.LabVIEW.ExecutionFramework;
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;
using NationalInstruments.LabVIEW.ILBackEndCompiler;
using NationalInstruments.LabVIEW.ILBackEndCompiler.Model;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.LabVIEW.Compiler
{
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal partial class AssemblyGenerator : IDisposable
    {
        /// <summary>
        /// Constructs a new assembly generator.
        /// </summary>
        /// <param name="assemblyName"></param>
        /// <param name="xamlGenerator"></param>
        protected AssemblyGenerator(AssemblyName assemblyName, IXamlGenerator xamlGenerator)
        {
            // The namespace model has no parent and takes the assembly's simple name.
            NamespaceModel = new Namespace(null, assemblyName.Name, xamlGenerator);
        }

        /// <summary>
        /// Destructs the assembly generator.
        /// </summary>
        ~AssemblyGenerator()
        {
            // Passes false, so the finalizer only sets Disposed and never disposes CLRBackEnd.
            Dispose(false);
        }

        private Namespace NamespaceModel
        {
            get;
            set;
        }
        
        /// <summary>
        /// Assembly builder associated with this assembly generator.
        /// </summary>
        public AssemblyBuilder AssemblyBuilder
        {
            get;
            // Derived constructors set this. SetupStartupViInfo needs it set before it is called.
            protected set;
        }

        /// <summary>
        /// Module builder associated with this assembly generator.
        /// </summary>
        public ModuleBuilder ModuleBuilder
        {
            get;
            protected set;
        }

        /// <summary>
        /// Indicates whether the object has been disposed.
        /// </summary>
        public bool Disposed
        {
            get;
            private set;
        }
        
        /// <summary>
        /// Instance of associated CLRBackEnd
        /// </summary>
        public CLRBackEnd CLRBackEnd
        {
            get;
            private set;
        }

        #region IDisposable implementation

        /// <summary>
        /// Disposes of associated types of an assembly generator.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);

            // Stops the finalizer from running a second Dispose(false) after an explicit Dispose.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes of associated types of an assembly generator.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // CLRBackEnd is released only on an explicit Dispose, never from the finalizer.
            if (disposing)
            {
                if (CLRBackEnd != null)
                {
                    CLRBackEnd.Dispose();
                }
            }

            // Set on both paths, so ThrowIfDisposed also fails once only the finalizer has run.
            Disposed = true;
        }

        /// <summary>
        /// Throws exception if disposed.
        /// </summary>
        protected void ThrowIfDisposed()
        {
            if (Disposed)
            {
                // The message carries this object's ToString, which is the type name unless it is
                // overridden.
                throw new ObjectDisposedException(ToString());
            }
        }
        #endregion

        #region Compile methods

        /// <summary>
        /// Compiles a list of dfirVIs and VIs into a assemly for each vi.
        /// </summary>
        internal void Compile(IList<NationalInstruments.LabVIEW.DFIR.VirtualInstrument> dfirVIs, IList<NationalInstruments.LabVIEW.VI.SourceModel.VirtualInstrument> vis)
        {
            // Without cross-compiling, front panels are generated for the current platform.
            Compile(dfirVIs, vis, false);
        }
        
        /// <summary>
        /// Compiles a list of dfirVIs and VIs into a assemly for each vi.
        /// </summary>
        internal void Compile(IList<NationalInstruments.LabVIEW.DFIR.VirtualInstrument> dfirVIs, IList<NationalInstruments.LabVIEW.VI.SourceModel.VirtualInstrument> vis, bool crossCompile)
        {
            // One XAML entry per VI, in the same order. VIs without a front panel get an empty
            // string, so entry i always belongs to vis[i].
            var xamlCache = new List<string>(vis.Count);

            foreach (NationalInstruments.LabVIEW.VI.SourceModel.VirtualInstrument vi in vis)
            {
                if (vi.FrontPanel != null)
                {
                    XamlPlatformOption option = XamlPlatformOption.Current;
                    if (crossCompile)
                    {
                        // Cross-compiling always generates Windows Phone XAML instead.
                        option = XamlPlatformOption.Silverlight;
                    }
                    xamlCache.Add(vi.FrontPanel.GetXaml(XamlGeneratorOption.CompileTime, option));
                }
                else
                {
                    xamlCache.Add(String.Empty);
                }
            }

            Compile(dfirVIs, xamlCache);
        }

        private void SetupStartupViInfo(VirtualInstrument startupVI)
        {
            Verifier.VerifyArgumentIsNotNull(startupVI, "startupVI");
            
            //add the custom attribute to the assemlby indicating the StartupVIClassName
            ConstructorInfo constructorInfo = typeof(StartupVIAttribute).GetConstructor(new Type[] { typeof(string), typeof(string) });
            // Arguments are the class full name, then the VI name, matching the (string, string)
            // constructor looked up above.
            CustomAttributeBuilder customAttributeBuilder = new CustomAttributeBuilder(constructorInfo, new object[] { startupVI.Class.FullName, startupVI.VIName });
            // Recorded as an assembly-level attribute.
            AssemblyBuilder.SetCustomAttribute(customAttributeBuilder);
        }

        #endregion
    }
}
