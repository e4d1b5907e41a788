/*
 * Shows the signed-in user's avatar and manages its drop-down panel as an adorner over the
 * control. The constructor creates the AvatarViewModel, makes it the data context and wires events
 * in both directions. A mouse press either raises UserClickLogin, which the view model handles by
 * starting validation, or sets IsDropDownWindowVisible. That property's change notification comes
 * back to OnPropertyChanged, which adds or removes the adorner. Loaded and Unloaded pass the
 * composition host to the view model and detach it again.
 */
using System;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows;
using System.ComponentModel;
using NationalInstruments.Composition;

namespace NationalInstruments.UserAccount.ClientAdapter
{
    internal partial class AvatarControl :UserControl
    {
        public AvatarViewModel ViewModel { get; set; }

        private AvatarDropDown _dropDownWindow;
        private AvatarControlAdorner _dropDownAdorner;

        /// <summary>
        /// Looked up on every access, so it reflects the adorner layer of whatever visual tree the
        /// control sits in at that moment.
        /// </summary>
        protected AdornerLayer AdornerLayer
        {
            get
            {
                return AdornerLayer.GetAdornerLayer(this);
            }
        }

        public AvatarDropDown DropDownWindow
        {
            get
            {
                return _dropDownWindow ?? (_dropDownWindow = new AvatarDropDown(ViewModel));
            }
            set
            {
                _dropDownWindow = value;
            }
        }

        public AvatarControlAdorner DropDownAdorner
        {
            get
            {
                return _dropDownAdorner ?? (_dropDownAdorner = new AvatarControlAdorner(this));
            }
        }

        public event EventHandler UserClickLogin;

        protected virtual void OnUserClickLogin()
        {
            UserClickLogin?.Invoke(this, null);
        }

        public AvatarControl(ICompositionHost host)
        {
            InitializeComponent();

            ViewModel = new AvatarViewModel();
            DataContext = ViewModel;
            ViewModel.PropertyChanged += OnPropertyChanged;
            UserClickLogin += ViewModel.OnUserClickLogin;
            // Reading DropDownWindow here creates the drop-down with the view model, so ViewModel
            // must be assigned above first or the drop-down would receive null.
            DropDownWindow.UserLogoutClick += ViewModel.OnUserClickLogout;


            this.MouseDown += (s, o) =>
            {
                // Processing has no case, so clicks while credentials are validating are ignored.
                switch(ViewModel.CurrentLogInStatus)
                {
                    case LogInStatus.NotLogIn:
                        if(UserClickLogin != null)
                            OnUserClickLogin();
                        break;
                    case LogInStatus.LoggedIn:
                        ViewModel.IsDropDownWindowVisible = true;
                        break;
                }
            };

            this.Loaded += (s, o) =>
            {
                ViewModel.OnLoaded(host);
            };

            this.Unloaded += (s, o) =>
            {
                ViewModel.OnUnloaded();
            };
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // IsDropDownWindowVisible is the useful signal to make AvatarControlAdorner showed or hidden
            // other signals will keep the AvatarControlAdorner state unchanged
            if(e.PropertyName != "IsDropDownWindowVisible") return;

            // Dispatcher.Invoke runs the adorner change synchronously on the control's UI thread,
            // whichever thread raised the notification.
            if(ViewModel.IsDropDownWindowVisible)
                Dispatcher.Invoke(ShowAdorner);
            else
                Dispatcher.Invoke(HideAdorner);
        }

        protected void ShowAdorner()
        {
            // only one adorner is allowed to exist, need remove it before add
            AdornerLayer.Remove(DropDownAdorner);
            DropDownAdorner.SetVisual(DropDownWindow);
            AdornerLayer.Add(DropDownAdorner);
        }

        protected void HideAdorner()
        {
            AdornerLayer.Remove(DropDownAdorner);
        }
    }
}
