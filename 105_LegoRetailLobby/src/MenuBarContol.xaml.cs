/*
 * Drives an "open recent" drop-down in a menu bar: clicking the bar builds one menu item per
 * recent project, and entering an item shows a preview popup beside it with the name, creation
 * date, description and an image or video. Recent projects arrive through the loader's
 * projectsloaded event into OpenRecentProjectList. Display turns them into menu items plus
 * OpenRecentMenu preview entries, matched to items by tag. A click only records projectPath and
 * sets IsMenuClick; the project is opened, or created from a template, later in the MediaEnded
 * handler. InitializOpeneRecentFonts fills the font properties the markup binds to, and isMenuOpen
 * and isItemClick decide whether a click on the bar opens or closes the list.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Lego.Retail.Styles;
using MenuControl;
using MenuItem = MenuControl.MenuItem;

namespace Lego.Retail.Lobby
{
    public partial class MenuBarContol : UserControl
    {
        /// <summary>
        /// Preview entries built by Display, one per sub-entry of each project; several entries can
        /// share one menu item, and lookups take the first whose item tag matches.
        /// </summary>
        ObservableCollection<OpenRecentMenu> OpenRecentList = new ObservableCollection<OpenRecentMenu>();
        /// <summary>
        /// Projects last delivered by the loader's projectsloaded event; Display reads this list to
        /// build the menu.
        /// </summary>
        ObservableCollection<ModelProject> OpenRecentProjectList = new ObservableCollection<ModelProject>();
        private const string openRecentContent = "OpenRecent";
        private const string openProjectContent = "OpenProject";

        RecentProjectsLoader recentproject = new RecentProjectsLoader();
        /// <summary>
        /// Raised with the measured width of the menu bar's text block, once when the bar is
        /// reloaded and again when its middle image opens.
        /// </summary>
        public delegate void OpenRecentTextLoaded(double textblockwidth);
        public event OpenRecentTextLoaded OnOpenRecentTextLoaded;
        MenuBarItem OpenRecentMenuBar = null;
        /// <summary>
        /// Running index used to number item tags; it is reset to zero at the start of each build,
        /// so tags always run item1, item2 and so on.
        /// </summary>
        private int count =0;

       /// <summary>
       /// Set through load; without it a click plays its sound but opens nothing.
       /// </summary>
       private NationalInstruments.X3.PluginInterfaces.IX3Editor editor = null;
       /// <summary>
       /// True while the drop-down is shown; the bar's click handler opens the list when false and
       /// closes it when true.
       /// </summary>
       public bool isMenuOpen = false;

        /// <summary>
        /// Set by an item's button-down and read by the bar's button-down handler, so that a click
        /// on an item does not also close the list; that handler resets it.
        /// </summary>
        private bool isItemClick = false;
        private LobbyFontProperties fontproperties = new LobbyFontProperties();
        private string videoSource = null;
        private string imageSource = null;
        /// <summary>
        /// Cleared on Unloaded, so a later Loaded skips the one-time text, font and icon setup and
        /// only reports the text width.
        /// </summary>
        bool isFirstTime = true;
        private ImageSource openRecentDownArrow = null;
        private ImageSource openRecentUpArrow = null;
        private IFontSettings fontSetting = null;
        private IFontSettings fallbackfontSetting = null;
        /// <summary>
        /// Item whose preview is currently shown; entering the same item again does not restart its
        /// video or reset the description scroll.
        /// </summary>
        private MenuItem CurrentItem = null;
        /// <summary>
        /// Set by a click that found an existing project file and cleared after the MediaEnded
        /// handler runs, so each click opens at most one project.
        /// </summary>
        bool IsMenuClick = false;
        /// <summary>
        /// Path chosen by the last item click and later opened in the MediaEnded handler.
        /// </summary>
        string projectPath = null;
        private Style recentItemNeutralStyle;
        private ScaleTransform openRecentScaleTransform = null;
        public  MenuBarContol()
        {
            // Component resources are loaded first, since the arrow images, the popup and the
            // sound elements below come from the markup.
            this.InitializeComponent();
            // Pack URIs into this assembly's image folder; the down arrow marks a closed list and
            // the up arrow an open one.
            openRecentDownArrow = new ImageSourceConverter().ConvertFromString("/Lego.Retail.Lobby;component/image/downarrow.png") as ImageSource;
            openRecentUpArrow = new ImageSourceConverter().ConvertFromString("/Lego.Retail.Lobby;component/image/uparrow.png") as ImageSource;
            
            this.Loaded += new RoutedEventHandler(MenuBarContol_Loaded);
            this.Unloaded += new RoutedEventHandler(MenuBarContol_Unloaded);
             // The preview popup stays hidden until the pointer enters a recent item.
             RecentProjectsPopUp.Visibility =Visibility.Collapsed ;
            
            
        }

        /// <summary>
        /// Detaching here and attaching in Loaded keeps the projects handler from running while the
        /// control is out of the tree and from being attached twice after a reload.
        /// </summary>
        void MenuBarContol_Unloaded(object sender, RoutedEventArgs e)
        {
            recentproject.projectsloaded -= new RecentProjectsLoader.ProjectsLoaded(recentproject_projectsloaded);
            isFirstTime = false;
        }
      
        void MenuBarContol_Loaded(object sender, RoutedEventArgs e)
        {
            recentproject.projectsloaded += new RecentProjectsLoader.ProjectsLoaded(recentproject_projectsloaded);
        }
      

        /// <summary>
        /// Reads the primary and fallback font settings, then fills every preview and menu font
        /// property before setting the data context, so bindings see complete values; the scale and
        /// preview styles follow.
        /// </summary>
        public void InitializOpeneRecentFonts(string fontName)
        {
            fontSetting = FontManager.GetFontSetting(fontName);
            fallbackfontSetting = FontManager.GetFallBackFontSetting(FontName.GetFallBackFontName());
            SetPopUpHeader();
            SetPopupDate();
            SetPopupBody();
            SetOpenRecentHeader();
            SetRecentItemNeutral();
            SetRecentItemHover();
            this.DataContext = fontproperties;
            SetScaleTransform(fontSetting);
            RecentPreviewStyle();
        }
        /// <summary>
        /// Copies only the horizontal scale from the font settings into the shared TextBlockScaling
        /// resource; its vertical scale is left as the markup sets it.
        /// </summary>
        private void SetScaleTransform(IFontSettings fontSetting)
        {
            FontItem scale = fontSetting.GetScaleTransForm();
            ScaleTransform scaleTransForm = this.Resources["TextBlockScaling"] as ScaleTransform;
            if (scaleTransForm != null)
            {
                (this.Resources["TextBlockScaling"] as ScaleTransform).ScaleX = scale.ScaleX;
            }
        }
        
        /// <summary>
        /// Takes a comma-separated family list, primary first; when the editor wrapper yields an
        /// instance, the editor adds its own fallbacks, otherwise the list is returned as given.
        /// </summary>
        private string GetFontFamily(string primaryanddefaultfontnames)
        {
            NationalInstruments.X3.PluginInterfaces.IX3Editor editor = X3EditorWrapper.GetInstance();
            if (editor != null)
            {
                return editor.GetFontFamilyStringWithFallbacks(primaryanddefaultfontnames);
            }
            else
            {
                return primaryanddefaultfontnames;
            }
        }
        /// <summary>
        /// Each setter below follows the same pattern for one text role: take the primary font
        /// item, record the fallback family when fallback settings exist, then build the
        /// "primary,fallback" family list and copy size, colour and tracking.
        /// </summary>
        private void SetPopUpHeader()
        {
            FontItem item = fontSetting.RecentPreviewHead();
            if (fallbackfontSetting != null)
            {
                FontItem fallbackFont = fallbackfontSetting.RecentPreviewHead();
                fontproperties.FallbackRecentPreviewHeadFontFamily = fallbackFont.FontFamilyName;
            }
            // Without fallback settings, whatever the fallback property already holds is appended;
            // if it is null, concatenation gives "Name," with an empty second family.
            fontproperties.RecentPreviewHeadFontFamily = GetFontFamily(item.FontFamilyName + "," + fontproperties.FallbackRecentPreviewHeadFontFamily);
            fontproperties.RecentPreviewHeadFontSize = item.FontSize;
            fontproperties.RecentPreviewHeadColor = item.FontColor.ToString();
            fontproperties.RecentPreviewHeadTracking = item.Tracking;
        }
        private void SetPopupDate()
        {
            FontItem item = fontSetting.RecentPreviewDate();
            if (fallbackfontSetting != null)
            {
                FontItem fallbackFont = fallbackfontSetting.RecentPreviewDate();
                fontproperties.FallbackRecentPreviewDateFontFamily = fallbackFont.FontFamilyName;
            }
            fontproperties.RecentPreviewDateFontFamily = GetFontFamily(item.FontFamilyName + "," + fontproperties.FallbackRecentPreviewDateFontFamily);
            fontproperties.RecentPreviewDateFontSize = item.FontSize;
            fontproperties.RecentPreviewDateColor = item.FontColor.ToString();
            fontproperties.RecentPreviewDateTracking = item.Tracking;
        }
        private void SetPopupBody()
        {
            FontItem item = fontSetting.RecentPreviewBody();
            if (fallbackfontSetting != null)
            {
                FontItem fallbackFont = fallbackfontSetting.RecentPreviewBody();
                fontproperties.FallbackRecentPreviewBodyFontFamily = fallbackFont.FontFamilyName;
            }
            fontproperties.RecentPreviewBodyFontFamily = GetFontFamily(item.FontFamilyName + "," + fontproperties.FallbackRecentPreviewBodyFontFamily);
            fontproperties.RecentPreviewBodyFontSize = item.FontSize;
            fontproperties.RecentPreviewBodyColor = item.FontColor.ToString();
            fontproperties.RecentPreviewBodyTracking = item.Tracking;

        }
        private void SetOpenRecentHeader()
        {
            FontItem item = fontSetting.OpenRecent();
            if (fallbackfontSetting != null)
            {
                FontItem fallbackFont = fallbackfontSetting.OpenRecent();
                fontproperties.FallbackOpenRecentHeaderFontFamily = fallbackFont.FontFamilyName;
            }
            fontproperties.OpenRecentHeaderFontFamily = GetFontFamily(item.FontFamilyName + "," + fontproperties.FallbackOpenRecentHeaderFontFamily);
            fontproperties.OpenRecentHeaderFontSize = item.FontSize;
            fontproperties.OpenRecentHeaderColor = item.FontColor.ToString();
            fontproperties.OpenRecentHeaderTracking = item.Tracking;
        }
        private void SetRecentItemNeutral()
        {
            FontItem item = fontSetting.RecentNeutral();
            if (fallbackfontSetting != null)
            {
                FontItem fallbackFont = fallbackfontSetting.RecentNeutral();
                fontproperties.FallbackRecentNeutralFontFamily = fallbackFont.FontFamilyName;
            }
            fontproperties.RecentNeutralFontFamily = GetFontFamily(item.FontFamilyName + "," + fontproperties.FallbackRecentNeutralFontFamily);
            
            fontproperties.RecentNeutralFontSize = item.FontSize;
            fontproperties.RecentNeutralColor = item.FontColor.ToString();
            fontproperties.RecentNeutralTracking = item.Tracking;
        }
        private void SetRecentItemHover()
        {
            FontItem item = fontSetting.RecentHover();
            if (fallbackfontSetting != null)
            {
                FontItem fallbackFont = fallbackfontSetting.RecentHover();
                fontproperties.FallbackRecentHoverFontFamily = fallbackFont.FontFamilyName;
            }
            fontproperties.RecentHoverFontFamily = GetFontFamily(item.FontFamilyName + "," + fontproperties.FallbackRecentHoverFontFamily);
            fontproperties.RecentHoverFontSize = item.FontSize;
            fontproperties.RecentHoverColor = item.FontColor.ToString();
            fontproperties.RecentHoverTracking = item.Tracking;

        }     

        /// <summary>
        /// Assigns the preview title, description and date styles from resources; a style missing
        /// from resources leaves that text block's current style in place.
        /// </summary>
        private void RecentPreviewStyle()
        {
           Style recentTitleTextHoverStyle = this.Resources["TextBlockHeadStyle"] as Style;
           if (recentTitleTextHoverStyle != null)
           {
               NameOfProject.Style = recentTitleTextHoverStyle;
           }
          Style recentBodyStyle = this.Resources["TextBlockBodyStyle"] as Style;
           if (recentBodyStyle != null)
           {
               description.Style = recentBodyStyle;
           }
          Style recentDateStyle = this.Resources["TextBlockDateStyle"] as Style;
          if (recentDateStyle != null)
          {
              DateOfProject.Style = recentDateStyle;
          }
                
        }
   
        /// <summary>
        /// An empty array keeps the previous list, because clearing happens only when at least one
        /// project arrived; otherwise the list is replaced in order.
        /// </summary>
        void recentproject_projectsloaded(object sender, ModelProject[] recentProjects)
        {
            if (recentProjects.Length > 0)
                OpenRecentProjectList.Clear();
            foreach (ModelProject project in recentProjects)
            {
                OpenRecentProjectList.Add(project);
            }
        }
        /// <summary>
        /// Shows the preview for the entered item. The item tagged "item" plus the project count
        /// (the last one Display builds, for example item4 of four) gets no preview and hides the
        /// popup. Any other new item stops the running video, resets the scroll, fills name, date,
        /// description and media from its first matching preview entry, then positions and shows
        /// the popup.
        /// </summary>
        void item_MouseEnter(object sender, MouseEventArgs e)
        {
          
            MenuItem item = sender as MenuItem;
            item.Cursor = Cursors.Hand;
            MenuItemHoverSound.Stop();
            MenuItemHoverSound.Play();
            // The tag is compared as a string; hovering the same item again skips the rebuild
            // because CurrentItem already equals it.
            if (("item" + OpenRecentProjectList.Count).Equals(item.Tag))
            {
            RecentProjectsPopUp.Visibility = Visibility.Collapsed;
                CurrentItem = null;
                return;
            }
            else if (CurrentItem != item)
            {
                VideoProject.Stop();
                descriptionScroll.ScrollToVerticalOffset(0);
                // Both media elements start hidden; ImageVideoLayout turns on at most one of them,
                // and they are applied only after the popup is placed.
                Visibility toImageVisibility = Visibility.Collapsed;
                Visibility toVideoVisibility = Visibility.Collapsed;
                VisualTreeHelper.GetParent(item);
               
                foreach (OpenRecentMenu RecentItem in OpenRecentList)
                {
                    if (RecentItem.ProjectItem.Tag == item.Tag)
                    { 
                        CurrentItem = item;
                        NameOfProject.Text = RecentItem.ItemName;
                        CreationProjectDate(RecentItem);
                        ImageVideoLayout(ref toImageVisibility, ref toVideoVisibility, RecentItem);
                        if (string.IsNullOrEmpty(RecentItem.Description))
                        {
                            description.Text = "";
                        }
                        else
                        {
                            
                            description.Text = RecentItem.Description;
                        }
                        // The description is trimmed so leading or trailing blank lines do not
                        // push the text down in the scroll area.
                        description.Text = description.Text.Trim();
                        break;
                    }

                }
                RecentProjectsPopUp.Visibility = Visibility.Visible;
                ShowContext(item);
                this.updateVisibility(ImageProject, toImageVisibility);
                this.updateVisibility(VideoProject, toVideoVisibility);
            }
        }
        /// <summary>
        /// Stores the editor used to open projects, show the open dialog and find the resources
        /// root.
        /// </summary>
        public void load(NationalInstruments.X3.PluginInterfaces.IX3Editor _editor)
        {
            this.editor = _editor;
        }
        /// <summary>
        /// Records what the click should open: the last item shows the editor's open-project dialog
        /// at once, a matched project with an existing file is kept, and otherwise the empty
        /// project under the resources root's Projects folder is used if it exists. Opening itself
        /// waits for the MediaEnded handler.
        /// </summary>
        private void MenuItem_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Set before anything else so the bar's own button-down handler, reached by the same
            // click, leaves the list open.
            isItemClick = true;
            MenuItem item = sender as MenuItem;
            string emptyProject = "emptyProject.ev3";
            MenuItemClickSound.Stop();
            MenuItemClickSound.Play();
            if (editor != null)
            {
                if (("item" + OpenRecentProjectList.Count).Equals(item.Tag))
                {
                    editor.ShowOpenProjectDialog();
                    return;
                }
                foreach (OpenRecentMenu RecentItem in OpenRecentList)
                {
                    if (RecentItem.ProjectItem.Tag == item.Tag)
                    {
                        projectPath = RecentItem.ProjectPath;
                        break;
                    }
                }

                // A missing or deleted project file falls through to the empty project instead of
                // opening a broken path.
                if (projectPath != null && System.IO.File.Exists(projectPath))
                {
                    // The wait cursor and IsMenuClick are set only when the chosen file exists, so
                    // a click with no file leaves nothing pending.
                    item.Cursor = Cursors.Wait;
                    if (IsMenuClick == false)
                    {

                        IsMenuClick = true;
                    }
                }
                else
                {
                    projectPath = editor.ResourcesRoot + System.IO.Path.DirectorySeparatorChar + "Projects" + System.IO.Path.DirectorySeparatorChar + emptyProject;
                    if (System.IO.File.Exists(projectPath))
                    {
                        item.Cursor = Cursors.Wait;
                        if (IsMenuClick == false)
                        {

                            IsMenuClick = true;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Formats the file's creation time as day/month/year with no zero padding; day 5 of month
        /// 3 gives "5/3/" followed by the year.
        /// </summary>
        private void CreationProjectDate(OpenRecentMenu RecentItem)
        {

            System.IO.FileInfo fileInfo = new System.IO.FileInfo(RecentItem.ProjectPath);
            string day, month, year;
            day = fileInfo.CreationTime.Day.ToString();
            month = fileInfo.CreationTime.Month.ToString();
            year = fileInfo.CreationTime.Year.ToString();
            DateOfProject.Text = day + "/" + month + "/" + year;
        }

        /// <summary>
        /// Written new (no file held it): the preview of a recent project is its video, with its picture over it,
        /// when it has one, else its picture.
        /// </summary>
        private void ImageVideoLayout(ref Visibility toImageVisibility, ref Visibility toVideoVisibility, OpenRecentMenu recentItem)
        {
            if (!string.IsNullOrEmpty(recentItem.VideoPath))
            {
                LoadVideo(recentItem.VideoPath, recentItem.ImagePath);
                toVideoVisibility = Visibility.Visible;
            }
            else if (!string.IsNullOrEmpty(recentItem.ImagePath))
            {
                ImageProject.Source = ShowImage(recentItem.ImagePath);
                toImageVisibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Outside a browser host, slashes become the platform separator and the whole file is read
        /// into memory before being handed to the bitmap; a missing file makes ReadAllBytes throw.
        /// In a browser host the path is used as a relative URI.
        /// </summary>
        public static BitmapImage ShowImage(string imgPath)
        {
            BitmapImage bi = null;
            if(!System.Windows.Interop.BrowserInteropHelper.IsBrowserHosted)
            {
                imgPath = imgPath.Replace('/',System.IO.Path.DirectorySeparatorChar);
                byte[] data = System.IO.File.ReadAllBytes(imgPath);
                using (System.IO.MemoryStream stream = new System.IO.MemoryStream(data, 0, data.Length))
                {
                    bi = new BitmapImage();
                    bi.SetSource(stream);    
                }                
            }
            else
            {
                bi = new BitmapImage(new Uri(imgPath, UriKind.Relative));
            }            
            return bi;
        }
        /// <summary>
        /// Outside a browser host, the video and its overlay picture are read only when their files
        /// exist; in a browser host, embedded placeholder clips stand in. The player's overlay and
        /// source are always cleared first, so a missing video leaves the player empty rather than
        /// showing the previous project.
        /// </summary>
        public void LoadVideo(string videoPath, string videoImagePath)
        {
            byte[] videoData = null;
            byte[] videoImageData = null;
            if (!System.Windows.Interop.BrowserInteropHelper.IsBrowserHosted)
            {
                if (System.IO.File.Exists(videoPath))
                {
                    // The existence check runs on the path as given; only the read uses the
                    // separator-normalised path.
                    videoPath = videoPath.Replace('/', System.IO.Path.DirectorySeparatorChar);
                    videoData = System.IO.File.ReadAllBytes(videoPath);
                    if (!string.IsNullOrEmpty(videoImagePath) && System.IO.File.Exists(videoImagePath))
                    {
                        videoImagePath = videoImagePath.Replace('/', System.IO.Path.DirectorySeparatorChar);
                        videoImageData = System.IO.File.ReadAllBytes(videoImagePath);
                    }
                }
            }
            else
            {
                videoData = GetDummyVideoData();
                if (!string.IsNullOrEmpty(videoImagePath))
                {
                    videoImageData = GetDummyImageData();
                }
            }

            // The paths are kept as passed or normalised, whether or not their files were found.
            videoSource = videoPath;
            imageSource = videoImagePath;

            VideoProject.ClearOverlayImageAndVideoSource();
            if (videoData != null)
            {
                // The stream wraps the already-read bytes, so the player never holds the file
                // itself open.
                System.IO.MemoryStream videoStream = new System.IO.MemoryStream(videoData);
                VideoProject.SetVideoSource(videoStream);

                if (videoImageData != null)
                {
                    VideoProject.SetImageOverlay(videoImageData);
                }
            }
        }
        /// <summary>
        /// Reads the whole embedded resource into a byte array; its length is cast to int, so the
        /// resource must be under 2 GB.
        /// </summary>
        public static byte[] GetDummyImageData()
        {
            byte[] contentByte = null;
            using (System.IO.Stream stream = System.Windows.Application.GetResourceStream(new Uri("image/dummyImage.png", UriKind.Relative)).Stream)
            {
                using (System.IO.BinaryReader reader = new System.IO.BinaryReader(stream))
                {
                    contentByte = reader.ReadBytes((int)stream.Length);
                }
            }
            return contentByte;
        }
        public static byte[] GetDummyVideoData()
        {
            byte[] contentByte = null;
            using (System.IO.Stream stream = System.Windows.Application.GetResourceStream(new Uri("image/dummyvideo.mp4", UriKind.Relative)).Stream)
            {
                using (System.IO.BinaryReader reader = new System.IO.BinaryReader(stream))
                {
                    contentByte = reader.ReadBytes((int)stream.Length);
                }
            }
            return contentByte;
        }
        /// <summary>
        /// Assigns the visibility only when it differs from the current one.
        /// </summary>
        private void updateVisibility(UIElement el, Visibility vis)
        {
            if (el.Visibility != vis)
            {
                el.Visibility = vis;
            }
        }
        /// <summary>
        /// Rebuilds the menu from OpenRecentProjectList: each project becomes an item tagged
        /// "item1", "item2" and so on in list order, with hover, leave and click handlers, and each
        /// of its sub-entries becomes a preview entry tied to that item. Items are passed to the
        /// bar only if at least one was built. An exception anywhere leaves the bar's items
        /// unchanged, since loading them is the last step.
        /// </summary>
        public void Display(object sender,Style fontstyle)
        {
            try
            {
                ObservableCollection<MenuItem> items = new ObservableCollection<MenuItem>();
                count = 0;
                OpenRecentList.Clear();
                foreach (ModelProject OpenRecentProject in OpenRecentProjectList)
                {

                    count++;
                    MenuItem item = new MenuItem();
                    
                    if(!string.IsNullOrEmpty(OpenRecentProject.ProjectName))
                    {
                    item.MenuText = OpenRecentProject.ProjectName;
                    }
                    else
                    {
                        // Projects with an empty name still get an item, shown with this
                        // placeholder text.
                        item.MenuText = "Test Project";
                    }
                    item.Tag = "item" + count.ToString();
                    item.MouseEnter += new MouseEventHandler(item_MouseEnter);
                    item.MouseLeave += new MouseEventHandler(item_MouseLeave);
                    item.MouseLeftButtonDown += new MouseButtonEventHandler(MenuItem_MouseLeftButtonDown);
                   
                    // A project without sub-entries still gets a menu item but no preview entry,
                    // so entering it finds nothing to show.
                    if (OpenRecentProject.subEntries != null)
                    {
                        foreach (SubEntry subentry in OpenRecentProject.subEntries)
                        {
                            OpenRecentMenu RecentItem = new OpenRecentMenu(item, subentry.Caption, subentry.ImagePath, subentry.ThumbnailPath, subentry.VideoPath, subentry.Description,OpenRecentProject.ProjectPath);
                            OpenRecentList.Add(RecentItem);
                        }
                    }

                    items.Add(item);

                }

                if (items.Count > 0 && items != null)
                {
                    ((MenuBarItem)sender).LoadItems(items,fontstyle,openRecentScaleTransform);
                }
            }
            catch (Exception)
            {
            }
        }

        void item_MouseLeave(object sender, MouseEventArgs e)
        {
            MenuItem mitem = sender as MenuItem;
            mitem.Cursor = Cursors.Arrow;
           
        }
        /// <summary>
        /// Places the popup to the left of the menu beside the given item. Rows are taken as 35
        /// units tall with 3 extra on the first, so the top offset is 38 for the first child, 70
        /// for the second and 105 for the third. If the item is not found among the children, its
        /// own height is used.
        /// </summary>
        private void ShowContext(MenuItem item)
        {
            double h = item.Height;
            double y = h;
            const int H = 35;
            int count = 0;
            int k = H;
            UIElement parent = (UIElement)VisualTreeHelper.GetParent(item) as UIElement;
            // The item's visual parent is cast to a StackPanel and each child to a MenuItem, so
            // the list panel holds only menu items.
            foreach (MenuItem el in ((StackPanel)parent).Children)
            {
                if (count == 0)
                {
                    count = k + 3;
                }
                else
                {
                    count = k;
                }

                k = k + H;
                if (item.Tag == el.Tag)
                {
                    y = count;
                    break;
                }
            }
            // Before the popup has been measured its actual width is zero, so 202 is used; the
            // left offset is the negative width, putting the popup's right edge at the menu's left
            // edge.
            double width = RecentProjectsPopUp.ActualWidth;
            if (width <= 0)
            {
                width = 202;
            }
            double x = -(width +0);
            RecentProjectsPopUp.SetValue(Canvas.LeftProperty, x);
            RecentProjectsPopUp.SetValue(Canvas.TopProperty, y);
        }
     
        /// <summary>
        /// Toggles the drop-down. When closed, it shows the up arrow and loads items: five
        /// placeholder items in a browser host, otherwise a fresh load from the recent-projects
        /// loader followed by Display. When open, and not reached through an item click, it shows
        /// the down arrow, stops the video and collapses both the list and the popup.
        /// </summary>
        private void OpenRecentMenuList_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Resources are fetched on each click, so the style and scale passed to the bar are
            // the current ones.
            recentItemNeutralStyle = this.Resources["TextBlockMenuItemNeutralStyle"] as Style;
            openRecentScaleTransform = this.Resources["TextBlockScaling"] as ScaleTransform;
           
            MenuItemClickSound.Stop();
            MenuItemClickSound.Play();            
            OpenRecentMenuBar = (MenuBarItem)sender;
            if (!isMenuOpen)
            {
                OpenRecentMenuBar.EndIcon = openRecentUpArrow;
                if (System.Windows.Interop.BrowserInteropHelper.IsBrowserHosted)
                {
                    count = 0;
                    ObservableCollection<MenuItem> items = new ObservableCollection<MenuItem>();


                    for (int i = 0; i < 5; i++)
                    {

                        count++;
                        MenuItem item = new MenuItem();
                        item.MenuText = "Test" + count.ToString();
                        item.Tag = "item " + count.ToString();
                        item.MouseEnter += new MouseEventHandler(item_MouseEnter);
                        item.MouseLeftButtonDown += new MouseButtonEventHandler(MenuItem_MouseLeftButtonDown);
                        items.Add(item);

                    }
                    // Items are handed to the bar only when the neutral item style resource
                    // exists; without it the list opens empty.
                    if (recentItemNeutralStyle != null)
                    {
                        ((MenuBarItem)sender).LoadItems(items, recentItemNeutralStyle, openRecentScaleTransform);
                    }
                }

                else
                {
                    // Display reads OpenRecentProjectList, which the projectsloaded handler fills
                    // when the loader reports.
                    recentproject.Load();
                    if (recentItemNeutralStyle != null)
                    {
                        Display(sender, recentItemNeutralStyle);
                    }
                }
                isMenuOpen = true;

            }

            else if (isItemClick == false)
            {
                OpenRecentMenuBar.EndIcon = openRecentDownArrow;
                isMenuOpen = false;
                VideoProject.Stop();
                ((MenuBarItem)sender).CollapseDropDownWithParent();
                RecentProjectsPopUp.Visibility = Visibility.Collapsed;
            }
                // Cleared on every bar click so only the click that set it is ignored for closing.
                isItemClick = false;           
        }
        /// <summary>
        /// Closes the list from outside and forgets the bar, so a second call does nothing until
        /// the bar is clicked again.
        /// </summary>
        public void CollapseDropDown()
        {
            if (OpenRecentMenuBar != null)
            {
                OpenRecentMenuBar.CollapseDropDownWithParent();
                RecentProjectsPopUp.Visibility = Visibility.Collapsed;
                OpenRecentMenuBar.EndIcon = openRecentDownArrow;
                isMenuOpen = false;
                VideoProject.Stop();
                OpenRecentMenuBar = null;
            }
        }
        /// <summary>
        /// Hides only the preview popup and leaves the list itself open.
        /// </summary>
        public void CollpsePopUp()
        {           
          
            if (isMenuOpen)
            {
                RecentProjectsPopUp.Visibility = Visibility.Collapsed;
              
            }
        }

        /// <summary>
        /// On first load, sets the bar text to the localized "OpenRecent" value and hands the
        /// localized "OpenProject" value to the loader, each falling back to its key when no
        /// translation exists. It then applies the menu font style and scale, and shows the down
        /// arrow. Later loads only report the bar's text width.
        /// </summary>
        private void OpenRecentMenuList_Loaded(object sender, RoutedEventArgs e)
        {
            if (!isFirstTime)
            {
                double textblockwidth = ((MenuBarItem)sender).TextBlockSize;
                if (OnOpenRecentTextLoaded != null)
                {
                    OnOpenRecentTextLoaded(textblockwidth);
                }
            return;
            }
                string recentcontent = LocalizedContentProvider.GetLocalizedValue(openRecentContent);
                string recentnewString = string.IsNullOrEmpty(recentcontent) ? openRecentContent : recentcontent;
                string content = LocalizedContentProvider.GetLocalizedValue(openProjectContent);
                string newString = string.IsNullOrEmpty(content) ? openProjectContent : content;
                recentproject.GetLocalizedText(newString);
                ((MenuBarItem)sender).LoadMenuText(recentnewString+"  ");
                Style menuFontStyle = this.Resources["TextBlockMenuTextStyle"] as Style;
                openRecentScaleTransform = this.Resources["TextBlockScaling"] as ScaleTransform ;
                // Font style and scale are applied together, and only when both resources are
                // found.
                if (menuFontStyle != null && openRecentScaleTransform != null)
                {
                    ((MenuBarItem)sender).LoadFontSettings(menuFontStyle);
                    ((MenuBarItem)sender).LoadScaleTransform(openRecentScaleTransform);
                }
                ((MenuBarItem)sender).EndIcon = openRecentDownArrow;
            
        }

        /// <summary>
        /// Performs the open recorded by the last item click once the media ends. A path under the
        /// resources root's ContentPacks folder, for example "R" plus separator, "ContentPacks" and
        /// separator as prefix, starts a new project from that template; any other existing file is
        /// opened directly.
        /// </summary>
        private void MenuItemHoverSound_MediaEnded(object sender, RoutedEventArgs e)
        {
            if (IsMenuClick && editor != null)
            {
                string contentPackProject = editor.ResourcesRoot + System.IO.Path.DirectorySeparatorChar + "ContentPacks" + System.IO.Path.DirectorySeparatorChar;
                if (projectPath.StartsWith(contentPackProject))
                {
                    if (System.IO.File.Exists(projectPath))
                    {
                      
                            editor.CreateNewProjectFromTemplate(projectPath);                   
                    }
                }
                else if (System.IO.File.Exists(projectPath))
                {
                    editor.OpenProject(projectPath);
                }
            }
        // Cleared on every run, so a media end with no pending click does nothing the next time.
        IsMenuClick = false;            
        }
        private void OpenRecentMenuList_MouseEnter(object sender, MouseEventArgs e)
        {
           
                MenuItemHoverSound.Stop();
                MenuItemHoverSound.Play();
           
        }
        /// <summary>
        /// Stops both sounds and sets their volume to zero, so later Play calls stay silent until
        /// UnMuteOpenRecentSound.
        /// </summary>
        public void MuteOpenRecentSound()
        {
            MenuItemHoverSound.Stop();
            MenuItemClickSound.Stop();
            MenuItemHoverSound.Volume = 0;
            MenuItemClickSound.Volume = 0;
        }
        /// <summary>
        /// Restores full volume without playing anything.
        /// </summary>
        public void UnMuteOpenRecentSound()
        {
            MenuItemHoverSound.Volume = 1;
            MenuItemClickSound.Volume = 1;
        }

       
        /// <summary>
        /// Reports the bar's text-block width once its middle image has loaded, so listeners can
        /// lay out with the measured size.
        /// </summary>
        private void OpenRecentMenuList_MiddleImageOpened(object sender, RoutedEventArgs e)
        {
            double textblockwidth = ((MenuBarItem)sender).TextBlockSize;
            if (OnOpenRecentTextLoaded != null)
            {
                OnOpenRecentTextLoaded(textblockwidth);
            }
        }
        
        

    }
}
