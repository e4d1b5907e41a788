/*
 * Builds the list of script and resource paths an HTML front panel needs for one panel location
 * and execution engine. A subclass supplies two embedded JSON manifests, full and minified, and
 * must call an Initialize overload before ForConfiguration is used. ComputeResources filters the
 * manifest's "Files" array by test-only flag, engine and location. It then appends the files found
 * under each "Directories" entry and rewrites .ts extensions to .js. Results are looked up through
 * a FuncMemo wrapping ComputeResources and keyed by HtmlResourceConfiguration. The directory
 * lister defaults to scanning the web server's static resource directory, and the stream-based
 * Initialize can replace it.
 */
using NationalInstruments.VI.SourceModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Json;
using System.Linq;
using System.Reflection;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.VI.WebServer;

namespace NationalInstruments.VI.Server
{
   public abstract class VIHtmlResources
   {
      private const string PathKey = "Path";
      private const string ExecutionEngineKey = "ExecutionEngine";
      private const string LocationsKey = "Locations";
      private const string PatternKey = "Pattern";
      private const string ForJSTestsKey = "ForJSTests";
      private const string RecurseKey = "Recurse";
      private const string FilesKey = "Files";
      private const string DirectoriesKey = "Directories";
      /// <summary>
      /// Defaults for a directory entry that omits "Recurse" or "Pattern": search only the top
      /// directory and match every file name.
      /// </summary>
      private const bool DefaultDirectoryRecurse = false;
      private const string DefaultDirectoryPattern = "*";

      /// <summary>
      /// Locations assumed for a file entry with no "Locations" array. Entries are compared by the
      /// enum name string, so every location listed here includes such a file.
      /// </summary>
      private static readonly HashSet<string> _defaultResourceLocations = new []
      {
         HtmlFrontPanelLocation.IdeEdit.ToString(),
         HtmlFrontPanelLocation.IdeRun.ToString(),
         HtmlFrontPanelLocation.DeployedRun.ToString(),
      }.ToHashSet();

      private JsonObject _resources;
      private JsonObject _minifiedResources;
      /// <summary>
      /// Stays null until an Initialize overload runs, so ForConfiguration must not be called
      /// before that.
      /// </summary>
      private FuncMemo<HtmlResourceConfiguration, IReadOnlyList<string>> _resourcesMemo;
      /// <summary>
      /// Called as (relative path, search pattern, recurse) and must return paths relative to the
      /// resource root.
      /// </summary>
      private Func<string, string, bool, IReadOnlyList<string>> _getFilesInDirectory;

      protected abstract Assembly ResourceAssembly { get; }
      protected abstract string ResourcesFileName { get; }
      protected abstract string MinifiedResourcesFileName { get; }
      protected abstract string DefaultExecutionEngineName { get; }

      /// <summary>
      /// Because this is true, ForConfiguration always reads the minified manifest and _resources
      /// is never selected.
      /// </summary>
      public static bool MinifiedSource => true;

      protected VIHtmlResources()
      {
         _getFilesInDirectory = GetFilesInStaticResourceDirectory;
      }

      /// <summary>
      /// Both manifest streams are opened from the subclass's assembly and disposed once they are
      /// parsed; the memo is created only after both loads succeed.
      /// </summary>
      protected void Initialize()
      {
         var assembly = ResourceAssembly;
         using (var resourcesStream = assembly.GetManifestResourceStream(ResourcesFileName))
         {
            _resources = (JsonObject) JsonObject.Load(resourcesStream);
            using (var minifiedResourcesStream = assembly.GetManifestResourceStream(MinifiedResourcesFileName))
            {
               _minifiedResources = (JsonObject) JsonObject.Load(minifiedResourcesStream);
               _resourcesMemo = new FuncMemo<HtmlResourceConfiguration, IReadOnlyList<string>>(ComputeResources);
            }
         }
      }

      /// <summary>
      /// Caller-supplied streams are parsed but not disposed here, so the caller keeps ownership;
      /// the injected lister lets directory entries resolve without the file system.
      /// </summary>
      protected void Initialize(Stream resourcesStream, Stream minifiedResourcesStream, Func<string, string, bool, IReadOnlyList<string>> getFilesInDirectory)
      {
         _getFilesInDirectory = getFilesInDirectory;

         _resources = (JsonObject) JsonObject.Load(resourcesStream);
         _minifiedResources = (JsonObject) JsonObject.Load(minifiedResourcesStream);
         _resourcesMemo = new FuncMemo<HtmlResourceConfiguration, IReadOnlyList<string>>(ComputeResources);
      }

      public IReadOnlyList<string> ForConfiguration(HtmlFrontPanelLocation location)
      {
         return ForConfiguration(location, DefaultExecutionEngineName);
      }

      public IReadOnlyList<string> ForConfiguration(HtmlFrontPanelLocation location, string executionEngineName)
      {
         // The struct key relies on default value equality over all three fields, so the same
         // location and engine map to one memo entry.
         return _resourcesMemo[new HtmlResourceConfiguration(location, executionEngineName, MinifiedSource)];
      }

      private struct HtmlResourceConfiguration
      {
         public HtmlFrontPanelLocation Location { get; }
         public string ExecutionEngine { get; }
         public bool Minified { get; }

         public HtmlResourceConfiguration(HtmlFrontPanelLocation location, string executionEngine, bool minified)
         {
            Location = location;
            ExecutionEngine = executionEngine;
            Minified = minified;
         }
      }

      private IReadOnlyList<string> ComputeResources(HtmlResourceConfiguration config)
      {
         // Example: an entry {"Path":"a.ts","ExecutionEngine":"X"} requested for engine "Y" is
         // dropped; one with no engine or locations is kept for IdeRun.
         var resources = config.Minified ? _minifiedResources : _resources;

         var resourceList = ((JsonArray) resources[FilesKey])
            .Where(rsrc =>
            {
               if (IsResourceForJSTestsOnly(rsrc))
               {
                  return false;
               }
               // An entry without "ExecutionEngine" applies to every engine; a present one must
               // match exactly, case-sensitive.
               if (rsrc.ContainsKey(ExecutionEngineKey) && (string) rsrc[ExecutionEngineKey] != config.ExecutionEngine)
               {
                  return false;
               }
               var resourceLocations = _defaultResourceLocations;
               if (rsrc.ContainsKey(LocationsKey))
               {
                  // A "Locations" array replaces the default set entirely, so listing only
                  // "IdeEdit" hides the file at run time.
                  resourceLocations = ((JsonArray) rsrc[LocationsKey]).Select(loc => (string) loc).ToHashSet();
               }
               if (!resourceLocations.Contains(config.Location.ToString()))
               {
                  return false;
               }
               return true;
            })
            .Select(rsrc => (string) rsrc[PathKey])
            .ToList();

         // Directory files come after all file entries and are filtered only by the test-only
         // flag, not by engine or location.
         foreach (var dir in ComputeDirectories(resources))
         {
            resourceList.AddRange(_getFilesInDirectory(dir.Path, dir.Pattern, dir.Recurse));
         }

         for (int i = 0; i < resourceList.Count; ++i)
         {
            var resource = resourceList[i];
            // The case-insensitive check turns "app.ts" or "app.TS" into "app.js", including paths
            // found in directories; other extensions pass through unchanged.
            resourceList[i] = LongPath.GetExtension(resource).Equals(".TS", StringComparison.InvariantCultureIgnoreCase) ? LongPath.ChangeExtension(resource, ".js") : resource;
         }

         return resourceList.AsReadOnly();
      }

      private class HtmlVIResourceDirectory
      {
         public string Path { get; }
         public string Pattern { get; }
         public bool Recurse { get; }

         public HtmlVIResourceDirectory(string path, string pattern, bool recurse)
         {
            Path = path;
            Pattern = pattern;
            Recurse = recurse;
         }
      }

      private IEnumerable<HtmlVIResourceDirectory> ComputeDirectories(JsonObject resources)
      {
         // The query is deferred and runs when ComputeResources enumerates it.
         return from rsrc in (JsonArray) resources[DirectoriesKey]
                let isForJSTestsOnly = IsResourceForJSTestsOnly(rsrc)
                where !isForJSTestsOnly
                let directoryPath = (string) rsrc[PathKey]
                let directoryPattern = GetDirectoryPattern(rsrc)
                let directoryRecurse = GetDirectoryRecurse(rsrc)
                select new HtmlVIResourceDirectory(directoryPath, directoryPattern, directoryRecurse);
      }

      private string GetDirectoryPattern(JsonValue rsrc)
      {
         if (!rsrc.ContainsKey(PatternKey))
         {
            return DefaultDirectoryPattern;
         }
         return (string) rsrc[PatternKey];
      }

      private bool GetDirectoryRecurse(JsonValue rsrc)
      {
         if (!rsrc.ContainsKey(RecurseKey))
         {
            return DefaultDirectoryRecurse;
         }
         return (bool) rsrc[RecurseKey];
      }

      private bool IsResourceForJSTestsOnly(JsonValue resource)
      {
         // An absent flag counts as false; a present one must be a JSON boolean.
         return resource.ContainsKey(ForJSTestsKey) && (bool) resource[ForJSTestsKey];
      }

      private static IReadOnlyList<string> GetFilesInStaticResourceDirectory(string path, string pattern, bool recurse)
      {
         var resourceDir = LongPath.GetFullPath(VIWebServerUrlHelpers.StaticResourceDirectory);

         // A trailing separator is forced so Substring(resourceDir.Length) also strips it.
         // Example: root "C:\web\" and file "C:\web\js\a.js" give "js/a.js".
         var endOfString = resourceDir.Last();
         if (endOfString != LongPath.DirectorySeparatorChar && endOfString != LongPath.AltDirectorySeparatorChar)
         {
            resourceDir = resourceDir + "\\";
         }
         var pathToDir = LongPath.Combine(resourceDir, path);
         if (LongPathDirectory.Exists(pathToDir))
         {
            return LongPathDirectory.GetFiles(pathToDir, pattern, recurse ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly)
               .Select(s => s.Substring(resourceDir.Length).Replace('\\', '/')).ToList().AsReadOnly();
         }
         // A missing directory contributes no files instead of throwing.
         return Enumerable.Empty<string>().ToList().AsReadOnly();
      }
   }
}
