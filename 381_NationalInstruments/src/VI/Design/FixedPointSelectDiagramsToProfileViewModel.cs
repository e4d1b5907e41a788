using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Class holding data for Fixed Point Diagram Dialog
    /// </summary>
    public class DiagramInstance : INotifyPropertyChanged
    {
        /// <summary>
        /// New instances start unselected; GetDiagramInstances selects each one when it builds the
        /// list.
        /// </summary>
        private bool _isSelected = false;

        /// <summary>
        /// Qualified path for diagram (has potential to be null)
        /// </summary>
        public Envoy QualifiedTarget { get; set; }

        /// <summary>
        /// Whether or not the checkbox at the start of the list is selected
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }

            set
            {
                // Change notice is raised on every set, even when the value is unchanged.
                _isSelected = value;
                NotifyPropertyChanged("IsSelected");
            }
        }

        /// <summary>
        /// <see cref="INotifyPropertyChanged.PropertyChanged" />
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// https://msdn.microsoft.com/en-us/library/ms229614%28v=vs.110%29.aspx
        /// </summary>
        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, e);
            }
        }

        private void NotifyPropertyChanged(string name)
        { 
            // With no subscriber, this returns before any event argument object is created.
            if (PropertyChanged == null) return;
            OnPropertyChanged(new PropertyChangedEventArgs(name));
        }
    }

    /// <summary>
    /// ViewModel for Fixed Point Diagram Dialog
    /// </summary>
    public class FixedPointSelectDiagramsToProfileViewModel : ViewModelBase
    {
        private ObservableCollection<DiagramInstance> _diagramInstances;
        private IList<ILockedSourceFile> _lockedSourceFiles;
        /// <summary>
        /// True by default, matching GetDiagramInstances, which creates every diagram already
        /// selected.
        /// </summary>
        private bool _selectAll = true;

        /// <summary>
        /// Constructor
        /// </summary>
        public FixedPointSelectDiagramsToProfileViewModel()
        {
            DiagramType = "VI";
        }

        /// <summary>
        /// "VI" or "Express VI"
        /// </summary>
        public string DiagramType { get; set; }

        /// <summary>
        /// Generic text for a diagram of type VI or Express VI explaining why this
        /// diagram profiling is important
        /// </summary>
        public string Description
        {            
            get
            {
                // Every occurrence of the text VI is replaced with DiagramType, for example VI(s)
                // becomes Express VI(s).
                return "LabVIEW will run the test bench and save the intermediate floating point results for every operator in these VI(s), giving you more insight into their numeric behavior.  Gathering this data slows down simulation speed, so the more VI(s) you enable, the slower the simulation will be.".Replace("VI", DiagramType);
            }
        }

        /// <summary>
        /// Generic text for a diagram of type VI or Express VI explaining what the checkboxes
        /// in the list actually do
        /// </summary>
        public string Header
        {
            get
            {
                return "Indicate VI(s) which may need deeper analysis:".Replace("VI", DiagramType);
            }
        }

        /// <summary>
        /// DiagramInstances contains the list of fixed point diagrams we will show on the
        /// dialog.  It is initialized from LockedSourceFiles.
        /// </summary>
        public ObservableCollection<DiagramInstance> DiagramInstances
        {
            get
            {
                return _diagramInstances;
            }

            private set
            {
                _diagramInstances = value;
                NotifyPropertyChanged("DiagramInstances");
            }
        }

        /// <summary>
        /// Bound checkbox for Select All/Unselect all
        /// </summary>
        public bool SelectAll
        {
            get
            {
                return _selectAll;
            }
            set
            {
                // Setting the flag pushes the same value onto every listed diagram, overwriting
                // any choice made per diagram.
                _selectAll = value;
                UpdateDiagramInstanceSelection(_selectAll);
            }
        }

        /// <summary>
        /// Expects DiagramInstances to have been built by UpdateLockedSourceFiles; until then it is
        /// null.
        /// </summary>
        internal void UpdateDiagramInstanceSelection(bool selectAll)
        {
            if (DiagramInstances == null)
            {
                return;
            }

            foreach (DiagramInstance d in DiagramInstances)
            {
                d.IsSelected = selectAll;
            }
        }

        /// <summary>
        /// Whether or not the hierarchy has been loaded yet
        /// This controls whether or not the spinner is displayed
        /// instead of the list of FP diagrams
        /// </summary>
        public bool IsHierarchyLoaded { get; set; }

        /// <summary>
        /// Reference for the LockedSourceFiles backing DiagramInstances
        /// </summary>
        public IList<ILockedSourceFile> LockedSourceFiles
        {
            get
            {
                return _lockedSourceFiles;
            }

            private set
            {
                _lockedSourceFiles = value;
                // Assigning the files rebuilds the whole diagram list, so earlier per-diagram
                // selections are discarded.
                DiagramInstances = GetDiagramInstances(value);
                IsHierarchyLoaded = true;
                // IsHierarchyLoaded is a plain auto-property, so the change notice is raised here
                // so the view swaps the spinner for the list.
                NotifyPropertyChanged("IsHierarchyLoaded");
            }
        }

        /// <summary>
        /// updates LockedSourceFiles and thus the view model reflects the Diagram Instances
        /// provided by lockedSourceFiles parameter
        /// </summary>
        public void UpdateLockedSourceFiles(IList<ILockedSourceFile> lockedSourceFiles)
        {
            // A null argument is ignored, leaving the previous list and the loaded state as they
            // were.
            if (lockedSourceFiles != null)
            {
                // The caller's list is copied, so later changes to it do not alter the files this
                // dialog shows.
                LockedSourceFiles = new List<ILockedSourceFile>(lockedSourceFiles);
            }
        }

        private static ObservableCollection<DiagramInstance> GetDiagramInstances(IEnumerable<ILockedSourceFile> lockedSourceFiles)
        {
            if (lockedSourceFiles == null)
            {
                return null;
            }

            var temp = new ObservableCollection<DiagramInstance>();
            foreach (ILockedSourceFile l in lockedSourceFiles)
            {
                var diagramInstance = new DiagramInstance();
                // Every diagram starts selected, so by default all of them are profiled.
                diagramInstance.IsSelected = true;
                // The envoy is copied as is and may be null; see QualifiedTarget.
                diagramInstance.QualifiedTarget = l.Envoy;
                temp.Add(diagramInstance);
            }
            
            return temp;
        }
    }
}
