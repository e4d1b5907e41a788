/*
 * Shows one model's details in the lobby: its description, a difficulty image, a title image, and
 * either a video with an overlay image or a still picture, plus a create button. Load copies the
 * incoming ModelInfo into the modelInfo field and renders it, and the button click later reads
 * that field's project path to open a new project from a template. InitializeFontsForMoreInfo
 * fills the shared fontsettings object, makes it the DataContext, then rescales the text blocks.
 * Images and video are read from disk when running as a desktop app; in a browser host the video
 * falls back to the still image and title images load by absolute URI.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.IO;
using System.Windows.Media.Imaging;
using NationalInstruments.X3.PluginInterfaces.View;
using NationalInstruments.X3.PluginInterfaces;
using Lego.Retail.Styles;

namespace Lego.Retail.Lobby
{
    public partial class ModelInfoControl : UserControl
    {   
        #region


        /// <summary>
        /// Serves both as the key looked up in localized content and as the button text when that
        /// lookup returns nothing.
        /// </summary>
        private const string createcontent = "Create";
     


        #endregion

        /// <summary>
        /// Holds the resolved font family, size, colour and tracking for the description and
        /// button; it becomes the DataContext, so bindings on this control read these values.
        /// </summary>
        LobbyFontProperties fontsettings = new LobbyFontProperties();
        
        public ModelInfoControl()
        {
            InitializeComponent();
            // Both button images are built once here so the hover handlers only swap references.
            createnormal=new ImageSourceConverter().ConvertFromString("/Lego.Retail.Lobby;component/image/buttonnormal.png") as ImageSource;
            createhover = new ImageSourceConverter().ConvertFromString("/Lego.Retail.Lobby;component/image/buttonhover.png") as ImageSource; 
            ModelInfoButton.Source = createnormal;
        }
        
       

        public void Load(ModelInfo _modelInfo)
        {
            // Scroll back to the top so a newly loaded model doesn't open at the previous model's
            // scroll position.
            ModelDescriptionScroll.ScrollToVerticalOffset(0);
            modelInfo = new ModelInfo(); 
            modelInfo = SetModelInfo(_modelInfo);
            DisplayModelInfo(modelInfo);
        }


        public void InitializeFontsForMoreInfo(string fontName)
        {
            // The fallback setting comes from a separate font name and may be null, which the two
            // Set*Font methods check before using it.
            IFontSettings fontsetting = FontManager.GetFontSetting(fontName);
            IFontSettings fallbackfontsetting = FontManager.GetFallBackFontSetting(FontName.GetFallBackFontName());
            SetModelBodyFont(fontsetting, fallbackfontsetting);
            SetModelInfoButtonFont(fontsetting, fallbackfontsetting);
            this.DataContext = fontsettings;
            SetScaleTransform(fontsetting);
        }

        private void SetTypography(double scaleValue)
        {
            // Capital spacing is turned on only when the scale factor is exactly 0.76; any other
            // value leaves the run unchanged.
            if(scaleValue==0.76)
                txtcreate_Run.SetValue(Typography.CapitalSpacingProperty, true);
        }

        private void SetScaleTransform(IFontSettings fontSetting)
        {
            FontItem fontitem = fontSetting.GetScaleTransForm();
            // The shared scaling transform is looked up in the control's resources; if it is
            // missing, the text blocks below are still widened.
            ScaleTransform scaleTransform = Resources["TextBlockScaling"] as ScaleTransform;
            if (scaleTransform != null)
                (Resources["TextBlockScaling"] as ScaleTransform).ScaleX = fontitem.ScaleX;
            SetTextBlockControlOnScaling(ModelDescription, fontitem.ScaleX);
            SetTextBlockControlOnScaling(txtcreate, fontitem.ScaleX);
            SetTypography(fontitem.ScaleX);
        }

        private void SetTextBlockControlOnScaling(TextBlock textblock, double scaleValue)
        {
            // Dividing by the scale factor keeps the visible size constant once a horizontal scale
            // of that factor is applied: MaxWidth 300 at scale 0.75 becomes 400, which renders
            // back at 300. Each call divides again, so running this twice at 0.75 turns 300 into
            // about 533.
            textblock.MaxWidth = textblock.MaxWidth * (1.0 / scaleValue);
            double left = textblock.Margin.Left * (1.0 / scaleValue);
            textblock.Margin = new Thickness(left, textblock.Margin.Top, textblock.Margin.Right, textblock.Margin.Bottom);
        }
        
        
        private string GetFontFamily(string primaryanddefaultfontnames)
        {
            IX3Editor editor = X3EditorWrapper.GetInstance();
            // With an editor present, the comma-separated list is passed to it to add its own
            // fallbacks; without one the list is used as given.
            if (editor!=null)
                return editor.GetFontFamilyStringWithFallbacks(primaryanddefaultfontnames);
            
            return primaryanddefaultfontnames;
        }

        private void SetModelBodyFont(IFontSettings fontSetting, IFontSettings fallbackfontSetting)
        {
            FontItem modelbodyfontsetting = fontSetting.ModelBody(); 
            // When no fallback setting exists, the previously stored fallback family is kept and
            // still appended below.
            if (fallbackfontSetting != null)
            {
                FontItem fallbackmodelbodyfontsetting = fallbackfontSetting.ModelBody();
                fontsettings.FallbackModelBodyFontFamily = fallbackmodelbodyfontsetting.FontFamilyName;
            }
            // Builds a comma-separated family list, primary first, for example
            // "PrimaryFont,FallbackFont", so the fallback is used for glyphs the primary lacks.
            fontsettings.ModelBodyFontFamily =GetFontFamily(modelbodyfontsetting.FontFamilyName + "," + fontsettings.FallbackModelBodyFontFamily);
            fontsettings.ModelBodyFontSize = modelbodyfontsetting.FontSize;
            fontsettings.ModelBodyColor = modelbodyfontsetting.FontColor.ToString();
            fontsettings.ModelBodytracking = modelbodyfontsetting.Tracking;
        }


        public void loadLocalizedModelInfoContent()
        {
            string utf8Content = LocalizedContentProvider.GetLocalizedValue(createcontent);

            // An empty or missing translation falls back to the English key text.
            txtcreate_Run.Text = (String.IsNullOrEmpty(utf8Content)) ? createcontent : utf8Content;
        }


        private void SetModelInfoButtonFont(IFontSettings fontSetting, IFontSettings fallbackfontSetting)
        {
            FontItem modelinfobuttonfontitem = fontSetting.ModelInfoButton();
            if (fallbackfontSetting != null)
            {
                FontItem fallbackmodelinfobuttonfontitem = fallbackfontSetting.ModelInfoButton();
                fontsettings.FallbackModelInfoButtonFontFamily = fallbackmodelinfobuttonfontitem.FontFamilyName;
            }
            // Same primary-plus-fallback family list as the description font, built from the
            // button's own font items.
            fontsettings.ModelInfoButtonFontFamily =GetFontFamily( modelinfobuttonfontitem.FontFamilyName+"," +fontsettings.FallbackModelInfoButtonFontFamily);
            fontsettings.ModelInfoButtonFontSize = modelinfobuttonfontitem.FontSize;
            fontsettings.ModelInfoButtonColor = modelinfobuttonfontitem.FontColor.ToString();
            fontsettings.ModelInfoButtonTracking = modelinfobuttonfontitem.Tracking;
        }


  
       
        private ModelInfo SetModelInfo(ModelInfo _modelinfo)
        {
            // Copies each field of the incoming object into a new instance stored in the modelInfo
            // field, which the click handler later reads for the project path.
            modelInfo = new ModelInfo();
            modelInfo.ModelInfoTitle = _modelinfo.ModelInfoTitle;
            modelInfo.ModelInfoDescription = _modelinfo.ModelInfoDescription;
            modelInfo.ModelInfoVideoSource = _modelinfo.ModelInfoVideoSource;
            modelInfo.ModelInfoOverlayImageSource = _modelinfo.ModelInfoOverlayImageSource;
            modelInfo.ModelInfoDifficultyLevel = _modelinfo.ModelInfoDifficultyLevel;
            modelInfo.ModelInfoTitleImage = _modelinfo.ModelInfoTitleImage;
            modelInfo.ModelProjectPath = _modelinfo.ModelProjectPath;
            return modelInfo;
        }

        private void DisplayModelInfo(ModelInfo modelInfo)
        {


            string str = string.Empty;
            if (!string.IsNullOrEmpty(modelInfo.ModelInfoDescription))
            {
                ModelDescription.Text = modelInfo.ModelInfoDescription;
            }
            else
            {
                ModelDescription.Text = "";
            }
            videoSource = modelInfo.ModelInfoVideoSource;
            titleImageSource = modelInfo.ModelInfoTitleImage;
            overlayImageSource = modelInfo.ModelInfoOverlayImageSource;
            // Maps each of the three difficulty levels to its packaged image, numbered 1 to 3 from
            // easiest to hardest.
            switch (modelInfo.ModelInfoDifficultyLevel)
            {
                case ModelInfo.DifficultyLevel.Easy:
                    str = "/Lego.Retail.Lobby;component/image/difficulty1.png";
                    break;

                case ModelInfo.DifficultyLevel.Intermediate:
                    str = "/Lego.Retail.Lobby;component/image/difficulty2.png";
                    break;

                case ModelInfo.DifficultyLevel.Difficult:
                    str = "/Lego.Retail.Lobby;component/image/difficulty3.png";
                    break;
            }
            // Video is loaded before the title image; LoadVideo also decides whether the video
            // player or the still image is visible.
            ModelInfoDifficultyImage.Source = new ImageSourceConverter().ConvertFromString(str) as ImageSource;
            LoadVideo(videoSource, overlayImageSource);
            TitleImage.Source = (ImageSource)CreateImage(titleImageSource);
        }

        string overlayImageSource;
        string titleImageSource;
        string videoSource;
        ModelInfo modelInfo;
        public void LoadVideo(string videoPath, string videoImagePath)
       {
            byte[] videoBytes = null;
            byte[] videoOverlayImageBytes = null;

            // Drops the reference to the previous model's video stream before a new one may be
            // created below.
            if (videoStream != null)
            {
                videoStream = null;
            }

            // Local file reads happen only outside a browser host; in a browser the still image is
            // shown instead of the video.
            if (!System.Windows.Interop.BrowserInteropHelper.IsBrowserHosted)
            {
                if (File.Exists(videoPath))
                {
                    ModelInfoVideo.Visibility = Visibility.Visible;
                    ImageProject.Visibility = Visibility.Collapsed;
                    videoPath = videoPath.Replace('/', Path.DirectorySeparatorChar);
                    videoBytes = File.ReadAllBytes(videoPath);
                    // The overlay image is read only when the video file itself exists, so a model
                    // with an overlay but no video shows the still image.
                    if (File.Exists(videoImagePath))
                    {
                        videoImagePath = videoImagePath.Replace('/', Path.DirectorySeparatorChar);
                        videoOverlayImageBytes = File.ReadAllBytes(videoImagePath);
                    }
                }
                else
                {
                    ModelInfoVideo.Visibility = Visibility.Collapsed;
                    ImageProject.Visibility = Visibility.Visible;
                }
            }
            else
            {
                ModelInfoVideo.Visibility = Visibility.Collapsed;
                ImageProject.Visibility = Visibility.Visible;
            }
            // Cleared on every load so the previous model's video or overlay does not remain when
            // the new model has none.
            ModelInfoVideo.ClearOverlayImageAndVideoSource();
            if (videoBytes != null)
            {
                // The stream is kept in a field so it outlives this method while the player reads
                // from it.
                videoStream = new MemoryStream(videoBytes);
                ModelInfoVideo.SetVideoSource(videoStream);
            }
            if (videoOverlayImageBytes != null)
            {
                ModelInfoVideo.SetImageOverlay(videoOverlayImageBytes);
            }
        }

        MemoryStream videoStream;
        private static byte[] GetVideoBytes(string videoSource)
        {
            byte[] videoBytes = null;
            // Reads a packaged resource whose path is relative to the component root and returns
            // its full contents as one byte array.
            using (System.IO.Stream fileStream = Application.GetResourceStream(new Uri("Lego.Retail.Lobby;component/" + videoSource, UriKind.Relative)).Stream)
            {
                using (BinaryReader binaryReader = new BinaryReader(fileStream))
                {
                    videoBytes = binaryReader.ReadBytes((int)fileStream.Length);
                }
            }

            return videoBytes;

        }

        private BitmapImage CreateImage(string imgPath)
        {
            BitmapImage img = null;
            // A null path yields the packaged default model-head image.
            if (imgPath == null)
            {
                return CreateDefaultImage(imgPath);
            }

            if (!System.Windows.Interop.BrowserInteropHelper.IsBrowserHosted)
            {
                imgPath = imgPath.Replace('/', Path.DirectorySeparatorChar);
                // A path that doesn't exist on disk also yields the default image rather than an
                // exception.
                if (!File.Exists(imgPath))
                {
                    return CreateDefaultImage(null);
                }
                byte[] imageData = File.ReadAllBytes(imgPath);
                // The file is read fully into memory first, so the image does not depend on the
                // file staying open.
                using (MemoryStream ms = new MemoryStream(imageData, 0, imageData.Length))
                {
                    img = new BitmapImage();
                    img.SetSource(ms);
                    return img;
                }
            }
            else
            {
                // In a browser host the path must be an absolute URI, otherwise the Uri
                // constructor throws.
                Uri u = new Uri(imgPath, UriKind.Absolute);
                img = new BitmapImage(u);
                return img;
            }
        }

        private BitmapImage CreateDefaultImage(string imgPath)
        {
            string str = imgPath;
            if (imgPath == null)
            {
                // Null maps to the packaged default head image; any other path is treated as
                // relative to the component root.
                str = "image/modelHead_EV3RSTORM.png";
            }
            return new BitmapImage(new Uri("/Lego.Retail.Lobby;component/" + str, UriKind.Relative));
        }


        ImageSource createnormal;
        ImageSource createhover;
        private void ModelInfoButton_MouseEnter(object sender, MouseEventArgs e)
        {
            ModelInfoStack.Cursor = Cursors.Hand;
            // Hovering swaps in the hover image and hand cursor; MouseLeave restores both.
            ModelInfoButton.Source = createhover;
        }

        private void ModelInfoButton_MouseLeave(object sender, MouseEventArgs e)
        {
            ModelInfoStack.Cursor = Cursors.Arrow;
            ModelInfoButton.Source = createnormal;
        }

        private void ModelInfoButton_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            IX3Editor editor = X3EditorWrapper.GetInstance();
            // Without an editor instance the click does nothing.
            if (editor!=null)
            {
                string projectFilePath;
                projectFilePath = modelInfo.ModelProjectPath;
                projectFilePath = projectFilePath.Replace('/', Path.DirectorySeparatorChar);
                // A missing project file leaves the cursor unchanged and creates nothing; the wait
                // cursor shows only while a project is actually being created.
                if (File.Exists(projectFilePath))
                {
                    ModelInfoStack.Cursor = Cursors.Wait;
                    editor.CreateNewProjectFromTemplate(projectFilePath);
                }
                // Reset to the normal image after any click with an editor present, whether or not
                // a project was created.
                ModelInfoButton.Source = createnormal;
            }
        }
    }
}
