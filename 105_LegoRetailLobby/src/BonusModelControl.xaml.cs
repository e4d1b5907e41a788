/*
 * Drives a cover-flow gallery of downloadable bonus models. It fetches a model list as XML, shows
 * each entry as a tile with an action label, downloads a chosen model's picture and project into a
 * local cache, and hands cached projects to the editor. Nothing is fetched until
 * DownLoadBonusModelXml supplies the editor. Labels come from loadLocalizedFanzoneContents, and
 * the arrow sounds need InitializeSounds first. The loader's XML-complete event fills the gallery,
 * and tile clicks open the community page, start a download, offer an upgrade or create a project.
 * Download progress and completion come back as loader events that are queued on the dispatcher to
 * update the tile at currentFanzoneIndex, rewrite two comma-separated record files and refresh the
 * labels.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Linq;
using System.Collections.Generic;

using NationalInstruments.X3.PluginInterfaces;
using Lego.Retail.ControlLibrary;

namespace Lego.Retail.Lobby
{
    public partial class BonusModelControl : UserControl
    {
        #region constants
        /// <summary>
        /// Resource keys looked up through LocalizedContentProvider. Each key doubles as the
        /// fallback text when no localized value comes back, except the community label, which
        /// falls back to communitycontent instead of its key.
        /// </summary>
        private const string upgrademessagecontent = "UpgradeMessage";
        private const string upgradecontent = "Update";
        private const string createcontent = "Create";
        private const string downloadcontent = "Download";
        private const string loadedcontent = "Loading";
        private const string communitycontentkey = "Community";
        private const string communitycontent = "VISIT";

        /// <summary>
        /// Used twice: as the key for the model-list URL lookup in DownLoadBonusModelXml, and as
        /// the cache subfolder under SpecialFolderPath that holds downloaded models and the two
        /// record files.
        /// </summary>
        private const string BonusModelUrl = "BonusModel";
        /// <summary>
        /// Taken relative to the editor's web server root when no localized URL exists;
        /// SetBonusModel also takes the part after its last '/' as the cached XML file name.
        /// </summary>
        private const string sourceBonusModelXMLURL = "DemoModel/bonusmodels.xml";
        private const string defaultcommunityLink = "http://community.example/community";
        /// <summary>
        /// Key passed to GetUrlToDownloadXml for the community page; defaultcommunityLink is used
        /// when that lookup comes back empty.
        /// </summary>
        private const string CommunityFromOutside = "CommunityLink";
        #endregion

        #region delegate
        /// <summary>
        /// Raised with no arguments whenever a tile is clicked or a cover-flow arrow is pressed,
        /// before any other work in those handlers.
        /// </summary>
        public delegate void MoreRobotsItemClick();
        public event MoreRobotsItemClick MoreRobotsItemClicked;
        #endregion

        #region localized contents
        /// <summary>
        /// Display strings filled by loadLocalizedFanzoneContents. Tile labels are both set from
        /// these and compared against them (upgrade in the click handler), so they need to be
        /// loaded before tiles are labelled and must stay unchanged afterward.
        /// </summary>
        private string upgrademsg = "";
        private string upgrade = "";
        private string create = "";
        private string dowdload = "";
        private string loading = "";
        private string community = "";
        #endregion

        #region variables
        /// <summary>
        /// Holds the download state: BonusModelLookUp maps model name to project path and
        /// BonusModelHashLookUp maps name to hash. A model counts as downloaded only when both hold
        /// its name.
        /// </summary>
        FanZoneLoader fanZoneLoader = new FanZoneLoader();
        /// <summary>
        /// Root of the local cache, set once in the constructor; model folders, the DemoModel XML
        /// folder and the record files are all built beneath it.
        /// </summary>
        string SpecialFolderPath = string.Empty;
        /// <summary>
        /// Last answer to the upgrade dialog. SetBonusModel reads it after a download completes: OK
        /// forces the selected entry to be refreshed, and the value is then reset to Cancel.
        /// </summary>
        MessageBoxResult result = MessageBoxResult.Cancel;
        /// <summary>
        /// Set true by every SetBonusModel call that reaches the loader and cleared by the first
        /// tile Loaded event, so the label passes run once per refresh instead of once per tile.
        /// </summary>
        bool isFirstTime = true;
        #endregion

        #region Image Resources

        private ImageSource buttonImage;
        private ImageSource buttonhoverImage;
        private ImageSource upgradeImage;
        private ImageSource leftArrowMouseOver;
        private ImageSource leftArrowMouseDown;
        private ImageSource leftArrowMouseLeave;
        private ImageSource rightArrowMouseOver;
        private ImageSource rightArrowMouseDown;
        private ImageSource rightArrowMouseLeave;
        private ImageSource difficulty1;
        private ImageSource difficulty2;
        private ImageSource difficulty3;

        #endregion
      
        #region members
        /// <summary>
        /// Supplied by DownLoadBonusModelXml; until then tile clicks do nothing and SetBonusModel
        /// returns early.
        /// </summary>
        private IX3Editor editor;     
        /// <summary>
        /// Becomes the gallery's ItemsSource when the XML is freshly loaded. SetBonusModel refills
        /// this same instance instead of replacing it, and UpdateSelectedBonusModel edits its
        /// entries in place.
        /// </summary>
        private ObservableCollection<FanZone> bonusModelCollections;
        #endregion

        #region Sound Controls Variables
        /// <summary>
        /// Set by InitializeSounds. The arrow handlers use player directly, so that call must come
        /// before any arrow is hovered or pressed.
        /// </summary>
        private Uri ArrowHoverSound;
        private Uri ArrowClickSound;
        private MediaElement player;
        #endregion
        
        #region private variables
        /// <summary>
        /// Tile that download progress and refreshes act on. The click handler moves it only when
        /// no download is running, so progress from an active download keeps going to the tile that
        /// started it.
        /// </summary>
        int currentFanzoneIndex = 0;
        #endregion

        #region Constructor
        public BonusModelControl()
        {
            // Required to initialize variables
            InitializeComponent();
            bonusModelCollections = new ObservableCollection<FanZone>();

            // The pressed and hovered states share one picture per arrow; only the leave state
            // differs.
            leftArrowMouseDown = new ImageSourceConverter().ConvertFromString(@"/Lego.Retail.Lobby;component/image/previousmouseover.png") as ImageSource;
            leftArrowMouseOver = new ImageSourceConverter().ConvertFromString(@"/Lego.Retail.Lobby;component/image/previousmouseover.png") as ImageSource;
            leftArrowMouseLeave = new ImageSourceConverter().ConvertFromString(@"/Lego.Retail.Lobby;component/image/previousnormal.png") as ImageSource;

            rightArrowMouseDown = new ImageSourceConverter().ConvertFromString(@"/Lego.Retail.Lobby;component/image/nextmouseover.png") as ImageSource;
            rightArrowMouseOver = new ImageSourceConverter().ConvertFromString(@"/Lego.Retail.Lobby;component/image/nextmouseover.png") as ImageSource;
            rightArrowMouseLeave = new ImageSourceConverter().ConvertFromString(@"/Lego.Retail.Lobby;component/image/nextnormal.png") as ImageSource;

            buttonImage = new ImageSourceConverter().ConvertFromString(@"/Lego.Retail.Lobby;component/image/normal.png") as ImageSource;
            buttonhoverImage = new ImageSourceConverter().ConvertFromString(@"/Lego.Retail.Lobby;component/image/hover.png") as ImageSource;
            upgradeImage = new ImageSourceConverter().ConvertFromString(@"/Lego.Retail.Lobby;component/image/upgrade.png") as ImageSource;

            // Difficulty badges chosen by FanzonedifficultyLevel.
            difficulty1 = new ImageSourceConverter().ConvertFromString(@"/Lego.Retail.Lobby;component/image/difficulty1.png") as ImageSource;
            difficulty2 = new ImageSourceConverter().ConvertFromString(@"/Lego.Retail.Lobby;component/image/difficulty2.png") as ImageSource;
            difficulty3 = new ImageSourceConverter().ConvertFromString(@"/Lego.Retail.Lobby;component/image/difficulty3.png") as ImageSource;

            var PathSeperator = Path.DirectorySeparatorChar;
            // Cache root: a fixed chain of four subfolders under the user's local application data
            // folder, joined with the platform separator.
            SpecialFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + PathSeperator + "LEGO" + PathSeperator + "MINDSTORMS EV3" + PathSeperator + "LobbyCache" + PathSeperator + "Retail";
            // Event wiring with the loader and the cover flow happens in Loaded, not here, so that
            // Unloaded can undo it.
            Loaded += BonusModelControl_Loaded;
            Unloaded += BonusModelControl_Unloaded;
        }
        #endregion

        #region Control Initialization Events
        /// <summary>
        /// Loader and cover flow handlers are attached on every Loaded and detached on Unloaded.
        /// </summary>
        private void BonusModelControl_Loaded(object sender, RoutedEventArgs e)
        {
            fanZoneLoader.DownloadModelComplete += new FanZoneLoader.DownloadModelCompleted(fanZoneLoader_DownloadModelComplete);
            fanZoneLoader.DownloadXMLComplete += new FanZoneLoader.DownloadXMLCompleted(fanZoneLoader_DownloadXMLComplete);
            fanZoneLoader.DownloadPercent += new FanZoneLoader.Downloading(fanZoneLoader_DownloadPercent);
            FanZoneCoverFlow.ItemsLoaded += new CoverFlowControl.ItemsChanged(fanCoverageBottom_ItemsLoaded);
        }
        void BonusModelControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Removing with a new delegate instance works because delegates compare equal by
            // target and method.
            fanZoneLoader.DownloadModelComplete -= new FanZoneLoader.DownloadModelCompleted(fanZoneLoader_DownloadModelComplete);
            fanZoneLoader.DownloadXMLComplete -= new FanZoneLoader.DownloadXMLCompleted(fanZoneLoader_DownloadXMLComplete);
            fanZoneLoader.DownloadPercent -= new FanZoneLoader.Downloading(fanZoneLoader_DownloadPercent);
            FanZoneCoverFlow.ItemsLoaded -= new CoverFlowControl.ItemsChanged(fanCoverageBottom_ItemsLoaded);
        }
        #endregion

        #region Sound Properties
        /// <summary>
        /// Stores the two sounds and the shared player; the arrow handlers switch player.Source
        /// between them and stop the player on mouse leave.
        /// </summary>
        public void InitializeSounds(Uri arrowOver, Uri arrowClick, MediaElement audio)
        {
            ArrowHoverSound = arrowOver;
            ArrowClickSound = arrowClick;
            player = audio;
        }
        #endregion

        #region LoadLocalizedContent
        /// <summary>
        /// Fetches each label through LocalizedContentProvider and keeps the key when the value is
        /// null or empty. For example, a missing Update entry leaves the upgrade label reading
        /// Update.
        /// </summary>
        public void loadLocalizedFanzoneContents()
        {
            string localizedUpgradeMsg = LocalizedContentProvider.GetLocalizedValue(upgrademessagecontent);
            upgrademsg = string.IsNullOrEmpty(localizedUpgradeMsg) ? upgrademessagecontent : localizedUpgradeMsg;

            string localizedUpgrade = LocalizedContentProvider.GetLocalizedValue(upgradecontent);
            upgrade = string.IsNullOrEmpty(localizedUpgrade) ? upgradecontent : localizedUpgrade;

            string localizedCreate = LocalizedContentProvider.GetLocalizedValue(createcontent);
            create = string.IsNullOrEmpty(localizedCreate) ? createcontent : localizedCreate;
            
            string localizedDownload = LocalizedContentProvider.GetLocalizedValue(downloadcontent);
            dowdload = string.IsNullOrEmpty(localizedDownload) ? downloadcontent : localizedDownload;
            
            string localizedLoaded = LocalizedContentProvider.GetLocalizedValue(loadedcontent);
            loading = string.IsNullOrEmpty(localizedLoaded) ? loadedcontent : localizedLoaded;

            string localizedCommunityVisited = LocalizedContentProvider.GetLocalizedValue(communitycontentkey);
            community = string.IsNullOrEmpty(localizedCommunityVisited) ? communitycontent : localizedCommunityVisited;
        }
        #endregion       

        #region private methods
        /// <summary>
        /// Runs as each tile control loads. Detaching before attaching keeps a single click
        /// subscription per tile, even if the same tile raises Loaded more than once.
        /// </summary>
        private void imagecontrol_Loaded_Fanzone(object sender, RoutedEventArgs e)
        {
            var image = sender as ImageControl;
            image.OnButtonClicked -= new ImageControl.CreateButtonClicked(image_OnButtonClicked);
            image.OnButtonClicked += new ImageControl.CreateButtonClicked(image_OnButtonClicked);

            {
                // Only the first tile loaded after a refresh triggers the two label passes. Both
                // passes walk every tile, so repeating them for each tile would redo the same
                // work.
                if (isFirstTime)
                {
                    UpdatedownloadedImage();
                    UpdateUpgradeImage();
                }
                isFirstTime = false;
            }
        }
       
        private void fanZoneLoader_DownloadXMLComplete()
        {
            // A newly downloaded list replaces the gallery contents.
            SetBonusModel(IsXmlDownloaded: true);
        }
        /// <summary>
        /// Tile 0 is the community tile and opens a web page; every other index is a model. For a
        /// model already in both lookups whose project file is on disk, the current label picks the
        /// action: the upgrade label asks before re-downloading, and any other label creates a
        /// project from the cached file. A model that is not in the lookups is downloaded, unless a
        /// download is already running.
        /// </summary>
        private void image_OnButtonClicked(int curIndex, ImageControl curImage)
        {
            if (MoreRobotsItemClicked != null)
                MoreRobotsItemClicked();
            
            FanZone curItem = null;
            int selectedIndex = 0;
            // Left unchanged during a running download so that progress events still update the
            // downloading tile.
            if (!fanZoneLoader.isDownloadinProgress())
            {
                currentFanzoneIndex = curIndex;
            }
            curItem = (FanZoneCoverFlow.items.ElementAt(curIndex).Content) as FanZone;
            selectedIndex = curIndex;
            // selectedIndex equals curIndex, so index 0 always takes the community branch below.
            if (curItem != null && selectedIndex != 0)
            {
                if (editor != null)
                {
                    String projectName = "";
                    var PathSeperator = Path.DirectorySeparatorChar;
                    if (fanZoneLoader.BonusModelLookUp.ContainsKey(curItem.ModelName) && fanZoneLoader.BonusModelHashLookUp.ContainsKey(curItem.ModelName))
                    {
                        projectName = curItem.Project;
                        // A recorded model whose project file no longer exists falls through with
                        // no action.
                        if (File.Exists(projectName))
                        {
                            if (curImage.buttonState_Run.Text == upgrade)
                            {
                                if (!fanZoneLoader.isDownloadinProgress())
                                {
                                    // The answer is also kept in result, for SetBonusModel to use
                                    // once the download finishes.
                                    result = MessageBox.Show(upgrademsg, "", MessageBoxButton.OKCancel);
                                    if (result == MessageBoxResult.OK)
                                    {
                                        DownloadFile(curImage, curItem, projectName, PathSeperator); ;                                      
                                    }
                                    // With OKCancel the dialog yields only OK or Cancel, and
                                    // closing it counts as Cancel; the label then goes back to
                                    // create.
                                    if (result == MessageBoxResult.Cancel)
                                    {
                                        curImage.buttonState_Run.Text = create;
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                // The wait cursor stays on the button. The overlay is hidden and
                                // the hover item made transparent after the project is handed to
                                // the editor.
                                curImage.buttonState.Cursor = Cursors.Wait;
                                editor.CreateNewProjectFromTemplate(projectName);
                                curImage.overlay.Visibility = System.Windows.Visibility.Collapsed;
                                curImage.overItem.Opacity = 0.0;
                            }                            
                        }
                    }
                    else
                    {
                        if (!fanZoneLoader.isDownloadinProgress())
                        {
                            DownloadFile(curImage, curItem, projectName, PathSeperator);
                        }
                    }
                }
            }
            else if(curItem != null && editor!=null)
            {
                curImage.buttonState.Cursor = Cursors.Wait;

                // Looked up under CommunityFromOutside; an empty result falls back to the built-in
                // default link.
                string fanZoneCommunityLink = LocalizedContentProvider.GetUrlToDownloadXml(CommunityFromOutside);
                fanZoneCommunityLink = string.IsNullOrEmpty(fanZoneCommunityLink) ? defaultcommunityLink : fanZoneCommunityLink;
                editor.OpenUrl(fanZoneCommunityLink);
            }
        }

        /// <summary>
        /// Prepares &lt;cache&gt;/BonusModel/&lt;ModelName&gt;/ and asks the loader to fetch the
        /// picture as image.png and the project under the last segment of SourceProject's path; for
        /// example, an absolute path /files/robot1.dat gives robot1.dat. Any earlier folder for the
        /// model is removed first. Progress and completion arrive later through the loader's
        /// events. Any exception, including a malformed SourceProject URI, ends the attempt
        /// silently.
        /// </summary>
        private void DownloadFile(ImageControl curImage,FanZone curItem,string projectName,char seperator)
        {
            string BonusModelPath = SpecialFolderPath + seperator + BonusModelUrl;
            try
            {
                // Both the model name and the project file name are checked, so neither can add
                // extra path levels or leave BonusModelPath when joined.
                if (!IsSingleFolderEntry(curItem.ModelName))
                {
                    return;
                }
                if (!Directory.Exists(BonusModelPath))
                {
                    Directory.CreateDirectory(BonusModelPath);
                }
                if (curImage != null)
                {
                    curImage.txtpercentage.Visibility = System.Windows.Visibility.Visible;
                }

                string BonusModelFolderName = BonusModelPath + seperator + curItem.ModelName;
                Uri renderuri = new Uri(curItem.SourceProject);
                string renderprojectName = renderuri.AbsolutePath.Substring(renderuri.AbsolutePath.LastIndexOf('/') + 1);
                if (!IsSingleFolderEntry(renderprojectName))
                {
                    return;
                }
                // Removes any earlier copy so that files from a previous download do not mix with
                // the new one.
                CheckForPrevModelFolder(BonusModelFolderName);

                Directory.CreateDirectory(BonusModelFolderName);
                string imagePath = BonusModelFolderName + seperator +"image.png";
                string destProjectPath = BonusModelFolderName + seperator + renderprojectName;

                fanZoneLoader.DownloadModel(curItem, imagePath, destProjectPath);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Accepts a name only if it is one plain path component. It must not be null or empty,
        /// must not consist only of dots and spaces (so . and .. fail), must contain no directory
        /// or volume separator, must not be rooted, and must be unchanged by Path.GetFileName. For
        /// example, robot1 passes, while ../x and C:x fail on their separators.
        /// </summary>
        private static bool IsSingleFolderEntry(string name)
        {
            if (string.IsNullOrEmpty(name) || name.Trim('.', ' ').Length == 0)
            {
                return false;
            }
            if (name.IndexOfAny(new[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar, Path.VolumeSeparatorChar }) >= 0)
            {
                return false;
            }
            return !Path.IsPathRooted(name) && name == Path.GetFileName(name);
        }

        /// <summary>
        /// Queues a UI update on the dispatcher for the tile at currentFanzoneIndex: the action
        /// button is hidden and the percentage text shows the value, so 42 becomes 42%. When no
        /// tile is found at that index, the update is dropped.
        /// </summary>
        void fanZoneLoader_DownloadPercent(int percentage)
        {
            this.Dispatcher.BeginInvoke(() =>
                {

                    ImageControl curImage = GetChild<ImageControl>(FanZoneCoverFlow, currentFanzoneIndex);
                    if (curImage == null) return;
                    curImage.buttonState.Visibility = System.Windows.Visibility.Collapsed;
                    curImage.txtpercentage.Visibility = System.Windows.Visibility.Visible;
                    curImage.downloadingicon.Source = buttonhoverImage;
                    curImage.txtpercentage.Text = percentage.ToString() + "%";
                });
        }

        /// <summary>
        /// Records the finished model in both lookups; assignment overwrites an earlier entry with
        /// the same name. It then, on the dispatcher, writes both lookups to text files and
        /// refreshes the gallery without rebuilding it. Exceptions raised before the dispatcher
        /// call are absorbed.
        /// </summary>
        private void fanZoneLoader_DownloadModelComplete(FanZone curItem, string destProjectPath, string md5hash)
        {
            try
            {
                var PathSeperator = Path.DirectorySeparatorChar;
                fanZoneLoader.BonusModelLookUp[curItem.ModelName] = destProjectPath;
                fanZoneLoader.BonusModelHashLookUp[curItem.ModelName] = md5hash;

                var BonusModelPath = SpecialFolderPath + PathSeperator + BonusModelUrl;
                String downloadedTxtFilePath = BonusModelPath + PathSeperator + "DownLoadedBonusModel.txt";
                String downLoadedHashPath = BonusModelPath + PathSeperator + "BonusModelMd5Hash.txt";

                this.Dispatcher.BeginInvoke(() =>
                    {
                       
                        UpdateDownLoadedBonusModelFile(downloadedTxtFilePath);
                        UpdateDownLoadedHashFile(downLoadedHashPath);
                        // false makes SetBonusModel patch the selected entry instead of rebuilding
                        // the list.
                        SetBonusModel(IsXmlDownloaded: false);
                    });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Starts the whole flow: it stores the editor, makes sure the DemoModel folder exists and
        /// asks the loader to fetch the model list into DemoModel/bonusModels.xml. The URL comes
        /// from the BonusModel key, or from the editor's web server root plus
        /// sourceBonusModelXMLURL when that lookup is empty. Completion is reported through
        /// DownloadXMLComplete, which is attached in Loaded, so the list reaches the gallery only
        /// if the control is loaded when the download finishes.
        /// </summary>
        public void DownLoadBonusModelXml(IX3Editor _editor)
        {
            editor = _editor;
            var PathSeperator = Path.DirectorySeparatorChar;
            String bonusModelDirectoryPath = SpecialFolderPath + PathSeperator + "DemoModel";
            if (!Directory.Exists(bonusModelDirectoryPath))
            {
                Directory.CreateDirectory(bonusModelDirectoryPath);
            }
            String filePath = bonusModelDirectoryPath + PathSeperator + "bonusModels.xml";

            String fanzoneLink = LocalizedContentProvider.GetUrlToDownloadXml(BonusModelUrl);
            fanzoneLink = string.IsNullOrEmpty(fanzoneLink) ? editor.WebServerRoot + sourceBonusModelXMLURL : fanzoneLink;
            fanZoneLoader.DownloadXML(fanzoneLink, filePath);
        }

        /// <summary>
        /// Rewrites the record as one "name,path" line per downloaded model. A name that contains
        /// a comma will come back ambiguous when the line is split at its first comma.
        /// </summary>
        private void UpdateDownLoadedBonusModelFile(string downloadedTxtFilePath)
        {
            ImageControl curImage = GetChild<ImageControl>(FanZoneCoverFlow, currentFanzoneIndex);
            if (File.Exists(downloadedTxtFilePath))
            {
                File.Delete(downloadedTxtFilePath);
            }
            String splitter = ",";
            StringBuilder strBuilder = new StringBuilder();
            foreach (string key in fanZoneLoader.BonusModelLookUp.Keys)
            {
                strBuilder.AppendLine(key + splitter + fanZoneLoader.BonusModelLookUp[key]);
            }
            File.WriteAllText(downloadedTxtFilePath, strBuilder.ToString());
        }

        /// <summary>
        /// Same layout as the path record: one name,hash line per entry of BonusModelHashLookUp. An
        /// existing file is deleted and then rewritten in full.
        /// </summary>
        private void UpdateDownLoadedHashFile(string downLoadedHashPath)
        {
            ImageControl curImage = GetChild<ImageControl>(FanZoneCoverFlow, currentFanzoneIndex);
            if (File.Exists(downLoadedHashPath))
            {
                File.Delete(downLoadedHashPath);
            }
            String splitter = ",";
            StringBuilder strBuilder = new StringBuilder();
            foreach (string key in fanZoneLoader.BonusModelHashLookUp.Keys)
            {
                strBuilder.AppendLine(key + splitter + fanZoneLoader.BonusModelHashLookUp[key]);
            }
            File.WriteAllText(downLoadedHashPath, strBuilder.ToString());
        }

        /// <summary>
        /// Deletes the folder's top-level files and then the folder itself. Directory.Delete
        /// without recursion throws when subfolders remain; DownloadFile's catch then absorbs the
        /// exception and no download starts.
        /// </summary>
        private void CheckForPrevModelFolder(string modelfolderName)
        {
            if (Directory.Exists(modelfolderName))
            {
                string searchPattern = "*";
                IEnumerable<string> files = Directory.EnumerateFiles(modelfolderName, searchPattern, SearchOption.TopDirectoryOnly);
                foreach (var file in files)
                {
                    if (File.Exists(file))
                    {
                        File.Delete(file);
                    }
                }
                Directory.Delete(modelfolderName);
            }
        }

        /// <summary>
        /// Reloads the cached list through the loader and updates the gallery. The file name comes
        /// from sourceBonusModelXMLURL, so DemoModel/bonusmodels.xml gives bonusmodels.xml. A
        /// missing or empty list leaves the gallery and labels untouched.
        /// </summary>
        private void SetBonusModel(Boolean IsXmlDownloaded)
        {
            var PathSeperator = Path.DirectorySeparatorChar;
            
            if (editor != null)
            {
                string bonusModelPath = SpecialFolderPath;
                string fileName = sourceBonusModelXMLURL.Substring(sourceBonusModelXMLURL.LastIndexOf('/') + 1);

                // Re-arms the first-tile refresh for tiles that are created from the reloaded
                // items.
                isFirstTime = true;

                ObservableCollection<FanZone> bonusModelCollection = fanZoneLoader.LoadBonusModelXML(bonusModelPath, fileName);

                if (bonusModelCollection == null || bonusModelCollection.Count == 0)
                {
                    return;
                }
                if (IsXmlDownloaded)
                {
                    // The same collection instance is refilled, so UpdateSelectedBonusModel keeps
                    // editing the object the cover flow shows.
                    this.bonusModelCollections.Clear();
                    foreach (var item in bonusModelCollection)
                    {
                        this.bonusModelCollections.Add(item);
                    }

                    // Old cover-flow items are cleared before ItemsSource is assigned again.
                    this.FanZoneCoverFlow.items.Clear();
                    this.FanZoneCoverFlow.ItemsSource = this.bonusModelCollections;
                }
                else
                {
                    //Read current selected xml for update
                    ObservableCollection<FanZone> bonusModelSelectedCollection = new ObservableCollection<FanZone>();
                    // Snapshot of what the gallery shows now, for comparison with the freshly
                    // loaded entries.
                    if (this.FanZoneCoverFlow.ItemsSource != null)
                    {
                        foreach (var item in this.FanZoneCoverFlow.ItemsSource)
                        {
                            bonusModelSelectedCollection.Add(item as FanZone);
                        }
                    }
                    foreach (var item in bonusModelCollection)
                    {
                        // An entry matches only if name, hash, picture and project all agree. The
                        // first fresh entry without a match, or the first entry of all after the
                        // user chose OK, triggers one copy of the fresh entry at
                        // currentFanzoneIndex into the shown one, whichever entry tripped the
                        // test. After that, result is reset and the loop stops.
                        IEnumerable<FanZone> listItems = bonusModelSelectedCollection.Where(items => items.ModelName.Equals(item.ModelName) && items.Md5hash.Equals(item.Md5hash) && items.Picture.Equals(item.Picture) && items.Project.Equals(item.Project));
                        if (listItems.Count() == 0 || result == MessageBoxResult.OK)
                        {
                            FanZone changeItem = bonusModelCollection.ElementAt(currentFanzoneIndex);
                            UpdateSelectedBonusModel(changeItem);
                            result = MessageBoxResult.Cancel;
                            break;
                        }
                    }

                }

                // Order matters: the first pass sets the create or download labels, and the second
                // then turns create into upgrade for models whose cached XML check fails.
                UpdatedownloadedImage();
                UpdateUpgradeImage();
            }
        }

        /// <summary>
        /// Copies eight fields into the existing object at currentFanzoneIndex rather than swapping
        /// objects, so the collection keeps the same item instance.
        /// </summary>
        private void UpdateSelectedBonusModel(FanZone changeItem)
        {
            this.bonusModelCollections.ElementAt(currentFanzoneIndex).Index = changeItem.Index;
            this.bonusModelCollections.ElementAt(currentFanzoneIndex).Project = changeItem.Project;
            this.bonusModelCollections.ElementAt(currentFanzoneIndex).Picture = changeItem.Picture;
            this.bonusModelCollections.ElementAt(currentFanzoneIndex).ModelName = changeItem.ModelName;
            this.bonusModelCollections.ElementAt(currentFanzoneIndex).Md5hash = changeItem.Md5hash;
            this.bonusModelCollections.ElementAt(currentFanzoneIndex).Description = changeItem.Description;
            this.bonusModelCollections.ElementAt(currentFanzoneIndex).Difficulty = changeItem.Difficulty;
            this.bonusModelCollections.ElementAt(currentFanzoneIndex).FileSize = changeItem.FileSize;
        }

        /// <summary>
        /// Labels every tile from its item: title and description, then the button text, which is
        /// community for index 0, create for a model in both lookups and download otherwise. Tiles
        /// for which GetChild finds no control are skipped.
        /// </summary>
        private void UpdatedownloadedImage()
        {
            for (int id = 0; id < FanZoneCoverFlow.Items.Count; id++)
            {
                ImageControl curImage = GetChild<ImageControl>(FanZoneCoverFlow, id);              
                FanZone curItem = (FanZone)(FanZoneCoverFlow.Items[id]); ;
                int selectedIndex = id;
                if (curItem != null && curImage!=null)
                {
                    curImage.bonusModelTitle.Text = curItem.ModelName;
                    curImage.Description.Text = curItem.Description;
                    if (selectedIndex != 0)
                    {
                        if (fanZoneLoader.BonusModelLookUp.ContainsKey(curItem.ModelName) && fanZoneLoader.BonusModelHashLookUp.ContainsKey(curItem.ModelName))
                        {
                            curImage.txtpercentage.Visibility = System.Windows.Visibility.Collapsed;
                            curImage.buttonState.Visibility = System.Windows.Visibility.Visible;
                            curImage.buttonState_Run.Text = create;                            
                            curImage.downloadingicon.Source = buttonImage;
                        }
                        else
                        {
                            // For models not yet downloaded, the file size is formatted into
                            // formateSize; for example, 1536 gives 2 KB.
                            double formatFileSize = Convert.ToDouble(curItem.FileSize);
                            formatBytes(formatFileSize);
                            curImage.txtpercentage.Visibility = System.Windows.Visibility.Collapsed;
                            curImage.buttonState.Visibility = System.Windows.Visibility.Visible;
                            curImage.buttonState_Run.Text = dowdload;
                            curImage.downloadingicon.Source = buttonImage;
                        }
                    }
                    else
                    {
                        curImage.txtpercentage.Visibility = System.Windows.Visibility.Collapsed;
                        curImage.buttonState.Visibility = System.Windows.Visibility.Visible;
                        curImage.buttonState_Run.Text = community;
                        curImage.downloadingicon.Source = buttonImage;
                    }
                }
            }
        }

        /// <summary>
        /// Second label pass, for downloaded models only. LoadCurrentXML is asked about each model
        /// against the cached list file: false shows the upgrade label, true shows create. Index 0
        /// is labelled community whenever its tile is found.
        /// </summary>
        private void UpdateUpgradeImage()
        {
            var PathSeperator = Path.DirectorySeparatorChar;
            var curxmlfilePath = SpecialFolderPath + PathSeperator + "DemoModel" + PathSeperator + "bonusModels.Xml";
            for (int id = 0; id < FanZoneCoverFlow.Items.Count; id++)
            {
                int selectedIndex = id;
                FanZone curItem = (FanZone)(FanZoneCoverFlow.Items[id]);
                ImageControl curImage = GetChild<ImageControl>(FanZoneCoverFlow, id);

                if (curItem != null)
                {
                    if (selectedIndex != 0)
                    {
                        if (fanZoneLoader.BonusModelLookUp.ContainsKey(curItem.ModelName) && fanZoneLoader.BonusModelHashLookUp.ContainsKey(curItem.ModelName) && curImage!=null)
                        {                            
                            curImage.buttonState.Visibility = System.Windows.Visibility.Visible;                           
                                if (!fanZoneLoader.LoadCurrentXML(curxmlfilePath, curItem))
                                {
                                    curImage.buttonState_Run.Text = upgrade;                                    
                                    
                                }
                                else
                                {
                                    curImage.buttonState_Run.Text = create;                                    
                                }                            
                        }
                    }
                    else if (curImage != null)
                    {
                        curImage.buttonState.Visibility = System.Windows.Visibility.Visible;                        
                        curImage.buttonState_Run.Text = community;
                    }
                }
            }
        }
        
        /// <summary>
        /// Maps the difficulty text to a badge: 1 and 2 pick their own image, and any other value,
        /// including null, gets difficulty3.
        /// </summary>
        private void FanzonedifficultyLevel(ImageControl image, FanZone item)
        {
            if (item.Difficulty == "1")
            {
                image.dificultyicon.Source = difficulty1;
            }
            else if (item.Difficulty == "2")
            {
                image.dificultyicon.Source = difficulty2;
            }
            else
            {
                image.dificultyicon.Source = difficulty3;
            }
        }
        /// <summary>
        /// Holds the last result of formatBytes.
        /// </summary>
        string formateSize;
        /// <summary>
        /// Divides by 1024 for as long as the whole part of the next quotient stays above zero,
        /// counting steps to pick the suffix, then rounds to a whole number. For example, 5,000,000
        /// passes twice (4882.8, then 4.77) and yields 5 MB.
        /// </summary>
        private void formatBytes(double bytes)
        {
            string[] Suffix = { "B", "KB", "MB", "GB", "TB" };
            int i;
            // Values under 1024 never enter the loop, so dblSByte keeps the byte count and the
            // text uses "B".
            double dblSByte = bytes;

            for (i = 0; (int)(bytes / 1024) > 0; i++, bytes /= 1024)
            {
                dblSByte = (bytes / 1024);
            }
            formateSize = String.Format("{0:0} {1}", dblSByte, Suffix[i]);
        }
        #endregion

        /// <summary>
        /// Re-evaluates arrow visibility each time the cover flow reports that its items are
        /// loaded.
        /// </summary>
        private void fanCoverageBottom_ItemsLoaded()
        {
            SetCoverflowArrowsVisibility(FanZoneCoverFlow, FanZoneNext, FanZonePrevious);

        }

        #region Coverflow arrows visibility
        /// <summary>
        /// Shows arrows only when there are more items than fit in view. With 10 items and 3 in
        /// view, index 0 shows only Next, index 7 or higher (7 + 3 &gt;= 10) shows only Previous,
        /// and index 4 shows both; with 3 or fewer items, both are hidden. Any exception leaves the
        /// arrows as they were.
        /// </summary>
        public void SetCoverflowArrowsVisibility(CoverFlowControl _obj, Image Next, Image Previous)
        {
            try
            {
                if (_obj.items.Count > _obj.no_ofItems_TobePlaced && _obj.items.Count != 0)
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
                else
                {
                    Next.Visibility = Visibility.Collapsed;
                    Previous.Visibility = Visibility.Collapsed;
                }
            }
            catch { }
        }
        #endregion

        #region Visaul tree Child traversation
        /// <summary>
        /// Depth-first search of the visual tree for a T. The index is compared with a node's
        /// position among its own parent's children, not with a global count. A T is returned when
        /// it sits at position selectedindex, and a deeper result ends the search early only when
        /// the branch holding it is also at that position. Otherwise the loop runs out and whatever
        /// child holds last is returned as T, which may be null. For example, under a single
        /// wrapper at position 0, asking for index 2 finds the T at position 2 inside the wrapper
        /// and returns it once the outer loop ends.
        /// </summary>
        private T GetChild<T>(DependencyObject obj, int selectedindex) where T : DependencyObject
        {
            DependencyObject child = null;
            for (int childrenCount = 0; childrenCount < VisualTreeHelper.GetChildrenCount(obj); childrenCount++)
            {
                child = VisualTreeHelper.GetChild(obj, childrenCount);

                if (child != null && child.GetType() == typeof(T))
                {
                    if (childrenCount != selectedindex)
                    {
                        continue;
                    }
                    else
                    {
                        break;
                    }
                }
                else if (child != null)
                {
                    child = GetChild<T>(child, selectedindex);
                    if (child != null && child.GetType() == typeof(T) && childrenCount == selectedindex)
                    {
                        break;
                    }
                }
            }
            return child as T;
        }
        #endregion

        #region FanZone Previous Button
        /// <summary>
        /// Mouse-up restores the hover picture because the pointer is still over the arrow.
        /// </summary>
        private void FanZonePrevious_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            FanZonePrevious.Source = leftArrowMouseOver;
        }
        /// <summary>
        /// Plays the click sound, moves the cover flow back one step, then updates the arrows and
        /// cursors from the new SelectedIndex.
        /// </summary>
        private void FanZonePrevious_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            player.Source = ArrowClickSound;
            FanZonePrevious.Source = leftArrowMouseDown;
            FanZoneCoverFlow.PreviousItem();
            fanzoneCoverflow_Navigation(FanZoneCoverFlow.SelectedIndex, FanZoneCoverFlow.items.Count, FanZoneCoverFlow.no_ofItems_TobePlaced);

            if (MoreRobotsItemClicked != null)
                MoreRobotsItemClicked();
        }
        private void FanZonePrevious_MouseEnter(object sender, MouseEventArgs e)
        {
            FanZonePrevious.Source = leftArrowMouseOver;
            player.Source = ArrowHoverSound;
        }
        /// <summary>
        /// Leaving restores the normal picture and stops any sound that is still playing.
        /// </summary>
        private void FanZonePrevious_MouseLeave(object sender, MouseEventArgs e)
        {
            FanZonePrevious.Source = leftArrowMouseLeave;
            player.Stop();
        }
        #endregion

        #region FanZone Next Button
        private void FanZoneNext_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            FanZoneNext.Source = rightArrowMouseOver;
        }
        /// <summary>
        /// Mirror of the previous-arrow press: moves forward one step and recomputes the arrows.
        /// </summary>
        private void FanZoneNext_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            player.Source = ArrowClickSound;
            FanZoneNext.Source = rightArrowMouseDown;
            FanZoneCoverFlow.NextItem();
            fanzoneCoverflow_Navigation(FanZoneCoverFlow.SelectedIndex, FanZoneCoverFlow.items.Count, FanZoneCoverFlow.no_ofItems_TobePlaced);

            if (MoreRobotsItemClicked != null)
                MoreRobotsItemClicked();
        }
        private void FanZoneNext_MouseEnter(object sender, MouseEventArgs e)
        {
            FanZoneNext.Source = rightArrowMouseOver;
            player.Source = ArrowHoverSound;
        }
        private void FanZoneNext_MouseLeave(object sender, MouseEventArgs e)
        {
            FanZoneNext.Source = rightArrowMouseLeave;
            player.Stop();
        }
        #endregion
        /// <summary>
        /// Sets arrow visibility, cursors and pictures after a step. At index 0 with any items,
        /// only Next shows, even when all items fit. At or near the end (index + items in view
        /// &gt;= count), only Previous shows; for example, with 10 items, 3 in view and index 8.
        /// Otherwise both arrows show with hand cursors, and a hidden arrow's picture is reset to
        /// its normal state.
        /// </summary>
        private void fanzoneCoverflow_Navigation(int selectedIndex, int itemCount, int no_ofitems_tobePlaced)
        {
            //Count / no of items to be placed in cover flow
            int numberofslotsTobeloadedin_coverflow = itemCount / no_ofitems_tobePlaced;
            if (selectedIndex == 0 && itemCount > 0)
            {
                FanZonePrevious.Cursor = System.Windows.Input.Cursors.Arrow;
                FanZonePrevious.Visibility = System.Windows.Visibility.Collapsed;
                FanZoneNext.Visibility = System.Windows.Visibility.Visible;
                FanZonePrevious.Source = leftArrowMouseLeave;
                FanZoneNext.Cursor = System.Windows.Input.Cursors.Hand;
            }
            else if (selectedIndex >= itemCount - 1 || selectedIndex + no_ofitems_tobePlaced >= itemCount)
            {

                FanZoneNext.Cursor = System.Windows.Input.Cursors.Arrow;
                FanZoneNext.Visibility = System.Windows.Visibility.Collapsed;
                FanZonePrevious.Visibility = System.Windows.Visibility.Visible;
                FanZoneNext.Source = rightArrowMouseLeave;
                FanZonePrevious.Cursor = System.Windows.Input.Cursors.Hand;
            }
            else if (itemCount < no_ofitems_tobePlaced)
            {
                FanZoneNext.Visibility = System.Windows.Visibility.Collapsed;
                FanZonePrevious.Visibility = System.Windows.Visibility.Collapsed;
            }
            else
            {
                if (selectedIndex != 0 || selectedIndex != numberofslotsTobeloadedin_coverflow)
                {
                    FanZoneNext.Visibility = System.Windows.Visibility.Visible;
                    FanZoneNext.Cursor = System.Windows.Input.Cursors.Hand;
                    FanZonePrevious.Visibility = System.Windows.Visibility.Visible;
                    FanZonePrevious.Cursor = System.Windows.Input.Cursors.Hand;
                }
            }
        }

    }
}
