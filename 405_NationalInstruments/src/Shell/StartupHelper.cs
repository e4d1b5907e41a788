using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part): the helper a product's Main (230) starts with. It decides between preparing the
    // installation and a normal launch, prepares the installation, and runs the launch's background work beside the shell.

    /// <summary>Prepares a product's installation or accompanies its launch.</summary>
    public class StartupHelper
    {
        /// <summary>The command-line switch that asks for the installation to be prepared instead of a launch.</summary>
        public const string PrepInstallSwitch = "prepinstall";

        private readonly string[] _arguments;
        private Thread _backgroundThread;

        /// <summary>Initializes a new instance of the <see cref="StartupHelper"/> class for the process's command line.</summary>
        /// <param name="productName">The name of the product.</param>
        public StartupHelper(string productName)
            : this(productName, Environment.GetCommandLineArgs().Skip(1).ToArray())
        {
        }

        /// <summary>Initializes a new instance of the <see cref="StartupHelper"/> class.</summary>
        /// <param name="productName">The name of the product.</param>
        /// <param name="arguments">The command line's arguments.</param>
        public StartupHelper(string productName, string[] arguments)
        {
            ProductName = productName;
            _arguments = arguments;
        }

        /// <summary>Gets the name of the product.</summary>
        public string ProductName { get; }

        /// <summary>Gets whether the command line asks for the installation to be prepared (<see cref="PrepInstallSwitch"/>).</summary>
        /// <returns>True to prepare the installation; false for a normal launch.</returns>
        public bool ShouldPrepInstall() => new Core.CommandLineArguments(_arguments).ContainsArgument(PrepInstallSwitch);

        /// <summary>
        /// Prepares the installation: builds the composition host of the product's feature set once, which reads the
        /// component folders and their catalogs, and disposes it. No licence is activated, so licensed parts stay out.
        /// </summary>
        /// <param name="info">The start information.</param>
        public void PrepInstall(StartupInfo info)
        {
            var featureSet = (ApplicationFeatureSet)info.CreateFeatureSet();
            using (ShellApplication.CreateHost(featureSet, null))
            {
            }
        }

        /// <summary>
        /// Starts the launch's background work while the shell starts: the assemblies of the feature set's component
        /// folders are loaded ahead on a background thread, so the shell's composition finds them loaded. <see cref="Join"/>
        /// waits for it.
        /// </summary>
        /// <param name="info">The start information.</param>
        public void Start(StartupInfo info)
        {
            var folders = ((ApplicationFeatureSet)info.CreateFeatureSet()).ComponentPaths.Select(location => location.RootPath).ToList();
            _backgroundThread = new Thread(() => LoadAssemblies(folders)) { IsBackground = true, Name = ProductName + " startup" };
            _backgroundThread.Start();
        }

        private static void LoadAssemblies(IEnumerable<string> folders)
        {
            foreach (var file in folders.Where(Directory.Exists).SelectMany(folder => Directory.EnumerateFiles(folder, "*.dll")))
            {
                try
                {
                    Assembly.LoadFrom(file);
                }
                catch (BadImageFormatException)
                {
                    // A native library beside the components: nothing to load.
                }
            }
        }

        /// <summary>Waits for the background work <see cref="Start"/> began to end.</summary>
        public void Join() => _backgroundThread?.Join();
    }
}
