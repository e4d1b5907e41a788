/*
 * Packs a list of named streams into one in-memory zip archive, and bundles a project by listing
 * its items through a read-only provider, reading each item asynchronously and zipping the
 * results. The bundle path is callback-driven: the item listing callback starts one read per item,
 * and the reads share a counter, an error flag and a lock until the last successful read packages
 * the zip and reports it through onSuccess. Callbacks run on a synchronization context that
 * invokes them directly on the completing thread. Failures go to onError instead of being thrown
 * to the caller.
 */
using System;
using System.Threading;
using NationalInstruments.Web.StorageServices.Project;
using System.Collections.Generic;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;
using System.ComponentModel;

namespace NationalInstruments.Web.StorageServices.Internal
{
  internal static class Extensions
  {
    /// <summary>
    /// Non-seekable input is copied in 4096-byte chunks into a new MemoryStream rewound to position
    /// 0, so the caller can read Length and set Position; a seekable stream is returned unchanged.
    /// </summary>
    private static Stream GetSeekableStream(Stream stream)
    {
      if (stream.CanSeek)
      {
        return stream;
      }

      var ms = new MemoryStream();
      var returnMs = ms;
      try
      {
        var buffer = new byte[4096];
        int bytesRead;
        do
        {
          bytesRead = stream.Read(buffer, 0, buffer.Length);
          ms.Write(buffer, 0, bytesRead);
        }
        while (bytesRead > 0);
        ms.Position = 0;
        ms = null; // used to toggle returnMs cleanup.
      }
      finally
      {
        if (ms != null)
        {
          ms.Dispose();
        }
      }

      return returnMs;
    }

    /// <summary>
    /// Builds the whole archive in memory and returns its bytes, with one entry per item named by
    /// item.Name, in list order; an empty list yields an archive with no entries.
    /// </summary>
    public static Byte[] PackageZip(this IList<ZipData> items)
    {
      Byte[] buffer;
      var ms = new MemoryStream();
      var returnMs = ms;
      // returnMs is cleared as soon as the zip stream exists, so the finally block disposes the
      // memory stream only when the ZipOutputStream constructor itself throws.
      try
      {
        using (var zs = new ZipOutputStream(ms))
        {
          // if there is no error, we don't want to call Dispose on returnMs.
          returnMs = null;
          foreach (var item in items)
          {
            var zipEntry = new ZipEntry(item.Name);
            var seekableStream = GetSeekableStream(item.Stream);
            // The entry size is the full stream length, so the stream is read from position 0.
            zipEntry.Size = seekableStream.Length;
            zs.PutNextEntry(zipEntry);
            seekableStream.Position = 0;
            var data = new Byte[seekableStream.Length];
            // One Read call may return fewer bytes, so it is repeated until the buffer is full.
            int offset = 0, read;
            while (offset < data.Length && (read = seekableStream.Read(data, offset, data.Length - offset)) > 0)
              offset += read;
            zs.Write(data, 0, data.Length);
          }
          // Finish writes the archive's closing records into ms; the copy into buffer below must
          // come after it, or the returned bytes would be an incomplete archive.
          zs.Finish();
          buffer = new Byte[ms.Length];
          ms.Position = 0;
          ms.Read(buffer, 0, buffer.Length);
        }
      }
      finally
      {
        // only triggered if there was an error.
        if (returnMs != null)
        {
          returnMs.Dispose();
        }
      }

      return buffer;
    }

    /// <summary>
    /// Runs posted and sent callbacks inline on the calling thread, instead of handing them to any
    /// other thread or context.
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

    public static void CreateProjectBundle(this IReadOnlyProjectProvider provider, AsyncOperation operation, Action<AsyncOperation, Byte[]> onSuccess, Action<AsyncOperation, Exception> onError)
    {
      // Same bundle with no extra files appended.
      CreateProjectBundle(provider, operation, onSuccess, onError, new List<ZipData>());
    }

    public static void CreateProjectBundle(this IReadOnlyProjectProvider provider, AsyncOperation operation, Action<AsyncOperation, Byte[]> onSuccess, Action<AsyncOperation, Exception> onError, IList<ZipData> additionalFiles)
    {
      // The listing callback receives either an error, which goes to onError, or the item array
      // that drives one read per item.
      provider.GetItemsAsync(
        null,
        (args) =>
          {
            if (args.Error != null)
            {
              onError(operation, args.Error);
              return;
            }
            var items = args.GetItems();
            // count tracks reads still outstanding; with three items, each successful read
            // decrements it, 3 to 2 to 1 to 0, and only the read that reaches 0 builds the zip.
            var count = items.Length;
            var zipItems = new List<ZipData>();
            // With no project items, the bundle holds only additionalFiles, which may itself be
            // empty.
            if (count == 0)
            {
              zipItems.AddRange(additionalFiles);
              var buffer = PackageZip(zipItems);
              onSuccess(operation, buffer);
              return;
            }
            var itemReadError = false;
            var lockObject = new Object();
            foreach (var item in items)
            {
              // The item id is passed twice, and the callback below names each zip entry from
              // itemArgs.UserState.
              provider.ReadItemAsync(item.Id, item.Id, (itemArgs) => { 
                lock(lockObject)
                {
                  // After the first failed read, onError has already fired once, so every later
                  // callback exits and onSuccess is never called.
                  if (itemReadError)
                  {
                    return;
                  }
                  if (itemArgs.Error != null)
                  {
                    itemReadError = true;
                    onError(operation, itemArgs.Error);
                    return;
                  }
                  // Entries are added in the order reads complete, not in listing order, and
                  // additionalFiles always follow them.
                  zipItems.Add(new ZipData(itemArgs.UserState.ToString(), itemArgs.Stream));
                  count--;
                  if (count == 0) // done
                  {
                    zipItems.AddRange(additionalFiles);
                    var buffer = PackageZip(zipItems);
                    onSuccess(operation, buffer);
                    return;
                  }
                }
              },  new FreeSynchronizationContext());
            }
          },
        // just going to send this async, so free the UI thread.
        new FreeSynchronizationContext());
    }
  }
}
