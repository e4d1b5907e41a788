using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Lego.Retail.ControlLibrary;
using System.ServiceModel.Syndication;
using System.Linq;
using System.ComponentModel;
using Lego.Retail.Styles;
using NationalInstruments.X3.PluginInterfaces;

namespace Lego.Retail.RSSReader
{
    /// <summary>
    /// This class defines the structure of the rss control. It has several fields
    /// for initializing the fonts of the controls,Initializing sounds. Loading a RSS feed
    /// which is the main function of this plugin.It also has methods for navigation between 
    /// rss feed items.
    /// </summary>
    public partial class RSSFeedDisplayControl : UserControl, INotifyPropertyChanged
    {
        #region Private Fields

        private RSSLoader rssLoader;
        private RetailFeeds feeds;

        //Previous and Next button images.
        ImageSource leftArrowMouseOver, leftArrowMouseDown, leftArrowMouseLeave;
        ImageSource rightArrowMouseOver, rightArrowMouseDown, rightArrowMouseLeave;

        MediaElement player;
        Uri hoverSoundUri, clickSoundUri;
        IX3Editor editor;
        #endregion

        #region Events
        public event PropertyChangedEventHandler PropertyChanged;

        public delegate void NewsItemClick();

        public event NewsItemClick NewsItemClicked;

        #endregion

        /// <summary>
        /// Fields are set before InitializeComponent so the bindings find feeds, and DataContext is
        /// assigned only after the loader is wired up. ItemsLoaded is subscribed last, so the arrow
        /// state is computed once the carousel has items.
        /// </summary>
        public RSSFeedDisplayControl()
        {
            //Initialize the Retail Feed properties.
            feeds = new RetailFeeds();

            //Initialize Components
            InitializeComponent();

            //Cover flow navigation
            leftArrowMouseDown = new ImageSourceConverter().ConvertFromString("/Lego.Retail.RSSReader;component/image/previousmouseover.png") as ImageSource;
            // The pressed and hover images share one file, so a press shows the same image as
            // hovering.
            leftArrowMouseOver = new ImageSourceConverter().ConvertFromString("/Lego.Retail.RSSReader;component/image/previousmouseover.png") as ImageSource;
            leftArrowMouseLeave = new ImageSourceConverter().ConvertFromString("/Lego.Retail.RSSReader;component/image/previousnormal.png") as ImageSource;

            rightArrowMouseDown = new ImageSourceConverter().ConvertFromString("/Lego.Retail.RSSReader;component/image/nextmouseover.png") as ImageSource;
            rightArrowMouseOver = new ImageSourceConverter().ConvertFromString("/Lego.Retail.RSSReader;component/image/nextmouseover.png") as ImageSource;
            rightArrowMouseLeave = new ImageSourceConverter().ConvertFromString("/Lego.Retail.RSSReader;component/image/nextnormal.png") as ImageSource;

            //Initialize the class that loads RSS feed
            rssLoader = new RSSLoader();
            // Each loaded feed first clears the carousel and then replaces the bound values in
            // feeds.
            rssLoader.rssFeedLoaded += rssLoader_rssFeedLoaded;

            //Initialize the Datacontext for the entire control
            DataContext = feeds;

            //Subscribe for items loaded event.
            rssItems.ItemsLoaded += rssItems_ItemsLoaded;

        }

        #region Event Handlers


        private void rssItems_ItemsLoaded()
        {
            // The arrow visibility is recomputed from the carousel each time its items finish
            // loading.
            rsscoverflow_initial(rssItems);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// This method is called by the producer which initializes the control with 
        /// Sounds obejct,which contains information about the mouse over sound and mouse click
        /// on rss cover flow control.
        /// </summary>
        /// <param name="arrowHover">Mouse over sound uri</param>
        /// <param name="arrowClick">Mouse click sound uri</param>
        /// <param name="audioPlayer">Audio player object in the rsscontrol.xaml</param>
        public void InitializeSounds(Uri arrowHover, Uri arrowClick, MediaElement audioPlayer)
        {
            // These three values must be set before any arrow is hovered or clicked, because the
            // mouse handlers use player without a null check.
            this.hoverSoundUri = arrowHover;
            this.clickSoundUri = arrowClick;
            this.player = audioPlayer;
        }

        /// <summary>
        /// The family string is the primary name, a comma, then the current fallback name. When no
        /// fallback setting is given, the fallback from an earlier call is kept, or null, which the
        /// concatenation turns into an empty string, giving "Primary,".
        /// </summary>
        private void SetRSSHeader(IFontSettings fontSetting, IFontSettings fallbackfontSetting)
        {
            //Retrive the font item based on the RSS header of the classic FontSetting class
            FontItem primaryFont = fontSetting.RSSHead();

            //Set the fallback fonts
            if (fallbackfontSetting != null)
            {
                FontItem fallbackrssHeadFont = fallbackfontSetting.RSSHead();
                // The fallback is stored before the family string below is built, because that
                // string reads it back from feeds.
                feeds.FallbackRSSHeaderFontFamily = fallbackrssHeadFont.FontFamilyName;
            }

            //Set the fontitem from the above object to the binding properties.
            feeds.RSSHeaderFontFamily = GetFontFamily(primaryFont.FontFamilyName + "," + feeds.FallbackRSSHeaderFontFamily);
            feeds.RSSHeaderFontSize = primaryFont.FontSize;
            feeds.RSSHeaderColor = primaryFont.FontColor.ToString();
            feeds.RSSHeaderTracking = primaryFont.Tracking;
        }

        /// <summary>
        /// This follows the same order as SetRSSHeader, and a missing fallback reuses the earlier
        /// body fallback.
        /// </summary>
        private void SetRSSBody(IFontSettings fontSetting, IFontSettings fallbackfontSetting)
        {
            //Retrive the font item based on the RSS body of the classic FontSetting class
            FontItem primaryFont = fontSetting.RSSBody();

            if (fallbackfontSetting != null)
            {
                //Set the fallback fonts
                FontItem fallbackrssBodyFont = fallbackfontSetting.RSSBody();
                feeds.FallbackRSSBodyFontFamily = fallbackrssBodyFont.FontFamilyName;
            }

            //Set the fontitem from the above object to the binding properties.
            feeds.RSSBodyFontFamily = GetFontFamily(primaryFont.FontFamilyName + "," + feeds.FallbackRSSBodyFontFamily);
            feeds.RSSBodyFontSize = primaryFont.FontSize;
            feeds.RSSBodyColor = primaryFont.FontColor.ToString();
            feeds.RSSBodyTracking = primaryFont.Tracking;
        }

        /// <summary>
        /// This follows the same order as SetRSSHeader, and a missing fallback reuses the earlier
        /// full-story fallback.
        /// </summary>
        private void SetRSSFullStory(IFontSettings fontSetting, IFontSettings fallbackfontSetting)
        {
            //Retrive the font item based on the RSS FullStory of the classic FontSetting class
            FontItem primaryFont = fontSetting.RSSFullStory();

            if (fallbackfontSetting != null)
            {
                //Set the fallback font item to the fallback properties.
                FontItem fallbackrssFullstoryFont = fallbackfontSetting.RSSFullStory();
                feeds.FallbackRSSFullStoryFontFamily = fallbackrssFullstoryFont.FontFamilyName;
            }

            //Set the fontitem from the above object to the binding properties.
            feeds.RSSFullStoryFontFamily = GetFontFamily(primaryFont.FontFamilyName + "," + feeds.FallbackRSSFullStoryFontFamily);
            feeds.RSSFullStoryFontSize = primaryFont.FontSize;
            feeds.RSSFullStoryColor = primaryFont.FontColor.ToString();
            feeds.RSSFullStoryTracking = primaryFont.Tracking;
        }

        /// <summary>
        /// With no editor, the comma-joined list is used as given. With an editor, it expands the
        /// list with further fallbacks.
        /// </summary>
        private string GetFontFamily(string primaryanddefaultfontnames)
        {
            if (editor != null)
            {
                //Uses X3 editor to get the fallback fonts as a concatenated list of fonts in string.
                return editor.GetFontFamilyStringWithFallbacks(primaryanddefaultfontnames);
            }
            return primaryanddefaultfontnames;
        }

        /// <summary>
        /// This method initializes the fonts of the control with the fallback language methods.
        /// Only the scale property is set explicity.
        /// </summary>
        /// <param name="fontName">Primary font name to be set</param>
        /// <param name="fallbackfontname">Fallback font name to be set</param>
        /// <param name="x3Editor">To access the GetFontFamilyStringWithFallbacks()</param>
        public void InitializeFonts(string fontName, string fallbackfontname, IX3Editor x3Editor)
        {
            // The editor must be stored before the Set calls below, since GetFontFamily reads it.
            editor = x3Editor;
            IFontSettings rssFont = FontManager.GetFontSetting(fontName);
            IFontSettings fallbackrssFont = FontManager.GetFallBackFontSetting(fallbackfontname);

            SetRSSHeader(rssFont, fallbackrssFont);
            SetRSSBody(rssFont, fallbackrssFont);
            SetRSSFullStory(rssFont, fallbackrssFont);

            // Scaling is applied last. Text blocks that already loaded are not adjusted again;
            // only their Loaded events use scaleValue.
            SetScaleTransform(rssFont);
        }

        /// <summary>
        /// This method sets the scale transform value to the properties.
        /// </summary>
        private void SetScaleTransform(IFontSettings fontSetting)
        {
            // Only ScaleX is applied; ScaleY in the shared resource stays at its XAML value of 1.
            FontItem fontItem = fontSetting.GetScaleTransForm();
            ScaleTransform defaultscaleTransform = Resources["TextBlockScaling"] as ScaleTransform;
            if (defaultscaleTransform != null)
            {
                (Resources["TextBlockScaling"] as ScaleTransform).ScaleX = fontItem.ScaleX;
            }

            // scaleValue is kept for the Loaded handlers below, which undo the stretch on widths
            // and left margins.
            scaleValue = fontItem.ScaleX;
        }

        /// <summary>
        /// The default of 1 leaves sizes unchanged when InitializeFonts was never called. A ScaleX
        /// of 0 would make 1/scaleValue infinite.
        /// </summary>
        double scaleValue = 1;
        private void SetDescriptionOnScaling(object UIelement, double scaleValue)
        {
            TextBlock descriptionObject = UIelement as TextBlock;
            if (descriptionObject != null)
            {
                // Dividing by the scale offsets the horizontal stretch. For example, with ScaleX 2
                // a MaxWidth of 200 becomes 100 and renders as 200 again.
                descriptionObject.MaxWidth = descriptionObject.MaxWidth * (1 / scaleValue);
                double descriptionLeft = descriptionObject.Margin.Left * (1 / scaleValue);
                descriptionObject.Margin = new Thickness
                                                (descriptionLeft,
                                                descriptionObject.Margin.Top,
                                                descriptionObject.Margin.Right,
                                                descriptionObject.Margin.Bottom);
            }
        }

        private void SetTitleOnScaling(object UIelement, double scaleValue)
        {
            TextBlock title = UIelement as TextBlock;
            if (title != null)
            {
                // The width is divided here, so at ScaleX 2 a title of width 40 becomes 20.
                title.Width = title.Width * (1 / scaleValue);
                double titleLeft = title.Margin.Left * (1 / scaleValue);
                title.Margin = new Thickness
                                (titleLeft,
                                title.Margin.Top,
                                title.Margin.Right,
                                title.Margin.Bottom);
            }
        }

        private void SetFullStoryOnScaling(object UIelement, double scaleValue)
        {
            Button fullStory = UIelement as Button;
            if (fullStory != null)
            {
                // The width is divided by the scale. For example, a width of 120 at ScaleX 1.5
                // becomes 80.
                fullStory.Width = fullStory.Width * (1 / scaleValue);

                double fullStoryLeft = fullStory.Margin.Left * (1 / scaleValue);
                fullStory.Margin = new Thickness(fullStoryLeft,
                                                fullStory.Margin.Top,
                                                fullStory.Margin.Right,
                                                fullStory.Margin.Bottom);
            }
        }

        private void txtDescription_Loaded(object sender, RoutedEventArgs e)
        {
            // This runs once for each description block when it loads, so blocks created before
            // fonts are set use a scale of 1.
            SetDescriptionOnScaling(sender, scaleValue);
        }

        private void txtfullstory_Loaded(object sender, RoutedEventArgs e)
        {
            SetFullStoryOnScaling(sender, scaleValue);
        }

        private void txtTitle_Loaded(object sender, RoutedEventArgs e)
        {
            SetTitleOnScaling(sender, scaleValue);
        }

        /// <summary>
        /// This method when called initializes the Coverflow control and sets its 
        /// properties based on the number of items loaded and toggles the display of 
        /// previous and next buttons in the cover flow.
        /// </summary>
        void rsscoverflow_initial(CoverFlowControl _obj)
        {
            // A count of 0 is forced to 1 on the control itself, so the division below cannot
            // divide by zero.
            if (_obj.no_ofItems_TobePlaced == 0)
                _obj.no_ofItems_TobePlaced = 1;

            // This is integer division. For example, 7 items with 3 per view gives 2.
            var no_of_items_on_either_side = _obj.items.Count / _obj.no_ofItems_TobePlaced;

            // When everything fits in one view, both arrows are hidden.
            if (_obj.items.Count <= _obj.no_ofItems_TobePlaced)
            {
                previous.Cursor = Cursors.Arrow;
                next.Visibility = System.Windows.Visibility.Collapsed;
                previous.Visibility = System.Windows.Visibility.Collapsed;
                next.Cursor = Cursors.Hand;

            }
            else if (_obj.SelectedIndex == 0 && _obj.items.Count > _obj.no_ofItems_TobePlaced)
            {

                previous.Cursor = Cursors.Arrow;
                next.Visibility = System.Windows.Visibility.Visible;
                previous.Visibility = System.Windows.Visibility.Collapsed;
                next.Cursor = Cursors.Hand;

            }
            else if (_obj.SelectedIndex >= _obj.items.Count - 1 || _obj.SelectedIndex + _obj.no_ofItems_TobePlaced >= _obj.items.Count)
            {
                previous.Cursor = Cursors.Arrow;
                next.Visibility = System.Windows.Visibility.Collapsed;
                previous.Visibility = System.Windows.Visibility.Visible;
                next.Cursor = Cursors.Hand;

            }
            else if (_obj.SelectedIndex != 0 || _obj.SelectedIndex != no_of_items_on_either_side)
            {
                previous.Cursor = Cursors.Arrow;
                next.Visibility = System.Windows.Visibility.Visible;
                previous.Visibility = System.Windows.Visibility.Visible;
                next.Cursor = Cursors.Hand;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// This method handles the event when a feed is loaded from the rss url.
        /// Upon loading a feed it calls PopulateFeeds method in the retailfeed class.
        /// </summary>
        void rssLoader_rssFeedLoaded(object sender, SyndicationFeed feed)
        {
            //Before adding new items make sure the cover flow or rss is
            //reset to the left most item.
            if (rssItems != null)
            {
                // The carousel is cleared even when feed is null, so a failed load leaves it empty
                // while the old titles stay bound.
                rssItems.ClearItems();
            }

            // A null feed leaves all bound values unchanged.
            if (feed != null)
            {
                //Provide the new feed to the retail feeds to populate the new values.
                feeds.PopulateFeeds(feed);
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// This method loads an rss url and creats a syndication feed object from the url.
        /// </summary>
        public void LoadRSSFeed(string rssFeedUrl)
        {
            rssLoader.Load(rssFeedUrl);
        }

        /// <summary>
        /// This method loads a sample news xml file which was embedded within the control's
        /// source code.
        /// </summary>
        public void LoadSampleXML()
        {
            rssLoader.LoadSampleXML();
        }

        #endregion

        #region INotifyPropertyChanged Members
        private void OnPropertyChanged(string prop)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
            }
        }
        #endregion

        private void previous_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The click sound replaces any hover sound that is still playing.
            player.Source = clickSoundUri;
            player.Play();

            previous.Source = leftArrowMouseDown;

            //Using cover flow's method to go to previous item.
            rssItems.PreviousItem();

            // The arrow state is read from SelectedIndex after PreviousItem has moved it.
            Coverflow_Navigation(rssItems.SelectedIndex, rssItems);
            // This throws if there are no subscribers, since the event is raised without a null
            // check.
            NewsItemClicked();
        }

        private void previous_MouseEnter(object sender, MouseEventArgs e)
        {
            previous.Source = leftArrowMouseOver;

            player.Source = hoverSoundUri;
            player.Play();
        }

        private void previous_MouseLeave(object sender, MouseEventArgs e)
        {
            previous.Source = leftArrowMouseLeave;
            // Leaving an arrow stops whatever sound is playing, including a click sound.
            player.Stop();
        }

        private void previous_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            previous.Source = leftArrowMouseOver;
        }

        private void next_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            player.Source = clickSoundUri;
            player.Play();

            next.Source = rightArrowMouseDown;

            //Using cover flow's method to go to next item.
            rssItems.NextItem();

            Coverflow_Navigation(rssItems.SelectedIndex, rssItems);
            // This throws if there are no subscribers, since the event is raised without a null
            // check.
            NewsItemClicked();
        }

        private void next_MouseEnter(object sender, MouseEventArgs e)
        {
            next.Source = rightArrowMouseOver;

            player.Source = hoverSoundUri;
            player.Play();
        }

        private void next_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            next.Source = rightArrowMouseOver;
        }

        private void next_MouseLeave(object sender, MouseEventArgs e)
        {
            next.Source = rightArrowMouseLeave;
            player.Stop();
        }

        //Previous and Next button events

        void Coverflow_Navigation(int selectedIndex, CoverFlowControl _obj)
        {
            // Arrow visibility follows the same rules as when the items load.
            rsscoverflow_initial(_obj);

            //number of items to be placed in the coverflow
            var no_ofItems = _obj.no_ofItems_TobePlaced;

            //Total items -- cover flow
            var total_items = _obj.items.Count;

            //no_of_times_we_can_navigate_items
            var no_of_items_on_either_side = total_items / no_ofItems;

            // At the first item, the previous arrow's cursor and image are reset. Visibility
            // is set by rsscoverflow_initial above.
            if (selectedIndex == 0 && total_items > 0)
            {
                previous.Cursor = Cursors.Arrow;
                previous.Source = leftArrowMouseLeave;
                next.Cursor = Cursors.Hand;
                return;
            }

            // This uses the same end test as rsscoverflow_initial, which runs first and keeps
            // no_ofItems_TobePlaced above 0.
            if (selectedIndex >= total_items - 1 || selectedIndex + no_ofItems >= total_items)
            {
                next.Cursor = Cursors.Arrow;
                next.Source = rightArrowMouseLeave;
                previous.Cursor = Cursors.Hand;
                return;
            }

            if (selectedIndex != 0 || selectedIndex != no_of_items_on_either_side)
            {
                next.Cursor = Cursors.Hand;
                previous.Cursor = Cursors.Hand;
            }
        }

        private void HyperlinkButton_Click(object sender, RoutedEventArgs e)
        {
            // WPF's Button does not navigate as Silverlight's HyperlinkButton did: the story's link opens through the editor.
            if (editor != null)
            {
                editor.OpenUrl((string)((Button)sender).Tag);
            }

            // Opening a full story is reported through the same event as moving between stories.
            NewsItemClicked();
        }
    }
}
