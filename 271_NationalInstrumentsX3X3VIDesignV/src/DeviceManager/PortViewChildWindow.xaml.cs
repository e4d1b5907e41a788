using System.Windows.Controls;
using NationalInstruments.X3.Base.View;
using NationalInstruments.X3.Localization;
using NationalInstruments.X3.Model.Deployment;
using System.Windows;
using NationalInstruments.X3.X3VI.Design.ViewModel.DeviceManager;
using NationalInstruments.X3.Model;
using NationalInstruments.X3.Target;
using NationalInstruments.X3.Core;
using NationalInstruments.X3.BrickServerShared;
using System.Windows.Browser;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Shell;
using PortSelectorViewModel = NationalInstruments.X3.X3VI.Design.ViewModel.DeviceManager.PortSelectorViewModel;

namespace NationalInstruments.X3.X3VI.Design.View.DeviceManager
{
    /// <summary>
    /// Represnets an interface for port view child window.
    /// </summary>
    public partial class PortViewChildWindow : UserControl, IToolChildWindowContent
    {
        private NationalInstruments.X3.Base.View.ToolChildWindow _parentChildWindow;

        /// <summary>
        /// MEFPerformanceCache Property.
        /// </summary>
        public MEFPerformanceCache MEFPerformanceCache { get; set; }
        
        /// <summary> 
        /// Gets and sets the Device View Model.
        /// </summary>
        public ViewModel.DeviceViewModel DeviceViewModel { get; set; }
        
        /// <summary>
        /// Gets and sets the Multi Project Support handle.
        /// </summary>
        public MultiProjectSupport MultiProjectSupport { get; set; }

        /// <summary>
        /// Gets and sets the Current Project Support handle.
        /// </summary>
        public CurrentProjectSupport CurrentProjectSupport { get; set; }

        /// <summary>
        /// Initializes the data from MEF Performance Cache.
        /// </summary>
        /// <param name="mefPerformanceCache">MEF Performance Cache.</param>
        private void InitializeFromMEFPerformanceCache(MEFPerformanceCache mefPerformanceCache)
        {
            this.MEFPerformanceCache = mefPerformanceCache;
            this.DeviceViewModel = this.MEFPerformanceCache.DeviceViewModel;
            this.MultiProjectSupport = this.MEFPerformanceCache.MultiProjectSupport;
            this.CurrentProjectSupport = this.MEFPerformanceCache.CurrentProjectSupport;
        }

        /// <summary>
        /// Sets up the content for the child window.
        /// </summary>
        /// <param name="childWindow">Child window.</param>
        public void SetupContent(ToolChildWindow childWindow)
        {
            _parentChildWindow = childWindow;            

            // set up content of child window
            _parentChildWindow.Title = NationalInstruments.X3.Localization.DeviceManager.TooltipPortView;
        }

        /// <summary>
        /// Gets child window's modality state.
        /// </summary>
        public ModalityState ModalityState
        {
            get { return ModalityState.Modal; }
        }

        /// <summary>
        /// Initializes a new instance of the PortViewChildWindow class.
        /// </summary>
        public PortViewChildWindow()
        {
            InitializeComponent();
            Loaded += PortViewChildWindow_Loaded;
        }

        /// <summary>
        /// When port view child window is loaded.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        void PortViewChildWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Unhooked first so that re-entering the tree doesn't rebuild the port viewmodels.
            Loaded -= PortViewChildWindow_Loaded;

            // If we find ourselves in design mode, return immediately so we don't throw an exception from trying to get the edit context
            if (DocumentEditSite.DoNotUseMe(this))
            {
                return;
            }

            // Get the MEF performance cache from the edit site's host
            MEFPerformanceCache mefPerformanceCache = DocumentEditSite.GetEditSite(this).Host.GetExportedValue<MEFPerformanceCache>();
            InitializeFromMEFPerformanceCache(mefPerformanceCache);

            // DataContext is set after the cache fields are filled, so bindings never see a null
            // DeviceViewModel here.
            this.DataContext = DeviceViewModel;

            // Set the port view according to the currently saved viewmodels
            PortAControl.ViewModel = new PortSelectorViewModel(PortDirection.Input, "1.A", MEFPerformanceCache);
            PortBControl.ViewModel = new PortSelectorViewModel(PortDirection.Input, "1.B", MEFPerformanceCache);
            PortCControl.ViewModel = new PortSelectorViewModel(PortDirection.Input, "1.C", MEFPerformanceCache);
            PortDControl.ViewModel = new PortSelectorViewModel(PortDirection.Input, "1.D", MEFPerformanceCache);

            Port1Control.ViewModel = new PortSelectorViewModel(PortDirection.Output, "1.1", MEFPerformanceCache);
            Port2Control.ViewModel = new PortSelectorViewModel(PortDirection.Output, "1.2", MEFPerformanceCache);
            Port3Control.ViewModel = new PortSelectorViewModel(PortDirection.Output, "1.3", MEFPerformanceCache);
            Port4Control.ViewModel = new PortSelectorViewModel(PortDirection.Output, "1.4", MEFPerformanceCache);

            // refresh the port view to show correct hardware couplings
            PortAControl.RefreshView();
            PortBControl.RefreshView();
            PortCControl.RefreshView();
            PortDControl.RefreshView();

            Port1Control.RefreshView();
            Port2Control.RefreshView();
            Port3Control.RefreshView();
            Port4Control.RefreshView();
        }
    }
}
