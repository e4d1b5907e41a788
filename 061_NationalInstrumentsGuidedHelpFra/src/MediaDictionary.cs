using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NationalInstruments.GuidedHelpFramework.Interfaces;
using NationalInstruments.GuidedHelpFramework.Model.Interfaces;
using System.Windows;
using NationalInstruments.X3.Base.View;
using NationalInstruments.X3.Localization;
using NationalInstruments.Core;

namespace NationalInstruments.GuidedHelpFramework.Model
{
    /// <summary>
    /// Manages all imported media. Has double-mapping between original file paths and internal file keys that are
    /// designed to be collision resistant (maps hash -> file key AND file key -> data). This helps us avoid importing
    /// identical media and sync up hash collisions should they occur.
    /// </summary>
    public class MediaDictionary : IMediaDictionary
    {
        /// <summary>
        /// Gets the total embedded media bytes used by slides (excluding orphan media - media not embedded in a slide)
        /// </summary>
        public long MediaDictionarySize
        {
            get
            {
                long mediaDictionarySize = 0;
                // Only keys referenced by slides are counted, so entries no slide uses add
                // nothing. A key referenced by two slides is counted twice, since the slide key
                // list is not de-duplicated here.
                foreach (var mediaKey in GuidedHelpGenerator.GetSlidesMediaKeyList(_parent.Slides).Where(a => a != null))
                {
                    // Disk-path entries hold no bytes, so they are left out of the total and never
                    // count against the size limit.
                    if (FileKeyDictionary.ContainsKey(mediaKey) 
                        && !FileKeyDictionary[mediaKey].IsDiskPath)
                    {
                        mediaDictionarySize += FileKeyDictionary[mediaKey].Data.Length;
                    }
                }
                return mediaDictionarySize;
            }
        }

        /// <summary>
        /// Keys are file keys (an agnosticized version of the file name), values are data for files. One of the
        /// two mappings between media references and media data.
        /// </summary>
        public Dictionary<string, DiskPathOrMediaDictionaryData> FileKeyDictionary { get; private set; }

        /// <summary>
        /// Keys are hashes (calculated with <see cref="CryptoHelper.CreateSHA256KeyString"/>), values are data. One of the
        /// two mappings between media references and media data.
        /// </summary>
        public Dictionary<string, DiskPathOrMediaDictionaryData> HashDictionary { get; private set; }

        /// <summary>
        /// Useful for determining whether a given internal original file path has a match (i.e. whether the media has
        /// already been embedded). Keys are hashes, values are internal file keys.
        /// </summary>
        public Dictionary<string, string> HashToFileKeyDictionary { get; private set; }

        private GuidedHelpModel _parent;
        
        private IRelativePathSupport RelativePathSupport { get; set; }

        /// <summary>
        /// Used to access config strings
        /// </summary>
        private IConfigTokens ConfigTokens { get; set; }

        /// <summary>
        /// Creates the media dictionary
        /// </summary>
        /// <param name="parent">Copy of host model that the media dictionary lives in</param>
        public MediaDictionary(GuidedHelpModel parent)
        {
            // The parent must already have RelativePathSupport and ConfigTokens set, because both
            // are copied once here and not refreshed later.
            _parent = parent;
            RelativePathSupport = parent.RelativePathSupport;
            ConfigTokens = parent.ConfigTokens;
            FileKeyDictionary = new Dictionary<string, DiskPathOrMediaDictionaryData>();
            HashDictionary = new Dictionary<string, DiskPathOrMediaDictionaryData>();
            HashToFileKeyDictionary = new Dictionary<string, string>();
        }

        /// <summary>
        /// Determines whether a file key exists in the media dictionary
        /// </summary>
        /// <param name="fileName">File key to check existence for</param>
        /// <returns>True if the indicated file key exists, false otherwise</returns>
        public bool ContainsKey(string fileName)
        {
            // Dictionary.ContainsKey throws on a null key, so null is answered as "not present"
            // here instead.
            if (fileName == null)
            {
                return false;
            }

            return FileKeyDictionary.ContainsKey(fileName);
        }

        /// <summary>
        /// Gets bytes for a file
        /// </summary>
        /// <param name="fileName">File key of the file to get bytes for</param>
        /// <returns>File bytes</returns>
        public byte[] GetFileData(string fileName)
        {
            if (ContainsKey(fileName))
            {
                var mediaData = FileKeyDictionary[fileName];
                if (mediaData.IsDiskPath)
                {
                    // Disk path; make absolute and read
                    string absolutePath = RelativePathSupport.AbsolutizeMediaDictionaryPath(mediaData.FilePath);
                    // A disk entry whose file has gone missing gives null, the same result as an
                    // unknown key, so callers cannot tell the two cases apart.
                    if (File.Exists(absolutePath))
                    {
                        return File.ReadAllBytes(absolutePath);
                    }
                }
                else
                {
                    // Byte data; return as-is
                    return mediaData.Data;
                }
            }

            // Null means either the key is unknown or its disk file no longer exists.
            return null;
        }

        /// <summary>
        /// Gets an opened stream to a file; this stream MUST be closed after use
        /// </summary>
        /// <param name="key">File key of the file to get stream to</param>
        /// <returns>File stream</returns>
        public Stream GetFileStream(string key)
        {
            if (ContainsKey(key))
            {
                var mediaData = FileKeyDictionary[key];
                if (mediaData.IsDiskPath)
                {
                    // Disk path; make absolute and open stream
                    string absolutePath = RelativePathSupport.AbsolutizeMediaDictionaryPath(mediaData.FilePath);
                    if (File.Exists(absolutePath))
                    {
                        // The caller owns the returned FileStream and must dispose it, or the file
                        // stays open.
                        return File.OpenRead(absolutePath);
                    }
                }
                else
                {
                    // Byte data; return as stream
                    return new MemoryStream(mediaData.Data);
                }
            }

            return null;
        }

        /// <summary>
        /// Helper method for adding media to the dictionary(s)
        /// </summary>
        /// <param name="fileName">File name of the file being placed</param>
        /// <param name="hash">Hash key of the file being placed</param>
        /// <param name="data">Media to add</param>
        private void Add(string fileName, string hash, byte[] data)
        {
            // Create the media dictionary data entry
            var mediaDictionaryData = new DiskPathOrMediaDictionaryData(data);

            // Add mapping in file name
            FileKeyDictionary.Add(fileName, mediaDictionaryData);

            // Add mapping in hash
            HashDictionary.Add(hash, mediaDictionaryData);
            // All three maps are filled together. A hash that is already present makes Add throw
            // after FileKeyDictionary has been updated, so callers must check the hash first, as
            // AddFile does.
            HashToFileKeyDictionary.Add(hash, fileName);
        }

        /// <summary>
        /// Adds a file to the media dictionary; checks if the media already exists and if so refers to that existing
        /// entry, otherwise concats the filename to make it unique and adds it
        /// </summary>
        /// <param name="fileName">File name of the media item being added; if media already exists this value
        /// will be ignored. Cannot be null.</param>
        /// <param name="data">Media to embed</param>
        /// <returns>The internal reference to the media entry (which could be fileName if the media did not previously
        /// exist)</returns>
        public string AddFile(string fileName, byte[] data)
        {
            return AddFile(fileName, data, false);
        }

        /// <summary>
        /// Adds a file to the media dictionary; checks if the media already exists and if so refers to that existing
        /// entry, otherwise concats the filename to make it unique and adds it
        /// </summary>
        /// <param name="fileName">File name of the media item being added; if media already exists this value
        /// will be ignored. Cannot be null.</param>
        /// <param name="data">Media to embed</param>
        /// <param name="ignoreSizeLimit">Whether to ignore the size limit for this file. This is primarily used
        /// when setting the thumbnail, so that we can denote when a thumbnail was rejected due to size limit reasons
        /// by a null return accompanied with a non-null fileName input</param>
        /// <returns>The internal reference to the media entry (which could be fileName if the media did not previously
        /// exist), or null if the project size limit was exceeded</returns>
        public string AddFile(string fileName, byte[] data, bool ignoreSizeLimit)
        {
            if (fileName == null)
            {
                // Null here is also the size-limit failure value. Callers that pass a non-null
                // name can therefore read null as meaning the file was rejected.
                return null;
            }

            // Size limit reached
            if ((ConfigTokens.AllowOver30MB == false) 
                && ((MediaDictionarySize + _parent.ProjectMediaSizeHelper.ProjectPropertiesMediaSize + data.Length > ProjectMediaSizeHelper.ProjectSizeLimit)
                    && ignoreSizeLimit == false))
            {
                // Still would offer slow script warning because we are trying to import over 30 MB across multiple
                // files, so dispatch UI updates

                DispatcherHelper.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // The error is posted to the UI dispatcher rather than shown inline. This also
                    // lets it work when AddFile runs during a long multi-file import.
                    MessageDialog.ShowError(MessagesWarningsErrors.ProjectSizeError);
                }));
                
                // The check runs before hashing, so an exact duplicate of existing media can still
                // be refused when the project is near the limit. For example, 29 MB in use plus a
                // 2 MB duplicate is over the 30 MB limit.
                return null;
            }

            // Calculate crypto hash
            string hash = CryptoHelper.CreateSHA256KeyString(data);

            // Determine whether hash or filename exist already
            bool hashExists = HashDictionary.ContainsKey(hash);
            // FileKeyDictionary also holds disk-path entries from AddAgnosticizedPath. A name
            // clash with one of those also forces a unique name.
            bool fileKeyExists = FileKeyDictionary.ContainsKey(fileName);

            // New bytes under an unused name keep the caller's name unchanged.
            if (hashExists == false && fileKeyExists == false)
            {
                // No hash or file key exists for this media data yet, add it with its original file key
                Add(fileName, hash, data);
                return fileName;
            }
            else if (hashExists == false)
            {
                // File key exists but the hash doesn't, create a unique file key
                string uniqueName = MakeUniqueFileName(fileName);

                // Add using unique name
                Add(uniqueName, hash, data);
                // For example, a second, different "a.png" is stored as "a1.png", or "a2.png" if
                // "a1.png" is taken.
                return uniqueName;
            }
            else
            {
                // We already have this media data, return its file key
                return HashToFileKeyDictionary[hash];
            }
        }

        /// <summary>
        /// Adds a disjoint media item to the media cache. Used when copying model only;
        /// does NOT verify uniqueness and instead blindly adds input fileName/filePath
        /// entry 
        /// </summary>
        /// <param name="key">Key for the disjoint file path</param>
        /// <param name="filePath">File path to the disjoint file</param>
        /// <returns>The absolutized file path</returns>
        public string AddPath(string key, string filePath)
        {
            // Agnosticize the path
            filePath = RelativePathSupport.Agnosticize(filePath);
            return AddAgnosticizedPath(key, filePath);
        }

        /// <summary>
        /// Adds a disjoint media item to the media cache. Used when copying model only;
        /// path must already be agnostic.
        /// </summary>
        /// <param name="key">Key for the disjoint file path</param>
        /// <param name="filePath">File path to the disjoint file; must be agnosticized.</param>
        /// <returns>The absolutized file path</returns>
        public string AddAgnosticizedPath(string key, string filePath)
        {
            // Perform duplication check
            string fileKey = FileKeyDictionary.Keys.Where(k =>
                {
                    // This is a linear scan over every key, so the cost grows with the size of the
                    // dictionary. Embedded entries never match because their FilePath is null.
                    var mediaData = FileKeyDictionary[k];
                    return mediaData.IsDiskPath && mediaData.FilePath == filePath;
                }).FirstOrDefault();

            if (fileKey != null)
            {
                // When the same agnostic path is already registered, the existing key is returned
                // and the requested key is ignored.
                return fileKey;
            }

            // Check for key clashes
            bool keyExists = FileKeyDictionary.ContainsKey(key);

            // Disk-path entries are never put into HashDictionary or HashToFileKeyDictionary, so
            // AddFile's deduplication cannot match them.
            var mediaDictionaryData = new DiskPathOrMediaDictionaryData(filePath);
            if (keyExists)
            {
                string uniqueKey = MakeUniqueFileName(key);
                FileKeyDictionary.Add(uniqueKey, mediaDictionaryData);
                return uniqueKey;
            }

            FileKeyDictionary.Add(key, mediaDictionaryData);
            return key;
        }

        /// <summary>
        /// Given a candidate name, makes the name unique (this method will NOT check whether the input fileName is free)
        /// NOTE: amount of iterations required to calculate will be equal to the number of times that this file name
        /// (or derivatives thereof) has been inserted into the media dictionary.
        /// </summary>
        /// <param name="fileName">Original file name</param>
        /// <returns>Unique name</returns>
        private string MakeUniqueFileName(string fileName)
        {
            int count = 0;
            string uniqueName = fileName;

            do
            {
                count++;
                // The counter goes before the extension, so "img.png" becomes "img1.png", then
                // "img2.png". The input name itself is never returned, even when it is free.
                uniqueName = Path.GetFileNameWithoutExtension(fileName) + count + Path.GetExtension(fileName);
            }
            while (FileKeyDictionary.ContainsKey(uniqueName));

            return uniqueName;
        }

        /// <summary>
        /// Clears all media from the dictionary
        /// </summary>
        internal void Clear()
        {
            // All three maps are cleared together so that hash lookups never point at file keys
            // that have been removed.
            FileKeyDictionary.Clear();
            HashDictionary.Clear();
            HashToFileKeyDictionary.Clear();
        }
    }
}
