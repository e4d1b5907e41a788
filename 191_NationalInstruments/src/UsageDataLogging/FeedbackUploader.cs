using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted.UsageDataLogging;

namespace NationalInstruments.UsageDataLogging
{
    /// <summary>
    /// Performs bundling of feedback data points and passes this data to NativeMethod.
    /// </summary>
    [Export(typeof(IFeedbackUploader))]
    [PartMetadata("RootContainer", "")] // so that there only exists one Logger for an executable, not one for every container
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class FeedbackUploader : IFeedbackUploader, IDisposable
    {
        /// <summary>
        /// This flag is static, so a flush by any uploader instance stops every other instance from
        /// flushing.
        /// </summary>
        static bool _feedbackFlushed = false;

        string _clientId = string.Empty;
        string _locationId = string.Empty;
        readonly string _configurationString = string.Empty;

        bool _uploaderInitialized = false;

        string _tempFeedbackDirectory = "NIFeedbackTemp";
        string _feedbackDataDirectory = "FeedBackFile";
        string _completedZipFile = "CompletedFile.zip";

        /// <summary>
        /// Returns whether usage data collection is installed.
        /// </summary>
        public bool IsInstalled
        {
            get
            {
                return UsageDataLoggingHelper.IsInstalled();
            }
        }

        /// <summary>
        /// Indicates if feedback logging is enabled for the specified application and version.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                return _uploaderInitialized;
            }
        }

        /// <summary>
        /// Uploads feedback to server specified by UDC GAC
        /// </summary>
        public void UploadFeedback(Dictionary<string, string> userData, IEnumerable<string> attachedFiles)
        {
            // The XML is built before any file work. A null userData or attachedFiles throws here,
            // outside the try block.
            string feedbackData = CreateXmlStringWithFeedbackData(userData, attachedFiles);

            if (!string.IsNullOrEmpty(feedbackData))
            {
                try
                {
                    // Create a temporary directory in the users TEMP folder
                    string tempFeedbackDir = LongPath.Combine(LongPath.GetTempPath(), _tempFeedbackDirectory);

                    // Create a feedback data directory inside the temporary directory to store contents for zipping
                    string attachDataDir = LongPath.Combine(tempFeedbackDir, _feedbackDataDirectory);

                    // Create a file to store the zipped contents
                    string completedFile = LongPath.Combine(tempFeedbackDir, _completedZipFile);

                    // If the temporary directory exists, delete it and any contents contained in it
                    if (LongPathDirectory.Exists(tempFeedbackDir))
                    {
                        // A leftover folder from an earlier run is removed so that old attachments
                        // are not zipped with this feedback.
                        LongPathDirectory.Delete(tempFeedbackDir, true);
                    }

                    // Create the temporary directory and temporary data directory
                    LongPathDirectory.CreateDirectory(attachDataDir);

                    // Copy attached files to directory for zipping
                    foreach (string attachFilePath in attachedFiles)
                    {
                        if (!string.IsNullOrEmpty(attachFilePath))
                        {
                            // Attachments are flattened to their file names, so two files with the
                            // same name collide; Copy then throws and the catch below cleans up
                            // and passes the error on.
                            string right = LongPath.GetFileName(attachFilePath);
                            if (!string.IsNullOrEmpty(right))
                            {
                                string destFilePath = LongPath.Combine(attachDataDir, right);
                                // Missing attachment files are skipped without error, but they
                                // still appear by name in the XML.
                                if (LongPathFile.Exists(attachFilePath))
                                    LongPathFile.Copy(attachFilePath, destFilePath);
                            }
                        }
                    }

                    // The format "yyMMddss" gives year, month, day and seconds only; 2024-03-05 at
                    // 10:20:07 becomes "24030507".
                    var currentDateTime = DateTime.Now.ToString("yyMMddss", CultureInfo.CurrentCulture);

                    // Create text file with feedback data for zipping
                    LongPathFile.WriteAllText(LongPath.Combine(attachDataDir, "FeedBackFile" + currentDateTime + ".xml"), feedbackData);

                    // Check for contents in data directory
                    if (LongPathDirectory.EnumerateFileSystemEntries(attachDataDir).Any())
                    {
                        // Zip contents of data directory
                        ZipFile.CreateFromDirectory(attachDataDir, completedFile);

                        // Upload feedback data
                        NativeMethods.UDCUploadFeedback(_clientId, completedFile);
                    }

                    // Delete temporary directory and all temporary contents
                    LongPathDirectory.Delete(tempFeedbackDir, true);
                }
                catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                {
                    // Remove the temporary directory and any copied files before passing the error on
                    string tempFeedbackDir = LongPath.Combine(LongPath.GetTempPath(), _tempFeedbackDirectory);
                    try
                    {
                        if (LongPathDirectory.Exists(tempFeedbackDir))
                            LongPathDirectory.Delete(tempFeedbackDir, true);
                    }
                    catch (Exception cleanupEx) when (ExceptionHelper.ShouldExceptionBeCaught(cleanupEx))
                    {
                    }
                    throw;
                }
            }
        }

        /// <summary>
        /// Initializes UDC with the specific clientId
        /// </summary>
        /// <param name="clientId">The client id</param>
        public void Initialize(string clientId)
        {
            _clientId = clientId;
            // The location ID comes from a preference keyed by client ID and application
            // directory, so each install location keeps its own ID.
            _locationId = NativeUsageDataLogging.GetLocationId(_clientId);
            // Feedback is flushed at process exit even when Dispose is never called.
            AppDomain.CurrentDomain.ProcessExit += CurrentDomainOnProcessExit;
            _uploaderInitialized = true;
        }

        #region IDisposable Members

        /// <summary>
        /// Releases all resources used by this <see cref="NationalInstruments.UsageDataLogging.IFeedbackUploader"/>
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        /// <summary>
        /// Releases all unmanaged resources used by this <see cref="IFeedbackUploader"/>, and optionally releases managed resources.
        /// </summary>
        /// <param name="disposeAll">Indicates whether to release managed and unmanaged resources; otherwise, releases only unmanaged resources.
        /// This parameter is always passed as true from <see cref="Dispose()"/> and never from the finalizer.
        /// </param>
        /// <exception cref="T:System.AggregateException">
        /// Any exceptions thrown while releasing unmanaged resources and managed resources.
        /// </exception>
        protected virtual void Dispose(bool disposeAll)
        {
            AppDomain.CurrentDomain.ProcessExit -= CurrentDomainOnProcessExit;
            if (!_feedbackFlushed)
                FlushFeedback();
        }

        private void CurrentDomainOnProcessExit(object sender, EventArgs eventArgs)
        {
            if (!_feedbackFlushed)
                FlushFeedback();
        }

        /// <summary>
        /// Call NativeMethod to flush feedback data
        /// </summary>
        void FlushFeedback()
        {
            try
            {
                NativeMethods.UDCFlushFeedback(_clientId, _locationId, _configurationString);
                // The flag is set only after the native call succeeds, so a failed flush can be
                // retried from Dispose or ProcessExit.
                _feedbackFlushed = true;
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
            }
        }

        /// <summary>
        /// This method takes a dictionary of string key and string value pairs and creates an xml string
        /// to be passed to the native method for uploading feedback.
        /// </summary>
        /// <param name="userData">Dictionary of key value pairs containing feedback data</param>
        /// <param name="attachedFilePaths">File paths of attached files to feedback</param>
        /// <returns>An xml string containing the feedback data</returns>
        string CreateXmlStringWithFeedbackData(Dictionary<string, string> userData, IEnumerable<string> attachedFilePaths)
        {
            var xml = new XElement(FeedbackXmlElementName);

            foreach (var kvp in userData)
            {
                // Keys become element names, so a key that is not a valid XML name makes XName
                // throw.
                xml.Add(new XElement(kvp.Key, kvp.Value));
            }

            foreach (var filePath in attachedFilePaths)
            {
                // Only file names go into the XML, never full paths; a null path throws on Trim.
                string attachedFileName = LongPath.GetFileName(filePath.Trim());

                if (!string.IsNullOrEmpty(attachedFileName))
                {
                    xml.Add(new XElement(AttachedFilePathXmlElementName, attachedFileName));
                }
            }

            return xml.ToString();
        }

        const string FeedbackXmlElementName = @"Feedback";
        const string AttachedFilePathXmlElementName = @"AttachedFileName";
    }
}
