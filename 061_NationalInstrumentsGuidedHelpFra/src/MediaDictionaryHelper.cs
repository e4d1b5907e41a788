/*
 * Reads and writes a set of media files kept as one zip file inside the project, through the
 * imported ArbitraryFileHelper. OnImportsSatisfied picks that file's name from the "ZipFileName"
 * product-info key or a default, so both read and write depend on composition having run first.
 * ReadDictionaryFromZip returns each entry's name and bytes in zip order, or an empty list when
 * the project returns no stream. WriteDictionaryToZip builds a new zip in memory from the selected
 * non-disk entries and stores it back under the same name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.GuidedHelpFramework.Model.Interfaces;
using NationalInstruments.SourceModel.Storage;
using NationalInstruments.X3.Localization;
using ICSharpCode.SharpZipLib.Zip;

namespace NationalInstruments.GuidedHelpFramework.Model
{
    /// <summary>
    /// Class that handles reading and writing media dictionaries to zip.
    /// </summary>
    [Export]
    public class MediaDictionaryHelper : IPartImportsSatisfiedNotification
    {
        /// <summary>
        /// Set only in OnImportsSatisfied, and null before that.
        /// </summary>
        private string _zipFileName;
        /// <summary>
        /// Composition Host
        /// </summary>
        [Import(typeof(ICompositionHost))]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Product Resources. 
        /// </summary>
        [Import(typeof(IProductInfo))]
        public IProductInfo ProductResources { get; set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        public MediaDictionaryHelper() {}

        [Import(typeof(ArbitraryFileHelper))]
        public ArbitraryFileHelper ArbitraryFileHelper { get; set; }


        #region hack
        public List<KeyValuePair<String, byte[]>> ReadDictionaryFromZip()
        {
            List<KeyValuePair<String, byte[]>> runtimeDictionary = new List<KeyValuePair<String, byte[]>>();
            using (MemoryStream zipFileMemory = ArbitraryFileHelper.ReadFileFromProject(_zipFileName))
            {
                // A null stream means the project has no such file, which gives an empty list
                // rather than an error.
                if (zipFileMemory == null)
                {
                    return runtimeDictionary;
                }

                try
                {
                    using (ZipFile zipFile = new ZipFile(zipFileMemory))
                    {
                        for (int i = 0; i < zipFile.Count; i++)
                        {
                            string key = zipFile[i].Name;
                            ZipEntry zipEntry = zipFile.GetEntry(key);
                            using (Stream entryStream = zipFile.GetInputStream(zipEntry))
                            {
                                using (MemoryStream locStrMem = new MemoryStream())
                                {
                                    // Each entry is decompressed fully into memory, so the list
                                    // holds every media file's bytes at once.
                                    entryStream.CopyTo(locStrMem);
                                    runtimeDictionary.Add(new KeyValuePair<String, byte[]>(key, locStrMem.ToArray()));
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // The catch only rethrows, so any zip or stream error reaches the caller with
                    // its original stack trace.
                    throw;
                }
            }
            return runtimeDictionary;
        }


        public void WriteDictionaryToZip(MediaDictionary mediaDictionary, List<string> mediaKeyList)
        {
            // Writing only replaces an existing zip file and never creates one.
            if (!ArbitraryFileHelper.DoesFileExistInProject(_zipFileName))
            {
                throw new InvalidOperationException("The project you loaded does not contain an GuidedHelpAssets.laz file.");
            }

            try
            {
                using (MemoryStream locStrMem = new MemoryStream())
                {
                    using (ZipFile zipFile2 = new ZipFile(locStrMem))
                    {
                        zipFile2.EntryFactory = new InMemoryEntryFactory();
                        zipFile2.BeginUpdate();
                        foreach (string key in mediaDictionary.FileKeyDictionary.Keys)
                        {
                            // Only dictionary keys that appear in mediaKeyList are written. Keys
                            // in the list that are missing from the dictionary are ignored, and
                            // each Contains check scans the list.
                            if (mediaKeyList.Contains(key))
                            {
                                // Entries that refer to a disk path are skipped, so only data held
                                // in memory goes into the zip.
                                if (!mediaDictionary.FileKeyDictionary[key].IsDiskPath)
                                {
                                    zipFile2.Add(new InMemoryStaticDataSource(mediaDictionary.FileKeyDictionary[key].Data), key);
                                }
                            }
                        }
                        // The queued entries are written into locStrMem only at commit.
                        zipFile2.CommitUpdate();
                        // Keeps disposal of the zip from closing locStrMem, which is still needed
                        // after the using block to update the project.
                        zipFile2.IsStreamOwner = false;
                    }

                    // Add the MemoryStream to the project as the zip file.
                    ArbitraryFileHelper.UpdateFileInProjectZip(_zipFileName, locStrMem);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion hack
        /// <summary>
        /// Notification that all the imports are set.
        /// </summary>
        public void OnImportsSatisfied()
        {

            string zipFileName;
            // The product can override the file name. Otherwise the default on the else branch is
            // used.
            if (ProductResources.ProductInfo.TryGetValue("ZipFileName", out zipFileName))
            {
                _zipFileName = zipFileName;
            }
            else
            {
                _zipFileName = "GuidedHelpAssests.laz";
            }
        }


    }
}
