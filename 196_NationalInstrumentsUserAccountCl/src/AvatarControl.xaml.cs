/*
 * Code-behind for the avatar control. The constructor creates an AvatarViewModel, makes it the
 * DataContext and wires clicks. A user who is not logged in raises UserClickLogin, which the view
 * model's login handler takes. A logged-in user sets IsDropDownWindowVisible, and the view model's
 * change notification for that property shows or hides the drop-down window inside an adorner over
 * the control. Loaded and Unloaded hand the composition host to the view model and release its
 * credential subscription.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using NationalInstruments.Composition;

namespace NationalInstruments.UserAccount.ClientAdapter
{
    internal partial class AvatarControl
    {
        private AvatarDropDown _dropDownWindow;
        private AvatarControlAdorner _dropDownAdorner;

        public AvatarViewModel ViewModel { get; set; }

        protected AdornerLayer AdornerLayer => AdornerLayer.GetAdornerLayer(this);

        public AvatarDropDown DropDownWindow
        {
            // Created on first read with whatever ViewModel holds at that moment, then cached, so
            // ViewModel must be assigned before the first access, as the constructor does.
            get { return _dropDownWindow ?? (_dropDownWindow = new AvatarDropDown(ViewModel)); }
            set { _dropDownWindow = value; }
        }

        /// <summary>
        /// One adorner per control, created on first use and reused for every show and hide.
        /// </summary>
        public AvatarControlAdorner DropDownAdorner => _dropDownAdorner ?? (_dropDownAdorner = new AvatarControlAdorner(this));

        #region Public Events

        /* Event fired when user click login image*/
        public event EventHandler UserClickLogin;

        protected virtual void OnUserClickLogin()
        {
            UserClickLogin?.Invoke(this, null);
        }
        #endregion

        #region Constructor, Loaded and Unloaded
        public AvatarControl(ICompositionHost host)
        {
            InitializeComponent();
            ViewModel = new AvatarViewModel();
            DataContext = ViewModel;
            ViewModel.PropertyChanged += OnPropertyChanged;
            // Bind the LogIn event
            UserClickLogin += ViewModel.OnUserClickLogin;

            // Bind the Logout event
            DropDownWindow.UserLogoutClick += ViewModel.OnUserClickLogout;

            //If the user is not logged in then process login. Else open the dropdown window
            MouseDown += (s, o) =>
            {
                // A click while credentials are validating (Processing) matches no case and is
                // ignored.
                switch (ViewModel.CurrentLogInStatus)
                {
                    case LogInStatus.NotLogIn:
                        if (UserClickLogin != null)
                        {
                            OnUserClickLogin();
                        }

                        break;
                    case LogInStatus.LoggedIn:
                        ViewModel.IsDropDownWindowVisible = true;
                        break;
                }
            };

            Loaded += (s, o) =>
            {
                ViewModel.OnLoaded(host);
            };

            Unloaded += (s, o) =>
            {
                ViewModel.OnUnloaded();
            };
        }
        #endregion

        #region Private event handle

        /* Event fired when ViewModel notify data changed*/
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // show or hide the drop down window adorner
                case "IsDropDownWindowVisible":
                    if (ViewModel.IsDropDownWindowVisible)
                    {
                        // Dispatcher.Invoke runs the adorner change synchronously on the control's
                        // UI thread, so a notification raised from another thread can still touch
                        // the adorner layer.
                        this.Dispatcher.Invoke(new Action(ShowAdorner));
                    }
                    else
                    {
                        this.Dispatcher.Invoke(new Action(HideAdorner));
                    }
                    break;
                default:
                    break;
            }
        }

        protected void ShowAdorner()
        {
            // Removing first keeps a repeated show, such as the flag being set to true twice, from
            // adding the same adorner a second time.
            AdornerLayer.Remove(DropDownAdorner);
            DropDownAdorner.SetVisual(DropDownWindow);
            AdornerLayer.Add(DropDownAdorner);
        }

        protected void HideAdorner()
        {
            AdornerLayer.Remove(DropDownAdorner);
        }

        #endregion

    }
}
