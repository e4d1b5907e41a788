using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;

namespace NationalInstruments.X3.ClientInterfaces
{
   /// <summary>
   /// A callback method sent to IFileSystemClient.PromptForStorageName.
   /// </summary>
   /// <param name="files">Sequence of files selected by the user (will be empty if the user cancels out)</param>
   public delegate void X3PromptForStorageNameComplete(IEnumerable<string> files);

   /// <summary>
   /// Interface used to interact with a file system on a Client machine
   /// (which will be different from the X3.NET Server machine).
   /// </summary>
   public interface IFileSystemClient
   {
      /// <summary>
      /// Get a Uri for passing to system functions that will access a certain path to read from that path
      /// </summary>
      /// <param name="path">Path that will be accessed</param>
      /// <returns>Uri</returns>
      /// <remarks>
      /// The Uri may actually use a static port provided by X3.NET - it is not clear the Uri returned
      /// by this function should be used other than with system functions that need a Uri, such as BitmapImage.SetSource.
      /// </remarks>
      Uri GetUriForFileRead(string path);

      /// <summary>
      /// Get a Uri for passing to external viewers that operates the webserver included with X3.NET.
      /// </summary>
      /// <param name="path">Path that will be accessed</param>
      /// <returns>Uri</returns>
      /// <remarks>
      /// The Uri will operate on a port provided by X3.NET and will map to a file in a certain X3.NET
      /// directory on the X3.NET machine.
      /// </remarks>
      [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Webserver", Justification = "TODO")]
      Uri GetUriForWebserver(string path);

      /// <summary>
      /// Open a stream on the X3.NET Server that is reading the data at the passed in location on the X3.NET
      /// server's file system.
      /// </summary>
      /// <param name="path">Path on the X3.NET Server's file system</param>
      /// <returns>Stream - which will be memory-mapped (and resistant to disconnections on the client)</returns>
      Stream OpenRead(string path);

      /// <summary>
      /// Prompts the user on the X3.NET Server (which will show the dialog in the browser) for the name of a file to save or open from.
      /// </summary>
      /// <param name="options">Bag of options for the call</param>
      /// <param name="promptComplete">Callback to call when operation completes</param>
      /// <remarks>
      /// The dialog will be shown as a child of the X3.NET Editor window which is a top level browser window.
      /// 
      /// The user can navigate anywhere on the filesystem of the computer where X3.NET Server is running.
      /// </remarks>
      void PromptForStorageName(X3PromptForStorageNameOptions options, X3PromptForStorageNameComplete promptComplete);

      /// <summary>
      /// Calculate the full path to the initial directory to be passed to X3PromptForStorageNameOptions.InitialDirectory
      /// </summary>
      /// <param name="initialInitialDirectory">The value to be passed to X3PromptForStorageNameOptions.InitialDirectory.  Can be null.</param>
      /// <returns>Absolute path to initial directory, or null if none is to be used i.e. to use the .NET default</returns>
      string ComputeInitialDirectory(string initialInitialDirectory);

      /// <summary>
      /// Like ComputeInitialDirectory, but going by its name it returns a usable directory instead
      /// of null when there is no initial directory.
      /// </summary>
      string ComputeInitialDirectoryOrGuaranteedFallback(string initialInitialDirectory);

      /// <summary>
      /// Determine if a file exists (client side).
      /// </summary>
      /// <param name="path">File to access</param>
      /// <returns>True if the file exists and caller has permissions to read it</returns>
      bool FileExists(string path);

      /// <summary>
      /// Determine if a file exists in a caching way (client side).
      /// </summary>
      /// <param name="path">File to access</param>
      /// <returns>True if the file exists and caller has permissions to read it</returns>
      /// <remarks>
      /// This caching is mainly focused on speeding up performance.  Use FileExists if it is critical to always hit the
      /// file system on each query.  The results of this method are likely to be more than one
      /// second stale.
      /// </remarks>
      bool FileExistsCached(string path);

      /// <summary>
      /// Turns a pseudopath into a real path for this client. Pseudopaths.AbsolutizePathCore does
      /// the same rewrite given a root and an edition.
      /// </summary>
      string AbsolutizePath(string path);
   }
}
