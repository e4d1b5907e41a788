/*
 * Builds a MEF composition container from plugin assemblies and returns the exported
 * ManagedServiceBase services. GetAvailableServices either scans the application directory plus
 * the folders listed in JSON files of the service-directories folder, or loads only a caller-given
 * list of files. Each candidate DLL goes through AddComponent, which keeps only managed assemblies
 * whose processor architecture fits the process, then through LoadOrCacheAssemblyCatalog, which
 * keeps only assemblies marked with ParticipatesInCompositionAttribute. A shared HashSet of
 * directories ensures each directory is registered for assembly probing at most once. Errors per
 * assembly or per JSON file are logged or collected rather than stopping the whole scan.
 */
namespace NationalInstruments.Skyline.SkylineUtilities
{
    using System;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Reflection;
    using Newtonsoft.Json;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.IO;
    using System.Linq;
    using System.Globalization;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Threading;
    using System.ComponentModel.Composition.Hosting;
    using System.ComponentModel.Composition.Primitives;
    using Console = NationalInstruments.Skyline.MessageBus.Console;

    /// <summary>Shared methods for Console and Service applications</summary>
    public static class ServiceHelper
    {
        /// <summary>
        /// Scans only the top level of componentPath for "*.dll" files, not subfolders;
        /// Directory.GetFiles throws if the directory does not exist, and that exception is not
        /// caught here.
        /// </summary>
        private static void AddComponents(
            AggregateCatalog aggregateCatalog,
            string componentPath,
            bool verbose)
        {
            foreach (var file in Directory.GetFiles(componentPath, "*.dll"))
            {
                AddComponent(aggregateCatalog, file, verbose);
            }
        }

        [SuppressMessage("Microsoft.Reliability", "CA2001:AvoidCallingProblematicMethods", MessageId = "System.Reflection.Assembly.LoadFile", Justification = "We want the behavior of LoadFile in this case (Load is not the right choice given our desired resolution behavior)")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "We want to handle any error the same")]
        private static void AddComponent(
            AggregateCatalog aggregateCatalog,
            string file,
            bool verbose)
        {
            // Any exception while inspecting or loading one file is swallowed, so one bad DLL
            // never aborts the scan of the others.
            try
            {
                // Null here means the file is not a managed assembly (for example a native DLL),
                // which falls into the skip branch below.
                AssemblyName an = GetNameForManagedAssemblies(file);
                bool isX64;
                // The && operators bind tighter than ||, so this accepts MSIL assemblies in any
                // process, X86 only in a 32-bit process (pointer size 4), and Amd64 only in a
                // 64-bit process (pointer size 8); for example an X86 assembly in a 64-bit process
                // is skipped.
                if (an != null &&
                    (
                    an.ProcessorArchitecture == ProcessorArchitecture.MSIL ||
                    an.ProcessorArchitecture == ProcessorArchitecture.X86 && System.IntPtr.Size == 4 ||
                    an.ProcessorArchitecture == ProcessorArchitecture.Amd64 && System.IntPtr.Size == 8
                    ))
                {
                    isX64 = true;
                }
                else
                {
                    isX64 = false;
                }

                if (isX64)
                {
                    Assembly assembly;
                    // On Windows the assembly is loaded straight from its path; elsewhere it is
                    // loaded through its AssemblyName, so normal load-context resolution applies.
                    if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                    {
                        assembly = Assembly.LoadFile(file);
                    }
                    else
                    {
                        assembly = Assembly.Load(an);
                    }

                    var catalog = LoadOrCacheAssemblyCatalog(assembly, verbose);

                    // A null catalog means the assembly was skipped or failed, and nothing is
                    // added.
                    if (catalog != null)
                    {
                        aggregateCatalog.Catalogs.Add(catalog);
                    }
                }
                else if (verbose)
                {
                    Console.WriteLine("Skipping assembly because of processor mismatch: " + file);
                }
            }
            catch (Exception e)
            {
                if (verbose)
                {
                    Console.WriteLine($"Skipping assembly because it threw an exception: {e}");
                }
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "We want to handle any error the same")]
        private static ComposablePartCatalog LoadOrCacheAssemblyCatalog(Assembly assembly, bool verbose)
        {
            try
            {
                // Assemblies without this attribute are never added to the catalog, even if they
                // contain MEF exports.
                var participatesInCompositionAttribute =
                    PlatformSupport.PlatformGetCustomAttribute(assembly,
                        typeof(ParticipatesInCompositionAttribute)) as
                        ParticipatesInCompositionAttribute;


                if (participatesInCompositionAttribute != null)
                {
                    if (verbose)
                    {
                        Console.WriteLine("Adding assembly: " + assembly.FullName);
                    }

                    return new AssemblyCatalog(assembly);
                }

                if (verbose)
                {
                    Console.WriteLine("Skipping assembly because it doesn't participate in composition: " +
                                                     assembly.FullName);
                }
            }
            catch (Exception e)
            {
                if (verbose)
                {
                    Console.WriteLine($"Skipping assembly because it threw an exception: {e}");
                }
            }

            return null;
        }

        /// <summary>
        /// Wraps the system's AssemblyName.GetAssemblyName, swallowing any exceptions related to parsing a managed assembly.  Returns null in that case, as well as when intended by the calling code.
        /// </summary>
        /// <param name="file">The dll file to check.</param>
        /// <returns></returns>
        [DebuggerStepThrough]
        private static AssemblyName GetNameForManagedAssemblies(string file)
        {
            try
            {
                // Other exceptions, such as a missing file, are not caught here and propagate to
                // the caller.
                return AssemblyName.GetAssemblyName(file);
            }
            catch (BadImageFormatException)
            {
                return null;
            }
        }

        /// <summary>
        /// Handles cross-assembly probing, first manually locating any assemblies before trying to locate them via MEF
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        [Obsolete("Moved to MessageBus.SystemControl")]
        [SuppressMessage("Globalization", "CA1305:Specify IFormatProvider", Justification = "Suppressed to enable code analysis ruleset.  Evaluate and potentially fix.")]
        public static Assembly CurrentDomainOnAssemblyResolve(object sender, ResolveEventArgs args)
        {
            string assemblyName = args.Name.Split(',').First() + ".dll";
            // Probes the requesting assembly's folder, or the application directory when the
            // runtime gives no requesting assembly.
            string requestingAssemblyPath = args.RequestingAssembly != null ? Path.GetDirectoryName(args.RequestingAssembly.Location) : MessageBus.SkylinePathConstants.ApplicationDirectory;
            if (requestingAssemblyPath != null)
            {
                string fullyQualifiedPath = Path.Combine(requestingAssemblyPath, assemblyName);
                if (File.Exists(fullyQualifiedPath))
                {
                    if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                    {
                        return Assembly.LoadFile(fullyQualifiedPath);
                    }
                    // Off Windows, a file that is not a managed assembly yields a null name and
                    // falls through to the failure message.
                    AssemblyName name = GetNameForManagedAssemblies(fullyQualifiedPath);
                    if (name != null)
                    {
                        return Assembly.Load(name);
                    }
                }
            }
            
            string errorMsg = $"Unable to manually locate Assembly '{args.Name}'";
            if (args.RequestingAssembly != null)
            {
                errorMsg += $" referenced by {args.RequestingAssembly.FullName}";
            }

            Console.WriteLine(errorMsg);
            // Returning null lets the runtime continue with its own resolution failure.
            return null;
        }

        /// <summary>
        /// Loads the assemblies from the provided directory into the MEF container, and registers them for probing.  Searches the process dir for
        /// any service directory files, loads any assemblies within for MEF composion, and registers them for probing
        /// </summary>
        /// <param name="shutdownEvent">(optional) If a callback needs to know when the process is shutting down</param>
        /// <param name="specificAssemblies">(optional) A specific list of assemblies to load into MEF (with no probing directories)</param>
        /// <param name="verbose">Turns on verbose logging (to the Console)</param>
        /// <returns>GetAvailableServicesResults - which includes a list of import services, the public probing directories (above the ones that we scanned for MEF imports), and any exceptions encountered.</returns>
        public static GetAvailableServicesResults GetAvailableServices(ManualResetEvent shutdownEvent, List<string> specificAssemblies, bool verbose)
        {
            // Tracks every directory already handled; Add returning false is how duplicates are
            // detected so probing registration happens once per directory.
            var directoriesAdded = new HashSet<string>();
            var aggregateCatalog = new AggregateCatalog();

            ServiceDirectoryReadResults directoryReadResults = new ServiceDirectoryReadResults();

            // A null or empty list selects directory scanning; any non-empty list disables
            // directory scanning entirely.
            if (specificAssemblies == null || !specificAssemblies.Any())
            {
                AddComponents(aggregateCatalog, MessageBus.SkylinePathConstants.ApplicationDirectory, verbose);
                // The application directory is scanned and recorded but not registered as a
                // probing directory; a service directory equal to it is scanned again but not
                // registered either.
                directoriesAdded.Add(MessageBus.SkylinePathConstants.ApplicationDirectory);

                if (Directory.Exists(MessageBus.SkylinePathConstants.ServiceDirectoriesDirectory))
                {
                    // This call is outside the try block, so an AggregateException for an
                    // unreadable service-directories folder propagates to the caller.
                    directoryReadResults = ReadServiceDirectoryFiles();
                    
                    // Listed folders that do not exist on disk are silently ignored.
                    directoryReadResults.Directories.Where(Directory.Exists).ToList().ForEach(directory =>
                        {
                            AddComponents(aggregateCatalog, directory, verbose);
                            if (directoriesAdded.Add(directory))
                            {
                                MessageBus.SystemControl.AddAssemblyProbingDirectory(directory);
                            }
                        });
                }
            }
            else
            {
                // Paths that do not exist are silently skipped; each existing file's folder is
                // registered for probing the first time it is seen.
                foreach (var file in specificAssemblies.Where(File.Exists))
                {
                    AddComponent(aggregateCatalog, file, verbose);

                    var path = Path.GetDirectoryName(file);
                    if (path != null && directoriesAdded.Add(path))
                    {
                        MessageBus.SystemControl.AddAssemblyProbingDirectory(path);
                    }
                }
            }

            var service = new CompositionContainer(aggregateCatalog);

            try
            {
                // Exports the event under this contract name so parts importing that name can
                // receive it; a null event is exported as null.
                service.ComposeExportedValue("System.Threading.ManualResetEvent", shutdownEvent);
                // GetExports returns Lazy exports with metadata, so ToList collects the entries
                // without creating service instances; type-loading failures can surface during
                // this step and are caught below.
                return new GetAvailableServicesResults(directoriesAdded, service.GetExports<ManagedServiceBase, Interfaces.IManagedServiceMetadata>().ToList(), directoryReadResults.ExceptionsEncountered);
            }
            catch (ReflectionTypeLoadException e)
            {
                // Writes each loader exception and, for missing files, its fusion log to the
                // console before falling back to the parameterless results object.
                Console.WriteLine(e.Message);
                StringBuilder sb = new StringBuilder();
                foreach (var loaderException in e.LoaderExceptions)
                {
                    sb.AppendLine(loaderException.Message);
                    if (loaderException is FileNotFoundException fileNotFoundException && !string.IsNullOrEmpty(fileNotFoundException.FusionLog))
                    {
                        sb.AppendLine("Fusion Log:");
                        sb.AppendLine(fileNotFoundException.FusionLog);
                    }
                    sb.AppendLine();
                }
                Console.WriteLine(sb.ToString());
            }

            return new GetAvailableServicesResults();
        }


        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "We are collecting and reporting the exceptions")]
        private static ServiceDirectoryReadResults ReadServiceDirectoryFiles()
        {
            var directoriesReadFromFiles = new HashSet<string>();

            // Creates the folder if needed so the file listing below does not fail for a missing
            // directory.
            if (!Directory.Exists(MessageBus.SkylinePathConstants.ServiceDirectoriesDirectory))
            {
                Directory.CreateDirectory(MessageBus.SkylinePathConstants.ServiceDirectoriesDirectory);
            }

            string[] serviceDirectoryFiles;
            try
            {
                // Only top-level "*.json" files are read.
                serviceDirectoryFiles = Directory.GetFiles(MessageBus.SkylinePathConstants.ServiceDirectoriesDirectory, "*.json");
            }
            catch (UnauthorizedAccessException unauthorizedAccessException)
            {
                Console.WriteLine("Cannot access Service Directory files in '{0}'.  UnauthorizedAccessException.", MessageBus.SkylinePathConstants.ServiceDirectoriesDirectory);
                // Access failure is fatal for the whole read and is rethrown wrapped, with the
                // folder named in the message.
                throw new AggregateException(
                    String.Format(CultureInfo.InvariantCulture,
                                  "Cannot read Service Directory files in '{0}'.", 
                                  MessageBus.SkylinePathConstants.ServiceDirectoriesDirectory),
                    unauthorizedAccessException);
            }

            var exceptionsEncountered = new List<Exception>();

            foreach (var serviceDirectoryFile in serviceDirectoryFiles)
            {

                // Per-file failures are collected instead of thrown, so one malformed file does
                // not stop the remaining files from being read.
                try
                {
                    ServiceDirectoryFile ss = ReadServiceDirectoryFile(serviceDirectoryFile);

                    // Covers files that deserialize to null or lack the AssemblyFolders array;
                    // folders repeated across files collapse into one entry in the set.
                    if (ss?.AssemblyFolders != null)
                    {
                        ss.AssemblyFolders.ForEach((directory) => directoriesReadFromFiles.Add(directory));
                    }
                }
                catch (Exception e)
                {
                    exceptionsEncountered.Add(e);
                }
            }

            return new ServiceDirectoryReadResults()
                       {
                           Directories = directoriesReadFromFiles,
                           ExceptionsEncountered = exceptionsEncountered
                       };
        }

        private static ServiceDirectoryFile ReadServiceDirectoryFile(string fullyQualifiedFileName)
        {
            // File read errors propagate unwrapped; only JSON parse errors below are wrapped with
            // the file name.
            string fileContents = File.ReadAllText(fullyQualifiedFileName);
            try
            {
                // Expects a JSON object whose AssemblyFolders property is an array of folder
                // paths.
                return JsonConvert.DeserializeObject<ServiceDirectoryFile>(fileContents);
            }
            catch (JsonException e)
            {
                throw new AggregateException(
                    string.Format(CultureInfo.InvariantCulture, "Error reading ServiceDirectory file '{0}'", fullyQualifiedFileName), e);
            }
        }
        /// <summary>
        /// Wrapper for platform specific impls that are packaged into Universal Windows and Windows Mobile specialized assemblies in their respective apps
        /// </summary>
        private static class PlatformSupport
        {
            /// <summary>
            /// Returns null when the attribute is absent; the caller treats that as "do not
            /// compose".
            /// </summary>
            public static Attribute PlatformGetCustomAttribute(Assembly assembly, Type attributeType)
            {
                return Attribute.GetCustomAttribute(assembly, attributeType);
            }
        }

        /// <summary>
        /// Deserialization target for a service-directory JSON file.
        /// </summary>
        private class ServiceDirectoryFile
        {
            public List<string> AssemblyFolders { get; set; }
        }

        /// <summary>
        /// Returns documented information about the results of reading the service directory files
        /// </summary>
        private class ServiceDirectoryReadResults
        {
            public HashSet<string> Directories { get; set; }
            public List<Exception> ExceptionsEncountered { get; set; }

            /// <summary>
            /// Starting with empty collections lets GetAvailableServices read Directories and
            /// ExceptionsEncountered even when no file was read.
            /// </summary>
            public ServiceDirectoryReadResults()
            {
                Directories = new HashSet<string>();
                ExceptionsEncountered = new List<Exception>();
            }
        }
    }
}
