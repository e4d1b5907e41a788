/*
 * Builds the lobby's robot models, quick start items, localized strings and font from XML, either
 * by downloading files relative to the hosting page (Load) or by reading them from the editor's
 * resource folders (LoadFromDisk). On the download path, Load fetches the main lobby XML and its
 * handler registers localized content and quick start data, then starts one download per
 * ContentPack element; each pack completion builds that pack's ModelRobot and, once no pack is
 * pending, raises loaded and QuickStartLoaded. The disk path runs synchronously: it reads the
 * lobby XML of the editor's language, builds every pack found on disk, raises both events and then
 * updates the CacheManager tables. The ContentPacks and QuickStartCollection fields carry state
 * between these steps, so LoadQuickStartData has to run before the events are raised.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Xml.Linq;
using Lego.Retail.ControlLibrary;
using NationalInstruments.X3.PluginInterfaces;

namespace Lego.Retail.Lobby
{
    /// <summary>
    /// A Lobby can be customized by adding content packs. This class will look at the 
    /// specified xml files for instructions on how to add robots, projects, etc to the lobby.
    /// 
    /// Content packs are either downloaded relative to the main app (Load) or read
    /// from the local file system (LoadFromDisk).
    /// </summary>
    public class DynamicLoader
    {
        // Pack, containing all the info we need to load a content pack.
        private class PackToLoad
        {
            /// <summary>
            /// Only set on the disk path, where LoadContentPack defaults it to "1.0.0" when
            /// pack.xml has no version element; IsVersionChanged compares it with the cached value.
            /// </summary>
            public string version;
            /// <summary>
            /// On the download path this is the pack element's src attribute, used as a relative
            /// Uri; on disk it is always "pack.xml" and is joined to folderPath.
            /// </summary>
            public string src;
            /// <summary>
            /// On the download path this is the host prefix plus "/ClientBin/" plus the pack name;
            /// on disk it is the pack's own directory, used to resolve projectPath and as part of
            /// the version cache key.
            /// </summary>
            public string folderPath;
            /// <summary>
            /// Stays null until the pack has been built; a null value with failed still false
            /// counts as a pending download in client_DownloadStringCompleted.
            /// </summary>
            public ModelRobot contentPackToLoad;
            /// <summary>
            /// Set only for downloaded packs, each with its own client, so the completion handler
            /// can match its sender to the pack it belongs to; disk packs leave it null.
            /// </summary>
            public WebClient client;
            /// <summary>
            /// Set when this pack's download returned an error, so it is no longer counted as
            /// pending.
            /// </summary>
            public bool failed;
        }

        //Where we keep our content packs until we've loaded all of them.
        IEnumerable<PackToLoad> ContentPacks;
        /// <summary>
        /// Receives the models of the loaded packs; the download path leaves out packs with no
        /// model, while the disk path passes every entry of ContentPacks.
        /// </summary>
        public delegate void DataLoaded(object sender, IEnumerable<ModelRobot> cps);
        public event DataLoaded loaded;
        /// <summary>
        /// Receives the QuickStartCollection built by LoadQuickStartData.
        /// </summary>
        public delegate void QuickStartDataLoaded(ObservableCollection<BottomCoverFlow> quickStartdatacollection);
        public event QuickStartDataLoaded QuickStartLoaded;

        /// <summary>
        /// Replaced by a new collection each time LoadQuickStartData runs; if no lobby XML was
        /// read, listeners get this initial empty collection.
        /// </summary>
        private ObservableCollection<BottomCoverFlow> QuickStartCollection = new ObservableCollection<BottomCoverFlow>();

        /// <summary>
        /// Kicks off the load process
        /// </summary>
        /// <param name="path"></param>
        public void Load(string path)
        {         
            // The relative Uri is resolved against the application's source, and the handler runs
            // only after the download completes.
            WebClient xmlClient = new WebClient();
            xmlClient.DownloadStringCompleted += new DownloadStringCompletedEventHandler(xmlClient_DownloadStringCompleted);
            xmlClient.DownloadStringAsync(new Uri(path, UriKind.Relative));            
        }

        /// <summary>
        /// We load the main xml here with its localized content and quick start data,
        /// then start downloading every content pack it declares.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void xmlClient_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            // When the main XML fails to download nothing further happens: no packs are started
            // and neither event is raised.
            if (e.Error == null)
            {
                XDocument data = XDocument.Parse(e.Result);

                List<PackToLoad> packs = new List<PackToLoad>();

                //get the font name
                XElement fontName = (from fn in data.Element("Lobby")
                                     .Elements("Fontname") 
                                     select fn).FirstOrDefault();
                // The downloaded XML uses a single "Fontname" element with no fallback value,
                // unlike the disk XML, which has a "FontName" element with child elements.
                if (fontName != null)
                {
                    FontName.SetFontName(fontName.Value, string.Empty);
                }

                // Keys are element local names, so a repeated element name makes Add throw
                // ArgumentException.
                Dictionary<string, string> localizedContent = new Dictionary<string, string>();

                foreach (XElement content in data.Element("Lobby").Elements("LocalizedContent").Elements())
                {
                  // Quick start items are read separately by LoadQuickStartData, so they are kept
                  // out of the localized strings.
                  if (content.Name == "QuickStartItems") 
                  {
                    continue;
                  }
                  if (content.Name == "UrlForDownloadXml")
                  {
                    // There is no continue after this call, so the UrlForDownloadXml element is
                    // also stored below as a localized entry whose value is the joined text of its
                    // children.
                    LoadUrlToDownloadXml (content);
                  }
                    localizedContent.Add(content.Name.LocalName, content.Value);
                }

                // Localized content is registered before quick start data is built and before any
                // pack download begins.
                LocalizedContentProvider.Load(localizedContent);
                LoadQuickStartData(data);

                string path = System.Windows.Interop.BrowserInteropHelper.Source.AbsoluteUri.ToString();
                string subpath = System.Windows.Interop.BrowserInteropHelper.Source.AbsolutePath.ToString();
                string append = path.Substring(0, path.Length - subpath.Length);

                foreach (XElement pack in data.Element("Lobby").Elements("ContentPack"))
                {
                    // The name and src attributes are required; a pack element lacking either one
                    // makes .Value throw NullReferenceException.
                    string nameOfSubdir = pack.Attribute("name").Value;
                    PackToLoad p = new PackToLoad()
                    {
                        folderPath = append + "/ClientBin/" + nameOfSubdir,
                        src = pack.Attribute("src").Value,
                        contentPackToLoad = null,
                        client = new WebClient(),
                    };

                    // Each pack gets its own WebClient, so the shared handler can identify the
                    // finished pack by comparing sender with p.client.
                    p.client.DownloadStringCompleted += new DownloadStringCompletedEventHandler(client_DownloadStringCompleted);
                    p.client.DownloadStringAsync(new Uri(p.src, UriKind.Relative));
                    
                    packs.Add(p);
                }
                //save so the download handlers can find the packs they belong to.
                ContentPacks = packs;
            }
        }

        /// <summary>
        /// This is where the heavy lifting happens. We take the downloaded pack xml and load the
        /// robot (ModelRobot) and associated project (ModelProject) for the pack it belongs to.
        /// Once every pack is loaded the listeners are notified.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void client_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            // A failed pack download leaves that pack without a model and marks it as failed,
            // so the other completions can still reach a count of zero.
            XElement packData = null;
            // On a download error packData stays null, which marks the sending pack as failed
            // below.
            if (e.Error == null)
            {
                // First throws InvalidOperationException when the pack document has no ContentPack
                // root element.
                packData = (from pack in XDocument.Parse(e.Result).Elements("ContentPack") 
                               select pack).First();
            }

                int countToVerify = 0;

                // A single pass both records the finished pack and counts the packs that are still
                // pending.
                foreach (PackToLoad p in ContentPacks)
                {
                    if (p.client == sender && packData == null)
                    {
                        p.failed = true;
                    }
                    else if (p.client == sender)
                    {
                        // With an empty folder argument, getImagerySrc returns "/" plus the src
                        // attribute, so these image paths stay relative to the site root.
                        string img = getImagerySrc(packData, string.Empty,"img");
                        string idlelastimg = getImagerySrc(packData, string.Empty, "idlelastimage");
                        string action = getImagerySrc(packData, string.Empty, "actionimage");
                        string overlay = getImagerySrc(packData, string.Empty, "overlayimage");
                        string staticimg = getImagerySrc(packData, string.Empty, "staticimage");
                        string mouseover = getImagerySrc(packData, string.Empty, "mouseoverimage");
                        string mouseenter = getImagerySrc(packData, string.Empty, "mouseenterimage");
                        string mouseleave = getImagerySrc(packData, string.Empty, "mouseleaveimage");
                        string actionlastimg = getImagerySrc(packData, string.Empty, "actionLastimage");

                        // This path passes false for the version flag; gatherProjects returns null
                        // when browser hosted or when no editor exists, so these robots can carry
                        // a null project.
                        p.contentPackToLoad = new ModelRobot(img, 
                                                             idlelastimg,
                                                             action,
                                                             actionlastimg,
                                                             staticimg,
                                                             mouseover,
                                                             mouseenter,
                                                             mouseleave,
                                                             overlay,
                                                             gatherProjects(string.Empty,packData, p, false),
                                                             gatherOverlayImageCoordinates(packData));

                        
                    }
                    //make sure they're all not null
                    else if (p.contentPackToLoad == null && !p.failed)
                    {
                        // Counts the other packs that have neither a model nor a failed download
                        // yet. The pack matched above has just finished, so a count of zero means
                        // every declared pack has finished downloading.
                        countToVerify++;
                    }
                }

                //sentinel so for multiple xml docs loaded out of real time
                if (countToVerify == 0)
                {
                 // The query is deferred and runs when a listener enumerates it; failed packs are
                 // left out because their model is null.
                 IEnumerable<ModelRobot> cps = from _cp in ContentPacks
                                               where _cp.contentPackToLoad != null
                                               select _cp.contentPackToLoad;

                 loaded(this, cps);

                 QuickStartLoaded(QuickStartCollection);   
                }
        }

        /// <summary>
        /// Localized entries are loaded here. All subelements are treated as key/value pairs. 
        /// </summary>
        /// <param name="lobbyXMLDirPath"></param>
        /// <param name="fileName"></param>
        private void LoadLobbyXML(string lobbyXMLDirPath, string fileName)
        {
            // Read lobby xml and then localizations.
            string path = lobbyXMLDirPath + Path.DirectorySeparatorChar + fileName;

            // A missing file is skipped silently, which leaves the font, localized content and
            // quick start collection as they were.
            if (File.Exists(path))
            {
                string string_data = File.ReadAllText(path, Encoding.UTF8);
                XDocument xmlFileLoaded = XDocument.Parse(string_data);
                // Both values stay empty when the XML has no FontName element or lacks the
                // matching child.
                string fontName = string.Empty;
                string fontRes = string.Empty;
                //get the font name
                foreach (XElement fn in xmlFileLoaded.Element("Lobby").Elements("FontName").Elements())
                {
                  if (fn.Name == "MainFontName")
                  {
                    fontName = fn.Value;
                  }
                  else if (fn.Name == "FontFallBackValue")
                  {
                    fontRes = fn.Value;
                  }                  
                }

                FontName.SetFontName(fontName, fontRes);

                Dictionary<string, string> LocalizedContent = new Dictionary<string, string>();

                // The same rules apply as on the download path: QuickStartItems is skipped,
                // UrlForDownloadXml is forwarded and also stored, and duplicate names throw.
                foreach (XElement content in xmlFileLoaded.Element("Lobby").Elements("LocalizedContent").Elements())
                {
                    if (content.Name == "QuickStartItems")
                    {
                      continue;
                    }
                    if (content.Name == "UrlForDownloadXml")
                    {
                      LoadUrlToDownloadXml(content);
                    }
                    LocalizedContent.Add(content.Name.LocalName, content.Value);
                }

                LocalizedContentProvider.Load(LocalizedContent);
                // Quick start data is read from this same document, so it exists only for the
                // language whose lobby XML was found.
                LoadQuickStartData(xmlFileLoaded);
            }
        }

        /// <summary>
        /// Collects every child of a UrlForDownloadXml element into a name-to-text dictionary and
        /// passes it to LocalizedContentProvider.LoadUrlForXml.
        /// </summary>
        private void LoadUrlToDownloadXml(XElement urltoDownloadcontent)
        {
          string keyToVerify = "UrlForDownloadXml";
          Dictionary<string, string> dataDictionary = new Dictionary<string, string>();
          // The element name is compared case-insensitively, so callers may pass the element
          // without checking its name first.
          if (urltoDownloadcontent.Name.ToString().ToLower() == keyToVerify.ToLower())
          {
            foreach (var item in urltoDownloadcontent.Elements())
            {
              // A duplicate child name makes Add throw ArgumentException.
              dataDictionary.Add(item.Name.LocalName, item.Value);
            }

            LocalizedContentProvider.LoadUrlForXml(dataDictionary);
          }
        }

        /// <summary>
        /// Builds one BottomCoverFlow for each child of any QuickStartItems element under
        /// LocalizedContent and stores the result in QuickStartCollection.
        /// </summary>
        private void LoadQuickStartData(XDocument lobby)
        {
          ObservableCollection<BottomCoverFlow> quickStartCollection = new ObservableCollection<BottomCoverFlow>(); 
          var separatorChar = Path.DirectorySeparatorChar;
          IX3Editor editor = X3EditorWrapper.GetInstance ();
          string basePath = null;
          // Without an editor, basePath stays null and the image and video paths are kept exactly
          // as written in the XML.
          if (editor != null)
          {
            // With resources root R and language L this gives "R/ContentPacks/Retail/L/LEGO/"; the
            // trailing separator lets the relative src be appended directly.
            basePath = editor.ResourcesRoot + separatorChar + "ContentPacks" + separatorChar + "Retail" + separatorChar + editor.LanguageString + separatorChar + "LEGO" + separatorChar;
          }         
          foreach (XElement content in lobby.Element("Lobby").Elements("LocalizedContent").Elements())
          {
            string keyToVerify = "QuickStartItems";
            if (content.Name.ToString().ToLower() == keyToVerify.ToLower())
            {
              // The index restarts at 1 for each QuickStartItems element and counts that element's
              // children in document order.
              int index = 1;
              foreach (var items in content.Elements())
              {
                string picturePath = null;
                string vidoPath = null;
                string editorPath = null;
                string titlePath = null;

                // Any missing child leaves its value null on the item.
                if(items.Element("title") != null)
                {
                  titlePath = items.Element ("title").Value;
                }
                // The image path comes from the src attribute, whereas the video path below comes
                // from the element's text.
                if (items.Element("image") != null && !string.IsNullOrEmpty((string)items.Element ("image").Attribute ("src")))
                {
                  picturePath = (string)items.Element("image").Attribute("src");
                  if(!string.IsNullOrEmpty(basePath))
                  {
                    picturePath = basePath + picturePath;
                  }
                }
                if (items.Element("video") != null)
                {
                  vidoPath = items.Element("video").Value;
                  if(!string.IsNullOrEmpty(basePath))
                  {
                    vidoPath = basePath + vidoPath;
                  }
                }
                // The editor help content is kept exactly as written and never gets basePath
                // prepended.
                if (items.Element("editorhelpcontent") != null)
                {
                  editorPath= items.Element("editorhelpcontent").Value;
                }

                BottomCoverFlow item = new BottomCoverFlow();
                item.curIndex = index;
                item.Title = titlePath;
                item.Picture = picturePath;
                item.VideoPath = vidoPath;
                item.EditorHelpContentUrl = editorPath;
                quickStartCollection.Add(item);
                index++;
              }
            }
          }
          // The field is replaced, not filled in, so listeners that received an earlier collection
          // do not see these items.
          QuickStartCollection = quickStartCollection;
        }
        /// <summary>
        /// Sets up the local file system by calling LoadLobbyXML in
        /// the Localization directory of the current language, and LoadContentPacksFromDisk on every
        /// directory under each Localization directory of ContentPacks/Retail
        /// </summary>
        /// <param name="_basepath"></param>
        /// <param name="fileName"></param>
        public void LoadFromDisk(string _basepath, string fileName)
        {
            string path = _basepath + Path.DirectorySeparatorChar + "ContentPacks" + Path.DirectorySeparatorChar + "Retail";
            string allfiles = "*";
            IX3Editor editor = X3EditorWrapper.GetInstance ();
            // When the Retail directory is missing, the method skips straight to raising the
            // events with empty results.
            if (Directory.Exists(path))
            {
                // List each directory under ContentPacks/Retail
                var dirs = Directory.EnumerateDirectories(path, allfiles, SearchOption.TopDirectoryOnly);

                foreach (string dir in dirs)
                {
                    // Check if the Localization directory is of the current language
                    DirectoryInfo localizationDir = new DirectoryInfo(dir);
                    string dirName = localizationDir.Name;

                    //Calls LoadLobbyXML in the current language's localization directory
                    if(editor != null && dirName == editor.LanguageString)
                    {
                      LoadLobbyXML(dir, fileName);
                    }

                    if (Directory.Exists(dir))
                    {                      
                      // Every language directory is scanned, not only the current one, and each
                      // child directory is handed to LoadContentPacksFromDisk, which treats that
                      // child's own subdirectories as packs.
                      var contentPackDirs = Directory.EnumerateDirectories(dir, allfiles, SearchOption.TopDirectoryOnly);
                      // List each directory under Localization directory
                      foreach (string contentPackDir in contentPackDirs)
                      {
                        // Calls LoadContentPacksFromDisk in each content pack directory
                        List<PackToLoad> tempContentPacks = LoadContentPacksFromDisk(contentPackDir);
                        // ContentPacks is never reset here, so packs from an earlier load stay in
                        // the list; Concat builds a deferred chain over the lists.
                        if (ContentPacks == null)
                        {
                          ContentPacks = tempContentPacks;
                        }
                        else
                        {
                          // Append the content packs in the directory to the existing list
                          ContentPacks = ContentPacks.Concat(tempContentPacks);
                        }
                      }                      
                    }
                }
            }

            // These values stay empty if no ContentPack files are found.
            IEnumerable<ModelRobot> cps = new List<ModelRobot>();
            IEnumerable<string> folderPaths = new List<string>();

            if (ContentPacks != null)
            {
                // Create Lists of the Content Packs
                cps = from _cp in ContentPacks
                      select _cp.contentPackToLoad;

                // Create Lists of the Content Pack folder paths
                folderPaths = from _cp in ContentPacks
                              select _cp.folderPath;
            }

            if (loaded != null)
            {
                //check that someone subscribed to the event.
                loaded(this, cps);
            }
            
            // Unlike loaded, this event is raised without a subscriber check.
            QuickStartLoaded(QuickStartCollection);

           // The free play program path is built from the editor, so the cache is only updated
           // when an editor instance is available.
           if (editor == null)
           {
               return;
           }
           // With resources root R and language L this is
           // "R/ContentPacks/Retail/L/Internal/FreePlayProgram.ev3".
           string ev3path = editor.ResourcesRoot + Path.DirectorySeparatorChar
                + "ContentPacks" + Path.DirectorySeparatorChar + "Retail" + Path.DirectorySeparatorChar
                + editor.LanguageString + Path.DirectorySeparatorChar + "Internal" + Path.DirectorySeparatorChar
                + "FreePlayProgram.ev3";
            CacheManager manager = CacheManager.Instance;
            // The folder paths are materialized into an array here, which also runs the deferred
            // query over ContentPacks; SaveLUT is then called after the update.
            manager.UpdateLUT  (folderPaths.ToArray (), ev3path);
            manager.SaveLUT();            
        }
        
        /// <summary>
        /// Builds one PackToLoad for each direct subdirectory of _basepath that holds a usable
        /// pack.xml and returns the ones LoadContentPack accepted; the list is empty when _basepath
        /// does not exist.
        /// </summary>
        private List<PackToLoad> LoadContentPacksFromDisk(string _basepath)
        {
            List<PackToLoad> contentPacks = new List<PackToLoad>();
            if (Directory.Exists(_basepath))
            {
                // List each directory under Localized directory
                string allfiles = "*";
                var dirs = Directory.EnumerateDirectories(_basepath, allfiles, SearchOption.TopDirectoryOnly);

                // For each directory create a ContentPack out of the pack.xml file
                foreach (string dir in dirs)
                {
                    PackToLoad myContentPack = new PackToLoad()
                    {
                        folderPath = dir,
                        src = "pack.xml",
                        contentPackToLoad = null,
                    };

                    try
                    {
                        // The result is false when the pack is limited to another language, when
                        // pack.xml is empty, or when no editor exists.
                        bool result = LoadContentPack(myContentPack);

                        if(result)
                        {
                          // Add it to the list of ContentPacks
                          contentPacks.Add(myContentPack);
                        }
                    }
                    // If there is an exception there will not be any valid
                    // ContentPacks in that directory.
                    catch (FileNotFoundException)
                    {
                        // Do Nothing
                    }
                }
            }

            return contentPacks;
        }

        /// <summary>
        /// Returns null when the tag is absent or its src attribute is missing or empty; otherwise
        /// it joins the folder and src with "/", so folder "D" and src "img/a.png" give
        /// "D/img/a.png".
        /// </summary>
        private string getImagerySrc(XElement el, string assetsfolderpath, string tagname)
        {
            string result = null;
            XElement img = el.Element(tagname);
            if (img != null)
            {
                if (string.IsNullOrEmpty((string)img.Attribute("src")))
                    return result;
                result = assetsfolderpath + "/" + (string)img.Attribute("src");
            }
            return result;
        }

        private bool LoadContentPack(PackToLoad p)
        {
            string path = p.folderPath + Path.DirectorySeparatorChar + p.src;


            string file = null;

            // The FileNotFoundException thrown here is caught by LoadContentPacksFromDisk, which
            // then skips this directory.
            if (File.Exists(path))
                file = File.ReadAllText(path);
            else
                throw new FileNotFoundException("pack.xml does not exist for this content pack");

            if (!string.IsNullOrEmpty(file))
            {
                // First throws InvalidOperationException when pack.xml has no ContentPack root
                // element.
                XElement pack = (from ctpack in XDocument.Parse(file).Elements("ContentPack")
                                        select ctpack).First();

                // A pack without a version element is cached as "1.0.0".
                p.version = "1.0.0";

                var versionstr = (string)pack.Element("version");
                if(!string.IsNullOrEmpty(versionstr))
                {
                 p.version = versionstr;
                }

                // The language restriction is compared case-insensitively; an absent or empty
                // value shows the pack for every editor language.
                var onlyshowforlanguage = (string)pack.Element("OnlyShowForEditorLanguage");

                IX3Editor editor = X3EditorWrapper.GetInstance();
                // Without an editor the pack is never built and the method returns false.
                if (editor != null)
                {
                    if (!string.IsNullOrEmpty (onlyshowforlanguage) && onlyshowforlanguage.ToLower () != editor.LanguageString.ToLower ())
                    {
                        return false;
                    }

                    //get folder name
                    DirectoryInfo d = new DirectoryInfo (p.folderPath);
                    var separatorCharKGB = Path.DirectorySeparatorChar;
                    // Images are resolved under nonlocalized/LEGO/<pack folder name>, not in the
                    // pack's own folder; for a pack in ".../L/G/Robot1" and root R this is
                    // "R/ContentPacks/Retail/nonlocalized/LEGO/Robot1".
                    string basePath = editor.ResourcesRoot + separatorCharKGB + "ContentPacks" + separatorCharKGB + "Retail" + separatorCharKGB + "nonlocalized" + separatorCharKGB + "LEGO" + separatorCharKGB + d.Name;
                    string img = getImagerySrc (pack, basePath, "img");
                    string idlelastimg = getImagerySrc (pack, basePath, "idlelastimage");
                    string action = getImagerySrc (pack, basePath, "actionimage");
                    string overlay = getImagerySrc (pack, basePath, "overlayimage");
                    string staticimg = getImagerySrc (pack, basePath, "staticimage");
                    string mouseover = getImagerySrc (pack, basePath, "mouseoverimage");
                    string mouseenter = getImagerySrc (pack, basePath, "mouseenterimage");
                    string mouseleave = getImagerySrc (pack, basePath, "mouseleaveimage");
                    string actionlastimg = getImagerySrc (pack, basePath, "actionLastimage");
                    // This must run after p.version is set, because the comparison and the cache
                    // entry use that value.
                    var isVerSionChange = IsVersionChanged (p);
                    p.contentPackToLoad = new ModelRobot (img,
                                                         idlelastimg,
                                                         action,
                                                         actionlastimg,
                                                         staticimg,
                                                         mouseover,
                                                         mouseenter,
                                                         mouseleave,
                                                         overlay,
                                                         gatherProjects (basePath, pack, p, isVerSionChange),
                                                         gatherOverlayImageCoordinates (pack));

                    return true;
                }         
            }

            return false;
        }

        /// <summary>
        /// Checks whether the pack's version differs from the cached one (key=pack path, value=version)
        /// and records the current version.
        /// </summary>
        /// <param name="pack"></param>
        /// <returns></returns>
        private bool IsVersionChanged(PackToLoad pack)
        {
          // Returns false only when the cache already maps this pack.xml path to the same version;
          // otherwise it stores the current version and returns true, so a pack seen for the first
          // time also counts as changed. For example, a cached "1.0.0" against a pack version of
          // "1.0.1" returns true and the cache then holds "1.0.1".
          CacheManager manager = CacheManager.Instance;
          string packPath = pack.folderPath + Path.DirectorySeparatorChar + pack.src;
          if (manager.PackVersionLUT.Count > 0)
          {
            if (manager.PackVersionLUT.ContainsKey(packPath))
            {
              var foundValue= manager.PackVersionLUT [packPath];
              if (foundValue.Equals (pack.version))
              {
                return false;
              }
            }

          }
          if (manager.PackVersionLUT.ContainsKey(packPath))
          {
            manager.PackVersionLUT.Remove (packPath);
          }
          manager.PackVersionLUT[packPath] = pack.version;
          return true;
        }

        /// <summary>
        /// Builds the pack's ModelProject from its projectPath, difficultylevel and titleimage
        /// elements, reading the title and entries through an X3ZContentExtractor; returns null
        /// when browser hosted or when no editor exists.
        /// </summary>
        private ModelProject gatherProjects(string assetsPath, XElement category, PackToLoad pack, bool isVerSionChange)
        {
            char separatorChar = Path.DirectorySeparatorChar;

            if (System.Windows.Interop.BrowserInteropHelper.IsBrowserHosted)
                return null;            

            IX3Editor editor = X3EditorWrapper.GetInstance();

            if (editor == null)
            {
                return null;
            }

            ModelProject proj = null;
            // The projectPath element is required, since .Value on a missing element throws; an
            // empty value falls back to the language's Internal/emptyProject.ev3.
            string projPath = category.Element("projectPath").Value;
            string extractedProject = null;
            if (string.IsNullOrEmpty(projPath))
            {
                extractedProject = editor.ResourcesRoot + separatorChar
                                    + "ContentPacks" + separatorChar + "Retail" + separatorChar + editor.LanguageString + separatorChar
                                    + "Internal" + separatorChar + "emptyProject.ev3";
            }
            else
            {
                extractedProject = pack.folderPath + separatorChar + projPath;
                // Forward slashes in projectPath are converted so that the combined path uses the
                // platform separator throughout.
                extractedProject = extractedProject.Replace('/', separatorChar);
            }

            var extractor = new X3ZContentExtractor(editor, extractedProject, ExtractProject.TemplateProject, isVerSionChange);

            // The difficultylevel element is required, and its text must be an integer or
            // Convert.ToInt32 throws FormatException.
            XElement diffstr = category.Element("difficultylevel");

            string babyimage = getImagerySrc(category, assetsPath, "titleimage");

            proj = new ModelProject(extractor.Title,
                                    extractedProject,
                                    Convert.ToInt32(diffstr.Value),
                                    babyimage,
                                    gatherSubEntriesFromProjectFile(extractor));
            return proj;
        }       

        /// <summary>
        /// Always returns a list holding a single SubEntry built from the extractor's title,
        /// description, image, thumbnail and video path.
        /// </summary>
        private List<SubEntry> gatherSubEntriesFromProjectFile(X3ZContentExtractor extractor)
        {            
            List<SubEntry> subs = new List<SubEntry>();
            subs.Add(new SubEntry(extractor.Title,
                                  extractor.Description,
                                  extractor.ImagePath,
                                  extractor.ThumbnailPath, 
								  extractor.VideoPath));
            
            return subs;
        }

        /// <summary>
        /// Always returns exactly three entries, built from the point1, point2 and point3 element
        /// groups; each group must be present.
        /// </summary>
        private ModelChildData[] gatherOverlayImageCoordinates(XElement pack)
        {
            List<ModelChildData> models = new List<ModelChildData>();
            models.Add(GetModelInfoFromXML(pack, "point1"));
            models.Add(GetModelInfoFromXML(pack, "point2"));
            models.Add(GetModelInfoFromXML(pack, "point3"));

            return models.ToArray();
        }

        private ModelChildData GetModelInfoFromXML(XElement pack, string point)
        {
            // The element names are the point name plus a suffix, such as "point1coord" and
            // "point1title"; any that is missing makes .Value throw.
            XElement coord1 = pack.Element(point + "coord");
            XElement title1 = pack.Element(point + "title");
            XElement desc1 = pack.Element(point + "desc");
            XElement action1 = pack.Element(point + "action");

            // The coordinate text is read as "x,y,width,height": "10,20,30,40" gives a Rect at
            // (10,20) sized 30 by 40. Fewer than four tokens throw IndexOutOfRangeException, and
            // any extra tokens are ignored.
            string[] tokens = coord1.Value.Split(',');
            int t1 = Convert.ToInt32( tokens[0].ToString());
            int t2 = Convert.ToInt32(tokens[1].ToString());
            int t3 = Convert.ToInt32(tokens[2].ToString());
            int t4 = Convert.ToInt32(tokens[3].ToString());

            Rect r = new Rect(t1, t2, t3, t4);

            return new ModelChildData(r,
                                title1.Value,
                                desc1.Value,
                                action1.Value);
        }
    }
}
