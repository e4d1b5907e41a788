using System;
using System.Collections.Generic;
using System.IO;
using EnvDTE;
using System.ComponentModel.Design;
using NationalInstruments.MeasurementStudio;
using VSLangProj;
using Microsoft.Win32;
using System.Reflection;

namespace NationalInstruments.DAQmx.ComponentModel.Design
{
    /// <summary>
	/// Manages reference additions and resolves assemblies for a project.
	/// </summary>
	internal class AssemblyReferenceManager
	{
		private const string PathValueName = "Path";
	
		private VSLangProj.References _references;
		private ITypeResolutionService _resolutionService;
		private List<string> _addedAssemblyNames;

		// assembly name|registry key path
		private static Dictionary<string, string> referenceBasePathKeyTable;

		static AssemblyReferenceManager()
		{
			referenceBasePathKeyTable = new Dictionary<string, string>();
			// Keys are file names with extension, and each value is a registry path under HKLM
			// whose "Path" value must name an existing file. Initialize checks every entry in this
			// table.
			referenceBasePathKeyTable.Add("NationalInstruments.Common.dll", @"SOFTWARE\National Instruments\Measurement Studio\VS2013\Components\DotNET\Common");
			referenceBasePathKeyTable.Add("NationalInstruments.DAQmx.dll", @"SOFTWARE\National Instruments\Measurement Studio\VS2013\Components\DotNET\NationalInstruments.DAQmx");
			referenceBasePathKeyTable.Add("NationalInstruments.DAQmx.ComponentModel.dll", @"SOFTWARE\National Instruments\Measurement Studio\VS2013\Components\DotNET\NationalInstruments.DAQmx.ComponentModel");
			referenceBasePathKeyTable.Add("NationalInstruments.UI.dll", @"SOFTWARE\National Instruments\Measurement Studio\VS2013\Components\DotNET\UI");
			referenceBasePathKeyTable.Add("NationalInstruments.UI.WindowsForms.dll", @"SOFTWARE\National Instruments\Measurement Studio\VS2013\Components\DotNET\UI.WindowsForms");
		}
              
		/// <summary>
		/// Initializes a new instance of the <see cref="AssemblyReferenceManager"/> class for a designer host.
		/// </summary>
		/// <param name="provider">A service provider.</param>
		private AssemblyReferenceManager(IServiceProvider provider)
		{
			ParameterCheck.ValidateNotNull(provider, "provider");

			// When the constructor takes a provider, the resolution service is captured so that
			// added references can also be registered with the designer.
			_resolutionService = DesignUtility.GetService<ITypeResolutionService>(provider);
			Project project = DesignUtility.GetCurrentProject(provider);
            Initialize(project);

		}

        /// <summary>
        /// Initializes a new instance of the <see cref="AssemblyReferenceManager"/> class for an EnvDTE project..
        /// </summary>
        /// <param name="provider">An EnvDTE project.</param>
        private AssemblyReferenceManager(Project project)
        {
            ParameterCheck.ValidateNotNull(project, "project");
            // With no resolution service, AddAssembly only changes the project references and
            // never notifies a designer.
            _resolutionService = null;
            Initialize(project);

        }

        private void Initialize(Project project)
        {
            ParameterCheck.ValidateNotNull(project, "project");
            VSProject vsproject;

            // The earlier validation already rejects null, so this guard only matters if that
            // check returns without throwing.
            if (project != null)
            {
                vsproject = project.Object as VSProject;
                if (vsproject == null)
                {
                    // The project must be a VB or C# project.
                    throw ExceptionBuilder.ProjectReferenceIsNotVSProject();
                }

                _references = vsproject.References;
                if (_references == null)
                {
                    // The project must be a valid VB or C# project.
                    throw ExceptionBuilder.VSProjectReferencesIsNull();
                }
            }

            _addedAssemblyNames = new List<string>();

            // Make sure we have a valid installation
            string BasePath = string.Empty;
            // Every entry in the table must resolve to an existing file, even if the caller never
            // adds that assembly; one bad entry makes construction fail.
            foreach (KeyValuePair<string, string> reference in referenceBasePathKeyTable)
            {
                RegistryKey key = Registry.LocalMachine.OpenSubKey(reference.Value);
                try
                {
                    if (key == null)
                    {
                        throw ExceptionBuilder.FailedToAddProjectReferences();
                    }
                    BasePath = key.GetValue(PathValueName) as string;
                    if (BasePath == null || !File.Exists(BasePath))
                    {
                        throw ExceptionBuilder.FailedToAddProjectReferences();
                    }
                }
                finally
                {
                    // Dispose runs in finally so the key is closed on both the throwing and the
                    // successful path.
                    if (key != null)
                    {
                        key.Dispose();
                    }
                }
            }

        }

		/// <summary>
		/// Creates an instance of the <see cref="AssemblyReferenceManager"/> class using a designer host.
		/// </summary>
		/// <param name="provider">A service provider.</param>
		public static AssemblyReferenceManager FromDesignerHost(IServiceProvider provider)
		{
			ParameterCheck.ValidateNotNull(provider, "provider");

			AssemblyReferenceManager refManager = new AssemblyReferenceManager(provider);
			return refManager;
		}

		/// <summary>
		/// Creates an instance of the <see cref="AssemblyReferenceManager"/> class using an EnvDTE project.
		/// </summary>
		/// <param name="provider">An EnvDTE project.</param>
		public static AssemblyReferenceManager FromProject(Project project)
		{
			ParameterCheck.ValidateNotNull(project, "project");
			
			AssemblyReferenceManager refManager = new AssemblyReferenceManager(project);
			return refManager;
		}

		/// <summary>
		/// Dectects if the specified assembly is part of the references collection and adds the it if not present.
		/// </summary>
		/// <param name="assemblyName">The assembly name.</param>
		public void AddAssembly(string assemblyName)
		{
			ParameterCheck.ValidateNotEmpty(assemblyName, "assemblyName");
            if (_references != null)
            {
                // The lookup uses the file name without its extension, so an assembly already
                // referenced is neither added again nor recorded for rollback.
                Reference reference = GetReference(assemblyName);
                if (reference == null)
                {
                    // Get the path of the assembly to add.
                    string Path = string.Empty;
                    string keyPath;
                    // A name not found in the table is used directly as the registry key path
                    // under HKLM.
                    if (!referenceBasePathKeyTable.TryGetValue(assemblyName, out keyPath))
                    {
                        keyPath = assemblyName;
                    }
                    using (RegistryKey key = Registry.LocalMachine.OpenSubKey(keyPath))
                    {
                        if (key == null)
                        {
                            throw ExceptionBuilder.FailedToAddProjectReferences();
                        }
                        Path = key.GetValue(PathValueName) as string;
                        if (Path == null || !File.Exists(Path))
                        {
                            throw ExceptionBuilder.FailedToAddProjectReferences();
                        }
                    }

                    // Add the reference.
                    reference = _references.Add(Path);
                    // The designer is told about the reference only when it was added, its file
                    // exists and a resolution service is present.
                    if (reference != null && File.Exists(reference.Path) && _resolutionService != null)
                    {
                        // We manually make the reference to the service so that we won't call the IntelliSense update command immediately. 
                        AssemblyName an = AssemblyName.GetAssemblyName(reference.Path);
                        _resolutionService.ReferenceAssembly(an);
                    }

                    // Add the assembly to the added list.
                    _addedAssemblyNames.Add(assemblyName);
                }
            }
		}

		/// <summary>
		/// Removes the assemblies added by the <see cref="AssemblyReferenceManager"/> instance from the project.
		/// </summary>
		public void Rollback()
		{
            if (_references != null)
            {
                Reference reference;
                // Each name is looked up again, and one that is no longer present is skipped, so
                // calling this twice is harmless.
                foreach (string assemblyName in _addedAssemblyNames)
                {
                    reference = GetReference(assemblyName);
                    if (reference != null)
                    {
                        reference.Remove();
                    }
                }
            }
		}

		private VSLangProj.Reference GetReference(string assemblyName)
		{
			ParameterCheck.ValidateNotEmpty(assemblyName, "assemblyName");

			// Turns "NationalInstruments.DAQmx.dll" into "NationalInstruments.DAQmx", the form the
			// references collection searches by.
			string name = Path.GetFileNameWithoutExtension(assemblyName);
			return this._references.Find(name);
		}
    }
}
