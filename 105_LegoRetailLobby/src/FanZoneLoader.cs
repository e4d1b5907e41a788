/*
 * Manages the list of downloadable bonus models. It reads a local model XML and two lookup text
 * files to decide, for each model, whether to point at cached local files or at remote URLs. It
 * uses WebClient to download the model XML and a model's project and image. DownloadModel stores
 * the target item and destination paths in fields its two completion handlers share; each handler
 * writes its stream to disk and sets its own status flag, and the one that finds both flags true
 * raises DownloadModelComplete. DownloadXML writes a changed model XML to disk and raises
 * DownloadXMLComplete, while LoadCurrentXML relies on the hash lookup filled by LoadBonusModelXML.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.IO;
using System.Xml.Linq;
using System.Net;
using System.Windows.Threading;
using System.Windows.Controls;

namespace Lego.Retail.Lobby
{
    public class FanZoneLoader
    {
        #region "-- Public Methods --"

        /// <summary>
        /// Load the Bonus models from their appropriate path
        /// </summary>
        /// <param name="BonusModelXMLDirPath">DirectoryPath</param>
        /// <param name="fileName">Filename</param>
        /// <returns></returns>
        public ObservableCollection<FanZone> LoadBonusModelXML(string BonusModelXMLDirPath, string fileName)
        {
            // Downloaded-model bookkeeping lives in the BonusModel subfolder, while model
            // definitions are read from the DemoModel subfolder.
            string XmlPath = BonusModelXMLDirPath + Path.DirectorySeparatorChar + "BonusModel";
            string DLBonusFilePath;
            string DLBonusModelMd5hash;

            if (Directory.Exists(XmlPath))
            {
                DLBonusFilePath = XmlPath + Path.DirectorySeparatorChar + "DownLoadedBonusModel.txt";
                DLBonusModelMd5hash = XmlPath + Path.DirectorySeparatorChar + "BonusModelMd5Hash.txt";
                // The lookups are reset only when the BonusModel folder exists; otherwise they
                // keep whatever an earlier call loaded.
                BonusModelHashLookUp.Clear();
                BonusModelLookUp.Clear();
                if (File.Exists(DLBonusFilePath) && File.Exists(DLBonusModelMd5hash))
                {
                    try
                    {
                        // Each line holds a model name and a project path, split at the first
                        // comma so the path may contain commas. The first line for a name wins,
                        // and lines without a comma are skipped.
                        foreach (string readLine in File.ReadLines(DLBonusFilePath))
                        {
                            string[] strName = readLine.Split(new[] { ',' }, 2);
                            if (strName != null && strName.Length == 2 && !BonusModelLookUp.ContainsKey(strName[0]))
                                BonusModelLookUp[strName[0]] = strName[1];
                        }
                        // Hash lines are split at every comma, so only lines with exactly one
                        // comma (name,hash) are used.
                        foreach (string readLine in File.ReadLines(DLBonusModelMd5hash))
                        {
                            string[] strcontent = readLine.Split(',');
                            if (strcontent != null && strcontent.Length == 2 && !BonusModelHashLookUp.ContainsKey(strcontent[0]))
                                BonusModelHashLookUp[strcontent[0]] = strcontent[1];
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    BonusModelLookUp.Clear();
                    BonusModelHashLookUp.Clear();
                }
            }

            string bonusModelPath = BonusModelXMLDirPath + Path.DirectorySeparatorChar + "DemoModel" + Path.DirectorySeparatorChar + fileName;
            ObservableCollection<FanZone> _items = new ObservableCollection<FanZone>();

            if (File.Exists(bonusModelPath))
            {
                try
                {
                    string xmlString = File.ReadAllText(bonusModelPath, Encoding.UTF8);
                    XDocument XmlContent = XDocument.Parse(xmlString);
                    int count = 0;
                    // Expects a bonusmodels root whose children each have name, description,
                    // image, thumbnail, project and md5hash elements. A missing one gives a null
                    // element; the resulting exception is caught below and an empty collection is
                    // returned.
                    foreach (XElement element in XmlContent.Element("bonusmodels").Elements())
                    {
                        XElement name = element.Element("name");
                        XElement desc = element.Element("description");
                        XElement imgurl = element.Element("image");
                        XElement thumb = element.Element("thumbnail");
                        XElement projecturl = element.Element("project");
                        XElement md5hash = element.Element("md5hash");

                        string version = "1.0";
                        string defCloud = "00";

                        // A model counts as downloaded only when both lookups hold its name. Its
                        // local image is expected at BonusModel/<name>/image.png, written with
                        // forward slashes.
                        if (BonusModelLookUp.ContainsKey(name.Value) && BonusModelHashLookUp.ContainsKey(name.Value))
                        {
                            string imagepath = (XmlPath + Path.DirectorySeparatorChar + name.Value + Path.DirectorySeparatorChar + "image.png").Replace(Path.DirectorySeparatorChar, '/');
                            string destProjectCachepath = BonusModelLookUp[name.Value];
                            // The local image and project paths take the place of the remote image
                            // and project URLs in the second and fourth arguments.
                            if (File.Exists(imagepath) && File.Exists(destProjectCachepath))
                            {
                                _items.Add(new FanZone(count++, imagepath, name.Value, destProjectCachepath, desc.Value, thumb.Value, version, md5hash.Value, defCloud, imgurl.Value, projecturl.Value));
                            }
                            else//If image or project file doesn't exist, thumbnail is set as downloadable imaged and fan model item can be downloaded back. 
                            {
                                // Removing the name here makes a later LoadCurrentXML return false
                                // for this model, so it is offered for download again.
                                BonusModelLookUp.Remove(name.Value);
                                BonusModelHashLookUp.Remove(name.Value);
                                _items.Add(new FanZone(count++, imgurl.Value, name.Value, projecturl.Value, desc.Value, thumb.Value, version, md5hash.Value, defCloud, imgurl.Value, projecturl.Value));
                            }
                        }
                        else
                        {
                            // Not downloaded: both positions take the remote URLs from the XML.
                            _items.Add(new FanZone(count++, imgurl.Value, name.Value, projecturl.Value, desc.Value, thumb.Value, version, md5hash.Value, defCloud, imgurl.Value, projecturl.Value));
                        }
                    }
                }
                catch (Exception)
                {
                    // Any parse or element error discards the items built so far, but lookup
                    // removals made before the error remain.
                    _items.Clear();
                }
            }
            
            return _items;
        }
        public bool isDownloadinProgress()
        {
            return downloadInProgress;
        }
        /// <summary>
        /// Returns true only when the given XML lists this item's model name with the same md5hash
        /// stored in BonusModelHashLookUp, so the hash lookup must have been loaded first. A
        /// missing file returns false. There is no catch here, so a malformed file or a missing
        /// element throws to the caller.
        /// </summary>
        public bool LoadCurrentXML(string BonusModelXMLFile, FanZone item)
        {
            if (File.Exists(BonusModelXMLFile))
            {
                string xmlString = File.ReadAllText(BonusModelXMLFile, Encoding.UTF8);
                XDocument XmlContent = XDocument.Parse(xmlString);
                foreach (XElement element in XmlContent.Element("bonusmodels").Elements())
                {
                    XElement name = element.Element("name");
                    XElement md5hash = element.Element("md5hash");
                    if (item.ModelName == name.Value && BonusModelHashLookUp.ContainsKey(name.Value))
                    {
                        string md5 = BonusModelHashLookUp[name.Value];
                        if (md5.Equals(md5hash.Value))//if same version found
                        {                            
                            return true;
                        }                        
                    }
                }
            }
            return false;    
        }
        /// <summary>
        /// This method downloads a model completely from the network
        /// </summary>
        /// <param name="_curItem">holds current info of downloded model</param>
        /// <param name="_destinationImagePath">Image path to save the Image</param>
        /// <param name="_destinationProjectPath">project path to save the project Img</param>
        public void DownloadModel(FanZone _curItem, string _destinationImagePath, string _destinationProjectPath)
        {
            // Set before the requests start; cleared by a completion handler, or by the catch if
            // starting a request throws.
            downloadInProgress = true;
            WebClient projectDownloadclient = new WebClient();
            WebClient imgDownloadClient = new WebClient();
            try
            {
                // These fields are shared with both completion handlers. Both status flags start
                // false, so completion fires only after both files are written.
                this.imageDownloadStatus = false;
                this.projectDownloadStatus = false;
                this.imagedestination = _destinationImagePath;
                this.projectDestination = _destinationProjectPath;
                this.curItem = _curItem;

                projectDownloadclient.OpenReadCompleted += new OpenReadCompletedEventHandler(projectDownload_OpenReadCompleted);
                projectDownloadclient.DownloadProgressChanged += projectDownloadProgressChanged;
                // The project and image reads run at the same time and may finish in either order.
                projectDownloadclient.OpenReadAsync(new Uri(this.curItem.SourceProject));

                imgDownloadClient.OpenReadCompleted += new OpenReadCompletedEventHandler(imgDownloadClient_OpenReadCompleted);
                imgDownloadClient.OpenReadAsync(new Uri(this.curItem.SourcePicture));

            }
            catch (Exception) { downloadInProgress = false; }
        }

        /// <summary>
        /// Image download complete
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imgDownloadClient_OpenReadCompleted(object sender, OpenReadCompletedEventArgs e)
        {
            try
            {
                // Result throws when the request failed or was cancelled, which sends a failed
                // image read to the catch.
                Stream results = e.Result;
                // If the stream cannot be read, the flag stays false and no completion event is
                // raised for this model.
                if (results.CanRead)
                {
                    this.imageDownloadStatus = WriteStreamToFile(results, this.imagedestination);
                    if (!imageDownloadStatus)
                        downloadInProgress = false;
                }
                // Only the handler that finds both flags true raises the event; for example, if
                // the project finished first, this image handler raises it.
                if (imageDownloadStatus && projectDownloadStatus)
                {
                    downloadInProgress = false;
                    DownloadModelComplete(this.curItem, this.projectDestination, curItem.Md5hash);
                }
            }
            catch (Exception)
            {
                // A failed image read is treated as done. If the project already finished, only
                // the in-progress flag is cleared and no event is raised; otherwise the project
                // handler raises the event when it finishes.
                this.imageDownloadStatus = true;
                if (imageDownloadStatus && projectDownloadStatus)
                {
                    downloadInProgress = false;
                }
            }
        }

        public delegate void Downloading(int percentage);
        public event Downloading DownloadPercent;
        /// <summary>
        /// Project download progress
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void projectDownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            try
            {
                // The catch also absorbs the call when no handler is subscribed.
                DownloadPercent(e.ProgressPercentage);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Project download complete
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void projectDownload_OpenReadCompleted(object sender, OpenReadCompletedEventArgs e)
        {
            try
            {
                Stream results = e.Result;
                if (results.CanRead)
                {
                    this.projectDownloadStatus = WriteStreamToFile(results, projectDestination);
                    if (!projectDownloadStatus)
                        downloadInProgress = false;
                }
                if (imageDownloadStatus && projectDownloadStatus)
                {
                    downloadInProgress = false;
                    DownloadModelComplete(this.curItem, this.projectDestination, curItem.Md5hash);
                }
            }
            catch (Exception)
            {
               
                // A failed project read leaves the model unfinished, so no completion event
                // follows from either handler.
                this.projectDownloadStatus = false;
                downloadInProgress = false;
            }
        }

        /// <summary>
        /// Write stream to local file path
        /// </summary>
        /// <param name="inputStream">input network stream</param>
        /// <param name="filePath">destination file path</param>
        /// <returns>return success or failure</returns>
        private bool WriteStreamToFile(Stream inputStream, string filePath)
        {
            int read = 0;
            byte[] buffer = new byte[4096];

            try
            {

                // Disposing the reader also closes the input stream, while the copy itself reads
                // inputStream directly.
                using (BinaryReader reader = new BinaryReader(inputStream))
                {
                    // File.Create overwrites an existing file. If copying fails, the method
                    // returns false and a partial file may remain.
                    using (FileStream fstream = System.IO.File.Create(filePath, 4096))
                    {

                        // read from the input stream in 4K chunks
                        // and save to output stream
                        while ((read = inputStream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            fstream.Write(buffer, 0, read);
                        }
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Event to identify Model Downloading is completed.
        /// </summary>
        public delegate void DownloadModelCompleted(FanZone curitem, string destProjectpath,string md5hash);
        public event DownloadModelCompleted DownloadModelComplete;

        /// <summary>
        /// Event to identify Model XML Downloading is completed.
        /// </summary>
        public delegate void DownloadXMLCompleted();
        public event DownloadXMLCompleted DownloadXMLComplete;

        public void DownloadXML(string _sourcexmlPath, string _destinationxmlPath)
        {
            try
            {
                this.sourcexmlPath = _sourcexmlPath;
                this.destinationxmlPath = _destinationxmlPath;
                // Only one XML download runs at a time; a call made while the client is busy
                // starts nothing.
                if (this.xmlclient.IsBusy)
                    return;

                // The handler is added for each request and removed inside the handler, so each
                // download has one subscription.
                this.xmlclient.DownloadStringCompleted += new DownloadStringCompletedEventHandler(xmlclient_DownloadStringCompleted);
                this.xmlclient.DownloadStringAsync(new Uri(this.sourcexmlPath, UriKind.Absolute));

            }
            catch (Exception) { }
        }

        /// <summary>
        /// Writes the downloaded XML to the destination path
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void xmlclient_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            try
            {
                // Removing a new delegate instance works because delegates compare by target and
                // method.
                this.xmlclient.DownloadStringCompleted -= new DownloadStringCompletedEventHandler(xmlclient_DownloadStringCompleted);
                bool downloadstatus = false;
                if (e.Error == null)
                {
                    // Skips the write and the event when the content equals the last XML this
                    // instance saved. bonusXml starts null, so the first successful download is
                    // always written.
                    if (bonusXml != null && bonusXml.Equals(e.Result))
                        return;

                    // The string is encoded by StreamWriter (UTF-8 by default) into memory,
                    // rewound to the start, and then copied to the destination file.
                    using (var memoryStream = new MemoryStream())
                    {
                        using (var writer = new StreamWriter(memoryStream))
                        {
                            writer.Write(e.Result);
                            writer.Flush();
                            memoryStream.Seek(0, SeekOrigin.Begin);
                            if (File.Exists(destinationxmlPath))
                                File.Delete(destinationxmlPath);


                            downloadstatus = WriteStreamToFile(memoryStream, destinationxmlPath);
                            if (downloadstatus)
                            {
                                // Recorded only after a successful write, so content whose write
                                // failed is written again by the next download. The event call
                                // throws if nothing is subscribed, which the outer catch absorbs.
                                bonusXml = e.Result;
                                DownloadXMLComplete();
                            }
                        }
                    }
                    
                    
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Compute MD5 HashValue, of the project packages    
        /// </summary>
        /// <param name="destinationPath"></param>
        public void ComputeHashValue(String destinationPath)
        {
            if (File.Exists(destinationPath))
            {
                FileInfo file = new FileInfo(destinationPath);
                // Only a file whose name contains .ev3 is passed to the hasher.
                if (file.Name.Contains(".ev3"))
                {
                    hashprocessFile.ProcessFile(file);
                }                
                hashprocessFile.ConvertValueToString(hashprocessFile.Hashes["MD5"].Hash);            
            }
        }
        #endregion

        #region "Public Class Members"
        /// <summary>
        /// Model name to local project path, loaded from DownLoadedBonusModel.txt.
        /// </summary>
        public Dictionary<string, string> BonusModelLookUp = new Dictionary<string, string>();
        /// <summary>
        /// Model name to MD5 string, loaded from BonusModelMd5Hash.txt and compared in
        /// LoadCurrentXML.
        /// </summary>
        public Dictionary<string, string> BonusModelHashLookUp = new Dictionary<string, string>();
        #endregion

        #region "-- Private Class Members --"
        private string imagedestination;
        private string projectDestination;
        private FanZone curItem;
        private bool imageDownloadStatus;
        private bool projectDownloadStatus;
        /// <summary>
        /// Reused for every XML download; its IsBusy state decides whether DownloadXML starts a
        /// request.
        /// </summary>
        WebClient xmlclient = new WebClient();
        private string sourcexmlPath;
        private string destinationxmlPath;
        /// <summary>
        /// Reported by isDownloadinProgress.
        /// </summary>
        private bool downloadInProgress;
        private HashProcessFile hashprocessFile = new HashProcessFile();
        /// <summary>
        /// Last XML content written to disk, used to skip unchanged downloads.
        /// </summary>
        private string bonusXml;
        #endregion
    }
}
