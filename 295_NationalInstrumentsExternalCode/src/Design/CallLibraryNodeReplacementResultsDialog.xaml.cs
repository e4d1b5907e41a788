using System.ComponentModel;
using System.Windows.Input;
using NationalInstruments.Core;

namespace NationalInstruments.ExternalCode.Design
{
    /// <summary>
    /// Window Results for Updating CallLibraryNodes
    /// </summary>
    public sealed partial class CallLibraryNodeReplacementResultsDialog : BaseWindow, INotifyPropertyChanged
    {
        private readonly System.Collections.ObjectModel.ObservableCollection<string> _replacedNodes;
        private readonly System.Collections.ObjectModel.ObservableCollection<string> _createdNodes;
        /// <summary>
        /// _totalVirtualInstruments only grows, while _viCount counts VIs still open. E.g. two
        /// increments and one decrement give a total of 2 and a _viCount of 1, so Finished is
        /// false.
        /// </summary>
        private uint _totalVirtualInstruments;
        private uint _viCount;
        private uint _callLibraryNodeCount;
        private uint _replacedCallLibraryNodeCount;
        private ICommand _exitCommand;

        /// <summary>
        /// Constructor for CallLibraryNodeReplacementResultsDialog.
        /// </summary>
        public CallLibraryNodeReplacementResultsDialog()
        {
            InitializeComponent();
            // XAML bindings resolve against this window's own properties.
            DataContext = this;

            _createdNodes = new System.Collections.ObjectModel.ObservableCollection<string>();
            _replacedNodes = new System.Collections.ObjectModel.ObservableCollection<string>();

            _totalVirtualInstruments = 0;
            _viCount = 0;
            _callLibraryNodeCount = 0;
        }

        /// <summary>
        /// Increment the count of VIs visited
        /// </summary>
        public void IncrementCount()
        {
            _viCount++;
            _totalVirtualInstruments++;
            // DisplayString is notified too, so the text shows the new total right away.
            OnPropertyChanged("Finished");
            OnPropertyChanged("DisplayString");
        }

        /// <summary>
        /// Decrements the number of VIs visited
        /// </summary>
        public void DecrementCount()
        {
            // Guards the unsigned counter: decrementing 0 would wrap to uint.MaxValue and keep
            // Finished false.
            if(_viCount == 0) { return; }
            _viCount--;
            OnPropertyChanged("Finished");
        }

        /// <summary>
        /// Total virtual instruments visited.
        /// </summary>
        public uint TotalVirtualInstruments
        {
            get { return _totalVirtualInstruments; }
        }

        /// <summary>
        /// Total call library nodes found.
        /// </summary>
        public uint CallLibraryNodeCount
        {
            get { return _callLibraryNodeCount; }
            set
            {
                // Notifies only on an actual change.
                if(value != _callLibraryNodeCount)
                { 
                    _callLibraryNodeCount = value;
                    // DisplayString is notified instead of this property, because the text shows
                    // this count.
                    OnPropertyChanged("DisplayString");
                }
            }
        }

        /// <summary>
        /// Total call library nodes replaced.
        /// </summary>
        public uint ReplacedCallLibraryNodeCount
        {
            get { return _replacedCallLibraryNodeCount; }
            set
            {
                if (value != _replacedCallLibraryNodeCount)
                {
                    _replacedCallLibraryNodeCount = value;
                    OnPropertyChanged("DisplayString");
                }
            }
        }

        /// <summary>
        /// Indicates that the process is finished or not.
        /// </summary>
        public bool Finished
        {
            // Also true before any VI has been counted.
            get { return _viCount == 0; }
        }

        /// <summary>
        /// Display string indicating the stats.
        /// </summary>
        public string DisplayString
        {
            get
            {
                // E.g. "We visited 3 VIs, found 5 CLNs, and replaced 2 CLNs".
                return "We visited " + TotalVirtualInstruments + " VIs, found " + CallLibraryNodeCount +
                    " CLNs, and replaced " + ReplacedCallLibraryNodeCount + " CLNs";
            }
        }
        
        /// <summary>
        /// Gets the list of replaced nodes.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<string> ReplacedNodes
        {
            get { return _replacedNodes; }
        }

        /// <summary>
        /// Gets the list of created nodes.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<string> CreatedNodes
        {
            get { return _createdNodes; }
        }
        
        /// <summary>
        /// When the dialog is to be okayed
        /// </summary>
        public ICommand OkCommand
        {
            get
            {
                // Created once on first access, and the same instance is returned after that.
                if (_exitCommand == null)
                {
                    _exitCommand = new RelayCommand(OnOK);
                }

                return _exitCommand;
            }
        }

        /// <summary>
        /// The command parameter must be the window itself. Any other argument does nothing.
        /// </summary>
        private void OnOK(object argument)
        {
            (argument as BaseWindow)?.Close();
        }

        /// <summary>
        /// Adds a successful call library node replacement to the replacement results dialog
        /// </summary>
        /// <param name="viName">The name of the vi</param>
        /// <param name="callLibraryNodeName">Name of the call library node.</param>
        /// <param name="created">Whether or not the node was created or it was replaced].</param>
        public void AddSuccessfulReplacement(string viName, string callLibraryNodeName, bool created)
        {
            // Goes through the setter so DisplayString refreshes. Created and replaced nodes both
            // count toward this total.
            ReplacedCallLibraryNodeCount++;
            if (created)
            {
                CreatedNodes.Add("The function '" + callLibraryNodeName + "' in the VI named " + viName);
            }
            else
            {
                ReplacedNodes.Add("The function '" + callLibraryNodeName + "' in the VI named " + viName);
            }
        }

        #region INotifyPropertyChanged implementation 

        private void OnPropertyChanged(string propertyName)
        {
            // PropertyChanged is null when nothing has subscribed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }
}
