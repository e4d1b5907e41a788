/*
 * Keeps the lobby's on-disk cache indexes in one lazily created object: two key,value lookup files
 * (packversion.lut and tempfiles.lut) under the user's local application data folder, plus a
 * recentfiles.lut list of file paths. The first Instance access builds the cache folder path,
 * creates the folder and loads both lookup files into PackVersionLUT and TempLUT. Callers then
 * prune the lookups with UpdateLUT, which also deletes asset files no longer named in TempLUT, and
 * write them back with SaveLUT. The recent-file methods work in the same folder and expect
 * lobbyCachePath to have been set by that first load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using NationalInstruments.X3.PluginInterfaces;

namespace Lego.Retail.Lobby
{
    public class CacheManager
    {
        /// <summary>
        /// Platform separator used to build every cache path in this class.
        /// </summary>
        char seperator = Path.DirectorySeparatorChar;
        #region "Public Class members"
        public string lobbyCachePath;
        public string assetsCachePath;
        /// <summary>
        /// Values are compared with the full paths of files in the assets cache folder, and any
        /// asset file not found among them is deleted during UpdateLUT.
        /// </summary>
        public Dictionary<string, string> TempLUT = new Dictionary<string, string>();
        /// <summary>
        /// UpdateLUT keeps only the keys that contain a present temp key followed by the separator
        /// and pack.xml.
        /// </summary>
        public Dictionary<string, string> PackVersionLUT = new Dictionary<string, string>();
        #endregion

        #region "Public methods"
        /// <summary>
        /// Private so that the only instance comes from Instance.
        /// </summary>
        private CacheManager()
        {
        }

        private static CacheManager instance;

        /// <summary>
        /// Paths written one per line to recentfiles.lut by UpdateRecentFileLUT, and deleted from
        /// disk by ClearPreviousRecentFiles once listed there.
        /// </summary>
        public List<string> recentFileNames = new List<string>();
        string specialFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

        /// <summary>
        /// This methods loads the TempFileLUT and PackVersionLUT with content from their respective .LUT file path
        /// </summary>
        private void LoadLUT()
        {
            IX3Editor _editor = X3EditorWrapper.GetInstance();
            // Without an editor, lobbyCachePath and assetsCachePath stay unset and both lookups
            // stay empty.
            if (_editor != null)
            {
                try
                {
                    lobbyCachePath = specialFolderPath + seperator +
                    "LEGO" + seperator + "MINDSTORMS EV3" + seperator
                    + "LobbyCache" + seperator + "Retail";

                    this.assetsCachePath = this.lobbyCachePath + seperator + "AssetsCache";

                    // Only the lobby folder is created here; the AssetsCache subfolder is checked
                    // for existence before it is used.
                    if (!Directory.Exists(lobbyCachePath))
                        Directory.CreateDirectory(lobbyCachePath);

                    string lobbyLutPackVersionPath = lobbyCachePath + seperator + "packversion.lut";
                    string lobbyLutFilePath = lobbyCachePath + seperator + "tempfiles.lut";

                    LoadLUTs(lobbyLutPackVersionPath, PackVersionLUT);
                    LoadLUTs(lobbyLutFilePath, TempLUT);
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Load the lobby .LUT file to the corressponding dictionary 
        /// </summary>
        private void LoadLUTs(string lutPath, Dictionary<string, string> LookUp)
        {
            // A missing file leaves the dictionary as it was. Each line is split at its first
            // comma, so the value may contain commas but the key may not. A later duplicate key
            // overwrites an earlier one. A line with no comma throws, which LoadLUT's catch
            // swallows, leaving later lines and, for the pack file, the whole temp file unloaded.
            if (File.Exists(lutPath))
            {
                foreach (string readLine in File.ReadLines(lutPath))
                {
                    string[] strName = readLine.Split(new[] { ',' }, 2);
                    LookUp[strName[0]] = strName[1];
                }
            }
        }

        public void SaveLUT()
        {
            IX3Editor _editor = X3EditorWrapper.GetInstance();
            if (_editor != null)
            {
                try
                {
                    // The pack lookup is written first, so an exception while writing it skips
                    // writing tempfiles.lut.
                    SaveUpdatedLUT(true);
                    SaveUpdatedLUT(false);
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Write the content of the current TempFileLUT and PackVersionLUT dictionary to their .LUT file
        /// </summary>
        private void SaveUpdatedLUT(bool isPackLUT)
        {
            string assetsCacheFileName = isPackLUT ? "packversion.lut" : "tempfiles.lut";

            string lobbyLUTCacheFile = lobbyCachePath + seperator + assetsCacheFileName;

            if (File.Exists(lobbyLUTCacheFile))
            {
                File.Delete(lobbyLUTCacheFile);
            }

            string delimiter = ",";

            StringBuilder sb = new StringBuilder();
            Dictionary<string, string> updatedLUT = isPackLUT ? PackVersionLUT : TempLUT;           

            //New .LUT File Creation
            foreach (var url in updatedLUT.Keys)
            {
                // One key,value line per entry, in the form LoadLUTs splits back apart at the
                // first comma.
                sb.AppendLine(url + delimiter + updatedLUT[url]);
            }
            File.WriteAllText(lobbyLUTCacheFile, sb.ToString());
        }

        /// <summary>
        /// Prunes both lookups against the temp keys still present; the TempLUT pass also deletes
        /// orphaned asset files.
        /// </summary>
        public void UpdateLUT(string[] presentTempkeys, string emptyProjectPath)
        {
            try
            {
                UpdateLUT(TempLUT, presentTempkeys, emptyProjectPath, false);
                UpdateLUT(PackVersionLUT, presentTempkeys, emptyProjectPath, true);
            }
            catch (Exception) { }
        }

        void UpdateLUT(Dictionary<string,string> updatedLUT, string[] presentTempkeys, string emptyProjectPath, bool isPackLUT)
        { 
            bool valid = false;
            Dictionary<string, string> targetLUT = new Dictionary<string, string>();
            try
            {                
                // An entry is kept if its key contains any present temp key, or, for the temp
                // lookup only, the empty project path. For the pack lookup the match is the temp
                // key plus separator plus pack.xml: on Windows, temp key "A" keeps a pack key
                // containing "A\pack.xml". The empty-path test runs inside the inner loop, so an
                // empty presentTempkeys array keeps nothing.
                foreach (string lutkey in updatedLUT.Keys)
                {
                    foreach (string tempkey in presentTempkeys)
                    {
                        string key = isPackLUT ? tempkey + seperator + "pack.xml" : tempkey;

                        if (lutkey.Contains(key))
                        {
                            valid = true;
                            break;
                        }
                        else if (lutkey.Contains(emptyProjectPath) && !isPackLUT)
                        {
                            valid = true;
                            break;
                        }
                        else
                            valid = false;
                    }
                    if (valid == true)
                        targetLUT[lutkey] = updatedLUT[lutkey];
                }

                // The kept entries replace the field with the new dictionary; when none survive,
                // the existing dictionary is cleared instead.
                if (targetLUT != null && targetLUT.Count > 0)
                {
                    updatedLUT = null;

                    if (isPackLUT)
                    {
                        PackVersionLUT = null;
                        PackVersionLUT = targetLUT;
                    }
                    else
                    {
                        TempLUT = null;
                        TempLUT = targetLUT;
                    }
                }
                else
                {
                    if (isPackLUT)
                        PackVersionLUT.Clear();
                    else
                        TempLUT.Clear();
                }

                // Runs after TempLUT is replaced, so asset deletion is judged against the pruned
                // values.
                if (!isPackLUT)
                    UpdateAssetsCache();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Cache clean up, which prune images(thumbnail images, Slideshow Images) that where are there in cached ev3 files. 
        /// </summary>
        private void UpdateAssetsCache()
        {
            if (Directory.Exists(assetsCachePath))
            {
                var totalPreCachedFiles = Directory.EnumerateFiles(assetsCachePath);
                foreach (string file in totalPreCachedFiles)
                {
                    // EnumerateFiles yields paths prefixed with assetsCachePath, so a TempLUT
                    // value must use that same full form or its file is deleted.
                    if (!TempLUT.ContainsValue(file) && File.Exists(file))
                    {
                        File.Delete(file);
                    }
                }
            }
        }

        /// <summary>
        /// Clears the previously created recent files  
        /// </summary>
        public void ClearPreviousRecentFiles()
        {
            try
            {
                string recentFilesLookUp = lobbyCachePath + seperator + "recentfiles.lut";
                if (File.Exists(recentFilesLookUp))
                {
                    // Each line is treated as a file path and deleted if it exists, and then the
                    // list file itself is deleted.
                    foreach (string line in File.ReadLines(recentFilesLookUp))
                    {
                        if (File.Exists(line))
                            File.Delete(line);
                    }
                    File.Delete(recentFilesLookUp);
                }
                recentFileNames.Clear();
            }
            catch (Exception) { }
           
        }

        /// <summary>
        /// Updates the recent files LUT with the updated recent files stored in the list  
        /// </summary>
        public void UpdateRecentFileLUT()
        {
            try
            {
                string recentFilesLookUp = this.lobbyCachePath + seperator + "recentfiles.lut";
                // The file is rebuilt from recentFileNames; an empty list leaves an empty file.
                if (File.Exists(recentFilesLookUp))
                {
                    File.Delete(recentFilesLookUp);
                }
                //New RecentFile.LUT File Creation
                StringBuilder sb = new StringBuilder();
                foreach (string filename in recentFileNames)
                {
                    sb.AppendLine(filename);
                }
                File.WriteAllText(recentFilesLookUp, sb.ToString());
            }
            catch (Exception) { }
        }
        #endregion

        #region "Property Methods"
        /// <summary>
        /// The first access creates the instance and loads the lookups; later accesses return that
        /// same object.
        /// </summary>
        public static CacheManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new CacheManager();
                    instance.LoadLUT();
                }

                return instance;
            }
        }
        #endregion
    }
}
