/*
 * Shows the structure of a compiled program image in a tool window. The image comes either from
 * compiling the active document or from a file the user picks, and both paths end in
 * LoadRxeStream. LoadRxeStream parses the bytes with RxeCodeStreamReader, keeps that reader in
 * _rxeBytes, and turns each clump record into a ClumpView row. Selecting a row decodes that
 * clump's instructions from the same reader's buffer into ClumpInstructions, so the clump list has
 * rows to select only after a stream is loaded. The UI picks up new data when DataContext is
 * reset, not through property change notifications.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;

using NationalInstruments.LabVIEW.Compiler;
using NationalInstruments.LabVIEW.Design;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Target;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.Metadata;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.OSUtilities;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.CompilerVisualizations.Rxe
{
    /// <summary>
    /// Provides the Type able to create instances of <see cref="RxeViewControl"/>.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Rxe", Justification = "TODO")]
    [Export(typeof(IToolWindowType))]
    [ExportMetadata("ForceOpenPinned", false)]
    [ExportMetadata("DefaultCreationTime", ToolWindowCreationTime.AfterShellLoaded)]
    [ExportMetadata("DefaultCreationMode", ToolWindowCreationMode.UserCreatable)]
    [ExportMetadata("DefaultLocation", ToolWindowLocation.Left)]
    [ExportMetadata("Weight", 0.5)]
    [ExportMetadata("Name", "RXE Viewer")]
    [ExportMetadata("UniqueID", "{BD4709B6-D2E4-4926-81F5-FF2EFBF0AFB6}")]
    [ExportMetadata("AssociatedDocumentType", "")]
    [ExportMetadata("LargeImagePath", "")]
    [ExportMetadata("SmallImagePath", "")]
    public class RxeViewType : ToolWindowType<RxeViewControl>
    {
    }

    /// <summary>
    /// A control that displays the information about a program's image file.
    /// </summary>
    public sealed partial class RxeViewControl : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// The id of the window. Use when adding it.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ID", Justification = "TODO")]
        public static readonly Guid WindowID = new Guid("{BD4709B6-D2E4-4926-81F5-FF2EFBF0AFB6}");

        /// <summary>
        /// Header summary text from the reader; replaced on each load.
        /// </summary>
        string _headerInfoText;
        /// <summary>
        /// Reader for the most recently loaded image. The selection handler decodes instructions
        /// from its buffer, so it must stay in step with _clumpsView.
        /// </summary>
        RxeCodeStreamReader _rxeBytes;

        ObservableCollection<string> _architechures;
        /// <summary>
        /// Created once in the constructor and afterwards only cleared and refilled, so bindings to
        /// it keep the same instance across loads.
        /// </summary>
        ObservableCollection<string> _clumpInstructions;

        /// <summary>
        /// Replaced with a new collection on every load rather than cleared, so bindings see the
        /// new one only after DataContext is reset.
        /// </summary>
        ObservableCollection<ClumpView> _clumpsView;

        /// <summary>
        /// Auto wired field for the Target communication cache.
        /// </summary>
        [Import]
        public ITargetCommunication TargetCommunication { get; set; }

        /// <summary>
        /// The setter raises no PropertyChanged, so bound views only see a new value when
        /// DataContext is reset.
        /// </summary>
        public string HeaderInfoText { get { return _headerInfoText; } set { _headerInfoText = value; } }
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Rxe", Justification = "TODO")]
        public RxeCodeStreamReader RxeBuffer {get{return _rxeBytes;} }

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Architechures", Justification = "TODO")]
        public ObservableCollection<string> Architechures { get { return _architechures; } }

        public ObservableCollection<string> ClumpInstructions { get { return _clumpInstructions; } }

        public ObservableCollection<ClumpView> ClumpsView { get { return _clumpsView; } }

        private void OnPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #region initialization

        /// <summary>
        /// Creates an instance of <see cref="RxeViewControl"/>.
        /// </summary>
        public RxeViewControl()
        {
            InitializeComponent();
            _architechures = new ObservableCollection<string>();
            _clumpInstructions = new ObservableCollection<string>();
        }

        #endregion
        #region event handlers

        public event PropertyChangedEventHandler PropertyChanged;

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        [SuppressMessage("Microsoft.Reliability", "CA2000:Disposeobjectsbeforelosingscope", Justification = "TODO")]
        void B2Click(object sender, RoutedEventArgs e)
        {
            // Compilation is attempted only when the target's runtime type is exactly the string
            // "NXT"; any other target stops here with a message in TimeToCompile.
            if (this.TargetCommunication.RuntimeType != "NXT")
            {
                DebugHostSupport.LogMessage("Compile Time: Can't compile, wrong target.");
                TimeToCompile.Text = "Wrong target type selected";
                return;
            }

            // The measured span covers compiling and fetching the deployed package binary, using
            // wall-clock time.
            var dtStart = DateTime.Now;

            var document = DocumentEditSite.GetEditSite(this).UserInterface.ActiveDocument;
            var service = document.Envoy.QueryService<IVICompilerService>().FirstOrDefault() as VICompilerService;

            // Compile runs first. The package bytes are read only when the resulting execution VI
            // is an ExecutionAndDebugVI; otherwise stream stays null and the failure branch below
            // reports it.
            service.Compile();

            ExecutionAndDebugVI evd = service.ExecutionVI as ExecutionAndDebugVI;

            MemoryStream stream = null;
            if (evd != null)
            {
                stream = new MemoryStream(evd.DeployedPackage.Package.GetBinary());
            }

            DateTime dtEnd = DateTime.Now;
            var diff = dtEnd - dtStart;

            if (stream != null)
            {
                // Shows whole milliseconds, truncated and culture-invariant: 1234.7 ms gives
                // "Compile Time:1234".
                string ttc = "Compile Time:" + ((long)diff.TotalMilliseconds).ToString(CultureInfo.InvariantCulture);
                DebugHostSupport.LogMessage(ttc);
                TimeToCompile.Text = ttc;

                LoadRxeStream(stream);
            }
            else
            {
                DebugHostSupport.LogMessage("Compile Time: Can't compile, user's source has errors.");
                TimeToCompile.Text = "Can't Compile";
            }
        }

        void B3Click(object sender, RoutedEventArgs e)
        {
            var dlg = new OpenFileDialog();

            dlg.Multiselect = false;
            dlg.Filter = "RXE Files (*.rxe)|*.rxe";

            bool? result = dlg.ShowDialog();
            if (result != true)
            {
                return;
            }

            System.IO.FileStream fs = dlg.File.OpenRead();

            if (fs != null)
            {
                LoadRxeStream(fs);
            }
        }

        /// <summary>
        /// Builds all view state from a fresh reader. Each clump becomes a ClumpView named by its
        /// position, so the first clump is "0", the second "1", and so on.
        /// </summary>
        void LoadRxeStream(Stream stream)
        {
            _rxeBytes = new RxeCodeStreamReader(stream);

            _headerInfoText = _rxeBytes.GetFileHeaderInfo();

            _clumpsView = new ObservableCollection<ClumpView>();
            int i = 0;
            foreach (var clump in _rxeBytes.Clumps)
            {
                // Downstream ids get a leading space and a trailing comma after each one: clumps
                // [3, 5] give " 3, 5, ", and a clump with none gives " ".
                var ds = " ";
                foreach(var d in clump.DownStreamClumps)
                {
                    ds = ds + d.ToString(CultureInfo.InvariantCulture);
                    ds = ds + ", ";
                }

                _clumpsView.Add(new ClumpView { Name = i.ToString(CultureInfo.InvariantCulture),
                Address = clump.InstructionAddress,
                FireCount = clump.FireCount,
                DepCount = clump.DependentCount,
                DownStream = ds});

                i++;
            }

            // Clearing and then restoring DataContext makes every binding re-read this control's
            // properties. That is how the replaced _clumpsView and the new header text reach the
            // UI without change notifications.
            this.DataContext = null;
            this.DataContext = this;

            // Instructions from the previously selected clump belong to the old image, so they are
            // dropped.
            _clumpInstructions.Clear();
        }

        void ClumpListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var higgins = ClumpListBox.SelectedItem;

            // SelectedItem can be null, for example after the list is rebound by a load; nothing
            // is decoded then and the old rows stay until the next selection.
            if (higgins == null)
            {
                return;
            }

            _clumpInstructions.Clear();

            var clump = higgins as ClumpView;
            // The decoder gets the whole image, the code section offset and the clump's address
            // times two. The doubling matches the two-byte code words the reader counts when it
            // checks the image length.
            var id = new InstructionDecoder(_rxeBytes.GetBinaryBuffer(), _rxeBytes.CodeOffset, clump.Address * 2);

            int bite = 0;
            foreach (var instruction in id.Instructions())
            {
                var fsrow = InstrucionFormatter.ToString(instruction);

                _clumpInstructions.Add(fsrow);

                // Caps the listing. bite is tested before it is incremented, so the loop breaks
                // right after adding the 1002nd row.
                if (bite++ > 1000)
                    break;
            }
        }

        #endregion
    }

    /// <summary>
    /// Row model for the clump list: plain auto-properties with no change notification, filled once
    /// per load.
    /// </summary>
    public class ClumpView
    {
        public string Name { get; set; }
        public int FireCount { get; set; }

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Dep", Justification = "TODO")]
        public int DepCount { get; set; }
        public int Address { get; set; }

        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "DownStream", Justification = "TODO")]
        public string DownStream { get; set; }
    }
}
