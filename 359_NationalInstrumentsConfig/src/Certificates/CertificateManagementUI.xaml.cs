/*
 * Hosts a certificate management view that works with two models taken from its own resources:
 * CertificateModel for the installed certificates and UploadModel for the upload form. The
 * constructor first copies the CertMgmt string properties of the string library into the
 * application resources, so the text is there before the markup loads. The upload section switches
 * between a collapsed and an expanded panel. Collapsing it, whether by Cancel or Escape, also
 * resets UploadModel, and a successful upload resets the whole control. The Done button only
 * raises the Done event for the host.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Config.Certificates.Models;
using NationalInstruments.Config.MAX;

namespace NationalInstruments.Config.Certificates
{
    public partial class CertificateManagementUI : UserControl
    {
        public CertificateManagementUI()
        {
            // Add all of the strings to the resource hashtable.
            var props = typeof(NetworkConfig.StringLibrary).GetProperties();
            foreach (var prop in props)
            {
                if (prop.PropertyType == typeof(string)
                    && prop.Name.StartsWith("CertMgmt"))
                {
                    // Application resources are shared by every instance of this control, so
                    // finding any one CertMgmt key means an earlier instance already ran this
                    // loop, and the loop stops there.
                    if (Application.Current.Resources.Contains(prop.Name))
                    {
                        //dictionary already populated
                        break;
                    }
                    // Both arguments are null because the string library properties are static and
                    // have no index parameters.
                    var v = (string)prop.GetValue(null, null);
                    Application.Current.Resources.Add(prop.Name, v);
                }
            }

            // The string resources are added before this call, so they already exist when the
            // markup is loaded.
            InitializeComponent();
            // UploadModel is read from this control's resources, so the handler can only be
            // attached after InitializeComponent has filled them.
            UploadModel.UploadSucceeded += UploadModel_UploadSucceeded;
        }

        public CertificateManagementModel CertificateModel
        {
            // CertificateModel is a static resource.
            get { return Resources["CertificateModel"] as CertificateManagementModel; }
        }

        public CertificateUploadModel UploadModel
        {
            get { return Resources["UploadModel"] as CertificateUploadModel; }
        }

        /// <summary>
        /// Clears the certificate model and collapses the upload section, which also resets
        /// UploadModel.
        /// </summary>
        public void Reset()
        {
            CertificateModel.Reset();
            CollapseUploadSection();
        }

        #region "Event: Done"

        public event EventHandler Done;
        protected void OnDone()
        {
            if (Done != null)
                Done(this, new EventArgs());
        }

        #endregion

        private void DoneButton_Click(object sender, EventArgs e)
        {
            OnDone();
        }

        /// <summary>
        /// Each remove button carries its certificate's qualified subject in its Tag, so one
        /// handler serves every row of the list.
        /// </summary>
        private void RemoveLinkButton_Click(object sender, RoutedEventArgs e)
        {
            var control = e.OriginalSource as Button;
            var qualifiedSubject = control.Tag as string;

            CertificateModel.Remove(qualifiedSubject);
        }

        /// <summary>
        /// A finished upload returns the whole view to its starting state, not just the upload
        /// form.
        /// </summary>
        private void UploadModel_UploadSucceeded(object sender, EventArgs e)
        {
            Reset();
        }

        private void UploadCancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Collapse the uploadSectionExpanded, and revert
            // to the normal view.
            CollapseUploadSection();
        }

        private void CollapseUploadSection()
        {
            // Reset the container first.
            UploadModel.Reset();
            // Now collapse the uploading part of the UI.
            UploadSectionExpanded.Visibility = Visibility.Collapsed;
            UploadSectionCollapsed.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Escape is handled only when no modifier key is held; other keys pass through unhandled.
        /// </summary>
        private void UploadSection_KeyUp(object sender, KeyEventArgs e)
        {
            if (Keyboard.Modifiers != ModifierKeys.None)
                return;

            if (e.Key == Key.Escape)
            {
                CollapseUploadSection();
                e.Handled = true;
            }
        }

        /// <summary>
        /// An unmodified Enter in the password box starts the upload, the same as clicking the
        /// upload button.
        /// </summary>
        private void KeyPassword_KeyUp(object sender, KeyEventArgs e)
        {
            if (Keyboard.Modifiers != ModifierKeys.None)
                return;

            if (e.Key == Key.Enter)
            {
                UploadModel.BeginUpload();
                e.Handled = true;
            }
        }

        private void KeyPassword_PasswordChanged(object sender, RoutedEventArgs e)
        {
            // The password is copied on every change because PasswordBox.Password is not a
            // dependency property and cannot be data-bound.
            UploadModel.PrivateKeyPassword = ((PasswordBox)sender).Password;
        }

        private void UploadButton_Click(object sender, RoutedEventArgs e)
        {
            UploadModel.BeginUpload();
        }

        private void UploadSectionCollapsed_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Show the view with text boxes, etc.
            UploadSectionCollapsed.Visibility = Visibility.Collapsed;
            UploadSectionExpanded.Visibility = Visibility.Visible;
        }

        private void UploadCertFileBrowseButton_Click(object sender, RoutedEventArgs e)
        {
            // The chosen file is stored only when the dialog returns true. Cancelling leaves any
            // earlier file selection in place.
            var dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.Filter = NetworkConfig.StringLibrary.CertMgmtCertFileFilter;
            var succeeded = dialog.ShowDialog();
            if (succeeded == true && succeeded.HasValue)
            {
                UploadModel.CertificateFile = new System.IO.FileInfo(dialog.FileName);
            }
        }

        private void UploadKeyFileBrowseButton_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.Filter = NetworkConfig.StringLibrary.CertMgmtKeyFileFilter;
            var succeeded = dialog.ShowDialog();
            if (succeeded == true && succeeded.HasValue)
            {
                UploadModel.PrivateKeyFile = new System.IO.FileInfo(dialog.FileName);
            }
        }

        private void HoverHelpControl_MouseEnter(object sender, MouseEventArgs e)
        {
            var ctrl = sender as FrameworkElement;
            var qualifiedSubject = ctrl.Tag as string;

            // Controls with no Tag, or an empty one, send no hover notification.
            if (!string.IsNullOrEmpty(qualifiedSubject))
            {
                ExternalHostApp.Current.NotifyHoverOverControl(qualifiedSubject);
            }
        }
    }
}
