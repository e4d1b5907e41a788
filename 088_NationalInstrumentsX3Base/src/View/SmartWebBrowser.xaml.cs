namespace NationalInstruments.X3.Base.View
{
    using NationalInstruments.Shell;
    using NationalInstruments.SourceModel.Shell;
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.ComponentModel.Composition;
    using System.ComponentModel.Composition.Hosting;
    using NationalInstruments.X3.PluginInterfaces;

    /// <summary>
    /// This is a web browser that knows about the Studio Window modal dialogs being opened.
    /// It shows an image of the browser which is okay to take on top of and puts a web browser on top of it.
    ///  The web browser is hidden when we want to show a modal dialog
    /// </summary>
    public partial class SmartWebBrowser : UserControl
    {
        /// These can not be nullable or else we lose two-way binding
        public static readonly DependencyProperty ShowWebBrowserProperty = DependencyProperty.Register("ShowWebBrowser",
            typeof(bool), typeof(SmartWebBrowser), new PropertyMetadata(true, OnShowWebBrowserChanged));

        public static readonly DependencyProperty SourceProperty = DependencyProperty.Register("Source",
            typeof(Uri), typeof(SmartWebBrowser), new PropertyMetadata(OnSourceChanged));

        /// <summary>
        /// This counts open modal windows so that nested dialogs keep the browser hidden until the
        /// last one closes.
        /// </summary>
        private int _modalWindowOpenedCount = 0;

        public SmartWebBrowser()
        {
            // The handlers are added before InitializeComponent; the later refresh needs the named
            // parts that InitializeComponent creates.
            this.Loaded += SmartWebBrowser_Loaded;
            this.Unloaded += SmartWebBrowser_Unloaded;
            this.InitializeComponent();
            RefreshShowWebBrowser();
        }

        [Import]
        public IUserInterface UserInterface { get; set; }

        /// <summary>
        /// The cast assumes the active root visual is a StudioWindow and throws if it is not.
        /// </summary>
        private StudioWindow StudioWindow
        {
            get { return (StudioWindow)UserInterface.ActiveRootVisual; }
        }

        private void SmartWebBrowser_Unloaded(object sender, RoutedEventArgs e)
        {
            // Unsubscribing stops the shell window from holding on to this control once it is
            // unloaded.
            if (UserInterface == null)
            {
                return;
            }
            StudioWindow.ModalWindowOpenedEvent -= _site_ModalWindowOpenedEvent;
            StudioWindow.ModalWindowClosedEvent -= _site_ModalWindowClosedEvent;
        }

        private void SmartWebBrowser_Loaded(object sender, RoutedEventArgs e)
        {
            if (UserInterface == null)
            {
                // In design mode no edit site exists, so the imports are left unsatisfied and no
                // events are hooked.
                if (DocumentEditSite.DoNotUseMe(this)) // in design mode
                {
                    return;
                }

                // Satisfy the imports to find the user interface
                AttributedModelServices.SatisfyImportsOnce(DocumentEditSite.GetEditSite(this).Host.CompositionContainer, this);
            }
            
            StudioWindow.ModalWindowOpenedEvent += _site_ModalWindowOpenedEvent;
            StudioWindow.ModalWindowClosedEvent += _site_ModalWindowClosedEvent;
        }

        private void _site_ModalWindowOpenedEvent(object sender, EventArgs e)
        {
            bool oldModalOpen = ModalWindowOpened;
            // A refresh runs only on the change from zero to one open window.
            _modalWindowOpenedCount++;
            // eats performance when it happens on every call
            if (!oldModalOpen)
            {
                RefreshShowWebBrowser();
            }
        }

        private void _site_ModalWindowClosedEvent(object sender, EventArgs e)
        {
            bool oldModalOpen = ModalWindowOpened;
            // A close without a matching open is ignored, so the count never goes below zero.
            if (oldModalOpen)
            {
                _modalWindowOpenedCount--;
                // eats performance when it happens on every call
                if (!ModalWindowOpened)
                {
                    RefreshShowWebBrowser();
                }
            }
        }

        private bool ModalWindowOpened
        {
            get
            {
                return _modalWindowOpenedCount != 0;
            }
        }

        public WebBrowser WebBrowser
        {
            get
            {
                return _webBrowser;
            }
        }

        public bool ShowWebBrowser
        {
            get
            {
                return (bool)GetValue(ShowWebBrowserProperty);
            }
            set
            {
                SetValue(ShowWebBrowserProperty, value);
            }
        }

        /// <summary>
        /// No way to use PropertyChanged o DependencyObject so have to use callback
        /// </summary>
        private static void OnShowWebBrowserChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SmartWebBrowser smartWebBrowser = (SmartWebBrowser)d;
            smartWebBrowser.RefreshShowWebBrowser();
        }

        /// <summary>
        /// Depending on variables, make the web browser visible and the brush invisible and vice versa.
        /// </summary>
        private void RefreshShowWebBrowser()
        {
            if (ShowWebBrowser && !ModalWindowOpened)
            {
                _webBrowserBrushRectangle.Visibility = Visibility.Collapsed;
                _webBrowser.Visibility = Visibility.Visible;
            }
            else
            {
                // The live browser cannot be overlaid, so it is hidden and the brush is redrawn
                // first to show a current snapshot in its place.
                _webBrowserBrush.Redraw();
                _webBrowser.Visibility = Visibility.Collapsed;
                _webBrowserBrushRectangle.Visibility = Visibility.Visible;
            }
        }

        public Uri Source
        {
            get
            {
                return (Uri)GetValue(SourceProperty);
            }
            set
            {
                SetValue(SourceProperty, value);
            }
        }
        /// <summary>
        /// No way to use PropertyChanged o DependencyObject so have to use callback
        /// </summary>
        private static void OnSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SmartWebBrowser smartWebBrowser = (SmartWebBrowser)d;
            // The new URI is passed to the inner WebBrowser, which navigates to it.
            smartWebBrowser.WebBrowser.Source = smartWebBrowser.Source;
        }

        public event EventHandler<NotifyEventArgs> ScriptNotify
        {
            add
            {
                // Subscribers are attached directly to the inner WebBrowser, so they receive its
                // own sender and arguments.
                WebBrowser.ScriptNotify += value;
            }
            remove
            {
                WebBrowser.ScriptNotify -= value;
            }
        }
    }
}
