/*
 * Reads the target framework version of each component's assembly by loading the assembly inside a
 * temporary AppDomain, so assemblies loaded for inspection go away when that domain is unloaded.
 * Data crosses the domain boundary through two named slots: the outer code stores the assembly
 * path under one key, runs the callback inside the domain, and reads a Version back from the other
 * key. Inside the domain the framework name comes from the assembly's TargetFrameworkAttribute
 * when the assembly can be loaded, and otherwise from name, path and build-number checks. Errors
 * are caught and written to the event log instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.Versioning;
using NationalInstruments.MeasurementStudio.Tools.DotNET.Services;

namespace NationalInstruments.MeasurementStudio.Msl
{
    internal static class AssemblyMetadataResolver
    {
        #region Custom Serialization Methods

        // ReSharper disable once InconsistentNaming
        private const string CrossAppDomainVariableNameClassLibrary = "classLibrary";

        // ReSharper disable once InconsistentNaming
        private const string CrossAppDomainVariableNameTargetPlatformVersion = "targetPlatform";

        // ReSharper disable once InconsistentNaming
        private const string DomainName = "_MStudioVSIntegrationTemporaryAppDomain_";

        /// <summary>
        /// Reads the Target-Platform version of each component's assembly.
        /// </summary>
        /// <param name="dotNetComponents"></param>
        internal static void ProcessAssemblyMetadata(IList<DotNETComponent> dotNetComponents)
        {
            // A null or empty list returns before any AppDomain is created.
            if (dotNetComponents == null || dotNetComponents.Count == 0)
            {
                return;
            }

            try
            {
                // The new domain's application base is this assembly's own directory, so the
                // domain can load this type to run the callback.
                var info = new FileInfo(Assembly.GetExecutingAssembly().Location);
                var setup = new AppDomainSetup {ApplicationBase = info.Directory.FullName};

                // Pass down created app-domain's evidence from Visual Studio
                var evidence = AppDomain.CurrentDomain.Evidence;

                var tempDomain = AppDomain.CreateDomain(DomainName, evidence, setup);

                // One domain serves every component; both slots are overwritten on each pass, so
                // the order of components does not matter.
                foreach (var component in dotNetComponents)
                {
                    ProcessAssemblyMetadata(component, tempDomain);
                }

                // Unloading the domain releases every assembly that the callbacks loaded into it.
                AppDomain.Unload(tempDomain);
                tempDomain = null;
            }
            catch
            {
                Win32.EventLog.Write("Creating temporary app domain failed.");
            }
        }

        private static void ProcessAssemblyMetadata(DotNETComponent dotNetComponent, AppDomain appDomain)
        {
            try
            {
                // The path must be stored before DoCallBack runs, because the callback reads it
                // from this slot.
                appDomain.SetData(CrossAppDomainVariableNameClassLibrary, dotNetComponent.Assembly.Path);

                appDomain.DoCallBack(OnAppDomainCallback);

                // If the callback failed, it stored null in this slot, so the component receives
                // null for that assembly.
                var target = (Version)appDomain.GetData(CrossAppDomainVariableNameTargetPlatformVersion);

                dotNetComponent.Assembly.TargetFrameworkVersion = target;
            }
            catch
            {
                Win32.EventLog.Write("Error occurred while getting assembly information.");
            }
        }

        private static void OnAppDomainCallback()
        {
            try
            {
                Assembly library = null;

                // see the sample in MSDN: http://msdn.microsoft.com/en-us/library/system.appdomain.createdomain(v=VS.90).aspx#Y2760
                // this section is used for sending or receiving data across boundaries
                var path = (string)AppDomain.CurrentDomain.GetData(CrossAppDomainVariableNameClassLibrary);

                // GetAssemblyName reads the assembly's metadata without loading the assembly.
                var assemblyName = AssemblyName.GetAssemblyName(path);

                var architecture = assemblyName.ProcessorArchitecture;

                // Only MSIL and x86 assemblies are loaded. For any other architecture, library
                // stays null and SetTargetPlatform falls back to the name and path checks.
                if (architecture == ProcessorArchitecture.MSIL ||
                    architecture == ProcessorArchitecture.X86)
                {
                    library = Assembly.Load(assemblyName);
                }

                SetTargetPlatform(library, assemblyName, path);
            }
            catch (Exception ex)
            {
                AppDomain.CurrentDomain.SetData(CrossAppDomainVariableNameTargetPlatformVersion, null);

                // ReSharper disable once LocalizableElement
                Win32.EventLog.Write(PublicResources.MeasurementStudio, ex.ToString(), EventLogEntryType.Error);
            }
        }
        #endregion

        /// <summary>
        /// Runs inside the temporary domain and returns its result through the version slot. For
        /// example, ".NETFramework,Version=v4.5" becomes "4.5" and then Version 4.5. An empty name
        /// fails Version.TryParse and yields null.
        /// </summary>
        private static void SetTargetPlatform(Assembly assembly, AssemblyName assemblyName, string libraryPath)
        {
            var frameworkName = string.Empty;

            if (assembly != null)
            {
                var targetFramework = assembly.GetCustomAttribute<TargetFrameworkAttribute>();

                if (targetFramework != null)
                {
                    frameworkName = targetFramework.FrameworkName;
                }
            }

            if (string.IsNullOrWhiteSpace(frameworkName))
            {
                frameworkName = GetTargetFrameworkFromAssemblyNameOrLibraryPath(assemblyName, libraryPath);
            }

            AppDomain.CurrentDomain.SetData(CrossAppDomainVariableNameTargetPlatformVersion,
                                            VersionHelper.GetFrameworkVersion(frameworkName));
        }

        /// <summary>
        /// The checks run in a fixed order: name markers first, then path markers, then the build
        /// number. An assembly named "Foo.Fx45" therefore gives "4.5" even when its path contains
        /// "v4.0". With no match the result is an empty string.
        /// </summary>
        private static string GetTargetFrameworkFromAssemblyNameOrLibraryPath(AssemblyName assemblyName,
                                                                              string libraryPath)
        {
            const string fourOh = "4.0";
            const string fourFive = "4.5";

            if (assemblyName != null)
            {
                if (assemblyName.Name.Contains(".Fx40"))
                {
                    return fourOh;
                }
                if (assemblyName.Name.Contains(".Fx45"))
                {
                    return fourFive;
                }
            }

            if (!string.IsNullOrWhiteSpace(libraryPath))
            {
                if (libraryPath.Contains("v4.0") || libraryPath.Contains("VS2010"))
                {
                    return fourOh;
                }
                if (libraryPath.Contains("v4.5") || libraryPath.Contains("VS2012"))
                {
                    return fourFive;
                }
            }

            if (assemblyName != null)
            {
                if (assemblyName.Version.Build == 40)
                {
                    return fourOh;
                }

                if (assemblyName.Version.Build == 45)
                {
                    return fourFive;
                }
            }

            return string.Empty;
        }
    }
}
