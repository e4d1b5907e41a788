/*
 * Modal dialog that lists files in the project's media folder, filtered by file type, and passes
 * the chosen names to a callback. Imports are satisfied from the edit site's composition container
 * on the first Loaded event, and that triggers UpdateFolder to fill the list. Toggling the
 * localized checkbox refills the list from the localized folder. Selecting items writes their
 * names into a text box, joined by semicolons and optionally prefixed with the localized scheme.
 * Done splits that text back into an array for the callback, which runs at most once and only
 * while the dialog is shown.
 */
using System;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.X3.Base;
using NationalInstruments.X3.Base.View;
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.X3.Localization;
using NationalInstruments.X3.Model.ProjectOrigin;
using NationalInstruments.GuidedHelpFramework.Model.Interfaces;

namespace NationalInstruments.X3.ActivityEditor.Design.View.SimpleControls
{
    /// <summary>
    /// Modal dialog enables you to choose one or more file paths from the disk.
    /// </summary>
    public sealed partial class DiskFileChildWindow : X3ChildWindow, IPartImportsSatisfiedNotification
    {
        public enum DiskFileType
        {
            Any,
            Video,
            Image,
            Sound
        }

        /// <summary>
        /// True from OnReallyShow until OnReallyClosed or the first Done click; Done does nothing
        /// while it is false, so the callback cannot fire twice.
        /// </summary>
        private bool m_dialogActive;
        private Action<string[]> m_finishedCallback;

        private bool m_multiplePaths;
        private DiskFileType _diskFileType;

        [Import]
        public IRelativePathSupport RelativePathSupport { get; set; }

        [Import]
        public ProjectOriginProvider ProjectOriginProvider { get; set; }

        [Import]
        public IClient Client { get; set; }

        public DiskFileChildWindow(bool multiplePaths, DiskFileType diskFileType, Action<string[]> finishedCallback)
        {
            this.InitializeComponent();

            _diskFileType = diskFileType;
            m_multiplePaths = multiplePaths;
            m_finishedCallback = finishedCallback;

            // Extended selection lets the user pick several files when multiple paths were
            // requested; otherwise only one file can be selected.
            _pathsListBox.SelectionMode = (m_multiplePaths ? SelectionMode.Extended : SelectionMode.Single);
            _pathsListBox.SelectionChanged += _pathsListBox_SelectionChanged;
            Title = MessagesWarningsErrors.GeneralDialogs_ChooseOnDiskFile;
            Loaded += DiskFileChildWindow_FirstLoaded;
        }

        private void DiskFileChildWindow_FirstLoaded(object sender, RoutedEventArgs e)
        {
            // Unsubscribes at once so imports are satisfied only on the first load, not again on
            // later loads.
            Loaded -= DiskFileChildWindow_FirstLoaded;

            // When DoNotUseMe is true, the imports stay unset and UpdateFolder is not reached from
            // here, so the list stays empty.
            if (DocumentEditSite.DoNotUseMe(this))
            {
                return;
            }

            DocumentEditSite.GetEditSite(this).Host.CompositionContainer.SatisfyImportsOnce(this);
        }

        public void OnImportsSatisfied()
        {
            UpdateFolder();
        }

        private void UpdateFolder()
        {
            // Set path
            string path;

            if (LocalizedFile)
            {
                path = RelativePathSupport.AbsolutizeMediaDictionaryPath("ev3localized://");
            }
            else
            {
                path = RelativePathSupport.AbsolutizeMediaDictionaryPath(string.Empty);
            }

            // Outside a template project, or when no media folder path resolves, a warning is
            // shown and the dialog closes once it is dismissed, without filling the list.
            if (!ProjectOriginProvider.IsTemplate || path == null)
            {
                string message = string.Format(
                    MessagesWarningsErrors.IncorrectProjectLocationToCreateLinks,
                    Client.AbsolutizePath(Pseudopaths.ProjectsDirectory));
                MessageDialog.ShowWarning(message, GeneralEditor.OkButton, () => Close());
                return;
            }

            _folderPathTextBox.Text = path;

            // Fill path list
            if (Directory.Exists(path))
            {
                // Any accepts every file, and Video and Image check the extension against their
                // own lists. Every other type falls through to the sound list, and the extension
                // includes the dot, for example .png.
                var strings = Directory.EnumerateFiles(path)
                    .Where(a =>
                        {
                            if (_diskFileType == DiskFileType.Any)
                            {
                                return true;
                            }

                            var pathExtension = Path.GetExtension(a);
                            if (_diskFileType == DiskFileType.Video)
                            {
                                return FileFilters.VideoExtensions.Contains(pathExtension);
                            }

                            if (_diskFileType == DiskFileType.Image)
                            {
                                return FileFilters.ImageExtensions.Contains(pathExtension);
                            }

                            // Sound
                            return FileFilters.SoundExtensions.Contains(pathExtension);
                        });

                // Only file names are shown; the query is deferred, so the directory is read when
                // the list box enumerates it.
                _pathsListBox.ItemsSource = strings.Select(a => Path.GetFileName(a));
            }
            else
            {
                // A missing folder clears the list rather than leaving the previous folder's files
                // on show.
                _pathsListBox.ItemsSource = null;
            }
        }

        public override ModalityState ModalityState
        {
            get
            {
                return ModalityState.Modal;
            }
        }

        public override void OnLostFocusMustBeImplementedInLeafAndMustSealImplementer()
        {
            // Removes the ChildWindow_LostFocus handler, bound by name through reflection to this
            // instance, from LostFocus.
            LostFocus -= Delegate.CreateDelegate(typeof(RoutedEventHandler), this, "ChildWindow_LostFocus") as RoutedEventHandler;
        }

        private void _pathsListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // With nothing selected, the text box keeps its previous contents.
            var count = _pathsListBox.SelectedItems.Count;

            if (count == 1)
            {
                var path = (LocalizedFile ? "ev3localized://" : string.Empty) + (_pathsListBox.SelectedItem as string);
                _pathsTextBox.Text = path;
            }
            else if (count > 0)
            {
                var path = string.Empty;
                for (int i = 0; i < count; i++)
                {
                    var pathPart = (LocalizedFile ? "ev3localized://" : string.Empty) +
                        (string)_pathsListBox.SelectedItems[i] +
                        (i < count - 1 ? ";" : string.Empty);
                    path += pathPart;
                }

                _pathsTextBox.Text = path;
            }
        }

        protected override void OnReallyShow()
        {
            base.OnReallyShow();
            m_dialogActive = true;
        }

        protected override void OnReallyClosed()
        {
            base.OnReallyClosed();
            m_dialogActive = false;
        }

        private void _doneButton_Click(object sender, RoutedEventArgs e)
        {
            if (!m_dialogActive)
            {
                return;
            }

            m_dialogActive = false;
            // RemoveEmptyEntries drops empty pieces, so an empty text box yields an empty array
            // rather than one empty string.
            var paths = _pathsTextBox.Text.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            m_finishedCallback(paths);
            // Cleared after the single call so the dialog no longer holds the caller's delegate.
            m_finishedCallback = null;
            Close();
        }

        private void _cancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Closes without calling the callback.
            Close();
        }

        private void _localizedCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            UpdateFolder();
        }

        private void _localizedCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            UpdateFolder();
        }

        private bool LocalizedFile
        {
            get
            {
                return _localizedCheckBox.IsChecked.Value;
            }
        }
    }
}
