/*
 * Displays and edits one image element whose DataContext is cast to ImageSimpleData, with its
 * ImageFileName and WideControl dependency properties bound to that object. A change of file name
 * looks the name up in the MediaDictionary of the nearest GuidedHelpViewModel and builds a bitmap
 * from the stored bytes, clearing the name when the bytes can't be used. The browse handlers add
 * the chosen file to that dictionary and write the returned key into ImageFileName, which leads
 * back into the same change path. MEF imports pick which browse button shows, and a layout handler
 * moves the revert button's right margin when the image can scroll vertically.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;
using NationalInstruments.Core;
using NationalInstruments.X3.Base;
using NationalInstruments.X3.Base.View;
using NationalInstruments.GuidedHelpFramework.Model;
using NationalInstruments.GuidedHelpFramework.Model.SimpleData;
using NationalInstruments.GuidedHelpFramework.ViewModel;
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.X3.Localization;
using NationalInstruments.GuidedHelpFramework.Model.Interfaces;
using NationalInstruments.X3.PluginInterfaces;
using VerifyFileHelper = NationalInstruments.X3.PluginInterfaces.VerifyFileHelper;
using NationalInstruments.GuidedHelpFramework.Interfaces;

namespace NationalInstruments.X3.ActivityEditor.Design.View.SimpleControls
{
    /// <summary>
    /// Interaction logic for SimpleImageControl.xaml
    /// </summary>
    public partial class SimpleImageControl : UserControl, ISimpleControl, INotifyPropertyChanged, IPartImportsSatisfiedNotification
    {        
        /// <summary>
        /// Found on the first layout pass where LayoutRoot has a RevertToEmptyOrMediaControlButton
        /// child. It stays null until then, so the search repeats on every layout update until one
        /// is found.
        /// </summary>
        private RevertToEmptyOrMediaControlButton _revertButton;

        public SimpleImageControl()
        {
            this.InitializeComponent();            
            // Both bindings have no explicit source, so they read ImageFileName and WideControl
            // from whatever object is in the DataContext, and the change callbacks below run when
            // those values change.
            SetBinding(ImageFileNameProperty, new Binding("ImageFileName"));
            SetBinding(WideControlChangedProperty, new Binding("WideControl"));
            // The handler runs after layout passes, and it only assigns Margin when the value
            // differs, so an unchanged margin doesn't start another layout pass.
            _imageScrollViewer.LayoutUpdated += _richTextBox_LayoutUpdated;
        }

        [Import]
        public IRelativePathSupport RelativePathSupport { get; set; }
        [Import]
        public ConfigTokens ConfigTokens { get; set; }
        [Import]
        public IClient Client { get; set; }        
        
        /// <summary>
        /// Runs once MEF has filled the imports. When DiskImagesAndVideos is set, the disk browse
        /// button replaces the regular one; otherwise the visibilities stay as they were.
        /// </summary>
        public void OnImportsSatisfied()
        {
            if(ConfigTokens.DiskImagesAndVideos)
            {
                DiskBrowseButton.Visibility = Visibility.Visible;
                BrowseButton.Visibility = Visibility.Collapsed;
            }
        }

        void _richTextBox_LayoutUpdated(object sender, EventArgs e)
        {
            if(_revertButton == null)
            {
                foreach (UIElement ui in LayoutRoot.Children)
                {
                    if(ui is RevertToEmptyOrMediaControlButton)
                    {
                        _revertButton = (RevertToEmptyOrMediaControlButton) ui;
                        break;
                    }
                }
            }
            if (_revertButton != null)
            {
                // For example, an image taller than the viewport gives ScrollableHeight above 0,
                // so the right margin becomes 17. Once the image fits, ScrollableHeight is 0 and
                // the margin goes back to 0.
                if (_imageScrollViewer.ScrollableHeight > 0)
                {
                    if(_revertButton.Margin.Right != 17)
                        _revertButton.Margin = new Thickness(0, 0, 17, 0);
                }
                else
                {
                    if (_revertButton.Margin.Right != 0)
                        _revertButton.Margin = new Thickness(0, 0, 0, 0);
                }
            }
        }

        /// <summary>
        /// Direct cast, so it throws InvalidCastException when DataContext is some other type and
        /// yields null when DataContext is null.
        /// </summary>
        private ImageSimpleData ViewModel
        {
            get { return (ImageSimpleData)DataContext; }
        }

        /// <summary>
        /// useTransitions is false, so the state is applied at once with no animation.
        /// </summary>
        public void SetMode(bool editMode)
        {
            if (editMode)
            {
                VisualStateManager.GoToState(this,"EditMode", false);
            }
            else
            {
                VisualStateManager.GoToState(this, "ViewMode", false);
            }
        }

        public static readonly DependencyProperty ImageFileNameProperty = DependencyProperty.Register("ImageFileName", typeof(string), typeof(SimpleImageControl), new PropertyMetadata(ImageKeyChanged));

        /// <summary>
        /// Static callback required by the property metadata; it passes the new value to the
        /// instance, or null when the value isn't a string.
        /// </summary>
        private static void ImageKeyChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var c = (SimpleImageControl)sender;
            c.ImageFileNameChanged(e.NewValue as string);
        }
        
        /// <summary>
        /// A null name clears the image. A name found in the dictionary becomes a bitmap; null data
        /// or a failed check clears the image, sets ImageFileName to null and shows the bad-image
        /// error. A name not in the dictionary leaves Source as it is. With no GuidedHelpViewModel
        /// above, the image is cleared and the not-found error appears.
        /// </summary>
        private void ImageFileNameChanged(string fileName)
        {
            if (fileName == null)
            {
                _image.Source = null;
                return;
            }
            
            var guidedHelpViewModel = this.FindAncestorOrSelfDataContextOfType<GuidedHelpViewModel>();

            if (guidedHelpViewModel != null)
            {
                if (guidedHelpViewModel.MediaDictionary.ContainsKey(fileName))
                {
                    byte[] data = guidedHelpViewModel.MediaDictionary.GetFileData(fileName);
                    if (data == null)
                    {
                        _image.Source = null;
                        ViewModel.ImageFileName = null;
                        MessageDialog.ShowError(MessagesWarningsErrors.BadImageFileError);
                        return;
                    }
                    // The lambda is the failure callback given to CreateBitmap and does the same
                    // as the null-data branch above.
                    using (var stream = new MemoryStream(data))
                    {
                        //Validate the file.  Reset to blank if not valid.
                        _image.Source = VerifyFileHelper.CreateBitmap(stream,
                             () =>
                             {
                                 _image.Source = null;
                                 ViewModel.ImageFileName = null;
                                 MessageDialog.ShowError(MessagesWarningsErrors.BadImageFileError);
                             }
                         );
                    }
                }
            }
            else
            {
                _image.Source = null;
                MessageDialog.ShowError(MessagesWarningsErrors.ActivityImageNotFoundInProjectError);
            }            
        }

        /// <summary>
        /// Registered as WideControl with type object so the bound value can be null. Null and
        /// false both disable the scroll bars with a zero margin; true sets them to Auto with a
        /// margin of 1.
        /// </summary>
        public static readonly DependencyProperty WideControlChangedProperty = DependencyProperty.Register("WideControl", typeof(object), typeof(SimpleImageControl), new PropertyMetadata(WideControlChanged));

        private static void WideControlChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var c = (SimpleImageControl)sender;

            if (e.NewValue == null)
            {
                c._imageScrollViewer.HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled;
                c._imageScrollViewer.VerticalScrollBarVisibility = ScrollBarVisibility.Disabled;
                c._imageScrollViewer.Margin = new Thickness(0);
                return;
            }

            var showScrollBars = (bool)e.NewValue;
            if (showScrollBars)
            {
                c._imageScrollViewer.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
                c._imageScrollViewer.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
                c._imageScrollViewer.Margin = new Thickness(1);
            }
            else
            {
                c._imageScrollViewer.HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled;
                c._imageScrollViewer.VerticalScrollBarVisibility = ScrollBarVisibility.Disabled;
                c._imageScrollViewer.Margin = new Thickness(0);
            }
        }       

        /// <summary>
        /// Opens an image picker that allows one file. If the result isn't false, the whole file is
        /// read into a byte array and passed to CreateBitmapAndLimitDimensions. Its success
        /// callback adds the bytes it receives to the MediaDictionary under the picked name and
        /// stores the key that AddFile returns in ImageFileName.
        /// </summary>
        private void Browse_Click(object sender, RoutedEventArgs e)
        {
            var ofd = new X3OpenFileDialog(Client);
            ofd.Multiselect = false;
            ofd.Filter = FileFilters.Image;
            ofd.ShowDialog(result =>
                {
                    string fileName = null;
                    try
                    {
                        if (result == false)
                        {
                            return;
                        }

                        // load image from file and see if it can be read
                        byte[] data;
                        using (var fs = ofd.File.OpenRead())
                        {
                            using (var binaryReader = new BinaryReader(fs))
                            {
                                data = binaryReader.ReadBytes((int)fs.Length);
                            }
                            fs.Close();
                        }
                        VerifyFileHelper.CreateBitmapAndLimitDimensions(data, () => MessageDialog.ShowError(MessagesWarningsErrors.BadImageFileError),
                                                                           (newData) => 
                                                                           {
                                                                               var dict = this.FindAncestorOrSelfDataContextOfType<GuidedHelpViewModel>().MediaDictionary;
                                                                               fileName = dict.AddFile(ofd.File.Name, newData);
                                                                               var imageSimpleData = (ImageSimpleData)DataContext;
                                                                               imageSimpleData.ImageFileName = fileName;
                                                                           }
                            );
                    }
                    catch (Exception e1)
                    {
                        // Exceptions thrown while reading the file or during the verification call
                        // are written to standard error and shown to the user as a bad image file.
                        Console.Error.WriteLine("Error Loading Image File in the Activity Editor > SimpleImageControl" + e1);
                        MessageDialog.ShowError(MessagesWarningsErrors.BadImageFileError);
                    }


                }
            );
        }

        /// <summary>
        /// The callback uses only the first path chosen and does nothing when the selection is
        /// empty. The path is added to the MediaDictionary together with its file name, and the
        /// returned key goes into ImageFileName.
        /// </summary>
        private void SelectDiskImage_Click(object sender, RoutedEventArgs e)
        {
            // Captured before the window opens, so the key goes to the data object current at
            // click time even if DataContext changes while the window is open.
            var imageSimpleData = (ImageSimpleData)DataContext;
            var window = new DiskFileChildWindow(false,DiskFileChildWindow.DiskFileType.Image, (array) =>
                {
                     if(array.Length > 0)
                     {
                         var filePath = array[0];
                         var dict = this.FindAncestorOrSelfDataContextOfType<GuidedHelpViewModel>().MediaDictionary;
                         var path = dict.AddPath(Path.GetFileName(filePath), filePath);
                         imageSimpleData.ImageFileName = path;
                     }
                }
            );
            window.Show();
        }

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the <see cref="PropertyChanged"/> event.
        /// </summary>
        /// <param name="propertyName">The name of the property that changed.</param>
        public void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

    }
}
