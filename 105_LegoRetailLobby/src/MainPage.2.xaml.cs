/*
 * Runs the lobby page: five robot model images on a large background canvas, a zoom into one model
 * with its info panel, three content tabs, and the lobby sounds. Data comes in through the
 * DynamicLoader: the constructor loads the browser XML, or Init loads lobby.xml from the editor,
 * and loader_loaded fills the five ImageControls, fonts and sounds. Once all five image controls
 * have raised Loaded, Content_Resized computes scaleX, scaleModel and the background offset, and
 * the idle timer starts. A click on a model calls startAnim, which fills the keyframes and begins
 * zoomAnim2, and zoomAnim_Completed then chains fade storyboards. Their Completed handlers are the
 * only places that clear isZoomAnimInProgress, and most click handlers check that flag, so input
 * stays blocked from startAnim until the fades finish. Loaded and Unloaded pair up their event
 * subscriptions, and isFirstTimeLoaded tells a reload apart from the first load.
 */
namespace Lego.Retail.Lobby
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Ink;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using System.Windows.Shapes;
    using System.Windows.Threading;
    using Lego.Retail.Styles;
    using Lego.Retail.ControlLibrary;
    using Lego.Retail.RSSReader;
    using NationalInstruments.X3.PluginInterfaces;
    using System.Windows.Interop;
    using System.Collections.ObjectModel;

    public partial class MainPage : UserControl
    {
        /// <summary>
        /// RssFeedUrl is the key passed to GetUrlToDownloadXml; rssFeedURL is the file name
        /// appended to editor.WebServerRoot when that lookup comes back empty.
        /// </summary>
        private const string RssFeedUrl = "RssFeed";
        private const string rssFeedURL = "mindstormsnews.xml";
        /// <summary>
        /// Bounds every per-model loop and index check; it has to match the five controls added in
        /// the constructor and the five entries in each offset and size list.
        /// </summary>
        private const int NO_OF_MODELS = 5;
        /// <summary>
        /// Used as the key time of coverInX: arrow moves between models use 380 ms and zooms
        /// started by a click use 580 ms.
        /// </summary>
        private const double MOVE_ANIM_DURATION = 380;
        private const double ZOOM_ANIM_DURATION = 580;
        /// <summary>
        /// Stored in currentTabIndex so that clicking the News or More tab while it is already
        /// active returns before its content is downloaded again.
        /// </summary>
        private const int IntroTabIndex = 1;
        private const int NewsTabIndex = 2;
        private const int BonusModelsTabIndex = 3;
        /// <summary>
        /// These keys are looked up in LocalizedContentProvider, and each key itself becomes the
        /// tab caption when its lookup returns null or empty.
        /// </summary>
        private const string introductioncontent = "QuickStart";
        private const string newscontent = "News";
        private const string fanzonecontent = "MoreRobots";
        /// <summary>
        /// Content_Resized subtracts titlebarHeight from the page height and divides by modelHeight
        /// to get scaleModel, and divides the page width by backroundWidth to get scaleX.
        /// </summary>
        private const double titlebarHeight = 124.0;
        private const int backroundWidth = 3000;
        private const int modelHeight = 982;
        /// <summary>
        /// SetTypography compares the font scale to this value with exact equality and switches on
        /// capital spacing for the tab captions only on a match.
        /// </summary>
        private const double KoratakiScale = 0.76;

        /// <summary>
        /// Filled in the constructor in the order imagecontrol1 to imagecontrol5, so list index i
        /// is model i in offsets, placeOffsets and sizes, and suffix i + 1 in the fade storyboard
        /// resource keys.
        /// </summary>
        private List<ImageControl> controls = new List<ImageControl>();
        private LobbyFontProperties fontproperties = new LobbyFontProperties();
        /// <summary>
        /// Starts at 0.37, which is also the lowest value Content_Resized allows; it is the
        /// zoomed-out scale, while scaleModel is the zoomed-in scale and zoomScaling holds the last
        /// zoom target handed to ShowInfo.
        /// </summary>
        private double scaleX = 0.37;
        private double scaleModel = 0.68;
        private double zoomScaling = 1.0;
        /// <summary>
        /// Primary screen width, read once in the constructor; it picks the lower bound for
        /// scaleModel and the scale table used when the background would leave a gap.
        /// </summary>
        private double curResolutionWidth;
        private TabFontFamily textFontFamily = new TabFontFamily();
        /// <summary>
        /// Each sound is played by assigning it to audioPlayer.Source; hover over arrows and hover
        /// over tabs both use Hover.mp3.
        /// </summary>
        private Uri ZoomInSoundUri = new Uri("Sound/ZoomIn.mp3", UriKind.Relative);
        private Uri zoomedOutSoundUri = new Uri("Sound/ZoomOut.mp3", UriKind.Relative); 
        private Uri ArrowHoverSoundUri = new Uri("Sound/Hover.mp3", UriKind.Relative);
        private Uri ArrowClickSoundUri = new Uri("Sound/Move.mp3", UriKind.Relative);
        private Uri tabsSoundUri = new Uri("Sound/Hover.mp3", UriKind.Relative);
        private Uri TabClickSoundUri = new Uri("Sound/Click.mp3", UriKind.Relative);
        private Uri InfoboxSound_CollapseUri = new Uri("Sound/Collapse.mp3", UriKind.Relative);
        private Uri InfoboxSound_ExpandUri = new Uri("Sound/Expand.mp3", UriKind.Relative);
        /// <summary>
        /// Two cached icon images, swapped on lobbySoundIcon whenever the mute state changes.
        /// </summary>
        private ImageSource lobbySoundMute; private ImageSource lobbySoundUnMute;
        /// <summary>
        /// True means the lobby is muted: Init copies it from the editor's MuteLobbySound, and each
        /// branch that reads it calls MuteSounds when it is true.
        /// </summary>
        private bool lobbySound; 
        /// <summary>
        /// Unloaded sets this to false, so the next Loaded takes the reload path (rebuild model
        /// images, reapply sound), and Loaded then sets it back to true.
        /// </summary>
        private bool isFirstTimeLoaded = true;
        /// <summary>
        /// Page width at the last load or resize; LoadModelsOnLoaded compares it to the current
        /// width to decide whether a reload needs a full relayout.
        /// </summary>
        private double preActualWidth;
        private IFontSettings fontSetting;
        private IFontSettings fallbackfontSetting;
        /// <summary>
        /// Holds IntroTabIndex, NewsTabIndex or BonusModelsTabIndex for the tab last clicked.
        /// </summary>
        private int currentTabIndex;
        /// <summary>
        /// Localized tab captions; TabStyle picks which textFontFamily property to update by
        /// comparing a tab's text against these strings.
        /// </summary>
        private string introductionText = "";
        private string newsText = "";
        private string fanZoneText = "";

        /// <summary>
        /// When an arrow is collapsed its Source is reset to the normal image, so it does not come
        /// back still showing the hover image.
        /// </summary>
        private ImageSource leftArrowMouseOver;
        private ImageSource leftArrowMouseLeave;
        private ImageSource rightArrowMouseOver;
        private ImageSource rightArrowMouseLeave;
        
        //Resize Properties
        private bool isContentResizeDueToFullScreen = false;
        /// <summary>
        /// Captured at the start of each Content_Resized so that zoom code running later uses the
        /// size from the last resize.
        /// </summary>
        private double CurBrowserHeight;
        private double CurBrowserWidth;
        /// <summary>
        /// The background top offset from the last resize, zero or negative; the zoomed-in top
        /// position is computed from its negation.
        /// </summary>
        private double CurBackOffset;
        /// <summary>
        /// Set when a resize happens while zoomed in, so Content_Resized reapplies the zoom
        /// geometry instead of restarting the zoomed-out idle state.
        /// </summary>
        private bool isContentResizedOnZoomin;

        //Animation-------------------------------------------
        private List<Point> offsets = new List<Point>() {
            new Point(332, 1516),
            new Point(952, 1482),
            new Point(1566, 1249),
            new Point(2061, 1344),
            new Point(2743, 1381)
        };

        /// <summary>
        /// Like offsets, these are model centre points in background coordinates, but only their X
        /// values are used, to work out how far to pan: the distance from a model's X to index 2's
        /// X moves that model to the middle slot. They differ from offsets in X for models 0, 3 and
        /// 4.
        /// </summary>
        private List<Point> placeOffsets = new List<Point>() {
            new Point(355, 1516),
            new Point(952, 1482),
            new Point(1566, 1249),
            new Point(2180, 1344),
            new Point(2763, 1381)
        };

        private List<Point> topLeftOffsets = new List<Point>()
        {
            new Point (70, 1388),
            new Point (566, 1145),
            new Point (1221, 758),
            new Point (1713, 892),
            new Point (2446, 1039)
        };

        /// <summary>
        /// Each Point holds a model's width in X and height in Y; LayoutModels subtracts half of
        /// each from the centre in offsets to get the top-left corner. Model 2's height of 982
        /// equals modelHeight.
        /// </summary>
        private List<Point> sizes = new List<Point>()
        {
            new Point(542, 355),
            new Point(773,675),
            new Point(691, 982),
            new Point(696, 904),
            new Point(594, 684)
        };

        /// <summary>
        /// Horizontal translation of modelCanvas in the zoomed-out view, computed in LayoutModels;
        /// zooming out animates back to it and arrow pans are measured from it.
        /// </summary>
        private double modelsOffset;
        /// <summary>
        /// Ranges from -2 to 2 through the zoomed-out arrow clicks, and offset + 2 indexes
        /// placeOffsets; resizing and zooming out both reset it to 0, the middle model.
        /// </summary>
        private int modelsSelectOffset = 0; //Last param in animation
        //----------------------------------------------

        //DyIdleAnim
        private DispatcherTimer myDispatcherTimer = new DispatcherTimer();
        /// <summary>
        /// -1 until the first tick; afterwards the index of the model last given an idle animation,
        /// so the next tick can stop that animation.
        /// </summary>
        private int randomIndex = -1;
        /// <summary>
        /// Seeded once from the clock ticks truncated to int; GenerateRandomNumber draws from this
        /// one instance, so redraws within a tick continue the same sequence.
        /// </summary>
        private Random idleRandom = new Random((int)DateTime.Now.Ticks);
        //----------------------------------------------

        private DynamicLoader loader;
        /// <summary>
        /// Counts imagecontrol_Loaded calls; only the fifth one triggers the first layout and
        /// starts the timer.
        /// </summary>
        private int numLoaded;
        private IX3Editor editor;
        private CacheManager cache;
        /// <summary>
        /// startAnim flips this before the zoom storyboard begins, so while the storyboard runs it
        /// already holds the target state; zoomAnim_Completed branches on it.
        /// </summary>
        private bool zoomedIn;
        /// <summary>
        /// -1 means no model has been zoomed yet; startAnim copies curSelected into preSelected
        /// before overwriting it, and the arrow fade chain uses preSelected to fade out the model
        /// being left.
        /// </summary>
        private int curSelected = -1;
        private int preSelected = -1;
        /// <summary>
        /// Set by startAnim and cleared only by the fade Completed handlers; the click, arrow and
        /// background handlers return early while it is set, and idle animations are skipped.
        /// </summary>
        private bool isZoomAnimInProgress;
        /// <summary>
        /// Defaults to 0, so the first Content_Resized picks imagecontrol1 as curImage before any
        /// model has been selected.
        /// </summary>
        private int selectedIndex;
        /// <summary>
        /// Set by arrow clicks while zoomed in; zoomAnim_Completed reads it to fade out only the
        /// previous model instead of every other model, then clears it.
        /// </summary>
        private bool isClickOnArrow;
        private ImageControl curImage;
        /// <summary>
        /// Builds the model list in a fixed order, hooks the loader events, and decodes the tab and
        /// sound icons once so later code can compare Source references against them. In a browser
        /// the lobby XML loads at once; on the desktop, data arrives only after Init supplies the
        /// editor.
        /// </summary>
        public MainPage()
        {
            InitializeComponent();

            controls.Add(imagecontrol1);
            controls.Add(imagecontrol2);
            controls.Add(imagecontrol3);
            controls.Add(imagecontrol4);
            controls.Add(imagecontrol5);

            loader = new DynamicLoader();
            loader.loaded += new DynamicLoader.DataLoaded(loader_loaded);
            loader.QuickStartLoaded += new DynamicLoader.QuickStartDataLoaded(loader_QuickStartLoaded);

            // Pack URIs into this assembly's image folder; ImageSourceConverter returns an
            // ImageSource that is cast directly.
            tabMouseDown = (ImageSource)new ImageSourceConverter().ConvertFromString("/Lego.Retail.Lobby;component/image/tabactive.png");
            tabMouseLeave = (ImageSource)new ImageSourceConverter().ConvertFromString("/Lego.Retail.Lobby;component/image/tabnormal.png");
            tabMouseOver = (ImageSource)new ImageSourceConverter().ConvertFromString("/Lego.Retail.Lobby;component/image/tabmousehover.png");
            lobbySoundMute = (ImageSource)new ImageSourceConverter().ConvertFromString("/Lego.Retail.Lobby;component/image/unmuteIcon.png");
            lobbySoundUnMute = (ImageSource)new ImageSourceConverter().ConvertFromString("/Lego.Retail.Lobby;component/image/muteIcon.png");

            // The Intro tab starts active, which matches currentTabIndex below.
            tabIntro.Source = tabMouseDown;
            tabNews.Source = tabMouseLeave;
            tabMore.Source = tabMouseLeave;
            currentTabIndex = IntroTabIndex;

            if (System.Windows.Interop.BrowserInteropHelper.IsBrowserHosted)
            {
                loader.Load("lobbyInBrowser.xml");
            }

            // Read once here, so moving the window to another monitor does not change the clamp
            // bounds used in Content_Resized.
            curResolutionWidth = GetCurResolutionWidth();

            // Only Loaded and Unloaded are hooked here; every other subscription happens in
            // MainPage_Loaded so it pairs with a removal in MainPage_Unloaded.
            this.Loaded += new RoutedEventHandler(MainPage_Loaded);
            this.Unloaded += new RoutedEventHandler(MainPage_Unloaded);

            loadImages();
        }

        /// <summary>
        /// Starts playback as soon as a newly assigned source has opened; handlers elsewhere only
        /// set audioPlayer.Source and AutoPlay.
        /// </summary>
        private void audioPlayer_MediaOpened(object sender, RoutedEventArgs e)
        {
            audioPlayer.Play();
        }

        /// <summary>
        /// Rounds the device-independent primary screen width to a whole number, for example 1365.6
        /// becomes 1366, and returns it as a double.
        /// </summary>
        private double GetCurResolutionWidth()
        {
            int width = (int)Math.Round(SystemParameters.PrimaryScreenWidth);

            return width;
        }

        /// <summary>
        /// The quick-start collection is handed unchanged to the introduction control's bottom
        /// cover flow.
        /// </summary>
        void loader_QuickStartLoaded(ObservableCollection<BottomCoverFlow> quickStartdatacollection)
        {
             IntroductionCtl.SetImageBottomCoverflow(quickStartdatacollection);
        }

        /// <summary>
        /// Subscribes to the main window's resize and state events and to the child controls' click
        /// events. Unloaded removes each one with a new delegate instance, which works because
        /// delegate removal matches on target and method. Then it reapplies the zoom, the sound
        /// state and, on a reload, the model images.
        /// </summary>
        private void MainPage_Loaded(object sender, RoutedEventArgs e)
        {
            Application.Current.MainWindow.SizeChanged += new SizeChangedEventHandler(Content_Resized);
            this.SizeChanged += new SizeChangedEventHandler(MainPage_SizeChanged);
            audioPlayer.MediaOpened += new RoutedEventHandler(audioPlayer_MediaOpened);
            Application.Current.MainWindow.StateChanged += new EventHandler(Content_FullScreenChanged);
            IntroductionCtl.IntroItemClicked += new IntroductionContol.IntroItemClick(Item_Clicked);
            rssFeedCtl.NewsItemClicked += new RSSFeedDisplayControl.NewsItemClick(Item_Clicked);
            bonusModelCtl.MoreRobotsItemClicked += new BonusModelControl.MoreRobotsItemClick(Item_Clicked);
            openRecent.OnOpenRecentTextLoaded += new MenuBarContol.OpenRecentTextLoaded(openRecent_OnTextBlockLoaded);

            //Re-configuring curent model during theme switch.
            if (zoomedIn)
            {
                UpdateCurrentImage(selectedIndex);

                // Gives a page that is still zoomed in its selected model's info popup back when
                // the page loads again.
                curImage.MoreInfoPopUp.IsOpen = true;
            }
            Layout.MouseRightButtonDown += new MouseButtonEventHandler(Layout_MouseRightButtonDown);

            // Applies the stored mute state to the background sound, the five models and the
            // recent-projects menu.
            if (!lobbySound)
            {
                UnMuteSounds();
            }
            else
            {
                MuteSounds();
            }

            // Runs only on a reload, repeating the same mute selection through SetLobbySound.
            if (!isFirstTimeLoaded)
            {
                SetLobbySound();
            }
            // Has to run before isFirstTimeLoaded is set to true below, because it branches on
            // that flag to tell a reload apart from the first load.
            LoadModelsOnLoaded(sender, e);
            isFirstTimeLoaded = true; 
            // Unloaded resets this minimum width to 0.
            openRecent.MinWidth = 195;
        }

        /// <summary>
        /// Picks the bottom row height from the page size: for example 1366x640 gives 173, 1600x900
        /// gives 166 and 1920x1080 gives 145. At a height of exactly 650 with width 1500 to 1700
        /// the first branch wins. imagecontrol_Loaded also calls this with null args, which is fine
        /// because only ActualWidth and ActualHeight are read.
        /// </summary>
        void MainPage_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (this.ActualHeight <= 650 && this.ActualWidth >= 1300)
            {
                bottomRow.Height = new GridLength(173);
            }
            else if (this.ActualHeight >= 650 && this.ActualWidth >= 1500 && this.ActualWidth <= 1700)
            {
                bottomRow.Height = new GridLength(166);
            }
            else
            {
                bottomRow.Height = new GridLength(145);
            }
        }

        /// <summary>
        /// On a reload it relayouts only if the width changed while the page was unloaded, then
        /// restarts the model images; on the first load it only records the width.
        /// </summary>
        private void LoadModelsOnLoaded(object sender, RoutedEventArgs e)
        {
            if (!isFirstTimeLoaded)
            {
                if (preActualWidth != this.ActualWidth)
                {
                    Content_Resized(sender, e);
                }
                LoadAllImageModels();
            }
            else
            {
                preActualWidth = this.ActualWidth;
            }
        }

        /// <summary>
        /// Marks right button presses on Layout as handled, so the routed event does not go on to
        /// elements further up the tree.
        /// </summary>
        public void Layout_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Decodes the normal and hover images for both navigation arrows once; the enter and leave
        /// handlers swap between them.
        /// </summary>
        private void loadImages()
        {
            leftArrowMouseOver = (ImageSource)new ImageSourceConverter().ConvertFromString("/Lego.Retail.Lobby;component/image/previousmouseover.png");
            leftArrowMouseLeave = (ImageSource)new ImageSourceConverter().ConvertFromString("/Lego.Retail.Lobby;component/image/previousnormal.png");

            rightArrowMouseOver = (ImageSource)new ImageSourceConverter().ConvertFromString("/Lego.Retail.Lobby;component/image/nextmouseover.png");
            rightArrowMouseLeave = (ImageSource)new ImageSourceConverter().ConvertFromString("/Lego.Retail.Lobby;component/image/nextnormal.png");
        }

        /// <summary>
        /// Mirrors MainPage_Loaded: it removes the same handlers, mutes everything and clears the
        /// image sources of all five models. isFirstTimeLoaded goes false so the next Loaded
        /// rebuilds the images.
        /// </summary>
        private void MainPage_Unloaded(object sender, RoutedEventArgs e)
        {
            Application.Current.MainWindow.SizeChanged -= new SizeChangedEventHandler(Content_Resized);
            Application.Current.MainWindow.StateChanged -= new EventHandler(Content_FullScreenChanged);
            IntroductionCtl.IntroItemClicked -= new IntroductionContol.IntroItemClick(Item_Clicked);
            rssFeedCtl.NewsItemClicked -= new RSSFeedDisplayControl.NewsItemClick(Item_Clicked);
            bonusModelCtl.MoreRobotsItemClicked -= new BonusModelControl.MoreRobotsItemClick(Item_Clicked);
            openRecent.OnOpenRecentTextLoaded -= new MenuBarContol.OpenRecentTextLoaded(openRecent_OnTextBlockLoaded);
            MuteSounds();
            audioPlayer.MediaOpened -= new RoutedEventHandler(audioPlayer_MediaOpened);
            this.SizeChanged -= new SizeChangedEventHandler(MainPage_SizeChanged);
            Layout.MouseRightButtonDown -= new MouseButtonEventHandler(Layout_MouseRightButtonDown);
            UnloadAllImageModels();
            isFirstTimeLoaded = false;
            openRecent.MinWidth = 0;
        }

        /// <summary>
        /// Clears every model's image source; LoadAllImageModels or the fade handlers load them
        /// again.
        /// </summary>
        private void UnloadAllImageModels()
        {
            for (int i = 0; i < NO_OF_MODELS; i++)
            {
                ImageControl curImage = controls[i];

                curImage.ClearImageSource();
            }
        }

        /// <summary>
        /// When zoomed out, all five models restart their static animation. When zoomed in, only
        /// the selected model reloads its action image and static animation, since the zoom-in fade
        /// cleared the others.
        /// </summary>
        private void LoadAllImageModels()
        {
            if (!zoomedIn)
            {
                foreach (ImageControl imageControl in controls)
                {
                    imageControl.StaticAnimationStart();
                }
            }
            else
            {
                ImageControl curImage = controls[selectedIndex];

                curImage.LoadActionImage();

                curImage.StaticAnimationStart();
            }
        }

        /// <summary>
        /// The recent-projects menu reports its text width, and the control's width is set to
        /// match.
        /// </summary>
        private void openRecent_OnTextBlockLoaded(double textblockwidth)
        {
            openRecent.Width = textblockwidth;
        }

        /// <summary>
        /// Shared by the intro, news and more-robots item clicks: any item click closes the
        /// recent-projects dropdown.
        /// </summary>
        private void Item_Clicked()
        {
            openRecent.CollapseDropDown();
        }

        /// <summary>
        /// Captions are localized first, so that InitializeFonts below, through TabStyle, can match
        /// tab texts against them. Fonts and sounds are then given to the child controls, and each
        /// loaded robot is assigned to the control at the same position, which also receives its
        /// sounds, fonts and dictionary index.
        /// </summary>
        void loader_loaded(object sender, IEnumerable<ModelRobot> _cps)
        {
            loadLocalizedContents();
            bonusModelCtl.loadLocalizedFanzoneContents();
            ModelInfo.loadLocalizedModelInfoContent();
            rssFeedCtl.InitializeFonts(FontName.GetFontName(), FontName.GetFallBackFontName(), editor);
            rssFeedCtl.InitializeSounds(ArrowHoverSoundUri, ArrowClickSoundUri, audioPlayer);
            openRecent.InitializOpeneRecentFonts(FontName.GetFontName());
            IntroductionCtl.InitializeSounds(ArrowHoverSoundUri, ArrowClickSoundUri, audioPlayer);
            bonusModelCtl.InitializeSounds(ArrowHoverSoundUri, ArrowClickSoundUri, audioPlayer); 

            if (editor != null)
            {
                IntroductionCtl.loadX3Editor(editor);
            }
            // IntroductionItemLoaded is called only when the page is not hosted in a browser.
            if (!System.Windows.Interop.BrowserInteropHelper.IsBrowserHosted)
            {
                IntroductionCtl.IntroductionItemLoaded();
            }
            ModelInfo.InitializeFontsForMoreInfo(FontName.GetFontName());
            InitializeFonts(FontName.GetFontName());
            // The count is used only to skip filling when the sequence is empty; Count()
            // enumerates _cps once before the foreach enumerates it again.
            int j = _cps.Count();
            if (controls.Count > 0 && j > 0)
            {
                int k = 0;
                foreach (var item in _cps)
                {
                    controls[k].Load(item, k);
                    controls[k].InitializeSounds(InfoboxSound_CollapseUri, InfoboxSound_ExpandUri, audioPlayer);
                    controls[k].InitializeFontsForMoreInfo(FontName.GetFontName());
                    controls[k].LoadDictionaryArray(k);
                    k++;
                }
                // The info panel is filled with the first model's info as soon as one model
                // exists, before any model has been selected.
                if (k > 0)
                {
                    ImageControl cs = controls[0];
                    ModelInfo.Load(cs.modelinfo);
                }
            }
        }

        /// <summary>
        /// fontSetting must be assigned before the three SetTabHeader methods, because they read it
        /// to fill fontproperties, and TabStyle then reads fontproperties to style each caption.
        /// Assigning DataContext last makes the tab panel's bindings pick up the new textFontFamily
        /// values.
        /// </summary>
        public void InitializeFonts(string fontName)
        {
            fontSetting = FontManager.GetFontSetting(fontName);
            fallbackfontSetting = FontManager.GetFallBackFontSetting(FontName.GetFallBackFontName());
            SetTabHeaderNeutral();
            SetTabHeaderHover();
            SetTabHeaderSelected();

            TabStyle(tabIntro, txtIntro);
            TabStyle(tabNews, txtNews);
            TabStyle(tabMore, txtMore);

            SetScaleTransform(fontSetting);
            tabStackPanel.DataContext = textFontFamily;
        }

        /// <summary>
        /// The exact equality test means a scale that differs from 0.76 by even a rounding error
        /// leaves capital spacing off.
        /// </summary>
        private void SetTypography(double scaleValue)
        {
            if (scaleValue == KoratakiScale)
            {
                More_Run.SetValue(Typography.CapitalSpacingProperty, true);
                Intro_Run.SetValue(Typography.CapitalSpacingProperty, true);
                News_Run.SetValue(Typography.CapitalSpacingProperty, true);

            }
        }

        /// <summary>
        /// Writes the font's horizontal scale into the shared TextBlockScaling resource when that
        /// resource exists, then widens the three tab text blocks and sets typography for the same
        /// value.
        /// </summary>
        private void SetScaleTransform(Lego.Retail.Styles.IFontSettings fontSetting)
        {
            Lego.Retail.Styles.FontItem fontItem = fontSetting.GetScaleTransForm();
            ScaleTransform scaleTransForm = this.Resources["TextBlockScaling"] as ScaleTransform;
            if (scaleTransForm != null)
            {
                (this.Resources["TextBlockScaling"] as ScaleTransform).ScaleX = fontItem.ScaleX;
            }

            SetTextBlockControlOnScaling(txtIntro, fontItem.ScaleX);
            SetTextBlockControlOnScaling(txtNews, fontItem.ScaleX);
            SetTextBlockControlOnScaling(txtMore, fontItem.ScaleX);
            SetTypography(fontItem.ScaleX);
        }

        /// <summary>
        /// Divides width and left margin by the scale: at 0.76 a width of 100 becomes about 131.6
        /// and a left margin of 10 about 13.2. An auto width stays NaN. Each call starts from the
        /// block's current values, so repeated calls compound.
        /// </summary>
        private void SetTextBlockControlOnScaling(TextBlock textblock, double scaleValue)
        {
            textblock.Width = textblock.Width * (1 / scaleValue);
            double left = textblock.Margin.Left * (1 / scaleValue);                
            textblock.Margin =
                  new Thickness(left, textblock.Margin.Top, textblock.Margin.Right, textblock.Margin.Bottom);
       
        }

        /// <summary>
        /// Chooses the caption style from the tab image's current Source by reference comparison
        /// with the three cached images, so only sources assigned from those fields match. It then
        /// writes the matching font family into textFontFamily and sets colour and size on the text
        /// block.
        /// </summary>
        private void TabStyle(Image imagecontrol, TextBlock textcontrol)
        {           
            if (imagecontrol.Source == tabMouseDown)
            {                
                string selectedFontColor = fontproperties.TabHeaderSelectedColor;
                // Color.ToString gives the #AARRGGBB form, so a 9-character value such as
                // #FF1A2B3C loses its alpha pair and becomes #1A2B3C before it goes to
                // GetColorFromHex.
                if (selectedFontColor != null && selectedFontColor.Length == 9)
                {
                    selectedFontColor = selectedFontColor.Remove(1,2);
                }
                
                // The tab is identified by its caption text; if two captions were equal, the first
                // matching branch would take both.
                if (textcontrol.Text.Equals(introductionText))
                {
                    textFontFamily.IntroFontFamily = fontproperties.TabHeaderSelectedFontFamily;
                }
                else if(textcontrol.Text.Equals(newsText))
                {
                    textFontFamily.NewsFontFamily = fontproperties.TabHeaderSelectedFontFamily;
                }
                else if (textcontrol.Text.Equals(fanZoneText))
                {
                    textFontFamily.MoreRobotsFontFamily = fontproperties.TabHeaderSelectedFontFamily;
                }
                textcontrol.Foreground = new SolidColorBrush(dummyEncapsulator.GetColorFromHex(selectedFontColor));
                textcontrol.FontSize = fontproperties.TabHeaderSelectedFontSize;
                // WPF's TextBlock has no character spacing (Silverlight's CharacterSpacing): TabHeaderSelectedTracking is not applied.
            }
            else if (imagecontrol.Source == tabMouseLeave)
            {
                // Same colour handling as the selected branch, using the neutral (normal tab
                // image) settings.
                string fontColor = fontproperties.TabHeaderNeutralColor;
                if (fontColor != null && fontColor.Length == 9)
                {
                    fontColor = fontColor.Remove(1,2);
                }

                if (textcontrol.Text.Equals(introductionText))
                {
                    textFontFamily.IntroFontFamily = fontproperties.TabHeaderNeutralFontFamily;
                }
                else if (textcontrol.Text.Equals(newsText))
                {
                    textFontFamily.NewsFontFamily = fontproperties.TabHeaderNeutralFontFamily;
                }
                else if (textcontrol.Text.Equals(fanZoneText))
                {
                    textFontFamily.MoreRobotsFontFamily = fontproperties.TabHeaderNeutralFontFamily;
                }

                textcontrol.Foreground = new SolidColorBrush(dummyEncapsulator.GetColorFromHex(fontColor));
                textcontrol.FontSize = fontproperties.TabHeaderNeutralFontSize;
                // WPF's TextBlock has no character spacing (Silverlight's CharacterSpacing): TabHeaderNeutralTracking is not applied.
            }
            else if (imagecontrol.Source == tabMouseOver)
            {
                // Same colour handling, using the hover settings.
                string fontColor = fontproperties.TabHeaderHoverColor;
                if (fontColor != null && fontColor.Length == 9)
                {
                    fontColor = fontColor.Remove(1, 2);
                }
                if (textcontrol.Text.Equals(introductionText))
                {
                    textFontFamily.IntroFontFamily = fontproperties.TabHeaderHoverFontFamily;
                }
                else if (textcontrol.Text.Equals(newsText))
                {
                    textFontFamily.NewsFontFamily = fontproperties.TabHeaderHoverFontFamily;
                }
                else if (textcontrol.Text.Equals(fanZoneText))
                {
                    textFontFamily.MoreRobotsFontFamily = fontproperties.TabHeaderHoverFontFamily;
                }
                textcontrol.Foreground = new SolidColorBrush(dummyEncapsulator.GetColorFromHex(fontColor));
                textcontrol.FontSize = fontproperties.TabHeaderHoverFontSize;
                // WPF's TextBlock has no character spacing (Silverlight's CharacterSpacing): TabHeaderHoverTracking is not applied.
            }
        }

        /// <summary>
        /// With an editor, the comma-separated names become the editor's fallback family string;
        /// without one, the list is returned as is.
        /// </summary>
        private string GetFontFamily(string primaryanddefaultfontnames)
        {
            if (editor != null)
            {
                return (editor.GetFontFamilyStringWithFallbacks(primaryanddefaultfontnames));
            }
            else
            {
                return primaryanddefaultfontnames;
            }
        }

        /// <summary>
        /// Reads the selected-tab font item; the fallback family is refreshed only when a fallback
        /// setting exists, otherwise whatever fontproperties already holds is appended. The family
        /// string has the form Primary,Fallback before GetFontFamily processes it.
        /// </summary>
        private void SetTabHeaderSelected()
        {
            Lego.Retail.Styles.FontItem fontItem = fontSetting.TabSelected();
            if (fallbackfontSetting != null)
            {
                Lego.Retail.Styles.FontItem fallbackfontItem = fallbackfontSetting.TabSelected();
                fontproperties.FallbacktabHeaderSelectedFontFamily = fallbackfontItem.FontFamilyName;
            }
            fontproperties.TabHeaderSelectedFontFamily = GetFontFamily(fontItem.FontFamilyName + "," + fontproperties.FallbacktabHeaderSelectedFontFamily);
            fontproperties.TabHeaderSelectedFontSize = fontItem.FontSize;
            fontproperties.TabHeaderSelectedColor = fontItem.FontColor.ToString();
            fontproperties.TabHeaderSelectedTracking = fontItem.Tracking;
        }

        /// <summary>
        /// Same steps as SetTabHeaderSelected, for the hover state.
        /// </summary>
        private void SetTabHeaderHover()
        {
            Lego.Retail.Styles.FontItem fontItem = fontSetting.TabHover();
            if (fallbackfontSetting != null)
            {
                Lego.Retail.Styles.FontItem fallbackfontItem = fallbackfontSetting.TabHover();
                fontproperties.FallbacktabHeaderHoverFontFamily = fallbackfontItem.FontFamilyName;
            }
            fontproperties.TabHeaderHoverFontFamily = GetFontFamily(fontItem.FontFamilyName + "," + fontproperties.FallbacktabHeaderHoverFontFamily);
            fontproperties.TabHeaderHoverFontSize = fontItem.FontSize;
            fontproperties.TabHeaderHoverColor = fontItem.FontColor.ToString();
            fontproperties.TabHeaderHoverTracking = fontItem.Tracking;
        }

        /// <summary>
        /// Same steps as SetTabHeaderSelected, for the neutral state.
        /// </summary>
        private void SetTabHeaderNeutral()
        {
            Lego.Retail.Styles.FontItem TabItem = fontSetting.TabNeutral();
            if (fallbackfontSetting != null)
            {
                Lego.Retail.Styles.FontItem fallbackTabItem = fallbackfontSetting.TabNeutral();
                fontproperties.FallbacktabHeaderNeutralFontFamily = fallbackTabItem.FontFamilyName;
            }
            fontproperties.TabHeaderNeutralFontFamily = GetFontFamily(TabItem.FontFamilyName + "," + fontproperties.FallbacktabHeaderNeutralFontFamily);
            fontproperties.TabHeaderNeutralFontSize = TabItem.FontSize;
            fontproperties.TabHeaderNeutralColor = TabItem.FontColor.ToString();
            fontproperties.TabHeaderNeutralTracking = TabItem.Tracking;
        }
        
        /// <summary>
        /// Each caption is looked up by its key and falls back to the key itself when the lookup is
        /// null or empty, so a missing translation shows QuickStart, News or MoreRobots.
        /// </summary>
        private void loadLocalizedContents()
        {
            introductionText = LocalizedContentProvider.GetLocalizedValue(introductioncontent);
            introductionText = String.IsNullOrEmpty(introductionText) ? introductioncontent : introductionText;
            Intro_Run.Text = introductionText;
            
            newsText = LocalizedContentProvider.GetLocalizedValue(newscontent);
            newsText = String.IsNullOrEmpty(newsText) ? newscontent : newsText;
            News_Run.Text = newsText;

            fanZoneText = LocalizedContentProvider.GetLocalizedValue(fanzonecontent);
            fanZoneText = String.IsNullOrEmpty(fanZoneText) ? fanzonecontent : fanZoneText;
            More_Run.Text = fanZoneText;
        }

        /// <summary>
        /// A maximized window with no border style is handled as full screen: popups close, sounds
        /// mute, and a flag makes the next Content_Resized skip its layout. Any other state reopens
        /// the popups, reruns the layout and restores the stored mute setting.
        /// </summary>
        void Content_FullScreenChanged(object sender, EventArgs e)
        {
            if (Application.Current.MainWindow.WindowState == WindowState.Maximized && Application.Current.MainWindow.WindowStyle == WindowStyle.None)
            {
                if (zoomedIn)
                {
                    UpdateCurrentImage(selectedIndex);

                    curImage.CollpseAllPopups();
                }
                openRecent.CollpsePopUp();
                // The next Content_Resized call consumes this flag: it clears it and returns
                // without doing any layout.
                isContentResizeDueToFullScreen = true;

                MuteSounds();
            }
            else
            {
                // Reopens the current model's info popup and, if the recent menu was open, shows
                // its popup again.
                if (curImage != null)
                {
                    curImage.MoreInfoPopUp.IsOpen = true;
                }
                if (openRecent.isMenuOpen)
                {
                    openRecent.RecentProjectsPopUp.Visibility = Visibility.Visible;
                }

                Content_Resized(sender, e);

                SetLobbySound();
            }
        }

        /// <summary>
        /// Places the info panel to the left of the selected model, shifted by a fixed amount
        /// divided by scaleModel. For example, at scaleModel 0.64 the panel sits 260 / 0.64 =
        /// 406.25 left of the model, or 351.56 for imagecontrol4 with its 225 offset.
        /// </summary>
        private void SetModelInfo()
        {
            if (curImage != null)
            {
                double width = (double)curImage.GetValue(Canvas.LeftProperty);
                if (curImage.Equals(imagecontrol4))
                {
                    ModelInfoCanvas.SetValue(Canvas.LeftProperty, width - 225 / scaleModel);
                }
                else
                {
                    ModelInfoCanvas.SetValue(Canvas.LeftProperty, width - 260 / scaleModel);
                }
                // The top edge follows imagecontrol3, the model whose height equals modelHeight.
                Canvas.SetTop(ModelInfoCanvas, GetTopValueForModelInfo());
            }
        }

        /// <summary>
        /// Returns imagecontrol3's Canvas.Top; this requires that property to have been set, which
        /// LayoutModels does.
        /// </summary>
        private double GetTopValueForModelInfo()
        {
            double top = (double)imagecontrol3.GetValue(Canvas.TopProperty);
            return top;
        }

        //Adjusts all sizes and positions according to the browser
        //size
        void Content_Resized(object sender, EventArgs e)
        {
            // Recomputes row heights, scaleX, scaleModel and the background offset from the page
            // size, lays out all five models, and then either restores the zoomed-in view or
            // restarts the idle timer and arrows. A resize flagged as caused by full screen is
            // skipped once.
            CurBrowserHeight = this.ActualHeight;
            CurBrowserWidth = this.ActualWidth;

            if (!isContentResizeDueToFullScreen)
            {
                if (zoomedIn)
                {
                    // Remembers that the page was zoomed in, because the steps below reset the
                    // transforms to the zoomed-out state.
                    isContentResizedOnZoomin = true;
                }

                //Reset the offset param when resizing
                modelsSelectOffset = 0;
                // With Height set to Auto, MinHeight decides the row size: the page height minus
                // the other three rows plus 1, plus 28 or 20 in the same size bands as
                // MainPage_SizeChanged. For example, a page height of 900 with rows of 124, 60 and
                // 145 gives 572.
                modelsRow.Height = GridLength.Auto;

                if (this.ActualHeight <= 650 && this.ActualWidth >= 1300)
                {
                    modelsRow.MinHeight = this.ActualHeight - topRow.ActualHeight - buttonsRow.ActualHeight
                                            - bottomRow.ActualHeight + 1 + 28;
                }
                else if (this.ActualHeight >= 650 && this.ActualWidth >= 1500 && this.ActualWidth <= 1700)
                {
                    modelsRow.MinHeight = this.ActualHeight - topRow.ActualHeight - buttonsRow.ActualHeight
                                          - bottomRow.ActualHeight + 1 + 20;
                }
                else
                {
                    modelsRow.MinHeight = this.ActualHeight - topRow.ActualHeight - buttonsRow.ActualHeight
                                          - bottomRow.ActualHeight + 1;
                }
                double width = this.ActualWidth;
                // For example, a page width of 1920 gives 1920 / 3000 = 0.64, while 1024 gives
                // about 0.341, which is raised to 0.37.
                scaleX = width / backroundWidth;
                if (scaleX < 0.37)
                {
                    scaleX = 0.37;
                }
                double height = this.ActualHeight;
                // For example, a height of 1080 gives (1080 - 124) / 982 ≈ 0.97, while 700 gives
                // about 0.587; on a screen wider than 1440 that 0.587 is raised to 0.64.
                scaleModel = (height - titlebarHeight) / modelHeight;
                 
               if (curResolutionWidth <= 1440)
               {
                   if (scaleModel <= 0.49)
                   {
                       scaleModel = 0.49;
                   }
               }
               else
               {
                   if (scaleModel <= 0.64)
                   {
                       scaleModel = 0.64;
                   }
               }
               
                // The height of the bottom three rows is converted to background units and
                // subtracted from 2182. For example, rows totalling 600 at scaleX 0.4 give 600 /
                // 0.4 = 1500 and an offset of -682.
                double backOffset = -(2182 - (buttonsRow.ActualHeight + bottomRow.ActualHeight + modelsRow.MinHeight) / scaleX);
                //if backOffset is greater than zero it shows black background 
                if (backOffset >= 0)
                {
                    // When the rows would reach below the background, the offset is pinned to 0
                    // and scaleX is replaced from a height table; for example, a 960 high page on
                    // a screen wider than 1000 uses 0.45.
                    backOffset = 0;
                    if (CurBrowserHeight >= 1000)
                    {
                        scaleX = 0.49;
                    }
                    else if (CurBrowserHeight < 1000 && CurBrowserHeight >= 950)
                    {
                        scaleX = curResolutionWidth > 1000 ? 0.45 : 0.430;
                    }
                    else if (CurBrowserHeight < 950 && CurBrowserHeight >= 850)
                    {
                        scaleX = curResolutionWidth > 1000 ? 0.43 : 0.40;
                    }
                    else
                    {
                        scaleX = 0.37;
                    }
                }
                // CurBackOffset keeps this value for the zoom-in top calculations in startAnim and
                // UpdateLayoutAfterContentResized.
                background.SetValue(Canvas.TopProperty, backOffset);
                CurBackOffset = backOffset;
                (modelCell.RenderTransform as ScaleTransform).ScaleX = scaleX;
                (modelCell.RenderTransform as ScaleTransform).ScaleY = scaleX;
                (modelCanvas.RenderTransform as TranslateTransform).X = 0;
                (modelCanvas.RenderTransform as TranslateTransform).Y = 0;
                (ModelInfoCanvas.RenderTransform as ScaleTransform).ScaleX = 1 / scaleModel;
                (ModelInfoCanvas.RenderTransform as ScaleTransform).ScaleY = 1 / scaleModel;
                // The models are placed using the new offset and scale before layout is forced.
                LayoutModels(backOffset, scaleX);
                // Forces a synchronous layout pass, so the row ActualHeight values read below
                // reflect the new MinHeight.
                UpdateLayout();

                //Also update current image on resize 
                UpdateCurrentImage(selectedIndex);
                // Uses the curImage just set above, and the imagecontrol3 top that LayoutModels
                // assigned.
                SetModelInfo();
                // The info is hidden here; UpdateLayoutAfterContentResized shows it again when the
                // page is still zoomed in.
                curImage.HideInfo();
                preActualWidth = this.ActualWidth;

                // Zoomed in: reapply the zoom geometry without animating. Zoomed out: make sure
                // the idle timer runs and the arrows match the new width.
                if (isContentResizedOnZoomin)
                {
                    UpdateLayoutAfterContentResized(selectedIndex);
                }
                else
                {
                    if (!myDispatcherTimer.IsEnabled)
                    {
                        myDispatcherTimer.Start();
                    }

                    SetArrowsVisibility();
                }
                isContentResizedOnZoomin = false;    
            }
            else
            {
                // Consumes the flag set by Content_FullScreenChanged, so exactly one resize call
                // is skipped.
                isContentResizeDueToFullScreen = false;
            }
        }

        /// <summary>
        /// Applies the zoomed-in end state of startAnim at once, with no animation. Content_Resized
        /// has just set the modelCell scale to scaleX, so prevZoom here is scaleX and not the
        /// previous zoom.
        /// </summary>
        private void UpdateLayoutAfterContentResized(int selectedIndex)
        {
            if (selectedIndex < 0 || selectedIndex >= NO_OF_MODELS)
            {
                return;
            }
            double prevZoom = (modelCell.RenderTransform as ScaleTransform).ScaleX;
            double zoomIn = prevZoom;
            double zoomInOut = scaleModel;
            zoomScaling = zoomInOut;
            (modelCell.RenderTransform as ScaleTransform).ScaleX = zoomInOut;
            (modelCell.RenderTransform as ScaleTransform).ScaleY = zoomInOut;
            // Pans the selected model into the middle slot: index 0 gives 1566 - 355 = 1211, index
            // 4 gives 1566 - 2763 = -1197.
            double moveX = placeOffsets[2].X - placeOffsets[selectedIndex].X;
            (modelCanvas.RenderTransform as TranslateTransform).X = moveX;

            //Previously set min height 
            modelsRow.MinHeight = CurBrowserHeight - topRow.ActualHeight;
            //Bottom vertical space
            double bgVerSpac = buttonsRow.ActualHeight + bottomRow.ActualHeight;
            // The background offset is negated, and half the row heights in scaled units are
            // added. Subtracting model 2's centre Y less 80 (1169) gives the top, or less 50
            // (1199) in the laptop size band.
            double scaledBackOffset = -CurBackOffset + (modelsRow.ActualHeight + bgVerSpac) / 2 / scaleModel;
            double backTop = scaledBackOffset - (offsets[2].Y - 80);

            // Its for laptops and screen height,width between (746-650(x),1550-2200(x)) 

            if ((this.ActualHeight >= 650 && this.ActualWidth > 1550 && this.ActualWidth <= 2000))
            {
                backTop = scaledBackOffset - (offsets[2].Y - 50);
            }

            // If the zoom scale does not change, the top from the last zoom animation is reused;
            // backgroundTopAnim.From is nullable, and .Value requires that startAnim has set it.
            var animatingTopValue = Math.Abs(zoomIn - zoomInOut) < 0.0001 ? backgroundTopAnim.From : backTop;
            Canvas.SetTop(backgroundCanvas, animatingTopValue.Value);
            Canvas.SetTop(modelCanvas, animatingTopValue.Value);
            //Finally re-show the info
            curImage.ShowInfo(zoomScaling);
        }

        /// <summary>
        /// Pages 1089 wide or less show both navigation arrows with a hand cursor; wider pages
        /// collapse them and restore the normal cursor.
        /// </summary>
        private void SetArrowsVisibility()
        {
            if (CurBrowserWidth <= 1089)
            {
                next.Visibility = Visibility.Visible;
                next.Cursor = Cursors.Hand;

                previous.Visibility = Visibility.Visible;
                previous.Cursor = Cursors.Hand;
            }
            else
            {
                next.Visibility = Visibility.Collapsed;
                next.Cursor = Cursors.Arrow;

                previous.Visibility = Visibility.Collapsed;
                previous.Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Places each model's top-left from its centre and size: model 0 gets left 332 - 271 -
        /// 1500 = -1439 and top 1516 - 177.5 + backTop = 1338.5 + backTop.
        /// </summary>
        private void LayoutModels(double backTop, double scale)
        {
            double Desktop = 100000;

            for (int i = 0; i < NO_OF_MODELS; i++)
            {
                controls[i].SetValue(Canvas.LeftProperty, offsets[i].X - sizes[i].X / 2 - 1500);
                controls[i].SetValue(Canvas.TopProperty, offsets[i].Y - sizes[i].Y / 2 + backTop);
            }

            // For any positive scale and page width this expression is negative, so modelsOffset
            // ends up 0 after the clamp below.
            modelsOffset = -(Desktop * scale + (CurBrowserWidth / 2));
            if (modelsOffset <= 0)
            {
                modelsOffset = 0;
            }
            // The canvas translation is written only when the page has a height, that is, after
            // the first layout.
            if (CurBrowserHeight > 0)
            {               
                (modelCanvas.RenderTransform as TranslateTransform).X = modelsOffset;                    
            }
        }

        /// <summary>
        /// Sets curImage from the model list; the index must be between 0 and 4.
        /// </summary>
        private void UpdateCurrentImage(int selectedIndex)
        {
            curImage = controls[selectedIndex];
        }

        /// <summary>
        /// Fires every 10 seconds once imagecontrol_Loaded has started the timer.
        /// </summary>
        void myDispatcherTimer_Tick(object sender, EventArgs e)
        {
            GenerateRandomNumber();
        }

        /// <summary>
        /// Stops the previous idle animation unless that model is the selected one, then draws a
        /// new index and starts its idle animation when the page is not zoomed in and no zoom is
        /// running.
        /// </summary>
        private void GenerateRandomNumber()
        {
            Random random = idleRandom;

            if (randomIndex != -1 && randomIndex != curSelected)
            {
                ImageControl preImageControl = controls[randomIndex];
                preImageControl.StopIdleAnimation();
            }

            // Next(0, 5) returns 0 to 4, one index per model.
            randomIndex = random.Next(0, 5);
            ImageControl imageControl = controls[randomIndex];
            // Draws again when it hits the selected model; with five models, each redraw has a
            // four in five chance of landing elsewhere.
            if (randomIndex == curSelected)
            {
                GenerateRandomNumber();
            }
            else if (!IsImageOutsideOfScreen(randomIndex) && !isZoomAnimInProgress)
            {
                imageControl.IdleStart();
            }
        }

        /// <summary>
        /// The index is not used: every model counts as off screen while zoomed in and on screen
        /// otherwise, so idle animations run only in the zoomed-out view.
        /// </summary>
        private bool IsImageOutsideOfScreen(int imageIndex)
        {
            if (zoomedIn)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Each model control calls this when it has loaded; the counter is not reset here, so only
        /// the fifth call sizes the page, shows the five hidden models and starts the idle timer.
        /// </summary>
        private void imagecontrol_Loaded(object sender, RoutedEventArgs e)
        {
            numLoaded++;
            if (numLoaded == 5)
            {
                MainPage_SizeChanged(sender, null);
                UpdateLayout();
                Content_Resized(sender, e);
                imagecontrol1.Visibility = Visibility.Visible;
                imagecontrol2.Visibility = Visibility.Visible;
                imagecontrol3.Visibility = Visibility.Visible;
                imagecontrol4.Visibility = Visibility.Visible;
                imagecontrol5.Visibility = Visibility.Visible;

                // The Tick handler is attached here, so it is added once for the page.
                myDispatcherTimer.Interval = new TimeSpan(0, 0, 10);

                myDispatcherTimer.Tick += new EventHandler(myDispatcherTimer_Tick);
                myDispatcherTimer.Start(); 
            }
        }

        /// <summary>
        /// Receives the editor: it wraps and caches it, applies the stored mute setting, loads
        /// lobby.xml from the editor's resources folder (which later raises loaded into
        /// loader_loaded), fills the recent menu and clears old recent files.
        /// </summary>
        public void Init(IX3Editor x3Editor)
        {
            X3EditorWrapper.Initialize(x3Editor);
            lobbySound = x3Editor.MuteLobbySound; 
            // When the editor does not mute the lobby, the background sound is set to start on its
            // own.
            if (lobbySound==false)
            {
                lobbySoundIcon.Source = lobbySoundMute;
                backgroundSound.AutoPlay = true;
            }
            else
            {
                lobbySoundIcon.Source = lobbySoundUnMute;
            }
            editor = X3EditorWrapper.GetInstance();
            editor.ApplicationExit += new EventHandler(editor_ApplicationExit); 
            string xmlRoot = editor.ResourcesRoot;
            var xmlFile = "lobby.xml";
            loader.LoadFromDisk(xmlRoot, xmlFile);
            openRecent.load(editor);
            // Recent files are cleared from the cache here and again when the editor raises
            // ApplicationExit.
            cache = CacheManager.Instance;
            cache.ClearPreviousRecentFiles();
        }

        private void editor_ApplicationExit(object sender, EventArgs e)
        {
            cache.ClearPreviousRecentFiles();
        }

        /// <summary>
        /// Copies the zoom flag into each model control, so the models can react to it on their
        /// own.
        /// </summary>
        private void SetZoomInProgressFlagForAllModels(bool zoonAnimProgress)
        {
            foreach (ImageControl imageControl in controls)
            {
                imageControl.isZoomAnimInProgress = zoonAnimProgress;
            }
        }

        /// <summary>
        /// Computes one zoom step, whether zooming into a model, moving to a neighbour or zooming
        /// out. It fills the keyframes and target values of the scale, pan, row-height and top
        /// animations and begins zoomAnim2; zoomAnim_Completed does the rest.
        /// </summary>
        private void startAnim(int selectedIndex)
        {
            if (isZoomAnimInProgress)
                return;

            isZoomAnimInProgress = true;
            SetZoomInProgressFlagForAllModels(true);

            // An index outside 0 to 4 returns here without starting any storyboard.
            if (selectedIndex < 0 || selectedIndex >= NO_OF_MODELS)
            {
                return;
            }

            double prevZoom = (modelCell.RenderTransform as ScaleTransform).ScaleX;

            // A zoom-out is detected when the same model is chosen again while the cell already
            // shows scaleModel within 0.001. For example, clicking outside the zoomed model calls
            // startAnim(selectedIndex) with selectedIndex equal to curSelected.
            bool isZoomOut = (curSelected == selectedIndex && Math.Abs(prevZoom - scaleModel) < 0.001);

            double zoomIn = prevZoom;

            // The target scale is scaleX when zooming out and scaleModel otherwise.
            double zoomInOut = isZoomOut ? scaleX : scaleModel;

            zoomScaling = zoomInOut;

            // When moving from one zoomed model to another, the old model's info is hidden and the
            // info panel fades out.
            if (curSelected >= 0 && curSelected < NO_OF_MODELS && curSelected != selectedIndex && zoomedIn)
            {
                ImageControl pre = controls[curSelected];
                pre.HideInfo();
                ModelInfo.FadeModelInfoOut.Begin();
            }

            // Keyframe 0 starts at the current scale and keyframe 1 ends at the target; both
            // storyboards are assumed to have at least two keyframes.
            foreach (var animationItem in zoomAnim2.Children)
            {
                if (animationItem is DoubleAnimationUsingKeyFrames)
                {
                    DoubleAnimationUsingKeyFrames dkf = animationItem as DoubleAnimationUsingKeyFrames;
                    dkf.KeyFrames[0].Value = zoomIn;
                    dkf.KeyFrames[1].Value = zoomInOut;
                }
            }

            foreach (var animationItem in backgroundzoomAnim.Children)
            {
                if (animationItem is DoubleAnimationUsingKeyFrames)
                {
                    DoubleAnimationUsingKeyFrames dkf = animationItem as DoubleAnimationUsingKeyFrames;
                    dkf.KeyFrames[0].Value = zoomIn;
                    dkf.KeyFrames[1].Value = zoomInOut;
                }
            }

            // Same pan as in UpdateLayoutAfterContentResized: it brings the chosen model to model
            // 2's X.
            double moveX = placeOffsets[2].X - placeOffsets[selectedIndex].X;
            // Zoom-out pans back to modelsOffset; zoom-in pans to the chosen model and also brings
            // the background translation back to 0.
            if (isZoomOut)
            {
                coverInXStart.Value = (modelCanvas.RenderTransform as TranslateTransform).X;
                coverInX.Value = modelsOffset;
            }
            else
            {
                coverInXStart.Value = (modelCanvas.RenderTransform as TranslateTransform).X;
                coverInX.Value = moveX;

                backgroundInXStart.Value = (backgroundCanvas.RenderTransform as TranslateTransform).X;
                backgroundInX.Value = 0;
            }

            //To animate model stickers
            //Previously set minheight
            double prevminHeight = modelsRow.MinHeight;

            //New minHeight
            double newMinHeight = CurBrowserHeight - topRow.ActualHeight;

            // Same three size bands as in Content_Resized, so zooming out restores the row's
            // resized minimum height.
            double standardMinHeight = 0;

            if (this.ActualHeight <= 650 && this.ActualWidth >= 1300)
            {
                standardMinHeight = this.ActualHeight - topRow.ActualHeight - buttonsRow.ActualHeight - bottomRow.ActualHeight + 1 + 28;
            }
            else if (this.ActualHeight >= 650 && this.ActualWidth >= 1500 && this.ActualWidth <= 1700)
            {
                standardMinHeight = this.ActualHeight - topRow.ActualHeight - buttonsRow.ActualHeight - bottomRow.ActualHeight + 1 + 20;
            }
            else
            {
                standardMinHeight = this.ActualHeight - topRow.ActualHeight - buttonsRow.ActualHeight - bottomRow.ActualHeight + 1;
            }

            // Zoom-in grows the models row to everything below the top row; zoom-out goes back to
            // the standard height.
            var newHeight = isZoomOut ? standardMinHeight : newMinHeight;
            backgroundminHeightAnim.From = prevminHeight;
            backgroundminHeightAnim.To = newHeight;

            //Bottom vertical space
            double bgVerSpac = buttonsRow.ActualHeight + bottomRow.ActualHeight;

            //Top offset
            double scaledBackOffset = -CurBackOffset + (modelsRow.ActualHeight + bgVerSpac) / 2 / scaleModel;

            //-CurBackOffset because of its negative
            double backTop = scaledBackOffset - (offsets[2].Y - 80);

            // Its for laptops and screen height,width between (746-650(x),1550-2200(x)) 

            if ((this.ActualHeight >= 650 && this.ActualWidth > 1550 && this.ActualWidth <= 2000))
            {
                // The laptop size band lifts the zoomed view by 30 background units.
                backTop = scaledBackOffset  - (offsets[2].Y - 50);
            }

            // Set before the storyboard starts, so zoomAnim_Completed sees the target state.
            zoomedIn = isZoomOut ? false : true;
            // Zooming out animates both canvases from the background's current top to 0.
            if (isZoomOut)
            {
                backgroundTopAnim.From = Canvas.GetTop(backgroundCanvas);
                backgroundTopAnim.To = 0;
                modelsTopAnim.From = Canvas.GetTop(backgroundCanvas);
                modelsTopAnim.To = 0;
            }
            else
            {
                // Both animations start from the background's top, so the two canvases stay
                // aligned; if the scale does not change (a move between zoomed models), the top
                // stays where it is.
                backgroundTopAnim.From = Canvas.GetTop(backgroundCanvas);
                backgroundTopAnim.To = Math.Abs(zoomIn - zoomInOut) < 0.0001 ? backgroundTopAnim.From : backTop;
                modelsTopAnim.From = Canvas.GetTop(backgroundCanvas);
                modelsTopAnim.To = Math.Abs(zoomIn - zoomInOut) < 0.0001 ? backgroundTopAnim.From : backTop;
            }
            zoomAnim2.Begin();

            this.ModelInfo.ModelInfoVideo.Stop();

            UpdateCurrentImage(selectedIndex);

            // The previous selection is saved for the fade-out chain of arrow navigation.
            preSelected = curSelected;
            curSelected = selectedIndex;
            updateZoomedInArrows();

            //Hide info only when it is zoomed in 

            if (isZoomOut)
            {
                // On zoom-out, the model being left loses its info, hover cursor and video, the
                // zoomed-in arrows are replaced by the width-based arrows, and the zoom-out sound
                // plays.
                ImageControl selectedImage = controls[selectedIndex];

                //Mouse leave starts automatically after the zoom out animation.      
                selectedImage.HideInfo();
                selectedImage.framepoly.Cursor = Cursors.Arrow;
                ModelInfo.FadeModelInfoOut.Begin();
                ModelInfo.ModelInfoVideo.Stop();
                ModelInfo.Visibility = Visibility.Collapsed;
                SetArrowsVisibility();
                // Setting Source plays the sound through the MediaOpened handler.
                audioPlayer.Source = zoomedOutSoundUri;
                audioPlayer.AutoPlay = true;

                //After Zoom Out Makes sure that previously selected model 
                //is set as the current model
                modelsSelectOffset = 0;
                SetArrowsVisibility();
            }
        }

        /// <summary>
        /// Starts the 1-based fade-out storyboard of every model except the selected one. The
        /// Completed handler goes only on the last storyboard started, so the follow-up runs once.
        /// </summary>
        private void ModelFadeOut(int selectedIndex)
        {
            int unSelectedIndex = -1;
            Storyboard st = null;

            for (int i = 1; i < 6; i++)
            {
                int curIndex = i - 1;
                if (curIndex != selectedIndex)
                {
                    var fadeOutStoryboard = this.Resources["FadeOutTheUnselectedModel" + i] as Storyboard;
                    if (fadeOutStoryboard != null)
                    {
                        fadeOutStoryboard.Begin();
                        unSelectedIndex = i;
                    }
                }
            }
            // The handler is attached after Begin; it detaches itself when it runs, so reusing the
            // storyboard does not call it twice.
            if (unSelectedIndex != -1)
            {
                st = this.Resources["FadeOutTheUnselectedModel" + unSelectedIndex] as Storyboard;
                st.Completed += new EventHandler(FadeOutTheUnselectedModelOnZoomIn_Completed);
            }
        }

        /// <summary>
        /// Runs after the other models have faded during a zoom-in: it clears their images, loads
        /// the selected model's action image, releases the zoom lock and starts the mouse-leave
        /// animation.
        /// </summary>
        private void FadeOutTheUnselectedModelOnZoomIn_Completed(object sender, EventArgs e)
        {
            Storyboard lastModelFadeOutStoryboard = sender as Storyboard;
            lastModelFadeOutStoryboard.Completed -= new EventHandler(FadeOutTheUnselectedModelOnZoomIn_Completed);

            UnloadImageSourceForAllModelsInZoomIn();
            LoadActionImageForSelectedModel();
            isZoomAnimInProgress = false;
            SetZoomInProgressFlagForAllModels(false);

            //Start the mouse leave animation after all the other models 
            //have faded out
            curImage.StartMouseLeaveAnim();
        }

        /// <summary>
        /// Starts the selected model's fade-in storyboard, whose key has suffix selectedIndex + 1,
        /// and chains its completion.
        /// </summary>
        private void SelectedModelFadeIn()
        {
            Storyboard selectedModelFadeInStoryboard = null;

            selectedModelFadeInStoryboard = this.Resources["FadeInTheUnselectedModel" + (selectedIndex + 1)] as Storyboard;
            if (selectedModelFadeInStoryboard != null)
            {
                selectedModelFadeInStoryboard.Begin();
                selectedModelFadeInStoryboard.Completed += new EventHandler(FadeInTheUnselectedModel_Completed);
            }
        }

        /// <summary>
        /// Last link of the arrow chain: loads the action image and releases the zoom lock.
        /// </summary>
        private void FadeInTheUnselectedModel_Completed(object sender, EventArgs e)
        {
            Storyboard replaceModelCompleted = sender as Storyboard;
            replaceModelCompleted.Completed -= new EventHandler(FadeInTheUnselectedModel_Completed);

            LoadActionImageForSelectedModel();
            isZoomAnimInProgress = false;
            SetZoomInProgressFlagForAllModels(false);
        }

        /// <summary>
        /// First link of the arrow chain: fades out the model just left (preSelected + 1 in the
        /// key); its completion fades in the new model, and that completion releases the lock.
        /// </summary>
        private void PrevModelFadeOut()
        {
            Storyboard st = null;

            st = this.Resources["FadeOutTheUnselectedModel" + (preSelected + 1)] as Storyboard;
            if (st != null)
            {
                st.Begin();
                st.Completed += new EventHandler(FadeOutTheUnselectedModel_Completed);
            }
        }

        /// <summary>
        /// Fades in the newly selected model, then clears the old model's image source.
        /// </summary>
        private void FadeOutTheUnselectedModel_Completed(object sender, EventArgs e)
        {
            Storyboard lastModelFadeOutStoryboard = sender as Storyboard;
            lastModelFadeOutStoryboard.Completed -= new EventHandler(FadeOutTheUnselectedModel_Completed);

            LoadSelectedModel();
            ClearImageSourceForPrevModel();
        }

        /// <summary>
        /// Zoom-out counterpart of ModelFadeOut: fades every model except the selected one back in
        /// and chains the completion to the last one started.
        /// </summary>
        private void ModelFadeIn(int selectedIndex)
        {
            int unSelectedIndex = -1;
            Storyboard st = null;

            for (int i = 1; i < 6; i++)
            {
                int curIndex = i - 1;
                if (curIndex != selectedIndex)
                {
                    var fadeInStoryboard = this.Resources["FadeInTheUnselectedModel" + i] as Storyboard;
                    if (fadeInStoryboard != null)
                    {
                        fadeInStoryboard.Begin();
                        unSelectedIndex = i;
                    }
                }
            }
            if (unSelectedIndex != -1)
            {
                st = this.Resources["FadeInTheUnselectedModel" + unSelectedIndex] as Storyboard;
                st.Completed += new EventHandler(FadeInTheUnselectedModelOnZoomOut_Completed);
            }
        }

        /// <summary>
        /// Runs when the other models have faded back in after a zoom-out; it starts their static
        /// animations, releases the zoom lock and starts the mouse-leave animation on the current
        /// model.
        /// </summary>
        private void FadeInTheUnselectedModelOnZoomOut_Completed(object sender, EventArgs e)
        {
            Storyboard replaceModelCompleted = sender as Storyboard;
            replaceModelCompleted.Completed -= new EventHandler(FadeInTheUnselectedModelOnZoomOut_Completed);

            /*
             * As the fade-out and fade-in animations completes, this call ensures that 
             * the statns icons are animated only when the action animation is completed
             */
            LoadStaticAnimationForAllModelsOnZoomOut(true);
            isZoomAnimInProgress = false;
            SetZoomInProgressFlagForAllModels(false);

            //Start the mouse leave animation after all the other models 
            //have faded out
            curImage.StartMouseLeaveAnim();
        }

        /// <summary>
        /// Stops and clears every model except the selected one; they are already faded out when
        /// this runs.
        /// </summary>
        private void UnloadImageSourceForAllModelsInZoomIn()
        {
            for (int i = 0; i < NO_OF_MODELS; i++)
            {
                ImageControl curImage = controls[i];

                if (i != selectedIndex)
                {
                    //Stop here as the models are already faded out
                    curImage.StaticAnimationStop();

                    curImage.ClearImageSource();
                }
            }
        }

        /// <summary>
        /// Before the fade-in (false) the other models get their static image; after it (true)
        /// their static animation starts. The selected model is skipped in both cases.
        /// </summary>
        private void LoadStaticAnimationForAllModelsOnZoomOut(bool isFadeInAnimCompleted)
        {
            for (int i = 0; i < NO_OF_MODELS; i++)
            {
                ImageControl curImage = controls[i];

                if (curImage != null)
                {
                    if (i != selectedIndex)
                    {
                        if (isFadeInAnimCompleted)
                        {
                            curImage.StaticAnimationStart();
                        }
                        else
                        {
                            curImage.LoadStaticImage();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resets the selected model's action image during the zoom-out.
        /// </summary>
        private void ResetActionImage()
        {
            ImageControl imageAction = controls[selectedIndex];

            imageAction.ResetActionImage();
        }

        private void LoadActionImageForSelectedModel()
        {
            ImageControl curImage = controls[selectedIndex];

            if (curImage != null)
            {
                curImage.LoadActionImage();
            }
        }

        /// <summary>
        /// Does nothing if the page was zoomed out before the arrow fade finished.
        /// </summary>
        private void LoadSelectedModel()
        {
            ImageControl curImage = controls[selectedIndex];

            if (curImage != null && zoomedIn)
            {
                curImage.StaticAnimationStart();

                SelectedModelFadeIn();
            }
        }

        /// <summary>
        /// Clears the previous model's image only while still zoomed in; preSelected must be
        /// between 0 and 4 here.
        /// </summary>
        private void ClearImageSourceForPrevModel()
        {
            ImageControl curImage = controls[preSelected];

            if (curImage != null && zoomedIn)
            {
                curImage.ClearImageSource();
            }
        }

        /// <summary>
        /// For zoomed-in navigation, the left arrow shows for models 1 to 4 and the right arrow for
        /// models 0 to 3; a hidden arrow goes back to its normal image.
        /// </summary>
        private void updateZoomedInArrows()
        {
            if (curSelected > 0)
            {
                previous.Visibility = Visibility.Visible;
                previous.Cursor = Cursors.Hand;
            }
            else
            {
                previous.Visibility = Visibility.Collapsed;
                previous.Cursor = Cursors.Arrow;
                previous.Source = leftArrowMouseLeave;
            }

            if (curSelected < 4)
            {
                next.Visibility = Visibility.Visible;
                next.Cursor = Cursors.Hand;
            }
            else
            {
                next.Visibility = Visibility.Collapsed;
                next.Cursor = Cursors.Arrow;
                next.Source = rightArrowMouseLeave;
            }
        }

        /// <summary>
        /// For zoomed-out panning, the left arrow stays usable while the offset is -1 or more and
        /// the right arrow while it is below 2, which keeps offset + 2 between 0 and 4.
        /// </summary>
        private void updateZoomedOutArrows()
        {
            //Show LEFT arrow
            //If model selected offset is more than -1

            if (modelsSelectOffset >= -1)
            {
                previous.Visibility = Visibility.Visible;
                previous.Cursor = Cursors.Hand;
            }
            else
            {
                previous.Visibility = Visibility.Collapsed;
                previous.Cursor = Cursors.Arrow;
                previous.Source = leftArrowMouseLeave;
            }
            if (modelsSelectOffset < 2)
            {
                next.Visibility = Visibility.Visible;
                next.Cursor = Cursors.Hand;
            }
            else
            {
                next.Visibility = Visibility.Collapsed;
                next.Cursor = Cursors.Arrow;
                next.Source = rightArrowMouseLeave;
            }
        }

        /// <summary>
        /// The click sound and dropdown collapse happen before the animation check, so the sound
        /// plays even when the click is ignored.
        /// </summary>
        private void prev_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            audioPlayer.Source = ArrowClickSoundUri;  
            audioPlayer.AutoPlay = true;
            openRecent.CollapseDropDown();

            if (isZoomAnimInProgress)
                return;

            if (zoomedIn)
            {
                isClickOnArrow = true;

                // Clamps at the first model. There the index equals curSelected, so startAnim
                // would treat the call as a zoom-out; updateZoomedInArrows collapses this arrow at
                // model 0.
                if (curSelected - 1 < 0)
                {
                    selectedIndex = 0;
                }
                else
                {
                    selectedIndex = curSelected - 1;
                }

                // Arrow moves use the shorter 380 ms pan.
                Duration duration = new Duration(TimeSpan.FromMilliseconds(MOVE_ANIM_DURATION));
                coverInX.KeyTime = KeyTime.FromTimeSpan(duration.TimeSpan);

                startAnim(selectedIndex);
            }
            else
            {
                // Pans one model to the left. From offset 0 the offset becomes -1, index 1, and
                // the target is modelsOffset - (952 - 1566) = modelsOffset + 614.
                if (modelsSelectOffset >= -1)
                {
                    double prevZoom = 1; // modelCanvas is moved, never scaled

                    moveXStart.Value = (modelCanvas.RenderTransform as TranslateTransform).X;
                    modelsSelectOffset--;
                    moveX.Value = modelsOffset - ((placeOffsets[modelsSelectOffset + 2].X - placeOffsets[2].X) * prevZoom);
                    moveAnim.Begin();
                }
                updateZoomedOutArrows();
            }
        }

        /// <summary>
        /// Shows the hover image and starts the hover sound; leaving stops the player.
        /// </summary>
        private void prev_MouseEnter(object sender, MouseEventArgs e)
        {
            previous.Source = leftArrowMouseOver;
            audioPlayer.Source = ArrowHoverSoundUri;
            audioPlayer.AutoPlay = true;

        }

        private void prev_MouseLeave(object sender, MouseEventArgs e)
        {
            previous.Source = leftArrowMouseLeave;
            audioPlayer.Stop();
        }

        /// <summary>
        /// Mirror of prev_MouseLeftButtonDown for the next model, with the sound set after the
        /// dropdown collapse.
        /// </summary>
        private void next_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            openRecent.CollapseDropDown();
            audioPlayer.Source = ArrowClickSoundUri;  
            audioPlayer.AutoPlay = true;
            if (isZoomAnimInProgress)
                return;

            if (zoomedIn)
            {
                isClickOnArrow = true;

                // Clamps at the last model, index 4; as with prev, the same-index case is left to
                // startAnim.
                if (curSelected + 1 < 5)
                {
                    selectedIndex = curSelected + 1;
                }
                else
                {
                    selectedIndex = curSelected;
                }

                Duration duration = new Duration(TimeSpan.FromMilliseconds(MOVE_ANIM_DURATION));
                coverInX.KeyTime = KeyTime.FromTimeSpan(duration.TimeSpan);

                startAnim(selectedIndex);
            }
            else
            {
                // Pans one model to the right. From offset 0 the offset becomes 1, index 3, and
                // the target is modelsOffset - (2180 - 1566) = modelsOffset - 614.
                if (modelsSelectOffset < 2)
                {
                    double prevZoom = 1; // modelCanvas is moved, never scaled

                    moveXStart.Value = (modelCanvas.RenderTransform as TranslateTransform).X;
                    modelsSelectOffset++;
                    moveX.Value = modelsOffset - ((placeOffsets[modelsSelectOffset + 2].X - placeOffsets[2].X) * prevZoom);
                    moveAnim.Begin();
                }
                updateZoomedOutArrows();
            }
        }

        private void next_MouseEnter(object sender, MouseEventArgs e)
        {
            next.Source = rightArrowMouseOver;           
            audioPlayer.Source = ArrowHoverSoundUri;  
            audioPlayer.AutoPlay = true;

        }

        private void next_MouseLeave(object sender, MouseEventArgs e)
        {
            next.Source = rightArrowMouseLeave;
            audioPlayer.Stop();
        }

        /// <summary>
        /// Shows cover-flow arrows from the item count, the items placed per view and the selected
        /// index. With 8 items and 3 placed, index 0 shows next only, index 5 (5 + 3 &gt;= 8) shows
        /// previous only, and index 2 shows both. Any exception leaves both arrows as they were.
        /// </summary>
        public void SetCoverflowArrowsVisibility(CoverFlowControl _obj, Image Next, Image Previous)
        {
            try
            {
                if (_obj.items.Count <= _obj.no_ofItems_TobePlaced || _obj.items.Count == 0)
                {
                    Next.Visibility = Visibility.Collapsed;
                    Previous.Visibility = Visibility.Collapsed;
                }
                else
                {
                    if (_obj.SelectedIndex == 0 && _obj.items.Count > _obj.no_ofItems_TobePlaced)
                    {
                        Next.Visibility = Visibility.Visible;
                        Previous.Visibility = Visibility.Collapsed;
                    }
                    else if (_obj.SelectedIndex >= _obj.items.Count - 1 || _obj.SelectedIndex + _obj.no_ofItems_TobePlaced >= _obj.items.Count)
                    {
                        Next.Visibility = Visibility.Collapsed;
                        Previous.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        Next.Visibility = Visibility.Visible;
                        Previous.Visibility = Visibility.Visible;
                    }
                }
            }
            catch { }  //Added as new lobby crashes.
        }

        //----------------------------------------
        //Tabbings
        //----------------------------------------

        private ImageSource tabMouseOver;
        /// <summary>
        /// Cached once in the constructor, so TabStyle and the mouse handlers can compare a tab's
        /// Source to these exact instances.
        /// </summary>
        private ImageSource tabMouseDown;
        private ImageSource tabMouseLeave;

        /// <summary>
        /// Activates the Intro tab: it swaps the tab images and visible panel, restyles all three
        /// captions, closes the dropdown and records the tab.
        /// </summary>
        private void tabIntro_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            audioPlayer.Source = TabClickSoundUri;
            audioPlayer.AutoPlay = true;
            tabIntro.Source = tabMouseDown;
            tabNews.Source = tabMouseLeave;
            tabMore.Source = tabMouseLeave;

            Intro.Visibility = Visibility.Visible;
            News.Visibility = Visibility.Collapsed;
            More.Visibility = Visibility.Collapsed;
            TabStyle(tabIntro, txtIntro);
            TabStyle(tabNews, txtNews);
            TabStyle(tabMore, txtMore);

            // Setting DataContext to null first means setting it back to the same object makes the
            // bindings read the updated font families again.
            tabStackPanel.DataContext = null;
            tabStackPanel.DataContext = textFontFamily;

            openRecent.CollapseDropDown();
            currentTabIndex = IntroTabIndex;
        }

        /// <summary>
        /// Activates the News tab as the Intro handler does, and also resets the intro video. The
        /// feed is downloaded only when the tab was not already active.
        /// </summary>
        private void tabNews_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            audioPlayer.Source = TabClickSoundUri;  
            audioPlayer.Play();
            openRecent.CollapseDropDown();
            tabNews.Source = tabMouseDown;
            tabIntro.Source = tabMouseLeave;
            tabMore.Source = tabMouseLeave;

            News.Visibility = Visibility.Visible;
            Intro.Visibility = Visibility.Collapsed;
            More.Visibility = Visibility.Collapsed;

            TabStyle(tabIntro, txtIntro);
            TabStyle(tabNews, txtNews);
            TabStyle(tabMore, txtMore);

            tabStackPanel.DataContext = null;
            tabStackPanel.DataContext = textFontFamily;

            IntroductionCtl.ResetVideoOnTabClick();

            // A second click on the active tab stops here, so the feed is not downloaded again.
            if (currentTabIndex == NewsTabIndex)
            {
                return;
            }
            currentTabIndex = NewsTabIndex;

            if (editor != null)
            {
               // A localized feed URL takes priority; if it is empty, the web server root from the
               // editor is joined with the default file name. Without an editor nothing is loaded,
               // although the tab index is already recorded.
               string newsRssUrl = LocalizedContentProvider.GetUrlToDownloadXml(RssFeedUrl);
               var fullRssUrl = String.IsNullOrEmpty(newsRssUrl) ? (editor.WebServerRoot + rssFeedURL) : newsRssUrl;
               rssFeedCtl.LoadRSSFeed(fullRssUrl); 
            }
        }

        /// <summary>
        /// Activates the More tab; the bonus model XML is fetched through the editor only when the
        /// tab was not already active.
        /// </summary>
        private void tabMore_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            audioPlayer.Source = TabClickSoundUri;  
            audioPlayer.Play();
            openRecent.CollapseDropDown();
            tabMore.Source = tabMouseDown;
            tabIntro.Source = tabMouseLeave;
            tabNews.Source = tabMouseLeave;

            More.Visibility = Visibility.Visible;
            Intro.Visibility = Visibility.Collapsed;
            News.Visibility = Visibility.Collapsed;

            TabStyle(tabIntro, txtIntro);
            TabStyle(tabNews, txtNews);
            TabStyle(tabMore, txtMore);

            tabStackPanel.DataContext = null;
            tabStackPanel.DataContext = textFontFamily;

            IntroductionCtl.ResetVideoOnTabClick();

            if (currentTabIndex == BonusModelsTabIndex)
            {
                return;
            }
            currentTabIndex = BonusModelsTabIndex;

           if (editor != null)
           {
                bonusModelCtl.DownLoadBonusModelXml(editor);
           }
        }

        /// <summary>
        /// Shared by the three tab polygons, so sender decides which tab image shows the hover
        /// state, even for the active tab; all captions are then restyled.
        /// </summary>
        private void tabIntro_MouseEnter(object sender, MouseEventArgs e)
        {
            Polygon currentsectedpoly = sender as Polygon;

            if (currentsectedpoly.Equals(tabIntropoly))
            {
                tabIntro.Source = tabMouseOver;
            }
            else if (currentsectedpoly.Equals(tabNewspoly))
            {
                tabNews.Source = tabMouseOver;
            }
            else if (currentsectedpoly.Equals(tabMorepoly))
            {
                tabMore.Source = tabMouseOver;
            }

            TabStyle(tabIntro, txtIntro);
            TabStyle(tabNews, txtNews);
            TabStyle(tabMore, txtMore);
            tabStackPanel.DataContext = null;
            tabStackPanel.DataContext = textFontFamily;
            audioPlayer.Source = tabsSoundUri;
        }

        /// <summary>
        /// Hover replaced the image that marked the active tab, so the active tab is worked out
        /// from the other two: a tab goes back to active only when neither of the other two shows
        /// the active image.
        /// </summary>
        private void tabIntro_MouseLeave(object sender, MouseEventArgs e)
        {          
            Polygon currentsectedpoly = sender as Polygon;
            audioPlayer.Stop();

            if (currentsectedpoly.Equals(tabIntropoly))
            {
                if (tabMore.Source != tabMouseDown && tabNews.Source != tabMouseDown)
                {
                    tabIntro.Source = tabMouseDown;
                }
                else
                {
                    tabIntro.Source = tabMouseLeave;
                }
            }
            else if (currentsectedpoly.Equals(tabNewspoly))
            {
                if (tabIntro.Source != tabMouseDown && tabMore.Source != tabMouseDown)
                {
                    tabNews.Source = tabMouseDown;
                }
                else
                {
                    tabNews.Source = tabMouseLeave;
                }
            }
            else if (currentsectedpoly.Equals(tabMorepoly))
            {
                if (tabIntro.Source != tabMouseDown && tabNews.Source != tabMouseDown)
                {
                    tabMore.Source = tabMouseDown;
                }
                else
                {
                    tabMore.Source = tabMouseLeave;
                }
            }

            TabStyle(tabIntro, txtIntro);
            TabStyle(tabNews, txtNews);
            TabStyle(tabMore, txtMore);

            tabStackPanel.DataContext = null;
            tabStackPanel.DataContext = textFontFamily;
        }
        //----------------------------------------
        //Anim handling
        //----------------------------------------
        private bool CheckIfAnyAnimationInProgress()
        {
            // Only while zoomed in: returns true if any model is running its action or mouse-leave
            // animation.
            if (zoomedIn)
            {
                foreach (ImageControl imageControl in controls)
                {
                    if (imageControl.isActionAnimInProgress || imageControl.isMouseLeaveAnimInProgress)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Handles clicks on all five models. It finds the clicked index by comparing references.
        /// While zoomed in, it either zooms out, runs an action on the clicked point, or moves to
        /// the clicked model; while zoomed out, it zooms into the model under the mouse.
        /// </summary>
        private void imagecontrol1_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            openRecent.CollapseDropDown();
            // curImage still holds the previous model here, so the mouse-leave check applies to
            // the model shown before the click.
            if (isZoomAnimInProgress || curImage.isMouseLeaveAnimInProgress || CheckIfAnyAnimationInProgress() == true)
                return;

            curImage = sender as ImageControl;

            // Stays 0 if the sender is none of the five controls.
            int curIndex = 0;
            if ((sender as ImageControl) == imagecontrol1)
                curIndex = 0;
            if ((sender as ImageControl) == imagecontrol2)
                curIndex = 1;
            if ((sender as ImageControl) == imagecontrol3)
                curIndex = 2;
            if ((sender as ImageControl) == imagecontrol4)
                curIndex = 3;
            if ((sender as ImageControl) == imagecontrol5)
                curIndex = 4;

            if (zoomedIn)
            {
                Duration duration = new Duration(TimeSpan.FromMilliseconds(ZOOM_ANIM_DURATION));
                coverInX.KeyTime = KeyTime.FromTimeSpan(duration.TimeSpan);

                // A click outside the current model, or on a model faded to transparent, zooms
                // out, because selectedIndex matches the current selection.
                if (!curImage.isMouseInside || curImage.Opacity == 0)
                {
                    startAnim(selectedIndex);
                }
                else
                {
                    // Within the model, hitting an action spot starts the action animation; a
                    // point outside the model's shape moves the zoom to the clicked model.
                    curImage.SetImageCanvas();
                    Point imagePoint = curImage.GetImagePoints(e);
                    if (curImage.CheckIfMouseOverItem(imagePoint))
                    {
                        if (curImage.IsActionOnPoint(imagePoint))
                        {
                            curImage.actionAnimationStart();
                        }
                    }
                    else
                    {
                        startAnim(curIndex);
                    }
                }
            }
            else if (curImage.isMouseInside)
            {
                // Idle animations stop while zooming in, and zoomAnim_Completed restarts the timer
                // after the next zoom-out.
                myDispatcherTimer.Stop();
                selectedIndex = curIndex;
                audioPlayer.Source = ZoomInSoundUri;  
                audioPlayer.AutoPlay = true;
                startAnim(curIndex);
            }
        }

        /* ---------------------------------------*/
        /*  Shows the info of the current         */
        /*  active model                          */
        /* ---------------------------------------*/
        private void zoomAnim_Completed(object sender, EventArgs e)
        {
            // Zoom-in: arrow moves fade out only the previous model, other zooms fade out every
            // other model, and in both cases the info panel is shown and the intro video reset.
            // Zoom-out: static images return, the other models fade in and the idle timer
            // restarts.
            if (zoomedIn)
            {
                if (isClickOnArrow)
                {
                    PrevModelFadeOut();
                }

                ShowModelInfo();
                IntroductionCtl.ResetVideoOnTabClick();
                if (!isClickOnArrow)
                {
                    ModelFadeOut(selectedIndex);
                }
            }
            else
            {
                //Not required while zooming out. Runs fadein and fadeout animation.
                ResetActionImage();
                // Static images are loaded before the fade-in; the static animations start only
                // once it completes.
                LoadStaticAnimationForAllModelsOnZoomOut(false);
                ModelFadeIn(selectedIndex);

                if (!myDispatcherTimer.IsEnabled)
                {
                    myDispatcherTimer.Start();
                }
            }
            // Cleared for every completion, so the next zoom that is not an arrow move fades all
            // other models.
            isClickOnArrow = false;
        }

        /// <summary>
        /// Positions and fills the info panel for curSelected, fades it in, and shows the model's
        /// own info at the current zoom scale.
        /// </summary>
        private void ShowModelInfo()
        {
            SetModelInfo();
            ImageControl imageControl = controls[curSelected];
            ModelInfo.Load(imageControl.modelinfo);
            ModelInfo.Visibility = Visibility.Visible;
            ModelInfo.FadeModelInfoIn.Begin();
            imageControl.ShowInfo(zoomScaling);
        }

        //----------------------------------------
        //Background mouse click
        //----------------------------------------
        private void background_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Clicking the background zooms out of the selected model, unless a zoom or the
            // model's action animation is still running.
            openRecent.CollapseDropDown();
            if (isZoomAnimInProgress)
                return;

            ImageControl currentImage = controls[selectedIndex];

            if (currentImage.isActionAnimInProgress)
                return;

            isClickOnArrow = false;
            if (zoomedIn)
            {
                Duration duration = new Duration(TimeSpan.FromMilliseconds(ZOOM_ANIM_DURATION));
                coverInX.KeyTime = KeyTime.FromTimeSpan(duration.TimeSpan);

                // With the same index as the current selection, startAnim treats this as a
                // zoom-out.
                startAnim(selectedIndex);
            }
        }

        private void StackPanel_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            openRecent.CollapseDropDown();
        }

        private void legoIcon_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            openRecent.CollapseDropDown();
        }

        /// <summary>
        /// Restarts the background music when it ends, so it loops.
        /// </summary>
        private void backgroundSound_MediaEnded(object sender, RoutedEventArgs e)
        {
            backgroundSound.Stop();
            backgroundSound.Play();
        }

        //----------------------------------------
        //Mute the sounds after the selection of 
        //any project or on theme switch
        //----------------------------------------
        private void SetLobbySound()
        {
            // Applies the stored mute setting; the theme-switch reload and leaving full screen
            // both call this.
            if (!lobbySound)
            {
                UnMuteSounds();
            }
            else
            {
                MuteSounds();
            }
        }
        /// <summary>
        /// Stops the background sound and sets its volume to 0, then mutes each model and the
        /// recent menu.
        /// </summary>
        public void MuteSounds()
        {
            backgroundSound.Stop();
            backgroundSound.Volume = 0;
            imagecontrol1.MuteSounds();
            imagecontrol2.MuteSounds();
            imagecontrol3.MuteSounds();
            imagecontrol4.MuteSounds();
            imagecontrol5.MuteSounds();
            openRecent.MuteOpenRecentSound();
        }
        /// <summary>
        /// Sets the background volume to 0.5 and starts it, then unmutes each model and the recent
        /// menu.
        /// </summary>
        public void UnMuteSounds()
        {
            backgroundSound.Volume = 0.5;
            backgroundSound.Play();
            imagecontrol1.UnMuteSounds();
            imagecontrol2.UnMuteSounds();
            imagecontrol3.UnMuteSounds();
            imagecontrol4.UnMuteSounds();
            imagecontrol5.UnMuteSounds();
            openRecent.UnMuteOpenRecentSound();
        }

        /// <summary>
        /// Toggles the mute state, swaps the icon and applies the new state at once; unmuting also
        /// sets AutoPlay on the background sound.
        /// </summary>
        private void lobbySoundIcon_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (!lobbySound)
            {
                lobbySound = true;
                lobbySoundIcon.Source = lobbySoundUnMute;
                MuteSounds();
            }
            else
            {
                lobbySound = false;
                lobbySoundIcon.Source = lobbySoundMute;
                backgroundSound.AutoPlay = true;
                UnMuteSounds();
            }
            // Stores the choice in the editor, which Init reads back as MuteLobbySound the next
            // time the page is set up.
            if (editor != null)
            {
                editor.MuteLobbySound = lobbySound;
            }
        }
    }
}
