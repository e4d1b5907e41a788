using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
using ICSharpCode.SharpZipLib.Zip;
using NationalInstruments.Web.StorageServices.Project;

namespace NationalInstruments.Web.StorageServices.Internal
{
    /// <summary>
    /// Extension methods used by ProjectService
    /// </summary>
    internal static class Extensions
    {
        /// <summary>
        /// Gets stream as seekable.
        /// </summary>
        /// <param name="stream">Stream to seek</param>
        /// <returns>Seekable stream</returns>
        static Stream GetSeekableStream(Stream stream)
        {
            // Streams that already seek are returned as is, so the caller may get the same
            // instance it passed in.
            if (stream.CanSeek)
                return stream;

            // Non-seekable input is copied into memory so its Length is known before the zip entry
            // is written.
            var ms = new MemoryStream();

            try
            {
                var buffer = new byte[4096];
                int dataRead;

                do
                {
                    dataRead = stream.Read(buffer, 0, buffer.Length);
                    // The final Read returns 0, so that pass writes nothing and ends the loop.
                    ms.Write(buffer, 0, dataRead);
                }
                while (dataRead > 0);

                ms.Position = 0;

                var seekable = ms;
                // Clearing ms hands the stream to the caller; the finally block then disposes it
                // only when the copy threw.
                ms = null;
                return seekable;
            }
            finally
            {
                if (ms != null)
                    ms.Dispose();
            }
        }

        /// <summary>
        /// Create a project as a zip file bundle.
        /// </summary>
        /// <param name="items">List of items</param>
        public static byte[] PackageZip(this IList<ZipData> items)
        {
            using (var zipStream = new MemoryStream())
            using (var stream = new ZipOutputStream(zipStream))
            {
                foreach (ZipData item in items)
                {
                    var entry = new ZipEntry(item.Name);
                    var itemStream = GetSeekableStream(item.Stream);

                    // The entry size is set before PutNextEntry so the header carries the real
                    // length.
                    entry.Size = itemStream.Length;

                    stream.PutNextEntry(entry);

                    var itemData = new byte[itemStream.Length];
                    // Read is repeated until the buffer is full, since one call may return fewer
                    // bytes; position is assumed to be at the start.
                    int offset = 0, read;
                    while (offset < itemData.Length && (read = itemStream.Read(itemData, offset, itemData.Length - offset)) > 0)
                        offset += read;
                    stream.Write(itemData, 0, itemData.Length);
                }

                // Finish writes the central directory without closing zipStream, which must still
                // be read below.
                stream.Finish();
                var data = new byte[zipStream.Length];
                // The writer leaves zipStream at its end, so rewind before copying out the bytes.
                zipStream.Position = 0;
                zipStream.Read(data, 0, data.Length);
                return data;
            }
        }

        /// <summary>
        /// Create project bundle
        /// </summary>
        /// <param name="provider">Project provider we are creating bundle from</param>
        /// <param name="operation">operation</param>
        /// <param name="onSuccess">on success action</param>
        /// <param name="onError">on error action</param>
        public static void CreateProjectBundle(this IReadOnlyProjectProvider provider, AsyncOperation operation, Action<AsyncOperation, byte[]> onSuccess, Action<AsyncOperation, Exception> onError)
        {
            // No extra files, so the bundle holds only the project's items.
            provider.CreateProjectBundle(operation, onSuccess, onError, new List<ZipData>());
        }

        /// <summary>
        /// Create project bundle
        /// </summary>
        /// <param name="provider">Project provider we are creating bundle from</param>
        /// <param name="operation">operation</param>
        /// <param name="onSuccess">on success action</param>
        /// <param name="onError">on error action</param>
        /// <param name="additionalFiles">Additional misc files to add to a bundle</param>
        public static void CreateProjectBundle(this IReadOnlyProjectProvider provider, AsyncOperation operation, Action<AsyncOperation, byte[]> onSuccess, Action<AsyncOperation, Exception> onError,
                                               IList<ZipData> additionalFiles)
        {
            provider.GetItemsAsync(
                null,
                args =>
                    {
                        if (args.Error != null)
                        {
                            onError(operation, args.Error);
                            return;
                        }

                        // count is decremented once per successful read, and the bundle is built
                        // when it reaches zero.
                        var items = args.GetItems();
                        var count = items.Length;
                        var newItems = new List<ZipData>();

                        if (count == 0)
                        {
                            //handle possibility of saving a project w/o items
                            newItems.AddRange(additionalFiles);
                            // An empty project still produces a valid zip, holding only the
                            // additional files, possibly none.
                            var data = newItems.PackageZip();
                            onSuccess(operation, data);
                            return;
                        }

                        bool itemReadError = false;
                        object lockObject = new object();
                        foreach (var item in items)
                        {
                            // The item id is passed both as id and as user state; that state
                            // becomes the entry name below.
                            provider.ReadItemAsync(
                                item.Id,
                                item.Id,
                                itemArgs =>
                                    {
                                        // Reads may complete on different threads, so the list,
                                        // the counter and the error flag are changed only under
                                        // this lock.
                                        lock (lockObject)
                                        {
                                            // if there was a problem reading one of the items, it will trigger this to be true and 
                                            // we will just return since we've already gotten the error
                                            if (itemReadError)
                                            {
                                                // After the first error, later results are dropped
                                                // so onError fires once and onSuccess never fires.
                                                return;
                                            }
                                            
                                            // if there was an error read the project item, we should stop reading
                                            // in all other items and return the original error
                                            if (itemArgs.Error != null)
                                            {
                                                itemReadError = true;
                                                onError(operation, itemArgs.Error);
                                                return;
                                            }

                                            // Entries are in completion order, not the order of
                                            // items.
                                            newItems.Add(new ZipData(itemArgs.UserState.ToString(), itemArgs.Stream));

                                            // Only the last successful read builds the zip, so
                                            // onSuccess runs once.
                                            if (--count != 0) return;

                                            newItems.AddRange(additionalFiles);

                                            var data = newItems.PackageZip();
                                            onSuccess(operation, data);
                                        }
                                    }, new FreeSynchronizationContext());
                        }
                    }, new FreeSynchronizationContext());
        }

        /// <summary>
        /// Runs callbacks inline on the calling thread instead of marshalling them, so completion
        /// does not depend on any UI or captured context.
        /// </summary>
        private class FreeSynchronizationContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state)
            {
                d(state);
            }

            public override void Send(SendOrPostCallback d, object state)
            {
                d(state);
            }
        }
    }
}
