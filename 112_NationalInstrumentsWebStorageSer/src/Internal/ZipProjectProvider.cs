/*
 * Gives read-only access to a project packed in a zip stream by unpacking every file entry into
 * memory when the provider is constructed. The resulting map from entry name to MemoryStream backs
 * both listing, which reports one item per name, and reading, which hands out the stored stream.
 * Both calls invoke their callback synchronously on the calling thread without using the supplied
 * SynchronizationContext, and metadata reading is not supported.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using ICSharpCode.SharpZipLib.Zip;
using NationalInstruments.Web.StorageServices.Project;

namespace NationalInstruments.Web.StorageServices.Internal
{
    internal class ZipProjectProvider : ReadOnlyProjectProvider
    {
        private Dictionary<string, Stream> _entryMap;

        /// <summary>
        /// The whole zip is read here, so errors from reading the archive, or a duplicate entry
        /// name, surface as exceptions from the constructor.
        /// </summary>
        public ZipProjectProvider(Stream zipStream) : base("noID", false)
        {
            _entryMap = GetMap(zipStream);
        }

        public override StorageType StorageType
        {
            get
            {
                return StorageType.ZipStorage;
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private Stream ReadFileFromZipStream(Stream zipInputStream, Int64 size)
        {
            // Copies the rest of the current entry into memory in 4096-byte chunks until Read
            // returns 0 at the entry's end, then rewinds the copy; on failure the partial copy is
            // disposed and the exception rethrown.
            var byteStream = new MemoryStream();
            try
            {
                var buffer = new byte[4096];
                int bytesRead;
                while ((bytesRead = zipInputStream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    byteStream.Write(buffer, 0, bytesRead);
                }
                byteStream.Position = 0;

                return byteStream;
            }
            catch
            {
                byteStream.Dispose();
                throw;
            }
        }

        private Dictionary<string, Stream> GetMap(Stream zipStream)
        {
            var map = new Dictionary<string, Stream>();

            // The stream passed in belongs to the client args, which unpack it again for each
            // provider: it is left open and, where it can seek, put back where this read began.
            long start = zipStream.CanSeek ? zipStream.Position : 0;
            using (var stream = new ZipInputStream(zipStream) { IsStreamOwner = false })
            {

                ZipEntry entry;

                while ((entry = stream.GetNextEntry()) != null)
                {
                    // Directory entries are skipped, so only files appear as items; names are kept
                    // as stored in the zip, including any folder path.
                    if (!entry.IsDirectory)
                    {
                        var entryStream = ReadFileFromZipStream(stream, entry.Size);
                        // Add throws ArgumentException if two entries share a name.
                        map.Add(entry.Name,entryStream);
                    }
                }
            }
            if (zipStream.CanSeek)
            {
                zipStream.Position = start;
            }
            return map;
        }
        
        public override void GetItemsAsync(object userState, Action<GetItemsCompletedEventArgs> completedAction, SynchronizationContext context)
        {

            //Need to fake the modified date...LV shouldn't need this date
            var arr = _entryMap.Keys.Select(x => new ProjectItemMetadata(x, DateTime.Now.ToUniversalTime())).ToArray();
            // Error is null and canceled false, so GetItems on these args returns the array; a zip
            // with no file entries gives an empty array.
            completedAction(new GetItemsCompletedEventArgs(arr, null,false,userState));
            
        }

        public override void ReadItemAsyncCore(string id, object userState, Action<ReadItemCompletedEventArgs> completedAction, SynchronizationContext context)
        {
            Stream result = null;
            Exception error = null;

            // Every read of the same id returns the same stream instance, rewound to the start
            // before it is handed out.
            var doesExist= _entryMap.TryGetValue(id, out result);

            if (!doesExist)
            {
                // The error travels in the event args; reading their Stream then throws instead of
                // returning the null result.
                error = new FileNotFoundException();
            }
            else
            {
                // Because the stream is shared, a caller still reading an earlier result for this
                // id sees its position reset as well.
                result.Position = 0;
            }

            completedAction(new ReadItemCompletedEventArgs(result, error, false, userState));

        }

        public override void ReadMetadataAsync(object userState, Action<ReadMetadataCompletedEventArgs> callback)
        {
           // Reading metadata throws NotSupportedException at once rather than reporting through
           // the callback.
           throw new NotSupportedException();
        }

    }
}
