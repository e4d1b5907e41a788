/*
 * Shows a video with an optional image overlay and lets the user pick the video or overlay file.
 * The constructor loads a placeholder thumbnail image. On the first Loaded event the control gets
 * its imports from the edit site. If an ancestor data context is a FakeViewModelForThumbnail, it
 * switches into thumbnail-making mode and keeps the placeholder; otherwise it shows its main grid.
 * Each data-context change and each file pick calls ResetVideoSource. That method reads the file
 * names on the VideoSimpleData model and looks them up in the MediaDictionary of the ancestor
 * GuidedHelpViewModel. When a video opens or fails, the guided-help thumbnail is refreshed.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.ContextHelp;
using NationalInstruments.Core;
using NationalInstruments.GuidedHelpFramework.Interfaces;
using NationalInstruments.GuidedHelpFramework.Model;
using NationalInstruments.GuidedHelpFramework.Model.SimpleData;
using NationalInstruments.GuidedHelpFramework.ViewModel;
using NationalInstruments.ShellControls;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.X3.Base;
using NationalInstruments.X3.Base.View;
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.GuidedHelpFramework.Model.Interfaces;
using NationalInstruments.X3.PluginInterfaces;
using NationalInstruments.X3.PluginInterfaces.View;
using ResourceStrings = NationalInstruments.X3.Localization.MessagesWarningsErrors;

namespace NationalInstruments.X3.ActivityEditor.Design.View.SimpleControls
{
    /// <summary>
    /// View of the simple video control.
    /// </summary>
    public partial class SimpleVideoControl : UserControl, ISimpleControl, IPartImportsSatisfiedNotification
    {
        /// <summary>
        /// Set only on first load when an ancestor data context is a FakeViewModelForThumbnail;
        /// while true, ResetVideoSource and the data-context handler do nothing, so the placeholder
        /// stays visible and no media is loaded.
        /// </summary>
        private bool _thumbnailMakingMode;

        /// <summary>
        /// Constructor.
        /// </summary>
        public SimpleVideoControl()
        {
            InitializeComponent();
            // Relative resource URI into this assembly; the png becomes the placeholder image
            // shown until the first Loaded event decides whether to reveal the main grid.
            var resourceUri = new Uri("NationalInstruments.X3.ActivityEditor.Design;component/View/SimpleControls/Resources/video-thumbnail-icon.png", UriKind.Relative);
            using (var stream = Application.GetResourceStream(resourceUri).Stream)
            {
                var fakeThumbnailBitmapImage = VerifyFileHelper.CreateBitmap(stream, () => { });
                _fakeThumbnailImage.Source = fakeThumbnailBitmapImage;
            }
            // _thumbnailMakingMode is still false here, so this runs the normal lookup against
            // whatever DataContext and ancestors exist at construction time.
            ResetVideoSource();
            // The handler unsubscribes itself, so its setup runs on the first Loaded event only,
            // even if the control is unloaded and loaded again.
            Loaded += SimpleVideoControl_FirstLoaded;
            DataContextChanged += SimpleVideoControl_DataContextChanged;
        }

        /// <summary>
        /// Gets or sets the RelativePathSupport.
        /// </summary>
        [Import]
        public IRelativePathSupport RelativePathSupport { get; set; }

        /// <summary>
        /// Gets or sets the ConfigTokens.
        /// </summary>
        [Import]
        public ConfigTokens ConfigTokens { get; set; }

        /// <summary>
        /// Gets or sets the IClient.
        /// </summary>
        [Import]
        public IClient Client { get; set; }

        /// <summary>
        /// Runs once SatisfyImportsOnce has filled the imports; when disk images and videos are
        /// enabled, the disk-file browse buttons replace the upload ones for both the video and the
        /// overlay.
        /// </summary>
        public void OnImportsSatisfied()
        {
            if (ConfigTokens.DiskImagesAndVideos)
            {
                DiskBrowseButton.Visibility = Visibility.Visible;
                DiskImageOverlayBrowseButton.Visibility = Visibility.Visible;
                BrowseButton.Visibility = Visibility.Collapsed;
                ImageOverlayBrowseButton.Visibility = Visibility.Collapsed;
            }
        }

        private void SimpleVideoControl_FirstLoaded(object sender, RoutedEventArgs e)
        {
            Loaded -= SimpleVideoControl_FirstLoaded;
            // When DoNotUseMe reports true, no imports are satisfied and the main grid stays
            // hidden behind the placeholder.
            if (DocumentEditSite.DoNotUseMe(this))
            {
                return;
            }

            // Satisfying imports here triggers OnImportsSatisfied, so ConfigTokens is set before
            // the next line reads DeveloperMode.
            DocumentEditSite.GetEditSite(this).Host.CompositionContainer.SatisfyImportsOnce(this);
            _videoControl.DisplayDebuggingInfo = ConfigTokens.DeveloperMode;

            var viewModelForThumbnail = this.FindAncestorOrSelfDataContextOfType<FakeViewModelForThumbnail>();
            if (viewModelForThumbnail != null)
            {
                _thumbnailMakingMode = true;
                return;
            }

            // Normal editing or viewing: hide the placeholder and reveal the real video controls.
            _fakeThumbnailImage.Visibility = Visibility.Collapsed;
            _mainGrid.Visibility = Visibility.Visible;            
        }

        private void SimpleVideoControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A null context leaves the current media in place instead of clearing it.
            if (e.NewValue == null)
            {
                return;
            }
            if (_thumbnailMakingMode)
            {
                return;
            }
            ResetVideoSource();
        }

        #region ISimpleControl Members

        /// <summary>
        /// Set whether the view is in edit mode or view mode.
        /// </summary>
        /// <param name="editMode">Whether the view is in edit mode or view mode.</param>
        public void SetMode(bool editMode)
        {
            if (editMode)
            {
                // Passing false to GoToState switches state without animated transitions.
                VisualStateManager.GoToState(this, "EditMode", false);
            }
            else
            {
                VisualStateManager.GoToState(this, "ViewMode", false);
            }
        }

        #endregion

        /// <summary>
        /// Picks one of four cases from which file names are set: neither clears the control,
        /// overlay only sets the overlay, video only clears and then sets the video stream, and
        /// both set the video and overlay together. For example, VideoFileName "a.mp4" with no
        /// overlay takes the third branch.
        /// </summary>
        private void ResetVideoSource()
        {
            if (_thumbnailMakingMode)
            {
                return;
            }

            var model = DataContext as VideoSimpleData;

            var viewModel = this.FindAncestorOrSelfDataContextOfType<GuidedHelpViewModel>();
            if (viewModel == null)
            {
                // GetImageData also looks up the GuidedHelpViewModel, so on this path it gives no data.
                if (model != null && model.ImageOverlayFileName != null)
                {
                    _videoControl.SetImageOverlay(GetImageData(model.ImageOverlayFileName));
                    _fakeThumbnailImage.Visibility = Visibility.Collapsed;
                    _mainGrid.Visibility = Visibility.Visible;
                }
                return;
            }

            if ((model == null) || ((model.VideoFileName == null) && (model.ImageOverlayFileName == null)))
            {
                _videoControl.ClearOverlayImageAndVideoSource();
            }
            else if (model.VideoFileName == null && model.ImageOverlayFileName != null)
            {
                _videoControl.SetImageOverlay(GetImageData(model.ImageOverlayFileName));
            }
            else if (model.VideoFileName != null && model.ImageOverlayFileName == null)
            {
                _videoControl.ClearOverlayImageAndVideoSource();
                // Subscribed before the source is set so the opened-or-failed notification is not
                // missed; the handler removes itself after one call.
                _videoControl.Internal.VideoOpenedOrFailed += _videoControl_VideoOpened;
                _videoControl.SetVideoSource(GetVideoStream(model.VideoFileName));
            }
            else
            {
                // No clear is needed first because the combined setter supplies both the video and
                // the overlay at once.
                _videoControl.Internal.VideoOpenedOrFailed += _videoControl_VideoOpened;
                _videoControl.SetVideoSourceImageAndOverlay(GetVideoStream(model.VideoFileName), GetImageData(model.ImageOverlayFileName));
            }
        }

        void _videoControl_VideoOpened(object sender, EventArgs e)
        {
            // Unsubscribing first keeps this a one-shot handler per ResetVideoSource call; it runs
            // whether the video opened or failed.
            _videoControl.Internal.VideoOpenedOrFailed -= _videoControl_VideoOpened;
            GuidedHelpViewModel.UpdateThumbnail(this);

            // Updating the thumbnail hides the designer's editable affordances.  This fixes it.
            LayoutRoot.UpdateLayout();
        }

        /// <summary>
        /// Returns null when there is no GuidedHelpViewModel, when the name is null or empty, or
        /// when the name is not a key in FileKeyDictionary; callers pass that null straight to the
        /// video control.
        /// </summary>
        private byte[] GetImageData(string imageFileName)
        {
            var viewModel = this.FindAncestorOrSelfDataContextOfType<GuidedHelpViewModel>();
            if (viewModel != null && !string.IsNullOrEmpty(imageFileName) && viewModel.MediaDictionary.FileKeyDictionary.ContainsKey(imageFileName))
            {
                return viewModel.MediaDictionary.GetFileData(imageFileName);
            }
            return null;
        }

        /// <summary>
        /// Returns null when the name is null or empty or is not a key in the media dictionary, and
        /// otherwise returns the stream the dictionary gives for that key.
        /// </summary>
        private Stream GetVideoStream(string videoFileName)
        {
            var mediaDictionary = this.FindAncestorOrSelfDataContextOfType<GuidedHelpViewModel>().MediaDictionary;
            if (!string.IsNullOrEmpty(videoFileName) && mediaDictionary.FileKeyDictionary.ContainsKey(videoFileName))
            {
                return mediaDictionary.GetFileStream(videoFileName);
            }
            return null;
        }

        /// <summary>
        /// Shows a single-file video dialog; on confirmation it reads the whole file into memory,
        /// adds it to the media dictionary, stores the returned key on the model and reloads the
        /// control.
        /// </summary>
        private void SelectVideo_Click(object sender, RoutedEventArgs e)
        {
            var ofd = new X3OpenFileDialog(Client)
            {
                Multiselect = false,
                Filter = FileFilters.Video
            };

            ofd.ShowDialog(result =>
                {
                    string fileName = null;
                    try
                    {
                        // A cancelled dialog returns before anything is read, leaving the model
                        // unchanged.
                        if (!result)
                        {
                            return;
                        }

                        byte[] data;
                        using (var fs = ofd.File.OpenRead())
                        using (var br = new BinaryReader(fs))
                        {
                            data = br.ReadBytes((int)fs.Length);
                            fs.Close();
                        }

                        var mediaDictionary = this.FindAncestorOrSelfDataContextOfType<GuidedHelpViewModel>().MediaDictionary;
                        // The key returned by AddFile, not the picked file name, is what the model
                        // stores and what later lookups use.
                        fileName = mediaDictionary.AddFile(ofd.File.Name, data);
                    }
                    catch (Exception ex)
                    {
                        // A failed load returns here, so the current video is kept.
                        Console.Error.WriteLine("Error Loading Video File in the Activity Editor > SimpleVideoControl" + ex);
                        MessageDialog.ShowError(ResourceStrings.BadVideoFileError);
                        return;
                    }

                    // Reached only after a successful read and add, outside the try, so the model
                    // changes only when the file was stored.
                    var model = (VideoSimpleData)DataContext;
                    model.VideoFileName = fileName;
                    ResetVideoSource();
                }
            );
        }

        /// <summary>
        /// Like SelectVideo_Click, but the image bytes first go through
        /// CreateBitmapAndLimitDimensions, which calls either the error callback or the success
        /// callback with the data to store.
        /// </summary>
        private void SelectImageOverlay_Click(object sender, RoutedEventArgs e)
        {
            var ofd = new X3OpenFileDialog(Client)
            {
                Multiselect = false,
                Filter = FileFilters.Image
            };

            ofd.ShowDialog(result =>
            {
                string fileName = null;
                try
                {
                    if (!result)
                    {
                        return;
                    }

                    byte[] data;
                    using (var fs = ofd.File.OpenRead())
                    using (var br = new BinaryReader(fs))
                    {
                        data = br.ReadBytes((int)fs.Length);
                        fs.Close();
                    }
                    
                    VerifyFileHelper.CreateBitmapAndLimitDimensions(
                        data,
                        () =>
                        {
                            // On an invalid image, show the error and reload from the unchanged
                            // model.
                            MessageDialog.ShowError(ResourceStrings.BadImageFileError);
                            ResetVideoSource();
                        },
                        newData =>
                        {
                            var mediaDictionary = this.FindAncestorOrSelfDataContextOfType<GuidedHelpViewModel>().MediaDictionary;
                            // Stores newData from the helper rather than the raw bytes read from
                            // the file.
                            fileName = mediaDictionary.AddFile(ofd.File.Name, newData);

                            var model = (VideoSimpleData)DataContext;
                            model.ImageOverlayFileName = fileName;
                            ResetVideoSource();

                        });
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("Error Loading Video File in the Activity Editor > SimpleVideoControl" + ex);
                    // Any exception from reading or processing logs the error and reloads from the
                    // model without showing a dialog.
                    ResetVideoSource();
                }
            }
            );
        }

        /// <summary>
        /// Disk variant: stores a path reference through AddPath instead of the file bytes. The
        /// model is captured when the button is clicked, so the choice is applied to the
        /// DataContext of that moment.
        /// </summary>
        private void SelectDiskVideo_Click(object sender, RoutedEventArgs e)
        {
            var model = (VideoSimpleData)DataContext;
            var child = new DiskFileChildWindow(
                false, DiskFileChildWindow.DiskFileType.Video, array =>
                    {
                        // An empty selection leaves the model unchanged; with several paths only
                        // the first is used.
                        if (array.Length > 0)
                        {
                            var path = array[0];
                            var mediaDictionary = this.FindAncestorOrSelfDataContextOfType<GuidedHelpViewModel>().MediaDictionary;
                            var fileName = mediaDictionary.AddPath(System.IO.Path.GetFileName(path), path);
                            model.VideoFileName = fileName;
                            ResetVideoSource();
                        }
                    });
            child.Show();
        }

        /// <summary>
        /// Same flow as SelectDiskVideo_Click, but the chosen path becomes the model's image
        /// overlay.
        /// </summary>
        private void SelectDiskImageOverlay_Click(object sender, RoutedEventArgs e)
        {
            var model = (VideoSimpleData)DataContext;
            var child = new DiskFileChildWindow(
                false, DiskFileChildWindow.DiskFileType.Image, array =>
                    {
                        if (array.Length > 0)
                        {
                            var path = array[0];
                            var mediaDictionary = this.FindAncestorOrSelfDataContextOfType<GuidedHelpViewModel>().MediaDictionary;
                            var fileName = mediaDictionary.AddPath(System.IO.Path.GetFileName(path), path);
                            model.ImageOverlayFileName = fileName;
                            ResetVideoSource();
                        }
                    });
            child.Show();
        }
    }
}
