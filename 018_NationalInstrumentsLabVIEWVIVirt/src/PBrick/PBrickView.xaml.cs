/*
 * Lets the user bring a compiled binary into this control and inspect it, either by opening a file
 * or by compiling the active document, and can also compile the document and save the binary to a
 * file. Both load paths end in LoadPBrickStream, which wraps the bytes in a PBrickCodeStreamReader
 * and publishes its header text. The control is its own DataContext, so XAML bindings read
 * PBrickStream and HeaderInfoText directly. Compiling in place needs TargetCommunication to have
 * been supplied by composition and an active document with a compiler service.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Globalization;
using System.IO;
using System.Linq;
using NationalInstruments.LabVIEW.Design;
using NationalInstruments.LabVIEW.Compiler;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Rxe;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Target;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.CompilerVisualizations.PBrick
{
    /// <summary>
    /// The PBrickView.
    /// </summary>
    public sealed partial class PBrickView : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Fixed identifier for this view's window, the same for every instance.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ID", Justification = "TODO")]
        public static readonly Guid WindowID = new Guid("{658190E3-007E-47FF-9226-9206294768DE}");

        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Null until the first successful load, so PBrickStream returns null before then; each
        /// load replaces it with a new reader.
        /// </summary>
        private PBrickCodeStreamReader _codeBytes;
        private string _headerInfoText;
        
        /// <summary>
        /// Raises no change notification, so LoadPBrickStream resets DataContext to make bindings
        /// re-read it.
        /// </summary>
        public PBrickCodeStreamReader PBrickStream { get { return _codeBytes; } }

        public string HeaderInfoText
        {
            get
            {
                return _headerInfoText;
            }
            set
            {
                _headerInfoText = value;
                // Raised on every set, even when the value is unchanged.
                OnPropertyChanged("HeaderInfoText");
            }
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="PBrickView"/> class.
        /// </summary>
        public PBrickView()
        {
            InitializeComponent();
            // Bindings in the XAML resolve against this control's own properties.
            DataContext = this;
        }

        /// <summary>
        /// Set by the composition container; CompileButtonClick reads it, so composition must have
        /// run before that button is used.
        /// </summary>
        [System.ComponentModel.Composition.Import]
        public ITargetCommunication TargetCommunication { get; set; }

        void LoadButtonClick(Object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.OpenFileDialog openFileDialog = new System.Windows.Controls.OpenFileDialog();
            openFileDialog.Multiselect = false;
            bool? userClickedOK = openFileDialog.ShowDialog();
            // Both false and null (dialog dismissed) mean no file was chosen.
            if (userClickedOK != true)
                return;
            System.IO.FileStream f = openFileDialog.File.OpenRead();
            if (f != null)
                LoadPBrickStream(f);
        }

        [SuppressMessage("Microsoft.Reliability", "CA2000:Disposeobjectsbeforelosingscope", Justification = "TODO")]
        void CompileButtonClick(Object sender, RoutedEventArgs e)
        {
            // Only a target whose runtime type is "PBR" is compiled; any other target is logged
            // and the current view is left as it is.
            if (TargetCommunication.RuntimeType != "PBR")
            {
                DebugHostSupport.LogMessage("Compile Time: Can't compile, wrong target.");
                return;
            }

            // Wall-clock timing covers the compile and the copy of the package binary.
            DateTime compileTimeStart = DateTime.Now;

            Document document = DocumentEditSite.GetEditSite(this).UserInterface.ActiveDocument;

            // Takes the first compiler service offered by the document's envoy, as the concrete
            // VICompilerService.
            VICompilerService compilerService = document.Envoy.QueryService<IVICompilerService>().FirstOrDefault() as VICompilerService;

            compilerService.Compile();

            MemoryStream result = null;
            // Only an ExecutionAndDebugVI yields a binary; any other result leaves result null,
            // which is reported below as source errors.
            ExecutionAndDebugVI executionAndDebugVI = compilerService.ExecutionVI as ExecutionAndDebugVI;
            if (executionAndDebugVI != null)
                result = new MemoryStream(executionAndDebugVI.DeployedPackage.Package.GetBinary());

            DateTime compileDone = DateTime.Now;
            TimeSpan totalCompileTime = compileDone - compileTimeStart;

            if (result != null)
            {
                // Milliseconds in invariant culture, for example "Compile Time:152.5", so the log
                // format does not depend on locale.
                string CompileTimeResult = ("Compile Time:" + totalCompileTime.TotalMilliseconds.ToString(CultureInfo.InvariantCulture));
                DebugHostSupport.LogMessage(CompileTimeResult);
                // A new MemoryStream starts at position 0, so the reader sees the binary from its
                // first byte.
                LoadPBrickStream(result);
            }
            else
                DebugHostSupport.LogMessage("Compile Time: Can't compile, user's source has errors.");
        }

        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "Go away")]
        void SaveButtonClick(Object sender, RoutedEventArgs e)
        {
            // Same compile steps as CompileButtonClick but without the runtime-type check or the
            // timing.
            Document document = DocumentEditSite.GetEditSite(this).UserInterface.ActiveDocument;

            VICompilerService compilerService = document.Envoy.QueryService<IVICompilerService>().FirstOrDefault() as VICompilerService;

            compilerService.Compile();

            MemoryStream result = null;
            ExecutionAndDebugVI executionAndDebugVI = compilerService.ExecutionVI as ExecutionAndDebugVI;
            if (executionAndDebugVI != null)
                result = new MemoryStream(executionAndDebugVI.DeployedPackage.Package.GetBinary());

            if (result != null)
            {
                System.Windows.Controls.SaveFileDialog saveFileDialog = new System.Windows.Controls.SaveFileDialog();
                bool? userClickedOK = saveFileDialog.ShowDialog();
                // GetValueOrDefault treats a null dialog result as not confirmed.
                if (userClickedOK.GetValueOrDefault() == true)
                    using (Stream f = saveFileDialog.OpenFile())
                    {
                        // CopyTo copies from the current position, which is 0 for this fresh
                        // MemoryStream, so the whole binary is written; the using block closes the
                        // file.
                        result.CopyTo(f);
                    }
            }
        }

        void LoadPBrickStream(Stream stream)
        {
            // The header text comes from the new reader, so it always matches the stream just
            // loaded.
            _codeBytes = new PBrickCodeStreamReader(stream);
            HeaderInfoText = _codeBytes.GetImgHead();
            // Clearing and restoring DataContext forces every binding to re-evaluate, including
            // PBrickStream, which has no notification of its own.
            DataContext = null;
            DataContext = this;
        }
                
        void OnPropertyChanged(string propertyName)
        {
            if (null != PropertyChanged)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
