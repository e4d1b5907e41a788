/*
 * Shows a slideshow of images whose ids are held by a BuildInstructionsSimpleData data context,
 * and reads their bytes from the media dictionary of the nearest GuidedHelpViewModel. Three
 * dependency properties are bound to the data context's CurrentImageFileName, ImageFileNames and
 * WideControl values. Their change callbacks call RefreshControl or UpdateScrollViewer, which
 * redraw the main image, the slide counter, five thumbnails and the ellipsis markers. In edit
 * mode, buttons and the slide-number box either set CurrentImageIndex or replace ImageFileNames
 * with a new collection, and the bindings then refresh the view. New images come from a client
 * open-file dialog, whose files are checked, added and then verified one by one, or from a disk
 * picker that registers file paths.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using NationalInstruments.Core;
using NationalInstruments.GuidedHelpFramework.Interfaces;
using NationalInstruments.GuidedHelpFramework.Model;
using NationalInstruments.GuidedHelpFramework.Model.SimpleData;
using NationalInstruments.GuidedHelpFramework.ViewModel;
using NationalInstruments.X3.Base;
using NationalInstruments.X3.Base.View;
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.X3.Localization;
using NationalInstruments.GuidedHelpFramework.Model.Interfaces;
using NationalInstruments.X3.PluginInterfaces;
using NationalInstruments.X3.Shared;
using ImageButton = NationalInstruments.X3.Base.View.ImageButton;
using ProgressDialog = NationalInstruments.X3.Base.View.ProgressDialog;

namespace NationalInstruments.X3.ActivityEditor.Design.View.SimpleControls
{
    /// <summary>
    /// The Simple Building Instructions control. This is the slideshow-shaped one.
    /// </summary>
    public partial class SimpleBuildInstructionsControl : UserControl, ISimpleControl, INotifyPropertyChanged, IPartImportsSatisfiedNotification
    {
        /// <summary>
        /// Set only by SetMode. It decides whether RefreshControl draws thumbnails and which margin
        /// UpdateScrollViewer gives a narrow control.
        /// </summary>
        private bool _editMode;
        /// <summary>
        /// Found lazily by the LayoutUpdated handler and kept from then on. It stays null until
        /// LayoutRoot has a child of this type.
        /// </summary>
        private RevertToEmptyOrMediaControlButton _revertButton;
        /// <summary>
        /// Copy of the bound WideControl value. It is updated only when the new value is non-null.
        /// </summary>
        private bool _wideControl;

        /// <summary>
        /// Project origin relative path information, used to determine if this project is on disk.
        /// </summary>
        [Import]
        public IRelativePathSupport RelativePathSupport { get; set; }

        /// <summary>
        /// Exposes whether we are showing the "Browse" or "Disk Browse" variant of the button
        /// </summary>
        [Import]
        public ConfigTokens ConfigTokens { get; set; }

        /// <summary>
        /// Allows viewmodels access to interact with client-specific things 
        /// -- e.g. to bring up a client-specific dialog to select a file
        /// </summary>
        [Import]
        public IClient Client { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public SimpleBuildInstructionsControl()
        {
            InitializeComponent();
            // These bindings name no source, so they resolve against DataContext. Each binding
            // path equals the name registered for its dependency property, so a change in the data
            // context runs that property's static callback.
            SetBinding(CurrentImageFileNameProperty, new Binding("CurrentImageFileName"));
            SetBinding(ImageFileNamesProperty, new Binding("ImageFileNames"));
            SetBinding(WideControlChangedProperty, new Binding("WideControl"));
            // The scroll viewer raises LayoutUpdated after every layout pass, so the revert
            // button's margin follows whether vertical scrolling is currently possible.
            _imageScrollViewer.LayoutUpdated += _richTextBox_LayoutUpdated;
        }

        /// <summary>
        /// Called after all imports are satisfied.
        /// </summary>
        public void OnImportsSatisfied()
        {
            // When the token is off, both buttons keep the visibility they are given in XAML.
            // ConfigTokens is an import, so it is read here only after composition has filled it.
            if (ConfigTokens.DiskImagesAndVideos)
            {
                DiskBrowseButton.Visibility = Visibility.Visible;
                BrowseButton.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Looks up the revert button once, then on each layout pass sets its right margin to 17
        /// when the image area can scroll vertically, and to 0 when it cannot.
        /// </summary>
        private void _richTextBox_LayoutUpdated(object sender, EventArgs e)
        {
            // The search runs only while no button has been found. A button found once is never
            // searched for again.
            if (_revertButton == null)
            {
                foreach (UIElement child in LayoutRoot.Children)
                {
                    if (child is RevertToEmptyOrMediaControlButton)
                    {
                        _revertButton = (RevertToEmptyOrMediaControlButton)child;
                        break;
                    }
                }
            }

            if (_revertButton != null)
            {
                // ScrollableHeight is the extent height minus the viewport height. For example,
                // content 500 high in a 400-high viewport gives 100, so the margin becomes 17.
                // Content that fits gives 0, so the margin becomes 0.
                if (_imageScrollViewer.ScrollableHeight > 0)
                {
                    var thickness = _revertButton.Margin;
                    // Because this handler runs after every layout pass, the margin is written
                    // only when its right side differs from the wanted value.
                    if (thickness.Right != 17)
                    {
                        _revertButton.Margin = new Thickness(0, 0, 17, 0);
                    }
                }
                else
                {
                    // Same guard for the non-scrolling case: the margin is reset only if it is not
                    // already 0.
                    if (_revertButton.Margin.Right != 0)
                    {
                        _revertButton.Margin = new Thickness(0, 0, 0, 0);
                    }
                }
            }
        }


        /// <summary>
        /// This is called when the host wishes to change the control & view model between Edit and View mode. When transitioning 
        /// to Edit mode, the control is expected to represent the corresponding view model state in a manner that can be read from and 
        /// written to.
        /// </summary>
        /// <param name="editMode">True if control is being put into edit mode; false for view mode.</param>
        public void SetMode(bool editMode)
        {
            // Stored first, because both UpdateScrollViewer and RefreshControl read _editMode.
            _editMode = editMode;
            if (editMode)
            {
                // The state names must match visual states defined in the control's XAML. Passing
                // false applies the state immediately, without transitions.
                VisualStateManager.GoToState(this, "EditMode", false);
            }
            else
            {
                VisualStateManager.GoToState(this, "ViewMode", false);
            }
            UpdateScrollViewer();
            RefreshControl();
        }

        /// <summary>
        /// Callback for the WideControl binding. A null new value leaves _wideControl as it was,
        /// but the scroll viewer is still re-applied. Non-null values are unboxed as bool.
        /// </summary>
        private static void WideControlChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var control = (SimpleBuildInstructionsControl)sender;

            if (e.NewValue != null)
            {
                control._wideControl = (bool)e.NewValue;
            }

            control.UpdateScrollViewer();
        }

        /// <summary>
        /// A wide control shows both scroll bars and gets a margin of 1. A narrow control disables
        /// both scroll bars, with a margin of 1 in edit mode and 0 in view mode.
        /// </summary>
        private void UpdateScrollViewer()
        {
            if (_wideControl)
            {
                _imageScrollViewer.HorizontalScrollBarVisibility = ScrollBarVisibility.Visible;
                _imageScrollViewer.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                _imageScrollViewer.Margin = new Thickness(1);
            }
            else
            {
                _imageScrollViewer.HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled;
                _imageScrollViewer.VerticalScrollBarVisibility = ScrollBarVisibility.Disabled;

                if (_editMode)
                {
                    _imageScrollViewer.Margin = new Thickness(1);
                }
                else
                {
                    _imageScrollViewer.Margin = new Thickness(0);
                }
            }
        }

        /// <summary>
        /// Any change of the bound current file name redraws the whole control.
        /// </summary>
        private static void CurrentImageFileNameChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            ((SimpleBuildInstructionsControl)sender).RefreshControl();
        }

        /// <summary>
        /// A new ImageFileNames collection redraws the whole control. The slide count, thumbnails
        /// and ellipses all depend on it.
        /// </summary>
        private static void ImageFileNamesChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            ((SimpleBuildInstructionsControl)sender).RefreshControl();
        }

        /// <summary>
        /// Redraws from the data context. It returns silently when DataContext is not
        /// BuildInstructionsSimpleData or no GuidedHelpViewModel is found on this element or its
        /// ancestors. The main image and counter are always updated; the thumbnails only in edit
        /// mode.
        /// </summary>
        private void RefreshControl()
        {
            var simpleData = DataContext as BuildInstructionsSimpleData;
            if (simpleData == null)
            {
                return;
            }
            var viewModel = this.FindAncestorOrSelfDataContextOfType<GuidedHelpViewModel>();
            if (viewModel == null)
            {
                return;
            }

            // Ids in ImageFileNames are keys into this dictionary, not paths. Every image lookup
            // below goes through it.
            var dict = viewModel.MediaDictionary;

            // Display image
            if (simpleData.CurrentImageFileName == null)
            {
                _image.Source = null;
            }
            else
            {
                var fileName = simpleData.CurrentImageFileName;
                // An id unknown to FileKeyDictionary clears the image with no message. A known id
                // whose data comes back null shows an error as well.
                if (fileName != null && dict.FileKeyDictionary.ContainsKey(fileName))
                {
                    byte[] fileData = dict.GetFileData(fileName);
                    if (fileData == null)
                    {
                        _image.Source = null;
                        MessageDialog.ShowError(MessagesWarningsErrors.BadImageFileError);
                    }
                    else
                    {
                        using (var stream = new MemoryStream(fileData))
                        {
                            // CreateBitmap receives the failure callback, which clears the image
                            // and shows the error. The bitmap it returns is assigned afterward.
                            var newSource = VerifyFileHelper.CreateBitmap(stream, () =>
                            {
                                _image.Source = null;
                                MessageDialog.ShowError(MessagesWarningsErrors.BadImageFileError);
                            });
                            _image.Source = newSource;
                        }
                    }
                }
                else
                {
                    _image.Source = null;
                }
            }

            // Display current slide number
            var currentSlideNumber = simpleData.CurrentImageIndex + 1; // Display in 1-based, not 0-based.
            // Invariant culture keeps the digits unlocalized. Index 0 shows "1". An empty
            // slideshow, with index -1, shows "0".
            var currentSlideNumberText = currentSlideNumber.ToString(CultureInfo.InvariantCulture);
            _currentSlideNumber.Text = currentSlideNumberText;
            // Putting the caret after the last digit leaves the box ready for editing at its end.
            _currentSlideNumber.SelectionStart = currentSlideNumberText.Length;

            _totalSlideCount.Text = simpleData.ImageFileNames.Count.ToString(CultureInfo.InvariantCulture);

            // Display thumbnails
            if (_editMode)
            {
                // Five slots show the slides at offsets -2 to +2 around the current one. With
                // current index 4 they show slides 2, 3, 4, 5 and 6; slot 2 is always the current
                // slide.
                SetThumbnail(dict, -2, _thumbnailImage0, _thumbnailGrid0);
                SetThumbnail(dict, -1, _thumbnailImage1, _thumbnailGrid1);
                SetThumbnail(dict, 0, _thumbnailImage2, _thumbnailGrid2);
                SetThumbnail(dict, 1, _thumbnailImage3, _thumbnailGrid3);
                SetThumbnail(dict, 2, _thumbnailImage4, _thumbnailGrid4);
                // Runs after the thumbnails, since the ellipses mark slides that lie beyond the
                // five slots.
                RefreshDotDotDots();
            }

        }

        /// <summary>
        /// Shows an ellipsis on a side that has slides beyond the two thumbnails there. Opacity is
        /// used rather than Visibility, so the markers keep their layout space when hidden.
        /// </summary>
        private void RefreshDotDotDots()
        {
            _dotDotDotLeft.Opacity = 0;
            _dotDotDotRight.Opacity = 0;

            var simpleData = (BuildInstructionsSimpleData)DataContext;
            var currentImageIndex = simpleData.CurrentImageIndex;

            // With current index 3, index 0 lies outside the leftmost slot (index 1), so the left
            // marker is shown. With index 2, slot 0 already covers index 0.
            if (currentImageIndex - 3 >= 0)
            {
                _dotDotDotLeft.Opacity = 1;
            }

            // With current index 2 and 6 slides, index 5 lies past the rightmost slot (index 4),
            // so 5 < 6 shows the right marker.
            if (currentImageIndex + 3 < simpleData.ImageFileNames.Count)
            {
                _dotDotDotRight.Opacity = 1;
            }
        }

        /// <summary>
        /// Fills one thumbnail slot at the given offset from the current index. An in-range slot is
        /// made visible and loaded; an out-of-range slot collapses both its grid and its image.
        /// Unlike the main image, failures here clear the thumbnail and show no message.
        /// </summary>
        private void SetThumbnail(MediaDictionary mediaDictionary, int indexOffset, Image imageControl, Grid grid)
        {
            var simpleData = (BuildInstructionsSimpleData)DataContext;
            var index = simpleData.CurrentImageIndex + indexOffset;
            if (index >= 0 && index < simpleData.ImageFileNames.Count)
            {
                grid.Visibility = Visibility.Visible;
                imageControl.Visibility = Visibility.Visible;
                var fileName = simpleData.ImageFileNames[index];
                if (fileName != null && mediaDictionary.FileKeyDictionary.ContainsKey(fileName))
                {
                    var fileData = mediaDictionary.GetFileData(fileName);
                    // Null data leaves the slot visible but empty.
                    if (fileData == null)
                    {
                        imageControl.Source = null;
                        return;
                    }
                    using(var stream = new MemoryStream(fileData))
                    {
                        BitmapSource newSource = VerifyFileHelper.CreateBitmap(stream, () =>
                        {
                            imageControl.Source = null;
                        });
                        imageControl.Source = newSource;
                    }
                }
                else
                {
                    imageControl.Source = null;
                    return;
                }
            }
            else
            {
                grid.Visibility = Visibility.Collapsed;
                imageControl.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Thumbnail slot 2 is the current slide, so only slots 0, 1, 3 and 4 have click handlers,
        /// with offsets -2, -1, +1 and +2.
        /// </summary>
        private void GoToThumbnail0_Click(object sender, RoutedEventArgs e)
        {
            GoToThumbnail(-2);
        }

        private void GoToThumbnail1_Click(object sender, RoutedEventArgs e)
        {
            GoToThumbnail(-1);
        }

        private void GoToThumbnail3_Click(object sender, RoutedEventArgs e)
        {
            GoToThumbnail(1);
        }

        private void GoToThumbnail4_Click(object sender, RoutedEventArgs e)
        {
            GoToThumbnail(2);
        }

        /// <summary>
        /// Moves the current index by an offset and ignores moves that leave the list. At index 0
        /// an offset of -1 does nothing, and so does +1 at the last index.
        /// </summary>
        private void GoToThumbnail(int indexOffset)
        {
            var simpleData = (BuildInstructionsSimpleData)DataContext;
            var newIndex = simpleData.CurrentImageIndex + indexOffset;
            if (newIndex >= 0 && newIndex < simpleData.ImageFileNames.Count)
            {
                simpleData.CurrentImageIndex = newIndex;
                // Called only after a valid move, once CurrentImageIndex holds the new value.
                GuidedHelpViewModel.UpdateThumbnail(this);
            }
        }

        /// <summary>
        /// Commits the 1-based number typed in the slide box. With 5 slides, "3" selects index 2.
        /// Text that does not parse, or is out of range such as "0" or "9", is replaced with the
        /// current slide number.
        /// </summary>
        private void GoToThumbnailTypedIn()
        {
            var simpleData = DataContext as BuildInstructionsSimpleData;
            if (simpleData == null) return;
            int newIndex;
            if (int.TryParse(_currentSlideNumber.Text, out newIndex) && newIndex - 1 >= 0 && newIndex - 1 < simpleData.ImageFileNames.Count)
            {
                --newIndex;
                simpleData.CurrentImageIndex = newIndex;
                GuidedHelpViewModel.UpdateThumbnail(this);
            }
            else
            {
                var currentSlideNumber = simpleData.CurrentImageIndex + 1;
                var currentSlideNumberText = currentSlideNumber.ToString(CultureInfo.InvariantCulture);
                _currentSlideNumber.Text = currentSlideNumberText;
                _currentSlideNumber.SelectionStart = currentSlideNumberText.Length;
            }
        }

        /// <summary>
        /// The arrows step one slide and share the range check in GoToThumbnail.
        /// </summary>
        private void LeftArrow_Click(object sender, RoutedEventArgs e)
        {
            GoToThumbnail(-1);
        }

        private void RightArrow_Click(object sender, RoutedEventArgs e)
        {
            GoToThumbnail(1);
        }

        /// <summary>
        /// The edit options panel is shown only while at least one image exists.
        /// </summary>
        private void _editOptions_MouseEnter(object sender, MouseEventArgs e)
        {
            var simpleData = (BuildInstructionsSimpleData)DataContext;
            if (simpleData != null && simpleData.ImageFileNames.Count > 0)
            {
                _editOptionsStackPanel.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Repeats the check on each move, so the panel appears once images exist even if the
        /// pointer entered while the list was empty.
        /// </summary>
        private void _editOptions_MouseMove(object sender, MouseEventArgs e)
        {
            var simpleData = (BuildInstructionsSimpleData)DataContext;
            if (simpleData != null && simpleData.ImageFileNames.Count > 0)
            {
                _editOptionsStackPanel.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Leaving always hides the panel, whatever the image count.
        /// </summary>
        private void _editOptions_MouseLeave(object sender, MouseEventArgs e)
        {
            _editOptionsStackPanel.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Swaps the current image with the one before it by building a new collection, then moves
        /// the index along with it. For example, [A,B,C] with current index 2 becomes [A,C,B] with
        /// index 1. Index 0 cannot move left.
        /// </summary>
        private void MoveImageLeft_Click(object sender, RoutedEventArgs e)
        {
            var simpleData = (BuildInstructionsSimpleData)DataContext;
            if (simpleData != null)
            {
                var currentIndex = simpleData.CurrentImageIndex;

                if (currentIndex > 0)
                {
                    var newCollection = new ObservableCollection<string>();
                    for (var i = 0; i < simpleData.ImageFileNames.Count; i++)
                    {
                        // Maps each target position to the source index it copies from. Only the
                        // two swapped positions differ; every other position copies itself.
                        var assignTo = i == currentIndex - 1 ? currentIndex
                                        : i == currentIndex ? currentIndex - 1
                                        : i;

                        var valueAtAssignTo = simpleData.ImageFileNames[assignTo];
                        newCollection.Add(valueAtAssignTo);
                    }

                    // The index is updated before the collection is replaced, so the refresh
                    // triggered by the new collection sees the moved position.
                    simpleData.CurrentImageIndex = simpleData.CurrentImageIndex - 1;
                    simpleData.ImageFileNames = newCollection;
                }
            }
        }

        /// <summary>
        /// Mirror of MoveImageLeft: it swaps the current image with the next one. [A,B,C] at index
        /// 0 becomes [B,A,C] at index 1. The last image cannot move right.
        /// </summary>
        private void MoveImageRight_Click(object sender, RoutedEventArgs e)
        {
            var simpleData = (BuildInstructionsSimpleData)DataContext;

            var currentIndex = simpleData.CurrentImageIndex;
            if (currentIndex < simpleData.ImageFileNames.Count - 1)
            {
                var newCollection = new ObservableCollection<string>();
                for (var i = 0; i < simpleData.ImageFileNames.Count; i++)
                {
                    var assignTo = i == currentIndex ? currentIndex + 1
                                    : i == currentIndex + 1 ? currentIndex
                                    : i;

                    var valueAtAssignTo = simpleData.ImageFileNames[assignTo];
                    newCollection.Add(valueAtAssignTo);
                }

                simpleData.CurrentImageIndex = simpleData.CurrentImageIndex + 1;
                simpleData.ImageFileNames = newCollection;
            }
        }

        /// <summary>
        /// Removes the current image by copying every other id into a new collection. Removing the
        /// last remaining image sets the index to -1 and hides the panel. Removing the final slide
        /// moves the index back by one, so [A,B,C] at index 2 becomes [A,B] at index 1.
        /// </summary>
        private void DeleteImage_Click(object sender, RoutedEventArgs e)
        {
            var simpleData = (BuildInstructionsSimpleData)DataContext;
            var newCollection = new ObservableCollection<string>();
            for (var i = 0; i < simpleData.ImageFileNames.Count; i++)
            {
                if (i != simpleData.CurrentImageIndex)
                {
                    var valueAtAssignTo = simpleData.ImageFileNames[i];
                    newCollection.Add(valueAtAssignTo);
                }
            }

            if (newCollection.Count == 0)
            {
                _editOptionsStackPanel.Visibility = Visibility.Collapsed;
                simpleData.CurrentImageIndex = -1;
            }
            else if (simpleData.CurrentImageIndex >= newCollection.Count)
            {
                simpleData.CurrentImageIndex = newCollection.Count - 1;
            }

            simpleData.ImageFileNames = newCollection;
        }

        /// <summary>
        /// Lets the user pick several image files, reduces and stores each one in the media
        /// dictionary, then verifies all the new ids and appends them to the slideshow.
        /// </summary>
        private void Browse_Click(object sender, RoutedEventArgs e)
        {
            // Client-specific open file dialog means it's in web format.
            var ofd = new X3OpenFileDialog(Client);
            ofd.Multiselect = true;
            ofd.Filter = FileFilters.Image;
            ofd.ShowDialog(result =>
            {
                try
                {
                    // Cancelling leaves everything unchanged. The progress dialog appears only
                    // after files are confirmed.
                    if (!result) return;

                    _progressDialog.Visibility = Visibility.Visible;
                    var mediaDictionary = this
                        .FindAncestorOrSelfDataContextOfType<GuidedHelpViewModel>()
                        .MediaDictionary;

                    var simpleData = (BuildInstructionsSimpleData)DataContext;
                    var imageFileNames = new ObservableCollection<string>();
                    // Each file is read completely into memory before it is checked.
                    var fileInfos = ofd.Files.ToList();
                    for (var index = 0; index < fileInfos.Count; index++)
                    {
                        var file = fileInfos[index];
                        byte[] newData;
                        using (var fileStream = file.OpenRead())
                        using (var binaryReader = new BinaryReader(fileStream))
                        {
                            newData = binaryReader.ReadBytes((int)fileStream.Length);
                            fileStream.Close();
                        }

                        // Only the last file's callbacks start the verification pass, on both its
                        // success path and its failure path. Earlier files either add their id or
                        // report an error.
                        if (index == fileInfos.Count - 1)
                        {
                            var data = newData;
                            VerifyFileHelper.CreateBitmapAndLimitDimensions(data, () =>
                                                        {
                                                            MessageDialog.ShowError(MessagesWarningsErrors.BadImageFileError);
                                                            var fileNamesToRemove = new List<string>();
                                                            // The failure path still verifies the ids collected
                                                            // from the earlier files, so the valid images are
                                                            // added.
                                                            AsyncFileLoad(mediaDictionary, simpleData,
                                                                imageFileNames, false, fileNamesToRemove,
                                                                imageFileNames.GetEnumerator());
                                                        }, newData2 =>
                                                        {
                                                            // AddFile returns the id under which the data is
                                                            // stored. That id, not the file name, is what goes
                                                            // into the list.
                                                            var fileId = mediaDictionary.AddFile(file.Name, newData2);
                                                            imageFileNames.Add(fileId);
                                                            var fileNamesToRemove = new List<string>();
                                                            AsyncFileLoad(mediaDictionary, simpleData,
                                                                imageFileNames, false, fileNamesToRemove,
                                                                imageFileNames.GetEnumerator());
                                                        });
                        }
                        else
                        {
                            var data = newData;
                            VerifyFileHelper.CreateBitmapAndLimitDimensions(data, () =>
                            {
                                MessageDialog.ShowError(MessagesWarningsErrors.BadImageFileError);
                            }, newData2 =>
                            {
                                var fileId = mediaDictionary.AddFile(file.Name, newData2);
                                imageFileNames.Add(fileId);
                            });
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A thrown error is logged and the progress dialog hidden here. On the normal
                    // path, FinishLoadingImages hides it.
                    X3Log.DebugLog.ReportError(ex, "Error Loading Image File in the Activity Editor > SimpleBuildingInstructionControl");
                    _progressDialog.Visibility = Visibility.Collapsed;
                }
            });
        }

        /// <summary>
        /// Checks the new ids one per call and continues from the CreateBitmap callbacks, so each
        /// step waits for the previous decode. An id with null data or a failed decode is recorded
        /// and sets imageFailed. Once the enumerator is exhausted, FinishLoadingImages runs. For
        /// example, ids [x,y] where y fails end with fileNamesToRemove [y] and imageFailed true.
        /// </summary>
        private void AsyncFileLoad(MediaDictionary mediaDictionary, BuildInstructionsSimpleData simpleData, ObservableCollection<string> imageFileNames, bool imageFailed, List<string> fileNamesToRemove, IEnumerator<string> fileNameEnumerator)
        {
            if (!fileNameEnumerator.MoveNext())
            {
                FinishLoadingImages(simpleData, imageFileNames, imageFailed, fileNamesToRemove);
                return;
            }

            var fileName = fileNameEnumerator.Current;
            var bytes = mediaDictionary.GetFileData(fileName);
            // Missing data counts as a failure but needs no decode, so the next id is checked at
            // once.
            if (bytes == null)
            {
                fileNamesToRemove.Add(fileName);
                AsyncFileLoad(mediaDictionary, simpleData, imageFileNames, true, fileNamesToRemove, fileNameEnumerator);
                return;
            }

            using (var memoryStream = new MemoryStream(bytes))
            {
                VerifyFileHelper.CreateBitmap(memoryStream, () =>
                {
                    fileNamesToRemove.Add(fileName);
                    AsyncFileLoad(mediaDictionary, simpleData, imageFileNames, true, fileNamesToRemove, fileNameEnumerator);
                }, () =>
                {
                    // A successful decode passes the failure flag on unchanged.
                    AsyncFileLoad(mediaDictionary, simpleData, imageFileNames, imageFailed, fileNamesToRemove, fileNameEnumerator);
                });
            }
        }

        /// <summary>
        /// Hides the progress dialog, shows one error if any image failed, and nulls every bad id.
        /// It then puts the existing slides in front of the new ones and makes sure some slide is
        /// selected.
        /// </summary>
        private void FinishLoadingImages(BuildInstructionsSimpleData simpleData, ObservableCollection<string> imageFileNames, bool imageFailed, List<string> fileNamesToRemove)
        {
            _progressDialog.Visibility = Visibility.Collapsed;

            if (imageFailed)
            {
                MessageDialog.ShowError(MessagesWarningsErrors.BadImageFileError);
            }

            foreach (var fileName in fileNamesToRemove)
            {
                var badFileIndex = -1;
                // IndexOf finds only the first match, so the loop repeats until every occurrence
                // is replaced. The bad entries become null rather than being removed, so the count
                // does not change.
                while ((badFileIndex = imageFileNames.IndexOf(fileName)) >= 0)
                {
                    imageFileNames[badFileIndex] = null;
                }
            }

            // Inserting the reversed old list at position 0 keeps its original order. Old [A,B]
            // with new [n1,n2] gives [A,B,n1,n2].
            foreach (var oldImageFileName in simpleData.ImageFileNames.Reverse())
            {
                imageFileNames.Insert(0, oldImageFileName);
            }

            simpleData.ImageFileNames = imageFileNames;
            // An empty slideshow has index -1, so after the first images are added the first one
            // is selected.
            if (simpleData.CurrentImageIndex < 0)
            {
                simpleData.CurrentImageIndex = 0;
            }
        }

        /// <summary>
        /// Opens a disk picker for images and appends the chosen paths as new slides. Paths are
        /// registered with AddPath under their file name and are not decoded here. An empty
        /// selection changes nothing.
        /// </summary>
        private void SelectDiskImages_Click(object sender, RoutedEventArgs e)
        {
            var mediaDictionary = this
                  .FindAncestorOrSelfDataContextOfType<GuidedHelpViewModel>()
                  .MediaDictionary;
            var simpleData = (BuildInstructionsSimpleData)DataContext;
            var diskSelect = new DiskFileChildWindow(true, DiskFileChildWindow.DiskFileType.Image, array =>
            {
                if (array.Length > 0)
                {
                    // Existing ids are copied first, so new paths are appended after them in
                    // selection order.
                    var currentFiles = new ObservableCollection<string>();
                    foreach (var guid in simpleData.ImageFileNames)
                    {
                        currentFiles.Add(guid);
                    }
                    for (int i = 0; i < array.Length; i++)
                    {
                        string filePath = array[i];
                        var fileName = Path.GetFileName(filePath);

                        var fileId = mediaDictionary.AddPath(fileName, filePath);
                        currentFiles.Add(fileId);
                    }

                    simpleData.ImageFileNames = currentFiles;
                    // As in FinishLoadingImages, a slideshow that was empty starts at its first
                    // slide.
                    if (simpleData.CurrentImageIndex < 0)
                    {
                        simpleData.CurrentImageIndex = 0;
                    }
                }
            });
            diskSelect.Show();
        }

        /// <summary>
        /// Raised when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the PropertyChanged event for the given property.
        /// </summary>
        /// <param name="propertyName">Name of the changed property.</param>
        public void RaisePropertyChanged(string propertyName)
        {
            // Copying the delegate to a local first means a handler removed between the null check
            // and the call cannot cause a null invocation.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private void _currentSlideNumber_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter commits the typed number. Other keys just edit the text.
            if (e.Key == Key.Enter)
            {
                GoToThumbnailTypedIn();
            }
        }

        private void _currentSlideNumber_LostFocus(object sender, RoutedEventArgs e)
        {
            // Leaving the box also commits, so a typed number takes effect without Enter, and
            // invalid text is put back to the current slide number.
            GoToThumbnailTypedIn();
        }

        /// <summary>
        /// Bound to the data context's WideControl value.
        /// </summary>
        public static readonly DependencyProperty WideControlChangedProperty =
            DependencyProperty.Register("WideControl", typeof(object), typeof(SimpleBuildInstructionsControl), new PropertyMetadata(WideControlChanged));

        /// <summary>
        /// Bound to the data context's CurrentImageFileName value.
        /// </summary>
        public static readonly DependencyProperty CurrentImageFileNameProperty =
            DependencyProperty.Register("CurrentImageFileName", typeof(object), typeof(SimpleBuildInstructionsControl), new PropertyMetadata(CurrentImageFileNameChanged));

        /// <summary>
        /// Bound to the data context's ImageFileNames value.
        /// </summary>
        public static readonly DependencyProperty ImageFileNamesProperty =
            DependencyProperty.Register("ImageFileNames", typeof(object), typeof(SimpleBuildInstructionsControl), new PropertyMetadata(ImageFileNamesChanged));
    }
}
