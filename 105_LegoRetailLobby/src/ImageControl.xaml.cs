/*
 * Drives one animated item of the lobby: a sprite-strip image whose frames are stepped by timers,
 * hotspots that open a popup description, and, in the bottom or fan-zone modes, a thumbnail with
 * an intro video or a download button. Load copies a model's paths and hotspots and reads the
 * image files into memory, and LoadDictionaryArray then picks the frame tables, sounds, cell size
 * and hit polygon and starts the static loop. Each animation state has its own DispatcherTimer
 * that shifts an Image left one cell per tick, and each finished state picks the next one from
 * isMouseInside and the in-progress flags.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.IO;
using NationalInstruments.X3.PluginInterfaces.View;
using MediaElement = NationalInstruments.X3.PluginInterfaces.View.MediaElement;
using System.Windows.Media.Imaging;
using NationalInstruments.X3.PluginInterfaces;
using System.Collections.Generic;
using Lego.Retail.Styles;
using System.Linq;


namespace Lego.Retail.Lobby
{
    public partial class ImageControl : UserControl
    {

        #region Properties
        /// <summary>
        /// Registered with a change callback that writes the new value back to CurrentIndex. The
        /// OnButtonClicked and ItemClick events pass the index out unchanged.
        /// </summary>
        public static readonly DependencyProperty CurrentIndexProperty =
           DependencyProperty.Register("CurrentIndex", typeof(int), typeof(ImageControl),
                  new PropertyMetadata(new PropertyChangedCallback(OnCurrentIndexChanged)));

        public int CurrentIndex
        {
            get { return (int)this.GetValue(CurrentIndexProperty); }
            set { this.SetValue(CurrentIndexProperty, value); }
        }

        /// <summary>
        /// The dependency property system does not raise a change for an equal value, so writing
        /// the value back here does not call this callback again.
        /// </summary>
        protected static void OnCurrentIndexChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            ImageControl _this = obj as ImageControl;
            _this.CurrentIndex = (int)args.NewValue;
        }


        /// <summary>
        /// A new value goes straight into the IntroModelTitle text block, and no field holds a copy
        /// of it.
        /// </summary>
        public static readonly DependencyProperty IntroTitleProperty =
           DependencyProperty.Register("IntroTitle", typeof(string), typeof(ImageControl),
                  new PropertyMetadata(new PropertyChangedCallback(OnIntroTitleChanged)));

        public string IntroTitle
        {
            get { return (string)this.GetValue(IntroTitleProperty); }
            set { this.SetValue(IntroTitleProperty, value); }
        }

        protected static void OnIntroTitleChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            ImageControl _this = obj as ImageControl;
            _this.IntroModelTitle.Text = (String)args.NewValue;
        }

        /// <summary>
        /// Defaults to an empty string, so reading it before any assignment gives an empty string
        /// rather than null.
        /// </summary>
        public static readonly DependencyProperty EditorHelpContentProperty =
          DependencyProperty.Register("EditorHelpContent", typeof(string), typeof(ImageControl),
                 new PropertyMetadata(string.Empty, OnEditorHelpContentChanged));

        public string EditorHelpContent
        {
            get { return (string)this.GetValue(EditorHelpContentProperty); }
            set { this.SetValue(EditorHelpContentProperty, value); }
        }

        protected static void OnEditorHelpContentChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            ImageControl _this = obj as ImageControl;
            _this.EditorHelpContent = (string)args.NewValue;
        }

        /// <summary>
        /// The callback casts the value to BitmapImage in every branch. It reads
        /// UriSource.OriginalString in all but the browser-hosted bottom-cover-flow branch, so
        /// values must be BitmapImage instances that have a UriSource.
        /// </summary>
        public static readonly DependencyProperty ImageSourceProperty =
          DependencyProperty.Register("ImageSource", typeof(System.Windows.Media.ImageSource), typeof(ImageControl),
                 new PropertyMetadata(new PropertyChangedCallback(OnImageSourceChanged)));

        public System.Windows.Media.ImageSource ImageSource
        {
            get { return (System.Windows.Media.ImageSource)this.GetValue(ImageSourceProperty); }
            set { this.SetValue(ImageSourceProperty, value); }
        }

        protected static void OnImageSourceChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            ImageControl _this = obj as ImageControl;
            
                // Bottom cover flow: outside a browser the image is read again from its path into
                // memory through LoadQuickStartImages, and inside a browser the given image is
                // shown as it is.
                if (_this.IsBottomCoverFlow)
                {
                    if (!System.Windows.Interop.BrowserInteropHelper.IsBrowserHosted == true)
                    {
                        _this.frames.Source = _this.LoadQuickStartImages(((BitmapImage)args.NewValue).UriSource.OriginalString);
                    }
                    else
                        _this.frames.Source = (BitmapImage)args.NewValue;
                }
                else
                {
                    // Other modes: a path that starts with "http" is shown directly. Any other
                    // path is treated as a local file and read again, for example "images/a.png"
                    // goes to LoadQuickStartImages, which turns '/' into the platform separator.
                    if (((BitmapImage)args.NewValue).UriSource.OriginalString.StartsWith("http"))
                        _this.frames.Source = (BitmapImage)args.NewValue;
                    else
                        _this.frames.Source = _this.LoadQuickStartImages(((BitmapImage)args.NewValue).UriSource.OriginalString);
                }
        }


        /// <summary>
        /// The property only forwards its value into the videoSource field, which
        /// LoadQuickStartVideo reads when the intro video is played.
        /// </summary>
        public static readonly DependencyProperty VideoSourceProperty =
          DependencyProperty.Register("VideoSource", typeof(string), typeof(ImageControl),
                 new PropertyMetadata(new PropertyChangedCallback(OnVideoSourceChanged)));

        public string VideoSource
        {
            get { return (string)this.GetValue(VideoSourceProperty); }
            set { this.SetValue(VideoSourceProperty, value); }
        }

        /// <summary>
        /// Local file path of the intro video, null until VideoSource is set.
        /// </summary>
        string videoSource = null;

        protected static void OnVideoSourceChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            ImageControl _this = obj as ImageControl;
            _this.videoSource=(string)args.NewValue;
        }

        public static readonly DependencyProperty IsFanZoneCoverFlowProperty =
         DependencyProperty.Register("IsFanZoneCoverFlow", typeof(bool), typeof(ImageControl),
                new PropertyMetadata(false, OnIsFanZoneCoverFlowPropertyChanged));

        public bool IsFanZoneCoverFlow
        {
            get { return (bool)(this.GetValue(IsFanZoneCoverFlowProperty)); }
            set { this.SetValue(IsFanZoneCoverFlowProperty, value); }
        }

        /// <summary>
        /// Turning this on shows the fan-zone description, title and download elements. It sizes
        /// the thumbnail to 224 by 100 below a 24-pixel top margin and crops it with UniformToFill.
        /// Setting it back to false leaves the layout as it is, because there is no else branch.
        /// </summary>
        protected static void OnIsFanZoneCoverFlowPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            ImageControl _this = obj as ImageControl;
            _this.IsFanZoneCoverFlow = (bool)args.NewValue;
            if (_this.IsFanZoneCoverFlow)
            {
                _this.Description.Visibility = System.Windows.Visibility.Visible;
                _this.FanzoneTitle.Visibility = System.Windows.Visibility.Visible;
                _this.DownloadingState.Visibility = System.Windows.Visibility.Visible;

                _this.frames.Margin = new Thickness(0, 24, 0, 0);
                _this.frames.Width = 224;
                _this.frames.Height = 100;
                _this.frames.Stretch = System.Windows.Media.Stretch.UniformToFill;
                _this.frames.Opacity = 1;

            }
        }

        public static readonly DependencyProperty IsBottomCoverFlowProperty =
         DependencyProperty.Register("IsBottomCoverFlow", typeof(bool), typeof(ImageControl),
                new PropertyMetadata(false, OnIsBottomCoverFlowPropertyChanged));

        public bool IsBottomCoverFlow
        {
            get { return (bool)(this.GetValue(IsBottomCoverFlowProperty)); }
            set { this.SetValue(IsBottomCoverFlowProperty, value); }
        }

        /// <summary>
        /// Turning this on shows the intro title and stretches the thumbnail to exactly 224 by 100
        /// below a 26-pixel top margin. It also shows the play rectangle and adds a collapsed 224
        /// by 126 VideoControl to VideoStack.
        /// </summary>
        protected static void OnIsBottomCoverFlowPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            ImageControl _this = obj as ImageControl;
            _this.IsBottomCoverFlow = (bool)args.NewValue;
            if (_this.IsBottomCoverFlow)
            {
                _this.IntroductionTitle.Visibility = System.Windows.Visibility.Visible;

                _this.frames.Margin = new Thickness(0, 26, 0, 0);
                _this.frames.Width = 224;
                _this.frames.Height = 100;
                _this.frames.Stretch = System.Windows.Media.Stretch.Fill;
                _this.frames.Opacity = 1;
                _this.videoPlayRectangle.Visibility = System.Windows.Visibility.Visible;
                
              
                // IntroductionVideo exists only after this runs, which is why the intro video
                // methods check it for null. It stays collapsed until IntroductionTabPlayVideo
                // shows it.
                _this.IntroductionVideo = new VideoControl()
                {
                    Cursor = Cursors.Hand,
                    Width = 224,
                    Height = 126,
                    Visibility = Visibility.Collapsed,
                    ResetVideoAtEnd=true,

                };
                _this.VideoStack.Children.Add(_this.IntroductionVideo);
            }

        }
        /// <summary>
        /// Sprite strip paths copied from the model in Load. GetImageStream reads them as files,
        /// and CreateImage uses them directly as absolute URIs when hosted in a browser.
        /// </summary>
        public string actionImage { get; set; }
        public string actionLastImage { get; set; }
        public string idleImage { get; set; }
        public string idleLastImage { get; set; }
        public string mouseEnterimage { get; set; }
        public string mouseLeaveimage { get; set; }
        public string mouseOverimage { get; set; }
        public string staticImage { get; set; }
        public string transitionImage { get; set; }
        public Rect mouseArea { get; set; }
        public string content { get; set; }
        public string title { get; set; }
        public bool action { get; set; }

        /// <summary>
        /// Set by the polygon's MouseEnter, cleared by its MouseLeave and reset by Load. At the end
        /// of each animation the state machine reads it to choose between the mouse-over path and
        /// the mouse-leave or static path.
        /// </summary>
        public bool isMouseInside { get; private set; }
        /// <summary>
        /// Zoom factor last passed to ShowInfo. Hotspot sizes and popup offsets are divided by it
        /// so they keep their on-screen size when the item is zoomed.
        /// </summary>
        double zoomScale = 1;
        #endregion

        #region Declarations
        /// <summary>
        /// Base hotspot size of 25 unscaled pixels. ShowInfo divides it by the zoom, so a zoom of 2
        /// gives 12.5 by 12.5.
        /// </summary>
        private const double HIGHLIGHT_INFO_WIDTH = 25*1;
        private const double HIGHLIGHT_INFO_HEIGHT = 25*1;


        /// <summary>
        /// Idle timer. The timers below follow the same pattern for their own state: starting
        /// attaches a Tick handler and stopping detaches it, so each start must be matched by a
        /// stop.
        /// </summary>
        private DispatcherTimer myDispatcherTimer = new DispatcherTimer();
        private DispatcherTimer idleLastDispatcherTimer = new DispatcherTimer();
        private DispatcherTimer actionDispatcherTimer = new DispatcherTimer();
        private DispatcherTimer staticDispatcherTimer = new DispatcherTimer();
        private DispatcherTimer actionLastDispatcherTimer = new DispatcherTimer();
        private DispatcherTimer myDispatcherTimerForMouseEnter = new DispatcherTimer();
        private DispatcherTimer myDispatcherTimerForMouseLeave = new DispatcherTimer();
        private DispatcherTimer myDispatcherTimerForMouseOver = new DispatcherTimer();
        /// <summary>
        /// Infobox sounds come from InitializeSounds and are assigned to the shared player, not to
        /// mediaPlayer.
        /// </summary>
        private Uri InfoboxSound_Collapse, InfoboxSound_Expand;
        private MediaElement player;
        /// <summary>
        /// Per-model sound URIs, set by LoadDictionaryArray and played through mediaPlayer by
        /// PlayMediaSound.
        /// </summary>
        private Uri framesIdleSoundFilePath,framesActionSoundFilePath, MouseEnterSoundFilePath,MouseLeaveSoundFilePath;
        private MediaElement mediaPlayer;
        /// <summary>
        /// Normal and hover images of the download icon, swapped by its mouse handlers and by the
        /// button click.
        /// </summary>
        private System.Windows.Media.ImageSource downloadnormal = new ImageSourceConverter().ConvertFromString("/Lego.Retail.Lobby;component/image/normal.png") as ImageSource;
        private System.Windows.Media.ImageSource downloadhover = new ImageSourceConverter().ConvertFromString("/Lego.Retail.Lobby;component/image/hover.png") as ImageSource;
        /// <summary>
        /// Hotspot entries built by Load in the order of the model's highlight data. An entry's
        /// position in the list equals its HighLightInfo.Index, and ShowInfo needs at least three
        /// entries.
        /// </summary>
        private List<HighLightInfo> highlightPoints;
        /// <summary>
        /// Maps each animation state to the sequence of strip cell indices its timer plays. The map
        /// stays empty until LoadDictionaryArray fills it, and the start methods do nothing while
        /// it is empty.
        /// </summary>
        Dictionary<ModelState, int[]> modelarray = new Dictionary<ModelState, int[]>();
        /// <summary>
        /// One shared object holding font family, size, color and tracking values. The text
        /// elements read it through their DataContext.
        /// </summary>
        LobbyFontProperties fontsettings = new LobbyFontProperties();
        /// <summary>
        /// Title, description, media paths, project path and difficulty of the current model,
        /// rebuilt on each Load.
        /// </summary>
        public ModelInfo modelinfo;
        private VideoControl IntroductionVideo;
        
        #endregion

        #region Constructor
        public ImageControl()
        {
            // Fonts are set up only after InitializeComponent, because that setup assigns
            // DataContext to named text blocks and changes their widths and margins.
            InitializeComponent();
            highlightPoints = new List<HighLightInfo>();
            InitializeFontsForMoreRobots(FontName.GetFontName());
        }       

        /// <summary>
        /// For Initializing Fonts
        /// </summary>
        public void InitializeFontsForMoreInfo(string fontName)
        { 
            // Applies the popup heading and body fonts as well as the card fonts. It then makes
            // the shared font object the DataContext of the whole control and applies the scale
            // again.
            IFontSettings _FontSettings = FontManager.GetFontSetting(fontName);
            IFontSettings _FallbackFontSettings = FontManager.GetFallBackFontSetting(FontName.GetFallBackFontName());
            this.SetInfoHeadFont(_FontSettings, _FallbackFontSettings);
            this.SetInfoBodyFont(_FontSettings, _FallbackFontSettings);
            this.SetMoreRobotsHeadFont(_FontSettings, _FallbackFontSettings);
            this.SetMoreRobotsButtonFont(_FontSettings, _FallbackFontSettings);
            this.DataContext = fontsettings;
            // SetScaleTransform works relative to the last applied scale, so repeating it with the
            // same font setting leaves widths and margins unchanged.
            SetScaleTransform(_FontSettings);
        }

        void SetTypography(double scaleValue)
        {
            // Exact double comparison: capital spacing on the run is turned on only when the scale
            // is exactly 0.76, and this method never turns it off.
            if (scaleValue == 0.76)
            {
                Typography.SetCapitalSpacing(buttonState_Run, true);
            }
        }

        /// <summary>
        /// Horizontal text scale currently reflected in the layout, starting at 1.
        /// SetScaleTransform measures each new scale against it.
        /// </summary>
        double appliedScaleX = 1;

        void SetScaleTransform(IFontSettings fontSetting)
        {
            // Sets the shared TextBlockScaling resource to the font's ScaleX. It then adjusts the
            // widths and left margins of the listed text blocks so the layout room they take up
            // does not change when the text is scaled.
            FontItem fonts = fontSetting.GetScaleTransForm();
            var textBlockScaling = this.Resources["TextBlockScaling"] as ScaleTransform;
            if (textBlockScaling != null)
            {
                (this.Resources["TextBlockScaling"] as ScaleTransform).ScaleX = fonts.ScaleX;
            }

            // Only the change since the last call is applied. For example, a first call with 0.76
            // gives 0.76/1 = 0.76 and a 100-pixel width becomes about 131.6; a repeat with 0.76
            // gives 1 and changes nothing; moving back to 1 gives about 1.316, which restores 100.
            double relativeScale = fonts.ScaleX / appliedScaleX;
            appliedScaleX = fonts.ScaleX;

            SetTextBlockControlOnScaling(this.IntroModelTitle, relativeScale);
            SetTextBlockControlOnScaling(this.bonusModelTitle, relativeScale);

            SetMaxwidthTextOnScaling(this.buttonState, relativeScale);
            SetMaxwidthTextOnScaling(this.txtpercentage, relativeScale);

            SetMaxwidthTextOnScaling(this.Description, relativeScale);
            SetMaxwidthTextOnScaling(this.MoreInfo, relativeScale);
            SetMaxwidthTextOnScaling(this.Title, relativeScale);
            // After the typography step, the popup storyboard's second child gets 46 divided by
            // ScaleX as its target, so it still reaches 46 after scaling; for example 46/0.76 is
            // about 60.5.
            SetTypography(fonts.ScaleX);
            ((DoubleAnimation)this.FadePopupStoryboard.Children[1]).To = 46 * (1 / fonts.ScaleX);
        }

        /// <summary>
        /// for initialization of fonts for more robots
        /// </summary>
        void InitializeFontsForMoreRobots(string fontName)
        {
            // Used by the constructor to set only the card fonts: heading, button and body. It
            // binds single text blocks to the shared font object instead of the whole control and
            // then applies the scale.
            IFontSettings _FontSettings = FontManager.GetFontSetting(fontName);
            IFontSettings _FallbackFontSettings = FontManager.GetFallBackFontSetting(FontName.GetFallBackFontName());
            this.SetMoreRobotsHeadFont(_FontSettings, _FallbackFontSettings);
            this.SetMoreRobotsButtonFont(_FontSettings, _FallbackFontSettings);
            this.bonusModelTitle.DataContext = fontsettings;
            this.buttonState.DataContext = fontsettings;
            this.txtpercentage.DataContext = fontsettings;
            this.IntroductionTitle.DataContext = fontsettings;
            InitializeFontsForBodyMoreRobots(fontName);
            SetScaleTransform(_FontSettings);
        }

        public void InitializeFontsForBodyMoreRobots(string fontName)
        {
            // Public so the description font can also be changed on its own, without touching the
            // other fonts or the scale.
            IFontSettings _FontSettings = FontManager.GetFontSetting(fontName);
            IFontSettings _FallbackFontSettings = FontManager.GetFallBackFontSetting(FontName.GetFallBackFontName());
            this.SetMoreRobotsBodyFont(_FontSettings, _FallbackFontSettings);
            this.Description.DataContext = fontsettings;
        }

        void SetTextBlockControlOnScaling(TextBlock textblock, double scaleValue)
        {
            // Divides the width and left margin by the relative scale. With a scale of 0.8, a
            // 200-pixel width becomes 250. An Auto width (NaN) stays NaN.
            textblock.Width = textblock.Width * ( 1 / scaleValue);
            double left = textblock.Margin.Left * ( 1 / scaleValue);
            textblock.Margin = new Thickness(left,
                            textblock.Margin.Top,
                            textblock.Margin.Right,
                            textblock.Margin.Bottom);
        }

        void SetMaxwidthTextOnScaling(TextBlock textblock, double scaleValue)
        {
            // Same as above but for MaxWidth. An unset MaxWidth is positive infinity and stays
            // infinite after the division.
            textblock.MaxWidth = textblock.MaxWidth * (1 / scaleValue);
            double left = textblock.Margin.Left * ( 1 / scaleValue);
            textblock.Margin = new Thickness(left,
                            textblock.Margin.Top,
                            textblock.Margin.Right,
                            textblock.Margin.Bottom);
        }

        private void SetInfoHeadFont(IFontSettings fontSetting, IFontSettings fallbackfontSetting)
        {
           // The five Set*Font methods follow one pattern. Each takes the primary item, stores the
           // fallback family only when a fallback setting exists, and builds the list
           // "primary,fallback". Without a fallback setting, the fallback value already stored in
           // the shared object is appended.
           FontItem fonts = fontSetting.InfoHeading();
           FontItem fallbackfonts;
           if (fallbackfontSetting != null)
           {
                fallbackfonts = fallbackfontSetting.InfoHeading();
                fontsettings.FallbackInfoHeadFontFamily = fallbackfonts.FontFamilyName;
           }
          
           // When the editor instance exists, it expands the two-name list with its own fallbacks.
           // Otherwise the plain list is used and a debug line is written.
           IX3Editor editor = X3EditorWrapper.GetInstance();
           if (editor != null)
           {
               fontsettings.InfoHeadFontFamily = editor.GetFontFamilyStringWithFallbacks(fonts.FontFamilyName + "," + fontsettings.FallbackInfoHeadFontFamily);
           }
           else
           {
               System.Diagnostics.Debug.WriteLine("IX3Editor is null");
               fontsettings.InfoHeadFontFamily = fonts.FontFamilyName + "," + fontsettings.FallbackInfoHeadFontFamily;
           }
           fontsettings.InfoHeadFontSize = fonts.FontSize;
           // Colors are stored in their string form, and size and tracking are copied as they are.
           fontsettings.InfoHeadColor = fonts.FontColor.ToString();
           fontsettings.InfoHeadtracking =  fonts.Tracking;
        }

        private void SetInfoBodyFont(IFontSettings fontSetting, IFontSettings fallbackfontSetting)
        {
            // Same pattern as SetInfoHeadFont, for the popup body text.
            FontItem fonts = fontSetting.InfoBody();
            FontItem fallbackfonts;
            if (fallbackfontSetting != null)
            {
                fallbackfonts = fallbackfontSetting.InfoBody();
                fontsettings.FallbackInfoBodyFontFamily = fallbackfonts.FontFamilyName;
            }
          
            IX3Editor editor = X3EditorWrapper.GetInstance();
            if (editor != null)
            {
                fontsettings.InfoBodyFontFamily = editor.GetFontFamilyStringWithFallbacks(fonts.FontFamilyName + "," + fontsettings.FallbackInfoBodyFontFamily);
            }
            else
            {
                System.Diagnostics.Debug.WriteLine("IX3Editor is null");
                fontsettings.InfoBodyFontFamily = fonts.FontFamilyName + "," + fontsettings.FallbackInfoBodyFontFamily;
            }
            fontsettings.InfoBodyFontSize = fonts.FontSize;
            fontsettings.InfoBodyColor = fonts.FontColor.ToString();
            fontsettings.InfoBodytracking = fonts.Tracking;
        }

        private void SetMoreRobotsHeadFont(IFontSettings fontSetting, IFontSettings fallbackfontSetting)
        {
            // Same pattern, for the card heading.
            FontItem fonts = fontSetting.MoreRobotsHead();
            FontItem fallbackfonts;
            if (fallbackfontSetting != null)
            {
                fallbackfonts = fallbackfontSetting.MoreRobotsHead();
                fontsettings.FallbackMoreRobotsHeaderFontFamily = fallbackfonts.FontFamilyName;
            }
          
            IX3Editor editor = X3EditorWrapper.GetInstance();
            if (editor != null)
            {
                fontsettings.MoreRobotsHeaderFontFamily = editor.GetFontFamilyStringWithFallbacks(fonts.FontFamilyName + "," + fontsettings.FallbackMoreRobotsHeaderFontFamily);
            }
            else
            {
                System.Diagnostics.Debug.WriteLine("IX3Editor is null");
                fontsettings.MoreRobotsHeaderFontFamily = fonts.FontFamilyName + "," + fontsettings.FallbackMoreRobotsHeaderFontFamily;
            }
            fontsettings.MoreRobotsHeaderFontSize = fonts.FontSize;
            fontsettings.MoreRobotsHeaderColor = fonts.FontColor.ToString();
            fontsettings.MoreRobotsHeaderTracking = fonts.Tracking;
        }


        private void SetMoreRobotsButtonFont(IFontSettings fontSetting, IFontSettings fallbackfontSetting)
        {
            // Same pattern, for the card button text.
            FontItem fonts = fontSetting.MoreRobotButtons();
            FontItem fallbackfonts;
            if (fallbackfontSetting != null)
            {
                fallbackfonts = fallbackfontSetting.MoreRobotButtons();
                fontsettings.FallbackMoreRobotsButtonFontFamily = fallbackfonts.FontFamilyName;
            }
          
            IX3Editor editor = X3EditorWrapper.GetInstance();
            if (editor != null)
            {
                fontsettings.MoreRobotsButtonFontFamily = editor.GetFontFamilyStringWithFallbacks(fonts.FontFamilyName + "," + fontsettings.FallbackMoreRobotsButtonFontFamily);
            }
            else
            {
                System.Diagnostics.Debug.WriteLine("IX3Editor is null");
                fontsettings.MoreRobotsButtonFontFamily = fonts.FontFamilyName + "," + fontsettings.FallbackMoreRobotsButtonFontFamily;
            }
            fontsettings.MoreRobotsButtonFontSize = fonts.FontSize;
            fontsettings.MoreRobotsButtonColor = fonts.FontColor.ToString();
            fontsettings.MoreRobotsButtonTracking = fonts.Tracking;
        }
        private void SetMoreRobotsBodyFont(IFontSettings fontSetting, IFontSettings fallbackfontSetting)
        {
            // Same pattern, for the card body text.
            FontItem fonts = fontSetting.MoreRobotsBody();
            FontItem fallbackfonts;
            if (fallbackfontSetting != null)
            {
                fallbackfonts = fallbackfontSetting.MoreRobotsBody();
                fontsettings.FallbackMoreRobotsBodyFontFamily = fallbackfonts.FontFamilyName;
            }
          
            IX3Editor editor = X3EditorWrapper.GetInstance();
            if (editor != null)
            {
                fontsettings.MoreRobotsBodyFontFamily = editor.GetFontFamilyStringWithFallbacks(fonts.FontFamilyName + "," + fontsettings.FallbackMoreRobotsBodyFontFamily);
            }
            else
            {
                System.Diagnostics.Debug.WriteLine("IX3Editor is null");
                fontsettings.MoreRobotsBodyFontFamily = fonts.FontFamilyName + "," + fontsettings.FallbackMoreRobotsBodyFontFamily;
            }
            fontsettings.MoreRobotsBodyFontSize = fonts.FontSize;
            fontsettings.MoreRobotsBodyColor = fonts.FontColor.ToString();
            fontsettings.MoreRobotsBodyTracking = fonts.Tracking;
        }

       public void Load(ModelRobot modelRobot, int i)
        {
            // Clears the hover and leave flags, then copies the eight sprite paths. No animation
            // can start until LoadDictionaryArray fills the frame tables.
            this.isMouseInside = false;
            this.isMouseLeaveAnimInProgress = false;
            staticImage = modelRobot.staticImagePath;
            idleImage = modelRobot.imagePath;
            idleLastImage = modelRobot.imageLastPath;
            actionImage = modelRobot.actionImagePath;
            actionLastImage = modelRobot.actionLastImagePath;
            mouseEnterimage = modelRobot.mouseEnterImagePath;
            mouseLeaveimage = modelRobot.mouseLeaveImagePath;
            mouseOverimage = modelRobot.mouseOverImagePath;



            string title = null;
            string content = null;
            string VideoPath = null;
            string ImagePath = null;
            string TitleImagePath=null;
            int difficultyLevel=-1;
            string projectPath = null;


            // Without a project, the model gets a placeholder title, an empty description and
            // difficulty 2, and its media and project paths stay null.
            if (modelRobot.project == null)
            {
                title = @"DummyTitle";
                content = @"";
                difficultyLevel = 2;
            }
            else
            {
                // Only sub-entry 0 supplies the caption, description and media paths. A project
                // with no sub-entries makes this indexing throw.
                title = modelRobot.project.subEntries[Convert.ToInt32(0)].Caption;
                content = modelRobot.project.subEntries[Convert.ToInt32(0)].Description;
                VideoPath = modelRobot.project.subEntries[Convert.ToInt32(0)].VideoPath;
                ImagePath = modelRobot.project.subEntries[Convert.ToInt32(0)].ImagePath;
                TitleImagePath=modelRobot.project.TitleImage;
                difficultyLevel=modelRobot.project.DifficultyLevel;
                projectPath=modelRobot.project.ProjectPath;
          
            }

            modelinfo = new ModelInfo(title, content, VideoPath, ImagePath, projectPath, TitleImagePath, difficultyLevel);



            // Every highlight entry becomes a HighLightInfo, but only the first three position the
            // highlighter1–3 elements. The rectangle's X and Y become Canvas.Left and Canvas.Top.
            for (int s = 0; s < modelRobot.highlightChildData.Count(); s++)
            {
                ModelChildData highlighter = modelRobot.highlightChildData[s];
                if (s == 0)
                {
                    Canvas.SetTop(highlighter1, highlighter.pointrect.Y);
                    Canvas.SetLeft(highlighter1, highlighter.pointrect.X);
                }
                else if (s == 1)
                {
                    Canvas.SetTop(highlighter2, highlighter.pointrect.Y);
                    Canvas.SetLeft(highlighter2, highlighter.pointrect.X);
                }
                else if (s == 2)
                {
                    Canvas.SetTop(highlighter3, highlighter.pointrect.Y);
                    Canvas.SetLeft(highlighter3, highlighter.pointrect.X);
                }
                HighLightInfo info = new HighLightInfo(highlighter.pointrect,
                                                       highlighter.title,
                                                       highlighter.description,
                                                       highlighter.action,
                                                       (s));
                highlightPoints.Add(info);
            }

           // Image files are read into memory now, so later state changes only decode from memory.
           // The action pair is read separately by LoadActionImage.
           staticImageStream = GetImageStream(staticImage);
           LoadAllMemoryStreams(); 

            // Each Load adds a new MediaElement for the model sounds. Its MediaOpened handler
            // calls Play, so assigning a Source is enough to start a sound once it has loaded.
            mediaPlayer = new MediaElement();
            LayoutRoot.Children.Add(mediaPlayer);
            mediaPlayer.MediaOpened += new RoutedEventHandler(mediaPlayer_MediaOpened);

        }
        /// <summary>
        /// Must run before MuteSounds, UnMuteSounds or any popup, since those use player without a
        /// null check.
        /// </summary>
        public void InitializeSounds(Uri infoCollapse, Uri infoExpand, MediaElement audio)
        {
            InfoboxSound_Collapse = infoCollapse;
            InfoboxSound_Expand = infoExpand;
            player = audio;
        }

        void mediaPlayer_MediaOpened(object sender, RoutedEventArgs e)
        {
            mediaPlayer.Play();
        }

        /// <summary>
        /// Width and height of one strip cell, set by LoadDictionaryArray. Frame offsets and the
        /// clip rectangle are built from them.
        /// </summary>
        int frameWidth;
        public int frameHeight;

        #endregion

       
        /// <summary>
        /// Raw file bytes of each strip. DisposeActionStream closes the action pair after each
        /// action run, and the other streams stay loaded so their images can be decoded again.
        /// </summary>
        MemoryStream idleImageStream = null;
        MemoryStream idleLastImageStream = null;
        MemoryStream actionImageStream = null;
        MemoryStream actionLastImageStream = null;
        MemoryStream staticImageStream = null;
        MemoryStream mouseEnterImageStream = null;
        MemoryStream mouseLeaveImageStream = null;
        MemoryStream mouseOverImageStream = null;
        /// <summary>
        /// Holds the intro video bytes while the VideoControl uses them. IntroductionTabResetVideo
        /// drops the reference.
        /// </summary>
        MemoryStream videoStream = null;
        public void LoadAllMemoryStreams()
        {
            // Reads every stream except the action pair. The idle-last stream is read only when
            // its path is set, and otherwise keeps its previous value.
            idleImageStream = GetImageStream(this.idleImage);
            staticImageStream = GetImageStream(this.staticImage);
            mouseEnterImageStream = GetImageStream(this.mouseEnterimage);
            mouseLeaveImageStream = GetImageStream(this.mouseLeaveimage);
            mouseOverImageStream = GetImageStream(this.mouseOverimage);
            if (!string.IsNullOrEmpty(idleLastImage))
            {
                idleLastImageStream = GetImageStream(this.idleLastImage);
            }
        }

        public void ClearImageSource()
        {
            // Drops every image source, then disposes the action streams and forces a collection.
            // This frees the decoded strips, while the non-action streams stay so images can be
            // rebuilt.
            idleframes.Source = null;
            idleLastframes.Source = null;
            mouseenterframes.Source = null;
            mouseoverframes.Source = null;
            actionframes.Source = null;
            actionframes1.Source = null;
            staticframes.Source = null;
            mouseleaveframes.Source = null;
            DisposeActionStream();
        }

        public void LoadActionImage()
        {
            // Call this before actionAnimationStart whenever actionframes has lost its source,
            // because an action run closes these streams right after decoding them.
            actionImageStream = GetImageStream(actionImage);
            if (!string.IsNullOrEmpty(actionLastImage))
            {
                actionLastImageStream = GetImageStream(actionLastImage);
            }
        }

        public void ResetActionImage()
        {
            // Clears both action layers, so the next action run decodes again from streams
            // reloaded by LoadActionImage.
            actionframes.Source = null;
            actionframes1.Source = null;
            DisposeActionStream();
        }

        private void DisposeActionStream()
        {
            // The fields are set to null after closing. A later CreateImage then gets null and
            // builds an empty image instead of reading a closed stream.
            if (actionImageStream != null)
            {
                actionImageStream.Close();
                actionImageStream.Dispose();
                actionImageStream = null;
            }
            // The action-last stream is only released when its path is set.
            if (!string.IsNullOrEmpty(actionLastImage) && actionLastImageStream != null)
            {
                actionLastImageStream.Close();
                actionLastImageStream.Dispose();
                actionLastImageStream = null;
            }
           
            CallGCToFreeMemory();
        }

        private void CallGCToFreeMemory()
        {
            // Runs full blocking collections until one frees less than 1 MB. For example, 50 MB
            // falling to 45 MB saves 5 MB and loops, and 44.6 MB next saves 0.4 MB and stops. The
            // loop runs on the calling thread, so the interface waits for it.
            long ibefore = GC.GetTotalMemory(false);
            while (true)
            {
                long iafter = GC.GetTotalMemory(true);
                if ((ibefore - iafter) < (1024 * 1024) ) // we're done when we've saved less than 1 MB
                    break;
                ibefore = iafter;
            }


        }


        private MemoryStream GetImageStream(string imagePath)
        {
            // In a browser it returns null, because images are then loaded from their URIs.
            if (System.Windows.Interop.BrowserInteropHelper.IsBrowserHosted)
                return null;
            // Turns '/' into the platform separator and reads the whole file. On any failure,
            // including a null path, it logs the path and returns an empty stream, so outside a
            // browser callers never get null.
            try
            {
                imagePath = imagePath.Replace('/', System.IO.Path.DirectorySeparatorChar);
                byte[] data = File.ReadAllBytes(imagePath);
                return new MemoryStream(data);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine("Unable To Load Image" + imagePath); 
                return new MemoryStream();
            }
           
        }

        

        private BitmapImage CreateImage(MemoryStream imageStream, string imgPath)
        {
            BitmapImage _bitmapImage = null;
            // Forces a collection before decoding, so the memory of strips dropped by the caller
            // is reclaimed before the next strip is decoded.
            CallGCToFreeMemory();
           
            // In a browser the path must be absolute, or the Uri constructor throws. Locally a
            // null stream gives an empty image with no pixels.
            if (System.Windows.Interop.BrowserInteropHelper.IsBrowserHosted)
            {
                _bitmapImage = new System.Windows.Media.Imaging.BitmapImage(new Uri(imgPath, UriKind.Absolute));
            }
            else
            {
                _bitmapImage = new BitmapImage();
                if (imageStream != null)
                {
                    _bitmapImage.SetSource(imageStream);
                }
                
            }
            return _bitmapImage;
        }

        private void ResetImageCanvasLeft(Image curImage)
        {
            // Canvas.Left 0 shows the first cell of the strip.
            Canvas.SetLeft(curImage, 0);
        }

        public void IntroductionTabResetVideo()
        {
            // Stops and hides the intro video and shows the thumbnail and play rectangle again.
            // Clearing the overlay and source, and then the stream field, lets the video bytes be
            // released.
            if (IntroductionVideo != null)
            {
                IntroductionVideo.Stop();
                IntroductionVideo.Visibility = Visibility.Collapsed;
                this.frames.Visibility = Visibility.Visible;
                this.videoPlayRectangle.Visibility = Visibility.Visible;
                this.IntroductionVideo.ClearOverlayImageAndVideoSource();
                if (videoStream != null)
                {
                    videoStream = null;
                }
            }
        }


        public void IntroductionTabPlayVideo()
        {
            // Removing the handler before adding it keeps a single subscription when the tab is
            // played more than once. The thumbnail and play rectangle are hidden only after the
            // source has been set.
            if (this.IntroductionVideo != null)
            {
                IntroductionVideo.Visibility = Visibility.Visible;
                this.IntroductionVideo.PlayerStateChanged -= new EventHandler<MediaElementStateEventArgs>(video_PlayerStateChanged);
                this.IntroductionVideo.PlayerStateChanged += new EventHandler<MediaElementStateEventArgs>(video_PlayerStateChanged);
                LoadQuickStartVideo();
                this.frames.Visibility = Visibility.Collapsed;
                this.videoPlayRectangle.Visibility = Visibility.Collapsed;
            }
        }

        void video_PlayerStateChanged(object sender, MediaElementStateEventArgs e)
        {
            // Playback starts the first time the control reports Buffering. The handler then
            // unsubscribes, so later Buffering reports do not call Play again.
            if (e.MediaElementState == MediaElementState.Buffering)
            {
                this.IntroductionVideo.Play();
                this.IntroductionVideo.PlayerStateChanged -= new EventHandler<MediaElementStateEventArgs>(video_PlayerStateChanged);
            }
        }

      /// <summary>
        /// Loads Quick start videos
      /// </summary>
        private void LoadQuickStartVideo()
        {
            // Outside a browser, File.Exists checks the unconverted path, and then the path with
            // '/' replaced is read in full. A missing file or a browser host leaves the video
            // without a source.
            if (this.IntroductionVideo != null)
            {
                byte[] data = null;
                string _filepath = this.videoSource;

                if (!System.Windows.Interop.BrowserInteropHelper.IsBrowserHosted == true)
                {
                    if (File.Exists(videoSource))
                    {
                        _filepath = _filepath.Replace('/', System.IO.Path.DirectorySeparatorChar);
                        data = File.ReadAllBytes(_filepath);
                    }

                    if (data != null)
                    {
                        videoStream = new MemoryStream(data);
                        IntroductionVideo.SetVideoSource(videoStream);
                        data = null;
                    }
                }
                
            }
        }

      private BitmapImage LoadQuickStartImages(string imagePath)
        {
            // Returns null for a null or empty path. Otherwise it reads the file in full, and a
            // missing file makes File.ReadAllBytes throw to the caller. It decodes from a memory
            // stream that is disposed before returning.
            BitmapImage _image = null;
            if (string.IsNullOrEmpty(imagePath))
            {
                return _image;
            }
            imagePath = imagePath.Replace('/',System.IO.Path.DirectorySeparatorChar);
            byte[] data = File.ReadAllBytes(imagePath);
            using (MemoryStream imageStream = new MemoryStream(data, 0, data.Length))
            {
                _image = new BitmapImage();
                _image.SetSource(imageStream);
                data = null;
            }
               
                  
            return _image;
        }

        
        
        private HighLightInfo findItem(Point p)
      {
         // Returns the first hotspot whose circle holds the point, so where hotspots overlap the
         // earlier index wins. Returns null when none matches.
         foreach (HighLightInfo info in highlightPoints)
         {
            if (info.within(p))
               return info;
         }
         return null;
      }

      public void StaticAnimationStart()
      {
        // Starts the looping static animation at 40 ms per frame, 25 frames per second. The stop
        // call first resets the counter and detaches any handler, so only one handler stays
        // attached.
        if (modelarray!=null && modelarray.Count > 0)
        {
            StaticAnimationStop();
            this.ResetImageCanvasLeft(staticframes);
            LoadAnim(ModelState.Static);
            staticDispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, 40);
            staticDispatcherTimer.Tick += new EventHandler(staticDispatcherTimer_Tick);
            staticDispatcherTimer.Start();
            isStaticAnimation = true;
        }
      }

      int staticfrmaescount=0;
      bool isStaticAnimation = false;

      void staticDispatcherTimer_Tick(object sender, EventArgs e)
      {
         // Static ticks loop until stopped: each moves to the next cell in the static table, and
         // after the last one it returns to cell 0. With frameWidth 524 and table entry 3,
         // Canvas.Left becomes -1572, which shows the fourth cell inside the clip.
         int _frameWidth = frameWidth;
         // First() throws when the map has no Static entry, so every frame table must contain one.
         int frameCount = modelarray.Where(items => items.Key == ModelState.Static).Select(items => items.Value).First().Count();
         int[] arrays = modelarray.Where(items => items.Key == ModelState.Static).Select(items => items.Value).First();
         Canvas.SetLeft(staticframes, -1 * arrays[staticfrmaescount] * _frameWidth);
         staticfrmaescount++;
         if (staticfrmaescount >= frameCount)
         {
            staticfrmaescount = 0;
            this.ResetImageCanvasLeft(staticframes);
         }
      }

      public void StaticAnimationStop()
      {
         staticfrmaescount = 0;
         staticDispatcherTimer.Stop();
         staticDispatcherTimer.Tick -= new EventHandler(staticDispatcherTimer_Tick);
         isStaticAnimation = false;
      }

      /// <summary>
      /// True from the start of an action run until the action or action-last phase hands off to
      /// mouse over or mouse leave. The delayed mouse-enter start is skipped while it is set.
      /// </summary>
      public bool isActionAnimInProgress = false;
      bool isIdleAnimation = false;

      public void actionAnimationStart()
      {
          // Runs the one-shot action only while hotspots are visible. If a popup, mouse-enter or
          // mouse-leave animation is running, it sets isActionCall so that animation's completion
          // starts the action instead.
          if (modelarray != null && modelarray.Count > 0)
          {
              if (highlighter1.Visibility == System.Windows.Visibility.Collapsed)
              {
                  return;
              }
              if (isMoreInfoAnimInProgress || isMouseLeaveAnimInProgress || isMouseEnterAnimationInProgress)
              {
                  isActionCall = true;
                  return;
              }

              // Stops mouse enter and mouse over when the pointer is inside, and the static loop
              // otherwise.
              if (isMouseInside)
              {
                  MouseEnter_stop();
                  MouseOver_stop();
              }
              else if (isStaticAnimation)
              {
                  StaticAnimationStop();
              }
              // LoadAnim decodes the action strips from their streams, and DisposeActionStream
              // then closes them. A repeat run reuses the decoded images until something clears
              // them.
              this.LoadAnim(ModelState.Action);
              this.ResetImageCanvasLeft(actionframes);
              DisposeActionStream();
              // 37 ms per frame, about 27 frames per second. The other one-shot and looping states
              // use the same rate, except mouse enter and static, which use 40 ms.
              actionDispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, 37);
              actionDispatcherTimer.Tick += new EventHandler(DispatcherSmallAnimationTimer_Tick);
              actionDispatcherTimer.Start();
              isActionAnimInProgress = true;
              PlayMediaSound(framesActionSoundFilePath);
          }
      }
      private void PlayMediaSound(Uri source)
      {
          // Stops and rewinds the player before assigning the new source. With AutoPlay and the
          // MediaOpened handler, the new sound starts from the beginning once it has loaded.
          mediaPlayer.Stop();
          mediaPlayer.Position = TimeSpan.Zero;
          mediaPlayer.Source = source;
          mediaPlayer.AutoPlay = true;

      }
      int actionFrameCount = 0;
      int actionLastFrameCount = 0;

      private void actionAnimationStop()
      {
         // At the end of the action strip, an action-last strip with a source runs next and this
         // method returns. Otherwise the timer is detached and control passes to mouse leave or
         // mouse over.
         if (actionframes1.Source != null)
         {
            actionLastAnimationStart();
            return;
         }
         actionDispatcherTimer.Stop();
         actionDispatcherTimer.Tick -= new EventHandler(DispatcherSmallAnimationTimer_Tick);
         if (!isMouseInside)
         {
            MouseLeave_start();
         }
         else if (isMouseInside)
         {
            MouseOver_start();
         }
         isActionAnimInProgress = false;

      }

      private void DispatcherSmallAnimationTimer_Tick(object sender, EventArgs e)
      {
          
         int _frameWidth = frameWidth;
         int count = modelarray.Where(items => items.Key == ModelState.Action).Select(items => items.Value).First().Count();
         int[] arrays = modelarray.Where(items => items.Key == ModelState.Action).Select(items => items.Value).First();
         // Shifts the strip to the next action cell. The counter is reset before the stop so the
         // next action run starts at cell 0.
         Canvas.SetLeft(actionframes, -1 * arrays[actionFrameCount] * _frameWidth);
         actionFrameCount++;
         if (actionFrameCount >= count)
         {
            actionFrameCount = 0;
            actionAnimationStop();
         }
      }

      public void actionLastAnimationStart()
      {
          if (modelarray != null && modelarray.Count > 0)
          {
              // Shows actionframes1 instead of actionframes and moves from the action timer to the
              // action-last timer. isActionAnimInProgress stays true until this phase ends.
              actionframes.Opacity = 0;
              actionframes1.Opacity = 1;
              this.ResetImageCanvasLeft(actionframes1);
              actionDispatcherTimer.Stop();
              actionDispatcherTimer.Tick -= new EventHandler(DispatcherSmallAnimationTimer_Tick);
              actionLastDispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, 37);
              actionLastDispatcherTimer.Tick += new EventHandler(actionLastDispatcherTimer_Tick);

              actionLastDispatcherTimer.Start();

          }
      }

      void actionLastDispatcherTimer_Tick(object sender, EventArgs e)
      {
          // An exception in a tick, such as a missing ActionLast entry, ends the phase as if the
          // strip had finished.
          try
          {
              int _frameWidth = frameWidth;
              int count = modelarray.Where(items => items.Key == ModelState.ActionLast).Select(items => items.Value).First().Count();
              int[] arrays = modelarray.Where(items => items.Key == ModelState.ActionLast).Select(items => items.Value).First();
              Canvas.SetLeft(actionframes1, -1 * arrays[actionLastFrameCount] * _frameWidth);
              actionLastFrameCount++;
              if (actionLastFrameCount >= count)
              {
                  actionLastFrameCount = 0;
                  actionLastAnimationStop();

              }
          }
          catch (Exception ex)
          {
              actionLastFrameCount = 0;
              actionLastAnimationStop();
        
          }
      }

      private void actionLastAnimationStop()
      {
         actionLastDispatcherTimer.Stop();
         actionLastDispatcherTimer.Tick -= new EventHandler(actionLastDispatcherTimer_Tick);

             // Hides the action-last layer and hands off by pointer position. Mouse leave can
             // still refuse to start, for example while the whole control is transparent.
             actionframes1.Opacity = 0;
         if (!isMouseInside)
         {
            MouseLeave_start();
         }
         else if (isMouseInside)
         {
            MouseOver_start();
         }
         isActionAnimInProgress = false;

      }

      int framecount = 0;
      int idleLastframecount = 0;

      public void IdleStart()
      {
        // Idle runs once and is skipped while the pointer is inside. It stops a running static
        // loop, decodes the idle strip again on each start and plays the idle sound.
        if (modelarray!=null && modelarray.Count>0)
        {
            if (isMouseInside)
            {
                return;
            }
            else if (isStaticAnimation)
            {
                StaticAnimationStop();
            }
            LoadAnim(ModelState.Idle);
            this.ResetImageCanvasLeft(idleframes);
            myDispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, 37);
            myDispatcherTimer.Tick += new EventHandler(myDispatcherTimer_Tick);
            myDispatcherTimer.Start();
            isIdleAnimation = true;
            PlayMediaSound(framesIdleSoundFilePath);
        }
      }


      /// <summary>
      /// Timer Tick Event for Idle animation
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      void myDispatcherTimer_Tick(object sender, EventArgs e)
      {
         int _frameWidth = frameWidth;
         int frameCount = modelarray.Where(items => items.Key == ModelState.Idle).Select(items => items.Value).First().Count();
         int[] arrays = modelarray.Where(items => items.Key == ModelState.Idle).Select(items => items.Value).FirstOrDefault();
         Canvas.SetLeft(idleframes, -1 * arrays[framecount] * _frameWidth);
         framecount++;
         // After the last idle cell, it chains to idle-last when that strip has a source.
         // Otherwise idle ends, which restarts the static loop if the pointer is outside.
         if (framecount >= frameCount)
         {
            framecount = 0;
            if (this.idleLastframes.Source != null)
            {
               IdleLaststart();
            }
            else
            {
               StopIdleAnimation();
            }
         }
      }

      /// <summary>
      /// Start Animation for IdleLast
      /// </summary>
      void IdleLaststart()
      {
          if (modelarray != null && modelarray.Count > 0)
          {
              
              // Shows the idle-last layer and clears the idle strip's source to free its decoded
              // image. The idle stream stays, so the next IdleStart can decode it again.
              idleframes.Opacity = 0;
              idleLastframes.Opacity = 1;
              myDispatcherTimer.Stop();
              myDispatcherTimer.Tick -= new EventHandler(myDispatcherTimer_Tick);
              this.ResetImageCanvasLeft(idleLastframes);
              idleLastDispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, 37);
              idleLastDispatcherTimer.Tick += new EventHandler(idleLastDispatcherTimer_Tick);
              idleLastDispatcherTimer.Start();
              idleframes.Source = null;
          }
      }

      /// <summary>
      /// Tick Event for Idle Last
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      void idleLastDispatcherTimer_Tick(object sender, EventArgs e)
      {
          // As with the action-last tick, any exception ends the idle sequence through
          // StopIdleAnimation.
          try
          {
              int _frameWidth = frameWidth;

              int frameCount = modelarray.Where(items => items.Key == ModelState.IdleLast).Select(items => items.Value).First().Count();
              int[] arrays = modelarray.Where(items => items.Key == ModelState.IdleLast).Select(items => items.Value).FirstOrDefault();
              Canvas.SetLeft(idleLastframes, -1 * arrays[idleLastframecount] * _frameWidth);
              idleLastframecount++;
              if (idleLastframecount >= frameCount)
              {
                  idleLastframecount = 0;
                  StopIdleAnimation();

              }
          }
          catch (Exception ex)
          {
              idleLastframecount = 0;
              StopIdleAnimation();
        
          }
      }

      
        private void MouseEnter_start()
        {
           if (this.modelarray!=null && this.modelarray.Count>0)
           {
               // Refuses while another enter or leave is running, while the whole control is
               // transparent, or during zoom, so quick movement in and out cannot stack runs.
               if (isMouseEnterAnimationInProgress || isMouseLeaveAnimInProgress || base.Opacity == 0 || isZoomAnimInProgress)
               {
                   return;
               }
               // The in-progress flag is set before the timer starts, so a second call arriving
               // during the run is rejected.
               isMouseEnterAnimationInProgress = true;
               this.ResetImageCanvasLeft(mouseenterframes);
               this.LoadAnim(ModelState.MouseEnter);
               myDispatcherTimerForMouseEnter.Interval = new TimeSpan(0, 0, 0, 0, 40);
               myDispatcherTimerForMouseEnter.Tick += new EventHandler(myDispatcherTimerForMouseEnter_Tick);
               myDispatcherTimerForMouseEnter.Start();
               PlayMediaSound(MouseEnterSoundFilePath);
           }
        }

      public void MouseEnter_stop()
      {
         myDispatcherTimerForMouseEnter.Stop();
         myDispatcherTimerForMouseEnter.Tick -= new EventHandler(myDispatcherTimerForMouseEnter_Tick);
         MouseEnter_frameCounter = 0;
         isMouseEnterAnimationInProgress = false;
      }
      bool isMouseEnterAnimationInProgress = false;
      public bool isMouseLeaveAnimInProgress { get; private set; }
      public bool isZoomAnimInProgress=false;
      int MouseEnter_frameCounter = 0;
      int MouseLeave_frameCounter = 0;
      /// <summary>
      /// Records that a mouse leave was asked for during zoom. StartMouseLeaveAnim plays it once
      /// the zoom ends.
      /// </summary>
      bool MouseLeaveStartDuetoZoomProgress = false;
      int MouseOver_frameCounter = 0;

      private void myDispatcherTimerForMouseEnter_Tick(object sender, EventArgs e)
      {
         int _frameWidth = frameWidth;
         int frameCount_MouseEnter = modelarray.Where(items => items.Key == ModelState.MouseEnter).Select(items => items.Value).First().Count();
         // The map must also contain a transition entry here, because First() throws when none
         // matches.
         int frameCount_MouseTransition = modelarray.Where(items => items.Key == ModelState.transition).Select(items => items.Value).First().ToList().Count;
         int[] arrays = modelarray.Where(items => items.Key == ModelState.MouseEnter).Select(items => items.Value).First();
         Canvas.SetLeft(mouseenterframes, -1 * arrays[MouseEnter_frameCounter] * _frameWidth);
           MouseEnter_frameCounter++;
         //Check to Stop Animation
         if (MouseEnter_frameCounter >= frameCount_MouseEnter)
         {
             // After the enter strip, a pending action comes first. Otherwise the pointer's
             // current position decides between a leave, if it has already left, and the looping
             // mouse over.
             MouseEnter_frameCounter = 0;
            MouseEnter_stop();
            if (isActionCall)
            {
               isActionCall = false;
               actionAnimationStart();
            }
            else
            {
               if (!isMouseInside)
               {
                  MouseLeave_start();
               }
               else
               {
                  MouseOver_start();
               }
            }
         }
      }

      private void MouseLeave_start()
      {
         if (this.modelarray!=null && this.modelarray.Count>0)
         {
             // During zoom the leave is only recorded, not played.
             if (isZoomAnimInProgress)
             {
                 MouseLeaveStartDuetoZoomProgress = true;
                 return;
             }
             // The leave is also skipped while idle plays, while an enter or leave is already
             // running, or while the control is transparent.
             if (isIdleAnimation || isMouseLeaveAnimInProgress || isMouseEnterAnimationInProgress || base.Opacity == 0 || isZoomAnimInProgress)
             {
                 return;
             }
             isMouseLeaveAnimInProgress = true;
             this.ResetImageCanvasLeft(mouseleaveframes);
             this.LoadAnim(ModelState.MouseLeave);
             myDispatcherTimerForMouseLeave.Interval = new TimeSpan(0, 0, 0, 0, 37);
             myDispatcherTimerForMouseLeave.Tick += new EventHandler(myDispatcherTimerForMouseLeave_Tick);
             myDispatcherTimerForMouseLeave.Start();
             PlayMediaSound(MouseLeaveSoundFilePath);
         }
      }

      private void myDispatcherTimerForMouseLeave_Tick(object sender, EventArgs e)
      {
         int _frameWidth = frameWidth;
         int frameCount_MouseLeave = modelarray.Where(items => items.Key == ModelState.MouseLeave).Select(items => items.Value).First().Count();
         int[] arrays = modelarray.Where(items => items.Key == ModelState.MouseLeave).Select(items => items.Value).First();
         Canvas.SetLeft(mouseleaveframes, -1 * arrays[MouseLeave_frameCounter] * _frameWidth);
         MouseLeave_frameCounter++;
         //Check to Stop Animation
         if (MouseLeave_frameCounter >= frameCount_MouseLeave)
         {
            // After the leave strip, a pending action runs first. If the pointer came back, the
            // enter plays again; otherwise the static loop starts unless it is already running.
            MouseLeave_frameCounter = 0;
            MouseLeave_stop();
            if (isActionCall)
            {
               isActionCall = false;
               actionAnimationStart();
            }
            else
            {
               if (isMouseInside)
               {
                  MouseEnter_start();
               }
               else
               {
                  if (!isStaticAnimation)
                  {
                     StaticAnimationStart();
                  }
               }
            }
         }
      }

      public void MouseLeave_stop()
      {
         isMouseLeaveAnimInProgress = false;
         myDispatcherTimerForMouseLeave.Stop();
         myDispatcherTimerForMouseLeave.Tick -= new EventHandler(myDispatcherTimerForMouseLeave_Tick);
         MouseLeave_frameCounter = 0;
      }

      public void MouseOver_start()
      {
        if (this.modelarray!=null && this.modelarray.Count>0)
        {
            // Mouse over restarts from a stopped timer each time and decodes the over strip again.
            MouseOver_stop();
            this.LoadAnim(ModelState.MouseOver);
            this.ResetImageCanvasLeft(mouseoverframes);
            myDispatcherTimerForMouseOver.Interval = new TimeSpan(0, 0, 0, 0, 37);
            myDispatcherTimerForMouseOver.Tick += new EventHandler(myDispatcherTimerForMouseOver_Tick);
            myDispatcherTimerForMouseOver.Start();
        }
      }

      private void myDispatcherTimerForMouseOver_Tick(object sender, EventArgs e)
      {
         // Each tick checks the pointer first. Once it is outside and no zoom is running, the loop
         // stops and mouse leave plays; during zoom the loop keeps going.
         if (!isMouseInside && !isZoomAnimInProgress)
         {
            MouseOver_stop();
            MouseLeave_start();
            return;
         }
         int _frameWidth = frameWidth;
         int frameCount_MouseOver = modelarray.Where(items => items.Key == ModelState.MouseOver).Select(items => items.Value).First().Count();
         int[] arrays = modelarray.Where(items => items.Key == ModelState.MouseOver).Select(items => items.Value).First();
         Canvas.SetLeft(mouseoverframes, -1 * arrays[MouseOver_frameCounter] * _frameWidth);
         MouseOver_frameCounter++;
         //Check to Stop Animation
         if (MouseOver_frameCounter >= frameCount_MouseOver)
         {
            MouseOver_frameCounter = 0;
            this.ResetImageCanvasLeft(mouseoverframes);
         }
      }

      private void MouseOver_stop()
      {
         myDispatcherTimerForMouseOver.Stop();
         myDispatcherTimerForMouseOver.Tick -= new EventHandler(myDispatcherTimerForMouseOver_Tick);
         MouseOver_frameCounter = 0;
      }

      public void StartMouseLeaveAnim()
      {
         // Plays the leave that MouseLeave_start put off during zoom and clears the request. If no
         // leave was put off, it does nothing.
         if (MouseLeaveStartDuetoZoomProgress)
         {
            MouseLeave_start();
            MouseLeaveStartDuetoZoomProgress = false;
         }
      }

      #region ImageControl Methods

      /// Animation Ends here  ////

      bool isActionCall = false;




      /// <summary>
      /// LoadAnim is All Animation State Images like MouseEnter , MouseLeaave ,Idle ,Action etc.,
      /// </summary>
      /// <param name="state">Enum State</param>
      private void LoadAnim(ModelState state)
      {
         // Makes one sprite layer visible through opacity and drops the decoded images of layers
         // that are not needed. Action, enter, leave and static reuse an existing source, while
         // idle and over are decoded again on every call.
         switch (state)
         {
            case ModelState.Action:
               if (actionframes.Source == null)
               {
                  actionframes.Source = CreateImage(actionImageStream, actionImage);
               }
               idleframes.Source = null;
               idleLastframes.Source = null;
               staticframes.Source = null;
               mouseoverframes.Source = null;
               // Enter and leave images are dropped only while hotspots are hidden. In info mode
               // they stay decoded so the item can switch between them without decoding again.
               ResetMouseEnterAndLeaveImage();
               actionframes.Opacity = 1;
               idleframes.Opacity = 0;
               idleLastframes.Opacity = 0;
               staticframes.Opacity = 0;
               mouseenterframes.Opacity = 0;
               mouseleaveframes.Opacity = 0;
               mouseoverframes.Opacity = 0;
               // The action-last strip is decoded together with the action strip, so the switch at
               // the end of the action needs no decoding. Its layer stays transparent until
               // actionLastAnimationStart.
               if (!String.IsNullOrEmpty(actionLastImage))
               {
                  if (actionframes1.Source == null)
                  {
                     actionframes1.Source = CreateImage(actionLastImageStream, actionLastImage);
                  }
               }
               break;
            case ModelState.Idle:
               idleframes.Source = CreateImage(idleImageStream, idleImage);
               actionframes.Source = null;
               staticframes.Source = null;
               mouseoverframes.Source = null;
               ResetMouseEnterAndLeaveImage();
               actionframes1.Source = null;
               actionframes.Opacity = 0;
               actionframes1.Opacity = 0;
               idleframes.Opacity = 1;
               staticframes.Opacity = 0;
               mouseenterframes.Opacity = 0;
               mouseleaveframes.Opacity = 0;
               mouseoverframes.Opacity = 0;
               // The idle-last strip is decoded only when a path is set. Its source then tells the
               // idle tick whether to chain into idle-last.
               if (!String.IsNullOrEmpty(idleLastImage))
               {
                  idleLastframes.Source = CreateImage(idleLastImageStream, idleLastImage);
               }
               break;
            case ModelState.MouseEnter:
               if (mouseenterframes.Source == null)
               {
                  mouseenterframes.Source = CreateImage(mouseEnterImageStream, mouseEnterimage);
               }
               // Outside info mode, entering drops the leave image. With hotspots visible, both
               // images stay loaded.
               if (highlighter1.Visibility == System.Windows.Visibility.Collapsed)
               {
                  mouseleaveframes.Source = null;
               }
               mouseoverframes.Source = null;
               idleframes.Source = null;
               idleLastframes.Source = null;
               staticframes.Source = null;
               actionframes.Opacity = 0;
               actionframes1.Opacity = 0;
               idleframes.Opacity = 0;
               idleLastframes.Opacity = 0;
               staticframes.Opacity = 0;
               mouseenterframes.Opacity = 1;
               mouseleaveframes.Opacity = 0;
               mouseoverframes.Opacity = 0;
               break;
            case ModelState.MouseLeave:
               if (mouseleaveframes.Source == null)
               {
                  mouseleaveframes.Source = CreateImage(mouseLeaveImageStream, mouseLeaveimage);
               }
               // Mirror of the enter case: outside info mode, leaving drops the enter image.
               if (highlighter1.Visibility == System.Windows.Visibility.Collapsed)
               {
                  mouseenterframes.Source = null;
               }
               mouseoverframes.Source = null;
               idleframes.Source = null;
               idleLastframes.Source = null;
               staticframes.Source = null;
               actionframes.Opacity = 0;
               actionframes1.Opacity = 0;
               idleframes.Opacity = 0;
               idleLastframes.Opacity = 0;
               staticframes.Opacity = 0;
               mouseenterframes.Opacity = 0;
               mouseleaveframes.Opacity = 1;
               mouseoverframes.Opacity = 0;
               break;
            case ModelState.MouseOver:
               mouseoverframes.Source = CreateImage(mouseOverImageStream, mouseOverimage);
               ResetMouseEnterAndLeaveImage();
               idleframes.Source = null;
               idleLastframes.Source = null;
               staticframes.Source = null;
               actionframes.Opacity = 0;
               actionframes1.Opacity = 0;
               idleLastframes.Opacity = 0;
               idleframes.Opacity = 0;
               staticframes.Opacity = 0;
               mouseenterframes.Opacity = 0;
               mouseleaveframes.Opacity = 0;
               mouseoverframes.Opacity = 1;
               break;
            case ModelState.Static:
               if (staticframes.Source == null)
               {
                  staticframes.Source = CreateImage(staticImageStream, staticImage);
               }
               idleframes.Source = null;
               idleLastframes.Source = null;
               mouseoverframes.Source = null;
               ResetMouseEnterAndLeaveImage();
               actionframes.Opacity = 0;
               actionframes1.Opacity = 0;
               idleframes.Opacity = 0;
               idleLastframes.Opacity = 0;
               staticframes.Opacity = 1;
               mouseenterframes.Opacity = 0;
               mouseleaveframes.Opacity = 0;
               mouseoverframes.Opacity = 0;
               break;
            default:
               // Any other state, including transition, is rejected with an exception.
               throw new Exception("Unexpected state");
         }
      }

      private void ResetMouseEnterAndLeaveImage()
      {
        // highlighter1's visibility serves here, as elsewhere in this class, as the sign that info
        // mode is on.
        if (highlighter1.Visibility == System.Windows.Visibility.Collapsed)
        { 
         mouseenterframes.Source = null;
         mouseleaveframes.Source = null;
        }
      }

      public void LoadStaticImage()
      {
         // Shows the static strip without starting its timer. It does nothing when the strip is
         // already decoded.
         if (staticframes.Source == null)
         {
            staticframes.Source = CreateImage(staticImageStream, staticImage);
         }
      }

        /// <summary>
        /// Loads Particular Item's Animation images
        /// </summary>
        /// <param name="index">ImageControl item index</param>
      public void LoadDictionaryArray(int index)
      {
          // Indices 0 to 4 each select a fixed set of frame tables, sounds, cell size and hit
          // polygon. Any other index keeps the previous values, but still restarts the static loop
          // and sets the clip.
          if (index == 0)
          {
              modelarray = ModelDictionaryLoader.GetTRACK3R_Array();
              framesActionSoundFilePath = new Uri(ModelDictionaryLoader.GetTrackerActionSound(), UriKind.Relative); 
              framesIdleSoundFilePath = new Uri(ModelDictionaryLoader.GetTrackerIdleSound(), UriKind.Relative); 
              MouseEnterSoundFilePath = new Uri(ModelDictionaryLoader.GetTrackerEnterSound(), UriKind.Relative); 
              MouseLeaveSoundFilePath = new Uri(ModelDictionaryLoader.GetTrackerLeaveSound(), UriKind.Relative);
              // One strip cell is 524 by 355 pixels here. The clip rectangle at the end uses these
              // values.
              frameWidth = 524;
              frameHeight = 355;  
              framepoly.Points = ModelDictionaryLoader.GetTrackerPolygonPoints();
          }
          if (index == 1)
          {
              modelarray = ModelDictionaryLoader.GetSPIK3R_Array();
              framesActionSoundFilePath = new Uri(ModelDictionaryLoader.GetSpikerActionSound(), UriKind.Relative); 
              framesIdleSoundFilePath = new Uri(ModelDictionaryLoader.GetSpikerIdleSound(), UriKind.Relative); 
              MouseEnterSoundFilePath = new Uri(ModelDictionaryLoader.GetSpikerEnterSound(), UriKind.Relative); 
              MouseLeaveSoundFilePath = new Uri(ModelDictionaryLoader.GetSpikerLeaveSound(), UriKind.Relative);  
              frameWidth = 773;
              frameHeight = 675;
              framepoly.Points = ModelDictionaryLoader.GetSpikerPolygonPoints();
          }
          if (index == 2)
          {
              modelarray = ModelDictionaryLoader.GetEV3RSTORMAE_Array();
              framesActionSoundFilePath = new Uri(ModelDictionaryLoader.GetEV3StormActionSound(), UriKind.Relative); 
              framesIdleSoundFilePath = new Uri(ModelDictionaryLoader.GetEV3StormIdleSound(), UriKind.Relative); 
              MouseEnterSoundFilePath = new Uri(ModelDictionaryLoader.GetEV3StormEnterSound(), UriKind.Relative); 
              MouseLeaveSoundFilePath = new Uri(ModelDictionaryLoader.GetEV3StormLeaveSound(), UriKind.Relative);
              frameWidth = 691;
              frameHeight = 982;
              framepoly.Points = ModelDictionaryLoader.GetEV3StormPolygonPoints();
          }
          if (index == 3)
          {
              modelarray = ModelDictionaryLoader.GetR3PTAR_Array();
              framesActionSoundFilePath = new Uri(ModelDictionaryLoader.GetRaptarActionSound(), UriKind.Relative); 
              framesIdleSoundFilePath = new Uri(ModelDictionaryLoader.GetRaptarIdleSound(), UriKind.Relative); 
              MouseEnterSoundFilePath = new Uri(ModelDictionaryLoader.GetRaptarEnterSound(), UriKind.Relative); 
              MouseLeaveSoundFilePath = new Uri(ModelDictionaryLoader.GetRaptarLeaveSound(), UriKind.Relative);
              frameWidth = 696;
              frameHeight = 904;
              framepoly.Points = ModelDictionaryLoader.GetRaptarPolygonPoints();
          }
          if (index == 4)
          {
              modelarray = ModelDictionaryLoader.GetGRIPP3R_Array();
              framesActionSoundFilePath = new Uri(ModelDictionaryLoader.GetGripperActionSound(), UriKind.Relative); 
              framesIdleSoundFilePath = new Uri(ModelDictionaryLoader.GetGripperIdleSound(), UriKind.Relative); 
              MouseEnterSoundFilePath = new Uri(ModelDictionaryLoader.GetGripperEnterSound(), UriKind.Relative); 
              MouseLeaveSoundFilePath = new Uri(ModelDictionaryLoader.GetGripperLeaveSound(), UriKind.Relative);
              frameWidth = 594;
              frameHeight = 684;
              framepoly.Points = ModelDictionaryLoader.GetGripperPolygonPoints();
          }

          // The static loop starts at once. RootCanvas is then clipped to one cell, for example
          // 0,0,524,355 for index 0, so only the current frame of the strip shows.
          this.StaticAnimationStart();
          RectangleGeometry rect= new RectangleGeometry();
            rect.Rect = new Rect(0, 0, frameWidth, frameHeight);
          RootCanvas.Clip = rect;
      }

      public void ShowInfo(double zoomScaling)
      {
         // Turns info mode on: the three hotspots are shown at 25 divided by the zoom. At zoom 2
         // that gives 12.5-pixel hotspots and a popup at half scale, so both keep their on-screen
         // size.
         zoomScale = zoomScaling;
         double scalingForHighlightInfo = 1 / zoomScale;

         highlighter1.Width = HIGHLIGHT_INFO_WIDTH * scalingForHighlightInfo;
         highlighter1.Height = HIGHLIGHT_INFO_HEIGHT * scalingForHighlightInfo;
         highlighter1.Visibility = Visibility.Visible;
         // The hit area is rebuilt from the element's Canvas.Left and Canvas.Top, so within() uses
         // the resized width as the circle's diameter.
         this.highlightPoints[0].Coordinates = new Rect((double)highlighter1.GetValue(Canvas.LeftProperty),
                                                        (double)highlighter1.GetValue(Canvas.TopProperty),
                                                        highlighter1.Width,
                                                        highlighter1.Height);
         highlighter2.Visibility = Visibility.Visible;
         highlighter2.Width = HIGHLIGHT_INFO_WIDTH * scalingForHighlightInfo;
         highlighter2.Height = HIGHLIGHT_INFO_HEIGHT * scalingForHighlightInfo;
         this.highlightPoints[1].Coordinates = new Rect((double)highlighter2.GetValue(Canvas.LeftProperty),
                                                        (double)highlighter2.GetValue(Canvas.TopProperty),
                                                        highlighter2.Width,
                                                        highlighter2.Height);
         highlighter3.Visibility = Visibility.Visible;
         highlighter3.Width = HIGHLIGHT_INFO_WIDTH * scalingForHighlightInfo;
         highlighter3.Height = HIGHLIGHT_INFO_HEIGHT * scalingForHighlightInfo;
         this.highlightPoints[2].Coordinates = new Rect((double)highlighter3.GetValue(Canvas.LeftProperty),
                                                        (double)highlighter3.GetValue(Canvas.TopProperty),
                                                        highlighter3.Width,
                                                        highlighter3.Height);
         (this.popupInfoCanvas.RenderTransform as ScaleTransform).ScaleX = 1 / zoomScale;
         (this.popupInfoCanvas.RenderTransform as ScaleTransform).ScaleY = 1 / zoomScale;
         // Restores the popup's opacity and the zero head width, matching the state that
         // MoreInfoPopUpFadeOutAnim_Completed leaves.
         InfoBodyStack.Opacity = 1;
         infoHeadStack.Opacity = 1;
         infoHeadStack.Width = 0;
      }

      public void HideInfo()
      {
         // Leaves info mode by hiding the hotspots and closing the popup at once, without the
         // fade-out animation.
         highlighter1.Visibility = Visibility.Collapsed;
         highlighter2.Visibility = Visibility.Collapsed;
         highlighter3.Visibility = Visibility.Collapsed;
         MoreInfoPopUp.IsOpen = false;
         this.MoreInfoPopUp.Visibility = Visibility.Collapsed;
         this.infoHeadStack.Visibility = Visibility.Collapsed;
         this.InfoBodyStack.Visibility = Visibility.Collapsed;
      }

      public void CollpseAllPopups()
      {
         MoreInfoPopUp.IsOpen = false;
      }

      private void MouseIsInsideImage()
      {
        
         // Clears idle and static before the enter animation. StopIdleAnimation does not restart
         // static here, because isMouseInside is already true.
         if (isIdleAnimation)
         {
            StopIdleAnimation();
         }
         if (isStaticAnimation)
         {
            StaticAnimationStop();
         }
         MouseEnter_start();
      }

      public void SetImageCanvas()
      {
         // Moves the visible layer back to its first cell, checking enter, then over, then static.
         // The cover-flow modes are left unchanged.
         if (this.IsBottomCoverFlow || this.IsFanZoneCoverFlow)
         {
            return;
         }
         if (mouseenterframes.Opacity == 1)
         {
            Canvas.SetLeft(mouseenterframes, 0);
            return;
         }
         if (mouseoverframes.Opacity == 1)
         {
            Canvas.SetLeft(mouseoverframes, 0);
            return;
         }
         if (staticframes.Opacity == 1)
         {
            Canvas.SetLeft(staticframes, 0);
         }
      }

      public Point GetImagePoints(MouseEventArgs e)
      {
         // Returns the pointer position relative to the visible sprite layer, checking enter,
         // over, action and static in that order. Idle, idle-last and leave layers are not
         // checked, and when none matches the result is (0,0).
         if (mouseenterframes.Opacity == 1)
         {
            return e.GetPosition(mouseenterframes);
         }
         if (mouseoverframes.Opacity == 1)
         {
            return e.GetPosition(mouseoverframes);
         }
         if (actionframes.Opacity == 1)
         {
            return e.GetPosition(actionframes);
         }
         if (staticframes.Opacity == 1)
         {
            return e.GetPosition(staticframes);
         }
         return new Point(0, 0);
      }

      public void StopIdleAnimation()
      {
          // Also stops and rewinds the sound and resets both idle counters. The static loop
          // resumes only when the pointer is outside.
          mediaPlayer.Stop();
          mediaPlayer.Position = TimeSpan.Zero;
          myDispatcherTimer.Stop();
         myDispatcherTimer.Tick -= new EventHandler(myDispatcherTimer_Tick);
         idleLastDispatcherTimer.Stop();
         idleLastDispatcherTimer.Tick -= new EventHandler(idleLastDispatcherTimer_Tick);
         isIdleAnimation = false;
         framecount = 0;
         idleLastframecount = 0;
         if (!isMouseInside)
         {
            StaticAnimationStart();
         }
      }

      #region UIControls Properties
      #endregion

      private void framepoly_MouseEnter(object sender, MouseEventArgs e)
      {
         framepoly.Cursor = Cursors.Arrow;
         // Entering again while already inside is ignored.
         if (isMouseInside)
         {
            return;
         }
         isMouseInside = true;
         // Outside info mode, entry waits 500 ms on a one-shot timer and starts the enter
         // animation only if the pointer is still inside and nothing blocks it, which filters out
         // brief passes. In info mode it starts at once.
         if (this.highlighter1.Visibility == System.Windows.Visibility.Collapsed)
         {
            System.Windows.Threading.DispatcherTimer timer = new System.Windows.Threading.DispatcherTimer();
            timer.Interval = TimeSpan.FromMilliseconds(500);
            // The lambda captures timer so it can stop itself after the first tick.
            timer.Tick += (timerSender, timerArgs) =>
            {
               if (this.isMouseInside && !isZoomAnimInProgress && !IsBottomCoverFlow && !IsFanZoneCoverFlow && !isActionAnimInProgress)
               {
                  MouseIsInsideImage();
               }
               timer.Stop();

            };
            timer.Start();
         }
         else
         {
            if (!IsBottomCoverFlow && !IsFanZoneCoverFlow && !isActionAnimInProgress && !isZoomAnimInProgress)
             {
               MouseIsInsideImage();
             }
         }
      }

      private void framepoly_MouseLeave(object sender, MouseEventArgs e)
      {
         // Only clears the flag; running animations react on their next tick or when they finish.
         // The popup collapses now unless it is still opening or closing, in which case
         // InfoBodyIn_Completed handles it.
         this.isMouseInside = false;
         if (!isMoreInfoAnimInProgress && !isMoreInfoCollapseAnimInProgress)
         {
            StopMoreInfoAnim();
         }
      }
      private void downloadingicon_MouseEnter(object sender, MouseEventArgs e)
      {
          // Hover swaps the icon image and gives the button text a hand cursor; leaving restores
          // both.
          this.buttonState.Cursor = Cursors.Hand;
         downloadingicon.Source = downloadhover;
      }

      private void downloadingicon_MouseLeave(object sender, MouseEventArgs e)
      {
          this.buttonState.Cursor = Cursors.Arrow;
         downloadingicon.Source = downloadnormal;
      }



      #region CreateMouthButton 

      /// <summary>
      /// Raised by the download button, only in fan-zone mode, with CurrentIndex and this control.
      /// </summary>
      public event CreateButtonClicked OnButtonClicked;

      public delegate void CreateButtonClicked(int curIndex, ImageControl image);

      private void DownloadingState_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
      {
         // The icon goes back to its normal image on every click; only fan-zone mode reports the
         // click.
         downloadingicon.Source = downloadnormal;
         if (this.IsFanZoneCoverFlow)
         {
            OnButtonClicked(this.CurrentIndex, this);
         }
      }

      #endregion 

      private void frames_MouseEnter(object sender, MouseEventArgs e)
      {            
         // In fan-zone mode, hover scrolls the description back to the top and shows the overlay.
         // In other modes the overlay is kept hidden.
         if (this.IsFanZoneCoverFlow)
         {
            scroll.ScrollToVerticalOffset(0);
            overlay.Visibility = Visibility.Visible;
            overItem.Opacity = 1.0;
            return;
         }
         overlay.Visibility = Visibility.Collapsed;
         overItem.Opacity = 0;
      }

      private void overItem_MouseLeave(object sender, MouseEventArgs e)
      {
         if (this.IsFanZoneCoverFlow)
         {
            overItem.Opacity = 0;
            overlay.Visibility = Visibility.Collapsed;
         }
      }

      public void MuteSounds()
      {
          // Stops both players and sets their volume to zero. UnMuteSounds only restores volume,
          // so sound returns with the next source played.
          player.Stop();
          mediaPlayer.Stop();
         player.Volume = 0;
         mediaPlayer.Volume = 0;
      }

      public void UnMuteSounds()
      {
         player.Volume = 1;
         mediaPlayer.Volume = 1;
      }

      #endregion 

      #region more Info
      /// <summary>
      /// Popup state: the two flags block a new popup while one is opening or collapsing.
      /// currenthighlightInfoIndex is the hotspot whose popup is showing, or -1 for none.
      /// </summary>
      bool isMoreInfoCollapseAnimInProgress = false;
      bool isMoreInfoAnimInProgress = false;
      HighLightInfo currentHighlightItem;
      Point mousePoint;
      int currenthighlightInfoIndex = -1;

      private void ShowMoreInfo()
      {
         // Opens only when a hotspot is under the pointer and no popup animation is running.
         if (currentHighlightItem != null && !isMoreInfoAnimInProgress && !isMoreInfoCollapseAnimInProgress)
         {
            currenthighlightInfoIndex = currentHighlightItem.Index;
            popupInfoCanvas.Visibility = System.Windows.Visibility.Visible;


            // Offsets the popup 19 right and 44 up in unscaled pixels, divided by the zoom; at
            // zoom 2 that is 9.5 right and 22 up.
            Canvas.SetLeft(popupInfoCanvas, currentHighlightItem.Coordinates.Left + ((19) * (1 / zoomScale)));
            Canvas.SetTop(popupInfoCanvas, currentHighlightItem.Coordinates.Top - ((44) * (1 / zoomScale)));

            MoreInfo.Text = currentHighlightItem.Description;
            Title.Text = currentHighlightItem.Title;
            MoreInfoPopUp.IsOpen = true;
            // The head storyboard runs first, and FadePopupStoryboard_Completed then shows the
            // body. The flag stays set until the body animation has finished.
            FadePopupStoryboard.Begin();               
            this.MoreInfoPopUp.Visibility = Visibility.Visible;
            this.infoHeadStack.Visibility = Visibility.Visible;
            isMoreInfoAnimInProgress = true;

            player.Source = InfoboxSound_Expand;
         }
      }

      private void FadePopupStoryboard_Completed(object sender, EventArgs e)
      {
         // Second stage: the body appears only after the head animation finishes.
         InfoBodyStack.Visibility = Visibility.Visible;
         InfoBodyIn.Begin();
      }

      private void InfoBodyIn_Completed(object sender, EventArgs e)
      {
         // When opening ends, the popup collapses again if the pointer has moved to another
         // hotspot, to no hotspot, or out of the item. A deferred action then starts.
         isMoreInfoAnimInProgress = false;
         if (currentHighlightItem != null)
         {
            if (currentHighlightItem.Index != currenthighlightInfoIndex)
            {
               StopMoreInfoAnim();
            }
            else
            {
               if (!isMouseInside)
               {
                  StopMoreInfoAnim();
               }
            }
         }
         else
         {
            StopMoreInfoAnim();
         }
         if (isActionCall)
         {
            isActionCall = false;
            actionAnimationStart();
         }
      }

      private void StopMoreInfoAnim()
      {
         // Starts the fade-out only when the popup canvas is visible, so calls while it is hidden
         // do nothing.
         if (popupInfoCanvas.Visibility == System.Windows.Visibility.Visible)
         {
            MoreInfoPopUpFadeOutAnim.Begin();
            isMoreInfoCollapseAnimInProgress = true;
            player.Source = InfoboxSound_Collapse;
         }
      }

      private void MoreInfoPopUpFadeOutAnim_Completed(object sender, EventArgs e)
      {
         // Resets every popup part to its closed state.
         MoreInfoPopUp.IsOpen = false;
         this.MoreInfoPopUp.Visibility = Visibility.Collapsed;
         this.InfoBodyStack.Visibility = Visibility.Collapsed;
         this.infoHeadStack.Visibility = Visibility.Collapsed;
         InfoBodyStack.Opacity = 1;
         infoHeadStack.Opacity = 1;
         infoHeadStack.Width = 0;
         MoreInfo.Text = string.Empty;
         Title.Text = string.Empty;
         isMoreInfoCollapseAnimInProgress = false;
         popupInfoCanvas.Visibility = System.Windows.Visibility.Collapsed;
         currenthighlightInfoIndex = -1;
         // If info mode is still on and the pointer is inside, the last known pointer position is
         // checked again, so a hotspot reached during the animation opens its popup.
         if (this.highlighter1.Visibility == System.Windows.Visibility.Visible)
         {
            if (isMouseInside)
            {
               ProcessHighlightInfo();
            }
         }
      }

      private void framepoly_MouseMove(object sender, MouseEventArgs e)
      {
         // Hotspot tracking runs only in info mode.
         if (this.highlighter1.Visibility == System.Windows.Visibility.Collapsed)
         {
            return;
         }
         // The position is measured relative to RootCanvas, the same space as the hotspot Canvas
         // coordinates.
         mousePoint = e.GetPosition(RootCanvas);
         ProcessHighlightInfo();
      }

      private void ProcessHighlightInfo()
      {
         // Over a hotspot with an action, the cursor becomes a hand. A new popup opens only when
         // the hotspot differs from the one shown, or none is shown, and no popup animation is
         // running.
         currentHighlightItem = findItem(mousePoint);
         if (currentHighlightItem != null)
         {
            if (currentHighlightItem.HasAction)
            {
               framepoly.Cursor = Cursors.Hand;
            }
            else
            {
               framepoly.Cursor = Cursors.Arrow;
            }
            if (currentHighlightItem.Index != currenthighlightInfoIndex
               || currenthighlightInfoIndex == -1)
            {
               if (isMoreInfoAnimInProgress || isMoreInfoCollapseAnimInProgress)
               {
                  return;
               }
               ShowMoreInfo();
            }
         }
         else
         {
            framepoly.Cursor = Cursors.Arrow;
            // With no hotspot under the pointer, the popup collapses, but not while it is still
            // opening or closing.
            if (!isMoreInfoAnimInProgress && !isMoreInfoCollapseAnimInProgress)
            {
               StopMoreInfoAnim();
            }
         }
      }

      public bool IsActionOnPoint(Point p)
      {
         // Hit test for callers outside this control, using the same circle test as the popup.
         HighLightInfo item = findItem(p);
         if (item != null)
         {
            if (item.HasAction)
            {
               return true;
            }
         }
         return false;
      }

      public bool CheckIfMouseOverItem(Point p)
      {
         // True for any hotspot under the point, whether or not it has an action.
         HighLightInfo item = findItem(p);
         if (item != null)
         {
            return true;
        }
         return false;
      }

      #endregion

      /// <summary>
      /// One hotspot: its hit rectangle, popup text, whether clicking it has an action, and its
      /// position in highlightPoints.
      /// </summary>
      private class HighLightInfo
      {
         public Rect Coordinates { get; set; }

         public string Title { get; private set; }

         public string Description { get; private set; }

         public bool HasAction { get; private set; }

         public int Index { get; private set; }

         public HighLightInfo(Rect _rect, string _title, string _desc, bool _hasAction, int _index)
         {
            Description = _desc;
            Coordinates = _rect;
            Title = _title;
            HasAction = _hasAction;
            Index = _index;
         }

         public bool within(Point p)
         {
            // Treats the hotspot as a circle centered in the rectangle, with a radius of half its
            // width; height only moves the center. For rectangle (100,50,25,25), the center is
            // (112.5,62.5) and the radius 12.5, so point (120,70), about 10.6 away, is inside.
            Point center = new Point(Coordinates.Left + Coordinates.Width / 2,
                                     Coordinates.Top + Coordinates.Height / 2);
            double distance = Math.Sqrt(Math.Pow((p.X - center.X), 2)
               + Math.Pow((p.Y - center.Y), 2));

            if (distance <= Coordinates.Width / 2)
            {
               return true;
            }

            return false;
         }
      }



        #region panda items


        /// <summary>
        /// Raised when the play rectangle is clicked, with CurrentIndex and this control.
        /// </summary>
        public event QuickstartRectangle ItemClick;

        public delegate void QuickstartRectangle(int selectedIndex, ImageControl curImage);

        private void videoPlayRectangle_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ItemClick(this.CurrentIndex, this);
        }
        #endregion
    }
}
