/*
 * Drives an introduction panel: a horizontal cover flow of items with left and right arrow images
 * that page through it, plus hover and click images and sounds on the arrows. Clicking an item
 * either plays its video (index below 4) or opens a help URL through the editor. objectItem holds
 * the last clicked item, and its video is reset when another item is clicked, on tab reset and on
 * unload. InitializeSounds must run before the arrows get mouse input, and loadX3Editor before
 * help items can open anything. The BottomCoverFlow class is the data record for each cover flow
 * entry.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using ICSharpCode.SharpZipLib.Zip;
using Lego.Retail.ControlLibrary;
using Lego.Retail.RSSReader;
using NationalInstruments.X3.PluginInterfaces;

namespace Lego.Retail.Lobby
{
    public partial class IntroductionContol : UserControl
    {
        #region delegate
        /// <summary>
        /// Signature of IntroItemClicked, raised after each item click and each arrow page step.
        /// </summary>
        public delegate void IntroItemClick();
        #endregion

        #region Manifest_Constants

        /// <summary>
        /// Fallback help locations for items at index 4 and 5 when the item carries no help URL of
        /// its own.
        /// </summary>
        const string userguideconst = "ev3HelpDirect://editor/ev3_user_guide.pdf";
        const string helpfileconst = "ev3HelpDirect://editor/index.html";
        /// <summary>
        /// Default titles that LoadEditorHelpContents assigns to items at index 1 to 5, only when
        /// an item has no title yet.
        /// </summary>
        const string gettingstartedcontent = "Getting Started";
        const string softwareoverviewcontent = "Software Overview";
        const string contenteditorcontent = "Content Editor";
        const string userguideeditorcontent = "User Guide";
        const string ev3helpcontent = "EV3 Help";
        #endregion

        #region Image Sources
        /// <summary>
        /// Loaded once in the constructor; the down and over states use the same picture, and the
        /// leave state restores the normal one.
        /// </summary>
        private ImageSource leftArrowMouseOver;
        private ImageSource leftArrowMouseDown;
        private ImageSource leftArrowMouseLeave;
        private ImageSource rightArrowMouseOver;
        private ImageSource rightArrowMouseDown;
        private ImageSource rightArrowMouseLeave;
        #endregion

        #region Audio Constants
        /// <summary>
        /// Set only by InitializeSounds; the arrow handlers assign them to player as its source.
        /// </summary>
        private Uri ArrowHoverSound;
        private Uri ArrowClickSound;
        #endregion
        
        #region UiElements

        /// <summary>
        /// Supplied by InitializeSounds; the arrow handlers dereference it without a check.
        /// </summary>
        private MediaElement player;
        /// <summary>
        /// Null until loadX3Editor runs; while it is null, clicks on help items open nothing.
        /// </summary>
        private IX3Editor editor;
        public event IntroItemClick IntroItemClicked;
        /// <summary>
        /// The most recently clicked item; its video is reset before another item replaces it.
        /// </summary>
        private ImageControl objectItem;
        #endregion
        
        public IntroductionContol()
        {
            InitializeComponent();

            //Images
            leftArrowMouseDown = new ImageSourceConverter().ConvertFromString("/Lego.Retail.Lobby;component/image/previousmouseover.png") as ImageSource;
            leftArrowMouseOver = new ImageSourceConverter().ConvertFromString("/Lego.Retail.Lobby;component/image/previousmouseover.png") as ImageSource;
            leftArrowMouseLeave = new ImageSourceConverter().ConvertFromString("/Lego.Retail.Lobby;component/image/previousnormal.png") as ImageSource;
            rightArrowMouseDown = new ImageSourceConverter().ConvertFromString("/Lego.Retail.Lobby;component/image/nextmouseover.png") as ImageSource;
            rightArrowMouseOver = new ImageSourceConverter().ConvertFromString("/Lego.Retail.Lobby;component/image/nextmouseover.png") as ImageSource;
            rightArrowMouseLeave = new ImageSourceConverter().ConvertFromString("/Lego.Retail.Lobby;component/image/nextnormal.png") as ImageSource;

            // Loaded and Unloaded add and remove the ItemsLoaded handler in pairs, but only when
            // browser hosted; otherwise only IntroductionItemLoaded subscribes it.
            this.Loaded+=new RoutedEventHandler(IntroductionContol_Loaded);
            this.Unloaded += new RoutedEventHandler(IntroductionContol_Unloaded);

        }

        public void InitializeSounds(Uri arrowHover,Uri arrowClick,MediaElement audioPlayer)
        {
            ArrowHoverSound = arrowHover;
            ArrowClickSound = arrowClick;
            player = audioPlayer;
        }

        void IntroductionContol_Loaded(object sender, RoutedEventArgs e)
        {
            if (System.Windows.Interop.BrowserInteropHelper.IsBrowserHosted)
            {
                BottomCoverFlow.ItemsLoaded += new CoverFlowControl.ItemsChanged(bottomCoverflow_ItemsLoaded);
            }
        }

       void IntroductionContol_Unloaded(object sender, RoutedEventArgs e)
        {
            if (System.Windows.Interop.BrowserInteropHelper.IsBrowserHosted)
            {
                // A new delegate to the same instance method compares equal, so this removes the
                // handler added in Loaded.
                BottomCoverFlow.ItemsLoaded -= new CoverFlowControl.ItemsChanged(bottomCoverflow_ItemsLoaded);
            }
            if (objectItem != null)
                objectItem.IntroductionTabResetVideo();

        }


        public void loadX3Editor(IX3Editor _editor)
        {
            this.editor = _editor;
        }
       
        public void IntroductionItemLoaded()
        {
            BottomCoverFlow.ItemsLoaded += new CoverFlowControl.ItemsChanged(bottomCoverflow_ItemsLoaded);
        }

        /// <summary>
        /// A null or empty collection keeps the previous ItemsSource in place and hides both
        /// arrows.
        /// </summary>
        public void SetImageBottomCoverflow(ObservableCollection<BottomCoverFlow> QuickStartData)
        {           
            if (QuickStartData != null&&QuickStartData.Count > 0)
            {
                this.BottomCoverFlow.ItemsSource = QuickStartData;
            }
            else
            {
                bottomnext.Visibility = Visibility.Collapsed;
                bottomprevious.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Maps positions 1 to 5 to a default title and keeps any title the item already has; other
        /// indices, including 0, are left untouched. For example, index 3 with an empty title gets
        /// the content editor title.
        /// </summary>
        public void LoadEditorHelpContents(ImageControl curImage)
        {
            if (curImage.CurrentIndex == 1)
            {
                if (string.IsNullOrEmpty(curImage.IntroTitle))
                    curImage.IntroTitle = gettingstartedcontent;
            }
            else if (curImage.CurrentIndex == 2)
            {
                if (string.IsNullOrEmpty(curImage.IntroTitle))
                    curImage.IntroTitle = softwareoverviewcontent;
            }
            else if (curImage.CurrentIndex == 3)
            {
                if (string.IsNullOrEmpty(curImage.IntroTitle))
                    curImage.IntroTitle = contenteditorcontent;
            }
            else if (curImage.CurrentIndex == 4)
            {
                if (string.IsNullOrEmpty(curImage.IntroTitle))
                    curImage.IntroTitle = userguideeditorcontent;

            }
            else if (curImage.CurrentIndex == 5)
            {
                if (string.IsNullOrEmpty(curImage.IntroTitle))
                    curImage.IntroTitle = ev3helpcontent;
            }
        }

        public void ResetVideoOnTabClick()
        {
            if (objectItem != null)
                objectItem.IntroductionTabResetVideo();
        }

        /// <summary>
        /// Index below 4 plays the item's video. Index 4 or above opens help through the editor:
        /// the item's own URL is preferred, with a fallback to the user guide for 4 or the help
        /// index for 5 and no fallback above 5.
        /// </summary>
        private void imagecontrol_ItemClick(int selectedIndex, ImageControl curImage)
        {
            // Resets the previous item's video so it does not keep playing once another item is
            // chosen.
            if (objectItem != null)
                objectItem.IntroductionTabResetVideo();
            objectItem = curImage;

            if (selectedIndex < 4)
            {
                objectItem.IntroductionTabPlayVideo();
            }
            else
            {
                if (this.editor != null)
                {
                    // The wait cursor stays until the pointer leaves the item, when
                    // imagecontrol_MouseLeave restores the arrow.
                    objectItem.Cursor = Cursors.Wait;
                    if (string.IsNullOrEmpty(objectItem.EditorHelpContent))
                    {
                        if (selectedIndex == 4)
                        {
                            editor.OpenUrl(userguideconst);
                        }
                        else if (selectedIndex == 5)
                        {
                            editor.OpenUrl(helpfileconst);
                        }
                    }
                    else
                    {
                        editor.OpenUrl(objectItem.EditorHelpContent);
                    }
                }
            }
            // Raised for every click, whether or not a video played or a URL opened.
            IntroItemClicked();
        }


        private void BottomCoverFlow_Loaded(object sender, RoutedEventArgs e)
        {
             // Fills in default titles as each item control loads.
             ImageControl curImage = sender as ImageControl;
             LoadEditorHelpContents(curImage);
        }

        /// <summary>
        /// Checks run in order and the first match wins. With 10 items at 4 per page, maxIndex is
        /// 10/4 = 2 by integer division. Index 0 hides previous and shows next; index 6 gives 6+4 =
        /// 10 &gt;= 10, so next is hidden and previous shown; index 3 gives 7 &lt; 10, so both
        /// arrows are shown with hand cursors.
        /// </summary>
        private void BottomCoverflow_Navigation(int selectedIndex, int itemCount, int no_ofitems_tobePlaced)
        {
            int maxIndex = itemCount / no_ofitems_tobePlaced;

            if (selectedIndex == 0 && itemCount > 0)
            {
                bottomprevious.Cursor = Cursors.Arrow;
                bottomprevious.Visibility = Visibility.Collapsed;
                bottomnext.Visibility = Visibility.Visible;
                bottomprevious.Source = leftArrowMouseLeave;
                bottomnext.Cursor = Cursors.Hand;
                return;
            }
            else if (selectedIndex >= itemCount - 1 || (selectedIndex + no_ofitems_tobePlaced) >= itemCount)
            {
                bottomnext.Cursor = Cursors.Arrow;
                bottomnext.Visibility = Visibility.Collapsed;
                bottomprevious.Visibility = Visibility.Visible;
                bottomnext.Source = rightArrowMouseLeave;
                bottomprevious.Cursor = Cursors.Hand;
                return;
            }
            else if (itemCount < no_ofitems_tobePlaced)
            {
                bottomnext.Visibility = Visibility.Collapsed;
                bottomprevious.Visibility = Visibility.Collapsed;
                return;
            }
            else if (selectedIndex != 0 || selectedIndex != maxIndex)
            {
                bottomnext.Visibility = Visibility.Visible;
                bottomnext.Cursor = Cursors.Hand;
                bottomprevious.Visibility = Visibility.Visible;
                bottomprevious.Cursor = Cursors.Hand;
                return;
            }
     
       }

        void bottomCoverflow_ItemsLoaded()
    {
        // Recomputes arrow visibility each time the cover flow reports that its items have loaded.
        SetCoverflowArrowsVisibility(this.BottomCoverFlow,bottomnext,bottomprevious);
    }

       /// <summary>
       /// Hides both arrows whenever all items fit on one page, for example 3 items at 4 per page,
       /// and changes only visibility, not cursors or images. With 10 items at 4 per page, index 0
       /// shows only next, index 6 or above only previous, and indices 1 to 5 both. Any exception,
       /// such as a null control or item list, is swallowed and leaves visibility as it was.
       /// </summary>
       public void SetCoverflowArrowsVisibility (CoverFlowControl _obj, Image Next, Image Previous)
       {
            try
            {
                if (_obj.items.Count <= _obj.no_ofItems_TobePlaced || _obj.items.Count==0)
                {
                    Next.Visibility = Visibility.Collapsed;
                    Previous.Visibility = Visibility.Collapsed;
                }
                else if (_obj.SelectedIndex == 0 && _obj.items.Count > _obj.no_ofItems_TobePlaced)
                {
                    Next.Visibility = Visibility.Visible;
                    Previous.Visibility = Visibility.Collapsed;
               }
                else if (_obj.SelectedIndex >= _obj.items.Count - 1 || (_obj.SelectedIndex + _obj.no_ofItems_TobePlaced) >= _obj.items.Count)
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
            catch
            {
            }
       }

        private void bottomprevious_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The pointer is still over the arrow after release, so the hover image returns.
            bottomprevious.Source = leftArrowMouseOver;
        }

        private void bottomprevious_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            player.Source = ArrowClickSound;
            bottomprevious.Source = leftArrowMouseDown;
            // Arrows are recomputed only after the move, so they reflect the new index, and
            // IntroItemClicked is raised last.
            this.BottomCoverFlow.PreviousItem();
            BottomCoverflow_Navigation(this.BottomCoverFlow.SelectedIndex, this.BottomCoverFlow.items.Count, this.BottomCoverFlow.no_ofItems_TobePlaced);
            IntroItemClicked();
        }

        private void bottomprevious_MouseEnter(object sender, MouseEventArgs e)
        {
            bottomprevious.Source = leftArrowMouseOver;
            player.Source = ArrowHoverSound;
        }

        private void bottomprevious_MouseLeave(object sender, MouseEventArgs e)
        {
            bottomprevious.Source = leftArrowMouseLeave;
            // Stops the hover sound set in MouseEnter once the pointer leaves.
            player.Stop();
        }

        private void bottomnext_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The pointer is still over the arrow after release, so the hover image returns.
            bottomnext.Source = rightArrowMouseOver;
        }

        private void bottomnext_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            player.Source = ArrowClickSound;
            bottomnext.Source = rightArrowMouseDown;
            // Mirrors the previous-arrow handler: the cover flow moves forward one step before the
            // arrows are recomputed from the new index.
            this.BottomCoverFlow.NextItem();
            BottomCoverflow_Navigation(this.BottomCoverFlow.SelectedIndex, this.BottomCoverFlow.items.Count, this.BottomCoverFlow.no_ofItems_TobePlaced);
            IntroItemClicked();
        }

        private void bottomnext_MouseEnter(object sender, MouseEventArgs e)
        {
            bottomnext.Source = rightArrowMouseOver;
            player.Source = ArrowHoverSound;
        }

        private void bottomnext_MouseLeave(object sender, MouseEventArgs e)
        {
            bottomnext.Source = rightArrowMouseLeave;
            // Stops the hover sound set in MouseEnter once the pointer leaves.
            player.Stop();
        }

        private void imagecontrol_MouseLeave(object sender, MouseEventArgs e)
        {
            // Restores the cursor that was set to wait when a help item was clicked.
            if (objectItem != null)
                objectItem.Cursor = Cursors.Arrow;
        }
    }

    /// <summary>
    /// Data holder for one entry in the collection given to SetImageBottomCoverflow; it has no
    /// behaviour of its own.
    /// </summary>
    public class BottomCoverFlow
    {
        public int curIndex { get; set; }
        public string Picture { get; set; }
        public string VideoPath { get; set; }
        public string Title { get; set; }
        public string EditorHelpContentUrl { get; set; }
    }
}
