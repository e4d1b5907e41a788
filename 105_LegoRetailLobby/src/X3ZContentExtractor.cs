/*
 * Reads a project archive and exposes its title, description and the paths of its image, thumbnail
 * and video files as properties. The constructor opens the archive, walks its file entries and
 * matches each entry's file name against fixed marker names. Text entries are copied to disk and
 * read back into strings, while media entries are copied to disk and only their paths are kept.
 * Entries whose names carry the link prefix are never copied; their paths come from the editor or
 * from a cached lookup. For template projects, paths are recorded in the shared cache's lookup
 * table under "archive---entry" keys, so a later extraction of the same archive can reuse them
 * unless a version change is signalled.
 */
using System;
using System.Text;
using System.IO;


using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;

using NationalInstruments.X3.PluginInterfaces;

namespace Lego.Retail.Lobby
{
    public class X3ZContentExtractor
    {
        #region Members

        /// <summary>
        /// Marker entry names. They are compared with the file-name part of each archive entry, so
        /// an entry stored in a subfolder also matches.
        /// </summary>
        const string titleFileName = "___ProjectTitle";
        const string descriptionFileName = "___ProjectDescription";
        const string videoFileName = "___ProjectVideo";
        const string imageFileName = "___ProjectImage";
        const string thumbnailFileName = "___ProjectThumbnail";
        const string videoOverlayImage = "___ProjectVideoOverlayImage";
        
        /// <summary>
        /// Link markers. The content of these entries is never read; the real path is resolved by
        /// the editor or taken from the lookup table.
        /// </summary>
        const string linkImageFileName = "___LinkProjectImage";
        const string linkThumbnailFileName = "___LinkProjectThumbnail";
        const string linkVideoFileName = "___LinkProjectVideo";
        const string linkVideoOverlayImage = "___LinkProjectVideoOverlayImage";
      
        /// <summary>
        /// Shared singleton. Its TempLUT and recentFileNames outlive this instance, so cached paths
        /// carry over from one extraction to the next.
        /// </summary>
        CacheManager cache = CacheManager.Instance;

        /// <summary>
        /// Assigned only while ExtractFileContents runs, and closed in that method's finally block.
        /// </summary>
        ZipFile zippedFile;

        string zipFileName;

        /// <summary>
        /// May be null. In that case link entries are skipped, and their property stays unset
        /// unless a cached path is found.
        /// </summary>
        IX3Editor editor;

        #endregion

        /// <summary>
        /// All exceptions are swallowed. A missing or unreadable archive leaves the properties
        /// null, or holding whatever was loaded before the failure, instead of failing the caller.
        /// </summary>
        public X3ZContentExtractor(IX3Editor _editor, string zipFilePath, ExtractProject project, bool isVersionChange)
        {
            editor = _editor;

            try
            {
                if (File.Exists(zipFilePath))
                {
                    zipFileName = zipFilePath;
                    ExtractFileContents(project, isVersionChange);
                }
            }
            catch (Exception) { }
        }

        #region Generic Methods

        private string GetTextFileContents(string filePath)
        {
            using (StreamReader sr = new StreamReader(filePath))
            {
                return sr.ReadToEnd();
            }
        }

        private void LoadImage(string filePath)
        {
            ImagePath = filePath;
        }

        private void LoadVideoOverlayImage(string filePath)
        {
            // Writes ImagePath, the same property LoadImage sets. When an archive holds both an
            // image entry and an overlay entry, whichever is processed later decides ImagePath.
            ImagePath = filePath;
        }

        private void LoadThumbnail(string filePath)
        {
            ThumbnailPath = filePath;
        }

        private void LoadVideo(string filePath)
        {
            VideoPath = filePath;
        }

        /// <summary>
        /// Title and description are read in full from the extracted file, so these properties hold
        /// the text itself rather than a path.
        /// </summary>
        private void LoadTitle(string filePath)
        {
            Title = GetTextFileContents(filePath);
        }

        private void LoadDescription(string filePath)
        {
            Description = GetTextFileContents(filePath);
        }

        private string CreateTempFile()
        {
            // The name is built from a new GUID plus a timestamp. If that path already exists, a
            // second name is generated once and is not checked again.
            string tempPath = System.IO.Path.GetTempPath() + Guid.NewGuid().ToString() + "_" + String.Format("{0:yyyyMMddhhmmssffff}", DateTime.Now) + ".tmp";

            try
            {
                if (File.Exists(tempPath))
                {
                    tempPath = System.IO.Path.GetTempPath() + Guid.NewGuid().ToString() + "_" + String.Format("{0:yyyyMMddhhmmssffff}", DateTime.Now) + ".tmp";
                }

                // Creates the file empty and disposes the handle at once, so File.OpenWrite can
                // open it later. Creation errors are swallowed, and the path is returned
                // regardless.
                using (File.Create(tempPath)) { }

            }
            catch (Exception) { }

            return tempPath;
        }

        private string ExtractZipEntryToDisk(ZipFile zippedFile, ZipEntry entry, ExtractProject extractedproject, bool isVersionChange)
        {
            // The cache key joins the archive name and the entry name with "---", the same shape
            // ExtractFileContents uses for link keys.
            string key = zippedFile.Name + "---" + entry.Name;

            // A previous extraction is reused only for template projects, only when no version
            // change is signalled, and only if the cached file still exists on disk. Otherwise the
            // entry is extracted again and the table entry is overwritten.
            if (extractedproject == ExtractProject.TemplateProject && cache.TempLUT.ContainsKey(key) && !isVersionChange && System.IO.File.Exists(cache.TempLUT[key]))
            {
                return cache.TempLUT[key];
            }

            // Copy buffer for StreamUtils.Copy.
            byte[] bytes = new byte[4096];

            Stream entryStream = null;

            string item = entry.Name;

            if (item.Equals(titleFileName))
            {
                if (extractedproject == ExtractProject.TemplateProject)
                {
                    entryStream = zippedFile.GetInputStream(entry);
                }
                else
                {
                    // For non-template projects the title is not read from the archive. The
                    // archive's file name up to its first dot is written instead; for example,
                    // "Robot.v2.x3z" gives "Robot".
                    string filename = System.IO.Path.GetFileName(zippedFile.Name).Split('.')[0];
                    entryStream = new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(filename));
                }
            }
            else
            {
                entryStream = zippedFile.GetInputStream(entry);
            }

            // Data is always copied to a fresh temp file first. Template files are then moved into
            // the assets cache, and all other files stay in the temp folder.
            string temp = CreateTempFile();

            using (FileStream streamWriter = System.IO.File.OpenWrite(temp))
            {
                StreamUtils.Copy(entryStream, streamWriter, bytes);
            }
                      
            if (!Directory.Exists(cache.assetsCachePath))
            {
                Directory.CreateDirectory(cache.assetsCachePath);
            }


            if (extractedproject == ExtractProject.TemplateProject)
            {
                // Keeps the temp file's unique name inside the assets cache directory. An existing
                // file with that name is deleted first, because File.Move fails when the
                // destination exists.
                string path = cache.assetsCachePath + Path.DirectorySeparatorChar + System.IO.Path.GetFileName(temp);

                System.IO.FileInfo fileInfo = new System.IO.FileInfo(path);

                if (System.IO.File.Exists(fileInfo.FullName))
                {
                    System.IO.File.Delete(fileInfo.FullName);
                }

                System.IO.File.Move(temp, fileInfo.FullName);

                if (cache.TempLUT.ContainsKey(key))
                {
                    cache.TempLUT.Remove(key);
                }

                cache.TempLUT[key] = fileInfo.FullName;

                return fileInfo.FullName;
            }
            else
            {
                // Non-template extractions are not cached; their temp paths are only recorded in
                // recentFileNames.
                cache.recentFileNames.Add(temp);
                return temp;
            }
        }

        /// <summary>
        /// Returns true and sets ThumbnailPath when the lookup table already holds a non-empty path
        /// for this archive's link thumbnail. A version change always forces false, so the editor
        /// is asked again. The three sibling methods below follow the same pattern for the overlay
        /// image, the image and the video.
        /// </summary>
        private bool LoadThumbnailFileContent(bool isVersionChange)
        {
            if (!isVersionChange)
            {
                string filename = CheckZipEntryAsFileKeyInLUT(zipFileName + "---" + linkThumbnailFileName);

                if (!String.IsNullOrEmpty(filename))
                {
                    LoadThumbnail(filename);
                    return true;
                }
            }
            return false;
        }

        private bool LoadOverlayImageContent(bool isVersionChange)
        {
            if (!isVersionChange)
            {
                string filename = CheckZipEntryAsFileKeyInLUT(zipFileName + "---" + linkVideoOverlayImage);

                if (!String.IsNullOrEmpty(filename))
                {
                    LoadVideoOverlayImage(filename);
                    return true;
                }
            }
            return false;
        }

        private bool LoadImageContent(bool isVersionChange)
        {
            if (!isVersionChange)
            {
                string filename = CheckZipEntryAsFileKeyInLUT(zipFileName + "---" + linkImageFileName);

                if (!String.IsNullOrEmpty(filename))
                {
                    LoadImage(filename);
                    return true;
                }
            }
            return false;
        }

        private bool LoadVideoContent(bool isVersionChange)
        {
            if (!isVersionChange)
            {
                string filename = CheckZipEntryAsFileKeyInLUT(zipFileName + "---" + linkVideoFileName);

                if (!String.IsNullOrEmpty(filename))
                {
                    LoadVideo(filename);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns an empty string, not null, when the key is absent; callers test the result with
        /// IsNullOrEmpty.
        /// </summary>
        private string CheckZipEntryAsFileKeyInLUT(string filename)
        {
            string file = String.Empty;

            if (cache.TempLUT.ContainsKey(filename))
            {
                file = cache.TempLUT[filename] as string;
            }

            return file;
        }

        /// <summary>
        /// Records paths only for template projects; for other projects the call does nothing.
        /// </summary>
        private void AddToLUTFile(ExtractProject extractedproject, string key, string value)
        {
            if (extractedproject == ExtractProject.TemplateProject)
            {
                if (cache.TempLUT.ContainsKey(key))
                {
                    cache.TempLUT.Remove(key);
                }

                cache.TempLUT[key] = value;
            }
        }

        /// <summary>
        /// These stay null when the archive lacks the matching entry.
        /// </summary>
        public string Title { get; set; }
        public string Description { get; set; }

        public string ImagePath { get; set; }
        public string ThumbnailPath { get; set; }
        public string VideoPath { get; set; }

        #endregion

        private void ExtractFileContents(ExtractProject extractedproject, bool isVersionChange)
        {
            try
            {
                // The file stream is handed to ZipFile. Setting IsStreamOwner in the finally block
                // makes Close dispose this stream as well.
                FileStream fileStream = File.OpenRead(zipFileName);

                zippedFile = new ZipFile(fileStream);

                foreach (ZipEntry item in zippedFile)
                {
                    string zippedFileName = item.Name;

                    if (item.IsFile)
                    {   
                        string filename = Path.GetFileName(zippedFileName);

                        // Entries are handled in archive order, so a later entry of the same kind
                        // overwrites the property set by an earlier one.
                        if (filename.Equals(titleFileName))
                        {
                            string titlePath = ExtractZipEntryToDisk(zippedFile, item, extractedproject, isVersionChange);
                            LoadTitle(titlePath);
                        }
                        else if (filename.Equals(descriptionFileName))
                        {
                            string descriptionPath = ExtractZipEntryToDisk(zippedFile, item, extractedproject, isVersionChange);
                            LoadDescription(descriptionPath);
                        }

                        else if (filename.Equals(thumbnailFileName))
                        {
                            string thumbnailPath = ExtractZipEntryToDisk(zippedFile, item, extractedproject, isVersionChange);
                            LoadThumbnail(thumbnailPath);
                        }
                        else if (filename.Equals(linkThumbnailFileName) && !LoadThumbnailFileContent(isVersionChange))
                        {
                            // Reached only when a link entry is present and no cached path was
                            // found, or a version change forced a refresh. A cache hit makes the
                            // condition false, and the entry then falls through the remaining
                            // tests unmatched.
                            if (editor != null)
                            {
                                // The editor resolves the link from the archive path and the link
                                // name. The result is cached for template projects and then
                                // assigned directly.
                                string thumbnailPath = editor.GetPathFromProjectPathAndLinkName(zipFileName, linkThumbnailFileName);
                                AddToLUTFile(extractedproject, zipFileName + "---" + linkThumbnailFileName , thumbnailPath);
                                LoadThumbnail(thumbnailPath);                                
                            }
                        }

                        else if (filename.Equals(imageFileName))
                        {
                            string imgPath = ExtractZipEntryToDisk(zippedFile, item, extractedproject, isVersionChange);
                            LoadImage(imgPath);
                        }
                        else if (filename.Equals(linkImageFileName) && !LoadImageContent(isVersionChange))
                        {
                            if (editor != null)
                            {
                                string imgPath = editor.GetPathFromProjectPathAndLinkName(zipFileName, linkImageFileName);

                                AddToLUTFile(extractedproject, zipFileName + "---" + linkImageFileName, imgPath);
                                
                                LoadImage(imgPath);
                            }
                        }
                        else if (filename.Equals(videoFileName))
                        {
                            string vidPath = ExtractZipEntryToDisk(zippedFile, item, extractedproject, isVersionChange);
                            LoadVideo(vidPath);
                        }
                        else if (filename.Equals(linkVideoFileName) && !LoadVideoContent(isVersionChange))
                        {
                            if (editor != null)
                            {
                                string vidPath = editor.GetPathFromProjectPathAndLinkName(zipFileName, linkVideoFileName);

                                AddToLUTFile(extractedproject, zipFileName + "---" + linkVideoFileName, vidPath);
                                
                                LoadVideo(vidPath);
                            }
                        }
                        else if (filename.Equals(videoOverlayImage))
                        {
                            string videoOverlayPath = ExtractZipEntryToDisk(zippedFile, item, extractedproject, isVersionChange);
                            LoadVideoOverlayImage(videoOverlayPath);
                        }
                        else if (filename.Equals(linkVideoOverlayImage) && !LoadOverlayImageContent(isVersionChange))
                        {
                            if (editor != null)
                            {
                                string videoOverlayImagePath = editor.GetPathFromProjectPathAndLinkName(zipFileName, linkVideoOverlayImage);

                                AddToLUTFile(extractedproject, zipFileName + "---" + linkVideoOverlayImage, videoOverlayImagePath);

                                LoadVideoOverlayImage(videoOverlayImagePath);
                            }
                        }
                    }
                }
            }
            finally
            {
                if (zippedFile != null)
                {
                    // Runs in finally, so the archive and its underlying stream are closed even
                    // when extraction throws. The exception still propagates to the constructor,
                    // which discards it.
                    zippedFile.IsStreamOwner = true;
                    zippedFile.Close();
                }
            }
        }
    }

}
