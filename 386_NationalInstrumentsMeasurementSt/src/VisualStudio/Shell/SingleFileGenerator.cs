using System;
using System.Runtime.InteropServices;
using System.Text;

using Microsoft.VisualStudio;
using Microsoft.VisualStudio.OLE.Interop;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;

using EnvDTE;

using NationalInstruments.MeasurementStudio.Interfaces80;

namespace NationalInstruments.MeasurementStudio.VisualStudio.Shell
{
    /// <summary>
    /// Provides controlled access to a code generator of a Visual Studio package.
    /// </summary>
    public abstract class SingleFileGenerator : ServiceProvider, IVsSingleFileGenerator, IObjectWithSite
    {
        /// <summary>
        /// Set on each Generate call and kept afterwards, so callbacks made outside a generation go
        /// to the last progress object received.
        /// </summary>
        private IVsGeneratorProgress _codeGeneratorProgress;
        /// <summary>
        /// Don't make InputFilePath and InputFileContent properties
        /// because this method should not be dependent on initialization,
        /// this way subclasses can override these members without completely
        /// breaking the base class.
        /// </summary>
        protected string _inputFilePath;
        /// <summary>
        /// Like the path and namespace, this holds the values from the most recent Generate call;
        /// it is null before the first call.
        /// </summary>
        private string _inputFileContents;
        /// <summary>
        /// Don't make DefaultNamespace property
        /// because this method should not be dependent on initialization,
        /// this way subclasses can override these members without completely
        /// breaking the base class.
        /// </summary>
        protected string _defaultNamespace;
        /// <summary>
        /// Stays null until SetSite succeeds; GetSite depends on that to report "not sited".
        /// </summary>
        private Object _site;

        /// <summary>
        /// Gets the name of the generator.
        /// </summary>
        protected abstract string Name { get; }

        /// <summary>
        /// Call GeneratorErrorCallback to log errors that occurred during generation.
        /// </summary>
        /// <returns>Return a String containing the generated code.</returns>
        protected abstract string Generate();

        /// <summary>
        /// Gets the default extension for the generated file.
        /// Recommended values are .cs, .vb, or .jsl; but you can set any other extension for the generated file.
        /// </summary>
        protected abstract string DefaultExtension { get; }

        /// <summary>
        /// Derived classes should override this method
        /// to handle exceptions that Generate may throw
        /// after strongly consier logging the exception.
        /// </summary>
        /// <param name="exception">The exception that needs to be handled.</param>
        /// <param name="suggestion">A suggestion on how to avoid/fix this exception.</param>
        /// <param name="errorType">The error type describes the severity of the exception.</param>
        /// <exception cref="ArgumentNullException">
        /// exception is a null reference (Nothing in Visual Basic).
        /// </exception>
        /// <exception cref="ArgumentException">
        /// suggestion is an empty string.
        /// </exception>
        /// <exception cref="ArgumentOutOfRangeException">
        /// errorType is not defined in
        /// the <c>NationalInstruments.MeasurementStudio.Interfaces80.ErrorType</c>
        /// enumeration.
        /// </exception>
        protected abstract void HandleException(Exception exception, string suggestion, ErrorType errorType);

        /// <summary>
        /// Initializes a new instance of the SingleFileGenerator class.
        /// </summary>
        protected SingleFileGenerator()
        {
        }

        /// <summary>
        /// Gets the full pathname of the file that is being generated. 
        /// </summary>
        /// <exception cref="InvalidOperationException">
        /// The object is already disposed.
        /// </exception>
        protected string InputFilePath
        {
            get
            {
                ThrowIfDisposed();
                return _inputFilePath;
            }
        }
        
        /// <summary>
        /// Gets the file content of the file that is being generated. 
        /// </summary>
        /// <exception cref="InvalidOperationException">
        /// The object is already disposed.
        /// </exception>
        protected string InputFileContents
        {
            get
            {
                ThrowIfDisposed();
                return _inputFileContents;
            }
        }

        /// <summary>
        /// Gets the default namespace. 
        /// </summary>
        /// <exception cref="InvalidOperationException">
        /// The object is already disposed.
        /// </exception>
        protected string DefaultNamespace
        {
            get
            {
                ThrowIfDisposed();
                return _defaultNamespace;
            }
        }

        /// <summary>
        /// Gets the generator progress.
        /// </summary>
        protected IVsGeneratorProgress CodeGeneratorProgress
        {
            get
            {
                return _codeGeneratorProgress;
            }
        }

        /// <summary>
        /// Reports warnings or error messages that the generator encounters.
        /// </summary>
        /// <param name="warning">
        /// If <c>true</c>, the value of the nLevel parameter must be 1 or
        /// higher. If <c>false</c>, the value of the nLevel parameter must
        /// be zero or higher. (For an error, the bWarning property must
        /// return <c>false</c>.)
        /// </param>
        /// <param name="level">
        /// The warning or error level. Any positive value ranging from
        /// zero for an error or from zero to 9 for a warning. Optimally
        /// all warnings are at level 1, but because this capability was
        /// not used historically, some projects may have to allow
        /// multi-level warnings.
        /// </param>
        /// <param name="message">
        /// The warning or error description text.
        /// </param>
        /// <param name="line">
        /// The line number within the file where the error or warning
        /// occurred (one-based). A value of 0xFFFFFFFF indicates that
        /// line information is not available.
        /// </param>
        /// <param name="column">
        /// The character offset (one-based) within the file where the
        /// error or warning occurred. A value of 0xFFFFFFFF indicates
        /// that column information is not available.
        /// </param>
        /// <exception cref="ArgumentException">
        /// message is an empty string.
        /// </exception>
        protected virtual void GeneratorErrorCallback(int warning, uint level,
                                                      string message, uint line,
                                                      uint column)
        {
            // The warning, line and column checks cover their full types, so they always pass.
            // Only an empty message is rejected.
            ParameterCheck.ValidateRange(warning, Int32.MinValue, Int32.MaxValue, "warning");
            ParameterCheck.ValidateRange(level, 0UL, UInt32.MaxValue, "level");
            ParameterCheck.ValidateNotEmpty(message, "message");
            ParameterCheck.ValidateRange(line, 0UL, UInt32.MaxValue, "line");
            ParameterCheck.ValidateRange(column, 0UL, UInt32.MaxValue, "column");

            // With no progress object, for example before the first Generate call, the report is
            // silently dropped.
            IVsGeneratorProgress progress = CodeGeneratorProgress;
            if (null != progress)
                progress.GeneratorError(warning, level, message, line, column);
        }

        #region IVsSingleFileGenerator Members

        /// <summary>
        /// Returns the default extension for the generated file.
        /// Recommended values are .cs, .vb, or .jsl; but you can set any other extension for the generated file.
        /// </summary>
        /// <param name="defaultExtension">
        /// Returns the default extension for the generated file.
        /// Values include ".cs", ".vb", ".jsl", or other extension.
        /// </param>
        /// <returns>
        /// Returns <c>S_OK</c>.
        /// </returns>
        /// <exception cref="InvalidOperationException">
        /// The object is already disposed.
        /// </exception>
        int IVsSingleFileGenerator.DefaultExtension(out string defaultExtension)
        {
            ThrowIfDisposed();

            defaultExtension = DefaultExtension;
            return VSConstants.S_OK;
        }

        /// <summary>
        /// Generates source code for the document of the specified file extension.
        /// </summary>
        /// <param name="inputFilePath">
        /// Full path of the input file.
        /// </param>
        /// <param name="inputFileContents">
        /// Contents of the input file.
        /// </param>
        /// <param name="defaultNamespace">
        /// Default namespace to provide if you need one when generating code.
        /// </param>
        /// <param name="outputFileContents">
        /// Returns the generated output, allocated with <c>CoTaskMemAlloc</c>.
        /// The caller of this method has responsibility to release this memory
        /// with <c>Marshal.FreeCoTaskMem</c>. If nothing is generated, the
        /// first element is <c>IntPtr.Zero</c>.
        /// </param>
        /// <param name="outputLength">
        /// Returns the size of the <paramref name="outputFileContents"/> stream.
        /// If <paramref name="outputFileContents"/> is empty, this value is zero.
        /// </param>
        /// <param name="pGenerateProgress">
        /// A progress callback reference. Should support the <c>IVsGeneratorProgress</c> interface.
        /// </param>
        /// <returns>
        /// Returns <c>S_OK</c>. Errors are passed to <c>HandleException</c>.
        /// </returns>
        int IVsSingleFileGenerator.Generate(
            string inputFilePath,
            string inputFileContents,
            string defaultNamespace,
            IntPtr[] outputFileContents,
            out uint outputLength,
            IVsGeneratorProgress pGenerateProgress)
        {
            // Set before the try so the out value is defined even when validation throws.
            outputLength = 0;
            try
            {
                ThrowIfDisposed();
                ParameterCheck.ValidateNotEmpty(inputFilePath, "inputFilePath");
                ParameterCheck.ValidateNotNull(inputFileContents, "inputFileContents");
                ParameterCheck.ValidateNotNull(defaultNamespace, "defaultNamespace");
                ParameterCheck.ValidateNotNull(outputFileContents, "outputFileContents");
                ParameterCheck.ValidateNotNull(pGenerateProgress, "pGenerateProgress");
                
                // Cleared first, so a failure during generation leaves the caller with a zero
                // pointer instead of a stale one.
                outputFileContents[0] = IntPtr.Zero;

                // Inputs are stored before Generate runs because derived classes read them only
                // through the protected members.
                _codeGeneratorProgress = pGenerateProgress;
                _inputFilePath = inputFilePath;
                _inputFileContents = inputFileContents;
                _defaultNamespace = defaultNamespace;
                
                // A null result throws when its Length is read. That exception is routed to
                // HandleException like any other failure.
                string contentString = Generate();
                // An empty result allocates nothing: the output stays a zero pointer and its
                // length stays 0.
                if (0 < contentString.Length)
                {
                    // The system ANSI code page is used, so the length is counted in bytes, not
                    // characters. For example, "abc" gives 3 bytes, while a character outside that
                    // code page may be replaced.
                    byte[] generatedContent = Encoding.Default.GetBytes(contentString);
                    // Ownership of this block passes to the caller, who frees it with
                    // FreeCoTaskMem.
                    outputFileContents[0] = Marshal.AllocCoTaskMem(generatedContent.Length);
                    Marshal.Copy(generatedContent, 0, outputFileContents[0], generatedContent.Length);
                    outputLength = (uint) generatedContent.Length;
                }
            }
            catch (Exception ex)
            {
                // Every failure, including invalid arguments and disposal, goes to the derived
                // class's handler.
                HandleException(ex, PublicResources.ContactNationalInstruments, ErrorType.Error);
            }
            // Always S_OK, even after a failure; errors reach the user only through
            // HandleException and the progress callbacks.
            return VSConstants.S_OK;
        }

        #endregion

        #region IObjectWithSite Members

        /// <summary>
        /// Get a specific language service object, mapped to the document associated with the generator.
        /// </summary>
        /// <param name="riid">
        /// Specifies the type of the language service object to retrieve.
        /// </param>
        /// <param name="ppvSite">
        /// When this method returns, contains a reference to the language service object of the requested
        /// type, if successful, otherwise <c>null</c>.
        /// </param>
        /// <exception cref="COMException">
        /// The code for this exception is E_FAIL (0x80004005) if the host site cannot be found. 
        /// -or- The code for this exception E_NOINTERFACE (0x80004002) if the host site does not support the
        /// requested interface.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// riid is an empty string.
        /// </exception>
        void IObjectWithSite.GetSite(ref Guid riid, out IntPtr ppvSite)
        {
            // An empty GUID is rejected before the site is consulted.
            ParameterCheck.ValidateNotEmpty(riid, "riid");

            // A generator that has never been sited fails with E_FAIL.
            if (null == _site)
                throw new COMException(Resources.ObjectNotSited, VSConstants.E_FAIL);

            // Queries the stored site object itself, not the service provider chosen in SetSite.
            IntPtr siteUnknown = Marshal.GetIUnknownForObject(_site);
            Marshal.QueryInterface(siteUnknown, ref riid, out ppvSite);
            Marshal.Release(siteUnknown);
            // A zero pointer means the site lacks the interface, and the caller receives
            // E_NOINTERFACE.
            if (IntPtr.Zero == ppvSite)
                throw new COMException(Resources.RequestedInterfaceNotSupported, VSConstants.E_NOINTERFACE);
        }

        /// <summary>
        /// Set Code Generator's site.
        /// </summary>
        /// <param name="pUnkSite">
        /// Pointer to an interface that is the code generator's site object interface.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// pUnkSite is a null reference (Nothing in Visual Basic).
        /// </exception>
        /// <exception cref="MStudioException">
        /// site object does not contain a IServiceProvider interface.
        /// </exception>
        /// <exception cref="InvalidOperationException">
        /// The object is already disposed.
        /// </exception>
        void IObjectWithSite.SetSite(object pUnkSite)
        {
            // The null check comes first, so a null site raises ArgumentNullException even on a
            // disposed object.
            ParameterCheck.ValidateNotNull(pUnkSite, "pUnkSite");
            ThrowIfDisposed();

            // When the site is not an OLE service provider, the cast yields null and the lookup
            // is skipped, so no project item is found and the fallbacks below take over.
            Microsoft.VisualStudio.OLE.Interop.IServiceProvider oleSiteProvider = pUnkSite as Microsoft.VisualStudio.OLE.Interop.IServiceProvider;
            ProjectItem projectItem = null == oleSiteProvider ? null : new Microsoft.VisualStudio.Shell.ServiceProvider(oleSiteProvider).GetService(typeof(ProjectItem)) as ProjectItem;

            // The project item's DTE is preferred as the service provider; the raw site is used
            // only when no project item is found.
            if (null != projectItem)
                SetSite(projectItem.DTE as Microsoft.VisualStudio.OLE.Interop.IServiceProvider);
            else if (null == projectItem && pUnkSite is Microsoft.VisualStudio.OLE.Interop.IServiceProvider)
                SetSite(pUnkSite as Microsoft.VisualStudio.OLE.Interop.IServiceProvider);
            else
                throw new MStudioException(Resources.UnableToSetSite, PublicResources.ContactNationalInstruments, ErrorType.Error);

            // Stored only after one of the SetSite branches succeeds, so a failed attempt keeps
            // any earlier site.
            _site = pUnkSite;
        }

        #endregion
    }
}
