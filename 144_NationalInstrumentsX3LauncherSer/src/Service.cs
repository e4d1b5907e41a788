/*
 * Answers launcher requests from the client and serves the client's block list over HTTP.
 * RegisterCallbacks maps each request type to a handler, and the request processor then calls that
 * handler on its own thread. Some handlers do the work here: reading the clipboard, opening URLs,
 * PDFs and folders, decoding MP3 to WAV, and packing a font file into a generated resource DLL
 * with Mono.Cecil. Others only raise an event that hosting code subscribes to and then return an
 * empty response. The one piece of shared state is the blocks XML: UpdateAllBlocksXmlCallback
 * stores it and ProcessHttpRequest serves it, so the order of those two calls decides what HTTP
 * callers see.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Mono.Cecil;
using MonoMac.AppKit;
using MonoMac.CoreFoundation;
using MonoMac.Foundation;
using MonoMac.ObjCRuntime;
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.X3.Communication.SocketServer;
using NationalInstruments.X3.WebServer;
using NationalInstruments.X3.LauncherShared;
using NationalInstruments.X3.ServerInterfaces;
using NationalInstruments.X3.Shared;

namespace NationalInstruments.X3.LauncherService
{
  /// <summary>
  /// Acts both as a launcher service and as a web server plugin, so one instance answers socket
  /// requests and HTTP requests and shares the cached blocks XML between them.
  /// </summary>
  [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling",
    Justification = "TODO")]
  [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace",
    Justification = "TODO")]
  public class Service : ServiceBase, IWebServerPlugin
  {
    #region Fields

    /// <summary>
    /// Set once by the constructor; DeliverWebServerLocalizedMappingsCallback is its only user here
    /// and passes each delivered root mapping on to it.
    /// </summary>
    private readonly WebServerService _webServerService;

    /// <summary>
    /// Backing delegate for PromptForStorageNameEvent, changed only through the compare-exchange
    /// loops in the event accessors so that handlers added or removed at the same moment on
    /// different threads are not lost.
    /// </summary>
    private EventHandler<PromptForStorageNameEventArgs> _promptForStorageNameEvent;

    private ChangeResolutionEventHandler _changeResolutionEvent;
    private EventHandler _allAppParametersLoadedEvent;
    /// <summary>
    /// Null until an UpdateAllBlocksXmlRequest arrives; while it is null, ProcessHttpRequest builds
    /// an empty Blocks document instead.
    /// </summary>
    private string _allBlocksXml;

    private EventHandler<DeliverInitialSilverlightSuppliedInfoEventArgs>
      _onDeliverInitialSilverlightSuppliedInfoCallback;

    private EventHandler<BatchUpdateMenuItemEventArgs> _onBatchUpdateMenuItemCallback;

    #endregion Fields

    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "s",
      Justification = "TODO")]
    [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "s", Justification = "TODO")]
    public static void WriteToLog(string s)
    {
    }

    /// <summary>
    /// P/Invoke method to use CoreText to find font URLs by PostScript name
    /// </summary>
    /// <param name="fontName">CFStringRef for the PostScript name of the font.</param>
    /// <returns>CFMutableDictionaryRef that holds the URL and version, keyed by strings "url" and "version", respectively </returns>
    [DllImport("FindNXTMac.dll", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr FindFont(IntPtr fontName);

    /// <summary>
    /// No null check is made here; a null service only fails later, when localized mappings are
    /// delivered.
    /// </summary>
    public Service(WebServerService webServerService)
    {
      _webServerService = webServerService;
    }

    /// <summary>
    /// Concatenated into the localhost URL in OpenUrlCallback, so it must hold the web server's
    /// port before any OpenUrlRequest is handled.
    /// </summary>
    public string WebServerPort { get; set; }

    /// <summary>
    /// Each request type gets exactly one handler, and the request processor chooses the handler by
    /// the request's runtime type. Handlers that raise events or read WebServerPort are instance
    /// methods; the others are static.
    /// </summary>
    protected override void RegisterCallbacks(IRequestProcessing requestProcessing)
    {
      requestProcessing.RegisterCallback(typeof (GetClipboardRequest), GetClipboardCallback);
      requestProcessing.RegisterCallback(typeof (OpenUrlRequest), OpenUrlCallback);
      requestProcessing.RegisterCallback(typeof (OpenPdfRequest), OpenPdfCallback);
      requestProcessing.RegisterCallback(typeof (X3StartPromptForStorageNameRequest),
        X3StartPromptForStorageNameCallback);
      requestProcessing.RegisterCallback(typeof (ChangeResolutionRequest), ChangeResolutionCallback);
      requestProcessing.RegisterCallback(typeof (AppFullyLoadedRequest), AppFullyLoadedCallback);
      // This handler and AppShutdownCallback do no work and only acknowledge the request with an
      // empty response.
      requestProcessing.RegisterCallback(typeof (ReceiveServerMessagesOnConnectionRequest),
        ReceiveServerMessagesOnConnectionCallback);
      requestProcessing.RegisterCallback(typeof (AppShutdownRequest), AppShutdownCallback);

      requestProcessing.RegisterCallback(typeof (DeliverInitialSilverlightSuppliedInfoRequest),
        DeliverInitialSilverlightSuppliedInfoCallback);
      requestProcessing.RegisterCallback(typeof (BatchUpdateMenuItemRequest), BatchUpdateMenuItemCallback);

      requestProcessing.RegisterCallback(typeof (DeliverWebServerLocalizedMappingsRequest),
        DeliverWebServerLocalizedMappingsCallback);
      requestProcessing.RegisterCallback(typeof (ShareProjectRequest), ShareProjectCallback);

      requestProcessing.RegisterCallback(typeof (UpdateAllBlocksXmlRequest), UpdateAllBlocksXmlCallback);
      requestProcessing.RegisterCallback(typeof (MP3ToWavRequest), MP3ToWavCallback);

      requestProcessing.RegisterCallback(typeof (FindFontAndPushIntoDllRequest), FindFontAndPushIntoDllCallback);

      requestProcessing.RegisterCallback(typeof (SpecifyFontFileAndPushIntoDllRequest),
        SpecifyFontFileAndPushIntoDllCallback);
    }

    /// <summary>
    /// The advertised types come from the shared lists on LauncherRequest and LauncherResponse, not
    /// from the registrations above.
    /// </summary>
    public override Type[] HandledRequestTypes
    {
      get { return LauncherRequest.AllClasses; }
    }

    public override Type[] ReturnedResponseTypes
    {
      get { return LauncherResponse.AllClasses; }
    }

    /// <summary>
    /// ProcessHttpRequest ignores the path and parameters it is given, so every request with this
    /// extension gets the same blocks XML back.
    /// </summary>
    public IEnumerable<string> HandledFileTypes
    {
      get { return new[] { ".x3wsc" }; }
    }

    /// <summary>
    /// Always reports status 200 and text/xml. With no cached XML it writes a new document whose
    /// only content is an empty Blocks root element and returns that text as UTF-8 bytes; otherwise
    /// it returns the cached string re-encoded as UTF-8.
    /// </summary>
    [SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times",
      Justification = "I'm not")]
    public byte[] ProcessHttpRequest(string pathToFile, Dictionary<string, string> parameters, out string mimeType,
      out int responseCode)
    {
      responseCode = 200;
      mimeType = "text/xml";
      string allBlocksXml;
      // The fallback document is not stored in the field, so it is rebuilt on every request until
      // real XML is delivered.
      if (_allBlocksXml == null)
      {
        var allPanelsDoc = new System.Xml.Linq.XDocument();
        var blocks = new System.Xml.Linq.XElement("Blocks");
        allPanelsDoc.Add(blocks);
        using (var memoryStream = new MemoryStream())
        {
          // CloseOutput = false keeps the writer's disposal from closing memoryStream, which its
          // own using block disposes, and Indent only affects layout.
          using (var allBlocksXmlWriter = System.Xml.XmlWriter.Create(memoryStream,
            new System.Xml.XmlWriterSettings {Indent = true, CloseOutput = false}))
          {
            allPanelsDoc.WriteTo(allBlocksXmlWriter);
          }
          var byteArray = memoryStream.ToArray();
          allBlocksXml = Encoding.UTF8.GetString(byteArray, 0, byteArray.Length);
        }
      }
      else
      {
        allBlocksXml = _allBlocksXml;
      }
      return Encoding.UTF8.GetBytes(allBlocksXml);
    }

    /// <summary>
    /// Decodes the requested MP3 into a new file under the local app data directory, named by a
    /// fresh braced, upper-case GUID, for example "{XXXXXXXX-XXXX-XXXX-XXXX-XXXXXXXXXXXX}.wav".
    /// TempFilePath is filled only when DecodeToStreamWav reports success, so the caller recognises
    /// failure by its absence.
    /// </summary>
    private static LauncherResponse MP3ToWavCallback(ClientRequest request)
    {
      var myRequest = request as MP3ToWavRequest;
      var response = new MP3ToWavResponse();
      var tempFile = Path.Combine(Helpers.LocalAppDataDirectory, Guid.NewGuid().ToString("B").ToUpperInvariant() + ".wav");
      // The nested usings dispose the file stream first and then the decoder, so the WAV data is
      // flushed to disk before the response returns.
      using (var decoder = new AudioDecoder(myRequest.MP3FilePath))
      using (var stream = File.Create(tempFile))
      {
        if (decoder.DecodeToStreamWav(stream))
        {
          response.TempFilePath = tempFile;
        }
      }
      return response;
    }

    /// <summary>
    /// Only does work on Mac; elsewhere the response goes back with no version and no DLL. On Mac
    /// it asks the native FindFont helper for the font with the requested PostScript name. The
    /// version it reports is copied into the response. The file URL, when present, goes through
    /// CommonPushFontIntoDll together with the requested family name.
    /// </summary>
    private static LauncherResponse FindFontAndPushIntoDllCallback(ClientRequest request)
    {
      var myRequest = request as FindFontAndPushIntoDllRequest;
      var myResponse = new FindFontAndPushIntoDllResponse();
      X3Log.DebugLog.WriteLine("FindFontAndPushIntoDll = \"" + myRequest.PostscriptName + "\"");
      if (Helpers.IsMac)
      {
        //This call to MonoMac (which includes Mono, and gives access to .NET C# wrappers over mac API calls)
        // gets the font object that has the postScriptName from the request
        var fontNameString = new CFString(myRequest.PostscriptName);
        // The CFString's native handle is what the native function receives, and the returned
        // pointer is the dictionary described on FindFont.
        IntPtr dict = FindFont(fontNameString.Handle);

        //Takes a pointer to unmanaged memory of a CFDictionary object
        var myMarshaller = new NSObjectMarshaler<NSMutableDictionary>();
        //and marshalls that object into a Dictionary object we can play around with in c#
        var dictionary = (NSMutableDictionary) myMarshaller.MarshalNativeToManaged(dict);

        //Gets the URL that the font is found at
        NSObject url;
        // When the key is absent, TryGetValue leaves url null, and the null cast and null check
        // below then skip the push.
        dictionary.TryGetValue(new NSString("url"), out url);
        var theUrl = (NSUrl) url;

        //Gets the version of the font
        NSObject ver;
        dictionary.TryGetValue(new NSString("version"), out ver);
        var version = (NSString) ver;
        // The version is reported even when no font file was found, so a response can carry a
        // version without a DllPath.
        string verString = null;
        if (version != null)
        {
          verString = version.ToString();
          myResponse.Version = verString;
          X3Log.DebugLog.WriteLine("Font Version is \"" + myResponse.Version + "\"");
        }

        if (theUrl != null)
        {
          //We found the file from the font system
          X3Log.DebugLog.WriteLine("Found font file, attempting push");
          string fullPath = theUrl.Path;
          CommonPushFontIntoDll(fullPath, myRequest.FamilyName, myResponse);
        }
        else
        {
          X3Log.DebugLog.WriteLine("Did not find font file");
        }
      }
      return myResponse;
    }

    /// <summary>
    /// Expects a single string of the form path#family and splits it at the last '#'. This way a
    /// '#' inside the path survives: "C:\Fonts\A#B.ttf#My Font" becomes path "C:\Fonts\A#B.ttf" and
    /// family "My Font". A null or empty string returns an empty response.
    /// </summary>
    private static LauncherResponse SpecifyFontFileAndPushIntoDllCallback(ClientRequest request)
    {
      var myRequest = request as SpecifyFontFileAndPushIntoDllRequest;
      var myResponse = new SpecifyFontFileAndPushIntoDllResponse();
      X3Log.DebugLog.WriteLine("SpecifyFontFileAndPushIntoDll = \"" + myRequest.FontFilePathAndFamilyName + "\"");
      if (!string.IsNullOrEmpty(myRequest.FontFilePathAndFamilyName))
      {
        string fontFilePathofdFamilyName = myRequest.FontFilePathAndFamilyName;
        int lastPoundSignLoc = fontFilePathofdFamilyName.LastIndexOf('#');
        // Rejects a missing '#' (index -1), a '#' at index 0 (empty path) and a '#' as the last
        // character (empty family); in each case nothing is pushed.
        if (lastPoundSignLoc > 0 && lastPoundSignLoc < fontFilePathofdFamilyName.Length - 1)
        {
          string pathToFontFile = fontFilePathofdFamilyName.Substring(0, lastPoundSignLoc);
          string familyName = fontFilePathofdFamilyName.Substring(lastPoundSignLoc + 1);
          CommonPushFontIntoDll(pathToFontFile, familyName, myResponse);
        }
      }
      return myResponse;
    }

    private static void CommonPushFontIntoDll(string pathToFontFile, string familyName,
      FontPushedIntoDllResponse myResponse)
    {
      X3Log.DebugLog.WriteLine("pathToFontFile = \"" + pathToFontFile + "\"");
      X3Log.DebugLog.WriteLine("familyName = \"" + familyName + "\"");
      if (!string.IsNullOrEmpty(pathToFontFile) && File.Exists(pathToFontFile))
      {
        X3Log.DebugLog.WriteLine("Started font dll creation");
        string dllPath = Helpers.GetAndEnsurePathToLauncherCommincationFile(
          "x3fonts_40566762-4CB3-4726-AC48-40723862C499");

        AssemblyDefinition assemblyDefinition = AssemblyDefinition.CreateAssembly(
          new AssemblyNameDefinition("NationalInstruments.X3.Fonts", new Version(1, 0, 0, 0)),
          "NationalInstruments.X3.Fonts.dll",
          new ModuleParameters
          {Runtime = TargetRuntime.Net_4_0, Kind = ModuleKind.Dll});

        // The fixed resource name appears both in the embedded resources and in FallbackString, so
        // the two must stay equal. Because the name is fixed, each generated DLL holds exactly one
        // font.
        string resourceName = "foundfont.ttf";
        AddFontToDll(pathToFontFile, resourceName, assemblyDefinition);
        assemblyDefinition.Write(dllPath);

        myResponse.DllPath = dllPath;
        // Builds the component font reference: for family "Arial" it gives
        // "/NationalInstruments.X3.Fonts;component/foundfont.ttf#Arial", where the part before
        // ";component" must match the assembly name created above.
        myResponse.FallbackString = "/NationalInstruments.X3.Fonts;component/" + resourceName + "#" + familyName;
        X3Log.DebugLog.WriteLine("Finished font dll creation");
      }
      else
      {
        X3Log.DebugLog.WriteLine("No font file to push into dll");
      }
    }

    /// <summary>
    /// Stores the font file's bytes as a stream entry named resourceName in a .resources blob. It
    /// then embeds that blob in the assembly's main module as
    /// NationalInstruments.X3.Fonts.g.resources, the resource set that
    /// "/AssemblyName;component/..." references are looked up in.
    /// </summary>
    [SuppressMessage("Microsoft.Globalization", "CA1308:NormalizeStringsToUppercase",
      Justification = "Go away")]
    [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope",
      Justification = "Go away")]
    [SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times",
      Justification = "Go away")]
    private static void AddFontToDll(string fontFileOnDisk, string resourceName,
      AssemblyDefinition assemblyDefinition)
    {
      byte[] resBytes = null;
      using (var memoryStream = new MemoryStream())
      using (var resourceWriter = new ResourceWriter(memoryStream))
      {
        resourceWriter.AddResource(resourceName, new MemoryStream(File.ReadAllBytes(fontFileOnDisk)));
        // Close writes the resource table into memoryStream; read any earlier and the array would
        // be incomplete. Closing also closes memoryStream, but ToArray still works on a closed
        // MemoryStream.
        resourceWriter.Close();
        resBytes = memoryStream.ToArray();
      }

      var resource = new EmbeddedResource("NationalInstruments.X3.Fonts.g.resources",
        ManifestResourceAttributes.Public, resBytes);
      assemblyDefinition.MainModule.Resources.Add(resource);
    }

    /// <summary>
    /// Tries formats in a fixed order and returns the first non-empty one. RTF parsed by
    /// X3RtfParser comes first as "Rtf", then Unicode text as "UnicodeText" (Windows only), then
    /// plain text as "Text", then an image as a Base64 PNG "Base64Image" (Windows only). When none
    /// is found it falls back to "Text" with an empty string. Any exception on the worker thread
    /// leaves empty contents, and the response is still returned.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes",
      Justification = "It's fine. Silent failure.")]
    private static LauncherResponse GetClipboardCallback(ClientRequest request)
    {
      /*
       * Problem for Copy Paste,which calls static 
       * information of Systesm.windows.forms.Clipboard 
       * object to get the clipboards contents.
       * Normally this would be called from the main thread, 
       * but in this case the C# service creates a new 
       * thread for each request.
       * to fix this, wrap the call in its own thread and 
       * use join() to make the original thread wait for 
       * the completion of the wrapped calls.
       */
      var myResponse = new GetClipboardResponse();

      // exception will store the exception generated in
      // execution of below code.
      Exception threadEx = null;

      // declaring new thread
      var staThread = new Thread(
        () =>
        {
          try
          {
            string clipboardText = null;

            // The pasteboard is fetched and used only under the same Mac test, so it is never read
            // as null on Windows.
            NSPasteboard generalPasteboard = null;
            if (Helpers.IsMac)
            {
              generalPasteboard = NSPasteboard.GeneralPasteboard;
            }

            if (Helpers.IsMac)
            {
              clipboardText = generalPasteboard.GetStringForType(NSPasteboard.NSRtfType);
            }
            else
            {
              if (Clipboard.ContainsText(TextDataFormat.Rtf))
              {
                clipboardText = Clipboard.GetText(TextDataFormat.Rtf);
              }
            }

            if (!string.IsNullOrEmpty(clipboardText))
            {
              try
              {
                var rtfParser = new X3RtfParser();
                var parsedText = rtfParser.Parse(clipboardText);
                myResponse.ClipboardContents = parsedText;
                myResponse.ClipboardDataType = "Rtf";
                // Returning from the lambda ends the worker thread's body; the callback itself
                // returns only after Join.
                return;
              }
              catch (Exception ex)
              {
                myResponse.ClipboardDataType = null;
                myResponse.ClipboardDataType = null;
                X3Log.DebugLog.ReportError(ex, "RtfParsing failed)");
                // Clearing the text matters on Mac: there the Unicode step below is skipped, and
                // the unparsed RTF would otherwise be returned as "UnicodeText".
                clipboardText = null;
              }
            }

            if (!Helpers.IsMac)
            {
              if (Clipboard.ContainsText(TextDataFormat.UnicodeText))
              {
                clipboardText = Clipboard.GetText(TextDataFormat.UnicodeText);
              }
            }

            if (!string.IsNullOrEmpty(clipboardText))
            {
              myResponse.ClipboardDataType = "UnicodeText";
              myResponse.ClipboardContents = clipboardText;
              return;
            }

            if (Helpers.IsMac)
            {
              clipboardText = generalPasteboard.GetStringForType(NSPasteboard.NSStringType);
            }
            else
            {
              if (Clipboard.ContainsText(TextDataFormat.Text))
              {
                clipboardText = Clipboard.GetText(TextDataFormat.Text);
              }
            }

            if (!string.IsNullOrEmpty(clipboardText))
            {
              myResponse.ClipboardDataType = "Text";
              myResponse.ClipboardContents = clipboardText;
              return;
            }

            if (!Helpers.IsMac)
            {
              if (Clipboard.ContainsImage())
              {
                // The type is set before the image is read. If GetImage does not yield a Bitmap,
                // control falls through to the final assignment, which overwrites it with "Text".
                myResponse.ClipboardDataType = "Base64Image";
                using (var bmp = Clipboard.GetImage() as Bitmap)
                if (bmp != null)
                {
                  using (var ms = new MemoryStream())
                  {
                    //make copy/paste transparent in X3(so that image can be seen in particular blocks when pasted over)
                    bmp.MakeTransparent();
                    // The image is sent as PNG so that the transparency added just above survives
                    // the encoding into Base64.
                    bmp.Save(ms, ImageFormat.Png);
                    ms.Flush();
                    myResponse.ClipboardContents = Convert.ToBase64String(ms.ToArray());
                    return;
                  }
                }
              }
            }

            // Given C# provides access to GetText(),GetImage(),GetAudio(),GetText(),GetFileDropList(),GetDate()
            // Hence default give empty text response

            myResponse.ClipboardDataType = "Text";
            // The result when no supported format held content, so the caller always gets a data
            // type and a non-null string on this path.
            myResponse.ClipboardContents = string.Empty;
          }
          catch (Exception ex)
          {
            // Remember exception generated in 
            // execution of execution.
            myResponse.ClipboardContents = string.Empty;
            threadEx = ex;
          }
        });

      staThread.Name = "StaThread";
      // The apartment state has to be set before Start, and the Windows Forms clipboard calls need
      // an STA thread, which the request thread is not.
      staThread.SetApartmentState(ApartmentState.STA);
      staThread.Start();
      // Join blocks the request thread until the worker has filled myResponse, so the response is
      // complete when it is returned.
      staThread.Join();

      return myResponse;
    }

    [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes",
      Justification = "It's fine. Silent failure.")]
    private LauncherResponse OpenUrlCallback(ClientRequest request)
    {
      var myRequest = request as OpenUrlRequest;
      var response = new OpenUrlResponse();
      try
      {
        string theUrl = "http://localhost:" + WebServerPort + "/openurl.html?url=" +
                        Uri.EscapeDataString(myRequest.UrlString);
        Process.Start(theUrl);
      }
      catch
      {
        // silent failure
      }
      return response;
    }

    [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes",
      Justification = "TODO")]
    private static LauncherResponse OpenPdfCallback(ClientRequest request)
    {
      var myRequest = request as OpenPdfRequest;
      var response = new OpenPdfResponse();
      if (File.Exists(myRequest.Path) &&
          Path.GetExtension(myRequest.Path).Equals(".pdf", StringComparison.OrdinalIgnoreCase))
      {
        try
        {
          if (Helpers.IsMac)
          {
            Process.Start("open", "\"" + myRequest.Path + "\"");
          }
          else
          {
            Process.Start(myRequest.Path);
          }
        }
        catch
        {
          //Silent failure
        }
      }
      return response;
    }

    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods",
      Justification = "Don't need one")]
    public event EventHandler<PromptForStorageNameEventArgs> PromptForStorageNameEvent
    {
      add
      {
        EventHandler<PromptForStorageNameEventArgs> original;
        EventHandler<PromptForStorageNameEventArgs> potential
          = _promptForStorageNameEvent;
        do
        {
          original = potential;
          var result = (EventHandler<PromptForStorageNameEventArgs>)
                       Delegate.Combine(original, value);
          potential = Interlocked.CompareExchange(
            ref _promptForStorageNameEvent, result, original);
        } while (potential != original);
      }
      remove
      {
        EventHandler<PromptForStorageNameEventArgs> original;
        EventHandler<PromptForStorageNameEventArgs> potential
          = _promptForStorageNameEvent;
        do
        {
          original = potential;
          var result = (EventHandler<PromptForStorageNameEventArgs>)
                       Delegate.Remove(original, value);
          potential = Interlocked.CompareExchange(
            ref _promptForStorageNameEvent, result, original);
        } while (potential != original);
      }
    }

    /// <summary>
    /// Raises PromptForStorageNameEvent synchronously on the request thread with the request
    /// wrapped in the event args, so the response is sent only after every handler has returned;
    /// with no subscribers it just returns an empty response.
    /// </summary>
    private LauncherResponse X3StartPromptForStorageNameCallback(ClientRequest request)
    {
      var myRequest = request as X3StartPromptForStorageNameRequest;
      var response = new X3StartPromptForStorageNameResponse();
      if (_promptForStorageNameEvent != null)
      {
        _promptForStorageNameEvent(this, new PromptForStorageNameEventArgs(myRequest));
      }
      return response;
    }

    private LauncherResponse ChangeResolutionCallback(ClientRequest request)
    {
      var myRequest = request as ChangeResolutionRequest;
      // Copying the delegate to a local means a handler removed on another thread between the null
      // check and the call cannot leave a null to invoke.
      var changeResolutionEvent = _changeResolutionEvent;
      if (changeResolutionEvent != null)
      {
        changeResolutionEvent(this, new ChangeResolutionEventArgs(myRequest.Width, myRequest.Height));
      }

      var response = new ChangeResolutionResponse();
      return response;
    }

    [SuppressMessage("Microsoft.Design", "CA1009:DeclareEventHandlersCorrectly",
      Justification = "TODO")]
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE002:EventHandlersFollowConventions",
      Justification = "TODO")]
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods",
      Justification = "TODO")]
    public event ChangeResolutionEventHandler ChangeResolutionEvent
    {
      add
      {
        ChangeResolutionEventHandler original;
        ChangeResolutionEventHandler potential
          = _changeResolutionEvent;
        do
        {
          original = potential;
          var result = (ChangeResolutionEventHandler)
                       Delegate.Combine(original, value);
          potential = Interlocked.CompareExchange(
            ref _changeResolutionEvent, result, original);
        } while (potential != original);
      }
      remove
      {
        ChangeResolutionEventHandler original;
        ChangeResolutionEventHandler potential
          = _changeResolutionEvent;
        do
        {
          original = potential;
          var result = (ChangeResolutionEventHandler)
                       Delegate.Remove(original, value);
          potential = Interlocked.CompareExchange(
            ref _changeResolutionEvent, result, original);
        } while (potential != original);
      }
    }

    /// <summary>
    /// Raises AppFullyLoadedEvent, whose backing field is _allAppParametersLoadedEvent, with empty
    /// EventArgs, then acknowledges the request.
    /// </summary>
    private LauncherResponse AppFullyLoadedCallback(ClientRequest request)
    {
      var onAllAppParametersLoadedEvent = _allAppParametersLoadedEvent;
      if (onAllAppParametersLoadedEvent != null)
      {
        onAllAppParametersLoadedEvent(this, new EventArgs());
      }

      var response = new AppFullyLoadedResponse();
      return response;
    }

    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods",
      Justification = "TODO")]
    public event EventHandler AppFullyLoadedEvent
    {
      add
      {
        EventHandler original;
        EventHandler potential
          = _allAppParametersLoadedEvent;
        do
        {
          original = potential;
          var result = (EventHandler)
                       Delegate.Combine(original, value);
          potential = Interlocked.CompareExchange(
            ref _allAppParametersLoadedEvent, result, original);
        } while (potential != original);
      }
      remove
      {
        EventHandler original;
        EventHandler potential
          = _allAppParametersLoadedEvent;
        do
        {
          original = potential;
          var result = (EventHandler)
                       Delegate.Remove(original, value);
          potential = Interlocked.CompareExchange(
            ref _allAppParametersLoadedEvent, result, original);
        } while (potential != original);
      }
    }

    private ClientResponse ReceiveServerMessagesOnConnectionCallback(ClientRequest request)
    {
      var response = new ReceiveServerMessagesOnConnectionResponse();
      return response;
    }

    private ClientResponse AppShutdownCallback(ClientRequest request)
    {
      var response = new AppShutdownResponse();
      return response;
    }

    /// <summary>
    /// Passes each delivered WebServerRoot/LocalRoot pair to the web server service in order; a
    /// null mapping list would throw before any mapping is added.
    /// </summary>
    private ClientResponse DeliverWebServerLocalizedMappingsCallback(ClientRequest request)
    {
      var myRequest = request as DeliverWebServerLocalizedMappingsRequest;
      var myResponse = new DeliverWebServerLocalizedMappingsResponse();
      foreach (var webServerLocalizedMapping in myRequest.WebServerLocalizedMappings)
      {
        _webServerService.AddLocalizedMapping(webServerLocalizedMapping.WebServerRoot,
          webServerLocalizedMapping.LocalRoot);
      }
      return myResponse;
    }

    /// <summary>
    /// The website opens, maximized, only when the URL parses as absolute and uses http or https;
    /// any other scheme or an unparsable string is ignored. A separate thread then waits two
    /// seconds and reveals the project file, with "open -R" on Mac and Explorer's "/select,"
    /// elsewhere. The response returns at once, without waiting for that thread.
    /// </summary>
    private ClientResponse ShareProjectCallback(ClientRequest request)
    {
      var myRequest = request as ShareProjectRequest;
      var response = new ShareProjectResponse();
      Uri websiteUri;
      if (Uri.TryCreate(myRequest.WebsiteUrl, UriKind.Absolute, out websiteUri) &&
          (websiteUri.Scheme == Uri.UriSchemeHttp || websiteUri.Scheme == Uri.UriSchemeHttps))
      {
        var webBrowser = new ProcessStartInfo(websiteUri.AbsoluteUri);
        webBrowser.WindowStyle = ProcessWindowStyle.Maximized;
        Process.Start(webBrowser);
      }

      var findFileTask = new Thread(() =>
      {
        Thread.Sleep(2000);
        // The path is placed inside double quotes in the argument string, so an empty path or one
        // containing a quote is skipped instead of being passed on.
        if (string.IsNullOrEmpty(myRequest.ProjectPath) || myRequest.ProjectPath.IndexOf('"') >= 0)
        {
          return;
        }
        if (Helpers.IsMac)
        {
          Process.Start("open", "-R \"" + myRequest.ProjectPath + "\"");
        }
        else
        {
          Process.Start("explorer.exe", "/select,\"" + myRequest.ProjectPath + "\"");
        }
      }) {Name = "ShareProjectCallBack"};
      findFileTask.Start();
      return response;
    }

    /// <summary>
    /// Stores the delivered XML as given; later HTTP requests serve it. A null value returns
    /// ProcessHttpRequest to building the empty Blocks document.
    /// </summary>
    private ClientResponse UpdateAllBlocksXmlCallback(ClientRequest request)
    {
      var myRequest = request as UpdateAllBlocksXmlRequest;
      var myResponse = new UpdateAllBlocksXmlResponse();
      _allBlocksXml = myRequest.AllBlocksXml;
      return myResponse;
    }

    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods",
      Justification = "TODO")]
    public event EventHandler<DeliverInitialSilverlightSuppliedInfoEventArgs> OnDeliverInitialSilverlightSuppliedInfoCallback
    {
      add
      {
        EventHandler<DeliverInitialSilverlightSuppliedInfoEventArgs> original;
        EventHandler<DeliverInitialSilverlightSuppliedInfoEventArgs> potential
          = _onDeliverInitialSilverlightSuppliedInfoCallback;
        do
        {
          original = potential;
          var result = (EventHandler<DeliverInitialSilverlightSuppliedInfoEventArgs>)
                       Delegate.Combine(original, value);
          potential = Interlocked.CompareExchange(
            ref _onDeliverInitialSilverlightSuppliedInfoCallback, result, original);
        } while (potential != original);
      }
      remove
      {
        EventHandler<DeliverInitialSilverlightSuppliedInfoEventArgs> original;
        EventHandler<DeliverInitialSilverlightSuppliedInfoEventArgs> potential
          = _onDeliverInitialSilverlightSuppliedInfoCallback;
        do
        {
          original = potential;
          var result = (EventHandler<DeliverInitialSilverlightSuppliedInfoEventArgs>)
                       Delegate.Remove(original, value);
          potential = Interlocked.CompareExchange(
            ref _onDeliverInitialSilverlightSuppliedInfoCallback, result, original);
        } while (potential != original);
      }
    }

    /// <summary>
    /// Wraps the request in event args and raises the event synchronously; the empty response is
    /// created and returned only after all handlers have run.
    /// </summary>
    private ClientResponse DeliverInitialSilverlightSuppliedInfoCallback(ClientRequest request)
    {
      var myRequest = request as DeliverInitialSilverlightSuppliedInfoRequest;

      if (_onDeliverInitialSilverlightSuppliedInfoCallback != null)
      {
        var deliverInitialSilverlightSuppliedInfoEventArgs = new DeliverInitialSilverlightSuppliedInfoEventArgs();
        deliverInitialSilverlightSuppliedInfoEventArgs.DeliverInitialSilverlightSuppliedInfoRequest = myRequest;
        _onDeliverInitialSilverlightSuppliedInfoCallback(this,
          deliverInitialSilverlightSuppliedInfoEventArgs);
      }

      var myResponse = new DeliverInitialSilverlightSuppliedInfoResponse();
      return myResponse;
    }

    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods",
      Justification = "TODO")]
    public event EventHandler<BatchUpdateMenuItemEventArgs> OnBatchUpdateMenuItemCallback
    {
      add
      {
        EventHandler<BatchUpdateMenuItemEventArgs> original;
        EventHandler<BatchUpdateMenuItemEventArgs> potential
          = _onBatchUpdateMenuItemCallback;
        do
        {
          original = potential;
          var result = (EventHandler<BatchUpdateMenuItemEventArgs>)
                       Delegate.Combine(original, value);
          potential = Interlocked.CompareExchange(
            ref _onBatchUpdateMenuItemCallback, result, original);
        } while (potential != original);
      }
      remove
      {
        EventHandler<BatchUpdateMenuItemEventArgs> original;
        EventHandler<BatchUpdateMenuItemEventArgs> potential
          = _onBatchUpdateMenuItemCallback;
        do
        {
          original = potential;
          var result = (EventHandler<BatchUpdateMenuItemEventArgs>)
                       Delegate.Remove(original, value);
          potential = Interlocked.CompareExchange(
            ref _onBatchUpdateMenuItemCallback, result, original);
        } while (potential != original);
      }
    }

    /// <summary>
    /// Hands the whole batch request to subscribers in one event call on the request thread, then
    /// acknowledges it with an empty response.
    /// </summary>
    private ClientResponse BatchUpdateMenuItemCallback(ClientRequest request)
    {
      var myRequest = request as BatchUpdateMenuItemRequest;

      if (_onBatchUpdateMenuItemCallback != null)
      {
        var batchUpdateMenuItemEventArgs = new BatchUpdateMenuItemEventArgs();
        batchUpdateMenuItemEventArgs.BatchUpdateMenuItemRequest = myRequest;
        _onBatchUpdateMenuItemCallback(this,
          batchUpdateMenuItemEventArgs);
      }

      var myResponse = new BatchUpdateMenuItemResponse();
      return myResponse;
    }
  }
}
