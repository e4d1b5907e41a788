using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

using EnvDTE;
using NationalInstruments.MeasurementStudio.Msl;
using NationalInstruments.VSDesigner.VS;
using VDICE = Microsoft.VisualStudio.VCProjectEngine;
using MslComponent = NationalInstruments.MeasurementStudio.Msl.DotNETComponent;

namespace NationalInstruments.DotNET.Common
{
	/// <summary>
	/// Loads the .NET components from the library files (.msl) of the installed class libraries: each file describes
	/// the assembly of the same name beside it.
	/// </summary>
	[CLSCompliant(false)]
	public sealed class DotNETComponentLoader
	{
		private const string LibraryExtension = ".msl";

		private DotNETComponentLoader()
		{
		}

		/// <summary>
		/// The components of the class-library folders that the machine's registry lists, each knowing the components
		/// it needs and those that need it. For an existing project a component is selected when the project
		/// references it; for a new one when it is selected by default.
		/// </summary>
		public static DotNETComponentList LoadComponents(bool isExistingProject)
		{
			List<AssemblyLocation> locations = new List<AssemblyLocation>();
			using (var classLibraryKey = RegistryService.MStudioComponentClassLibraryKey)
			{
				AssemblyRegistrySearch.SearchKey(classLibraryKey, locations);
			}
			List<string> folders = locations.ConvertAll(location => location.Path);

			DotNETComponentList components = new DotNETComponentList();
			foreach (string file in MStudioLibrary.Search(folders))
			{
				DotNETComponent component = Read(file);
				if (component != null)
				{
					components.Add(component);
				}
			}

			foreach (DotNETComponent component in components)
			{
				foreach (string name in component.Dependencies)
				{
					foreach (DotNETComponent dependency in components)
					{
						if (string.Equals(dependency.Name, name, StringComparison.OrdinalIgnoreCase))
						{
							component.DependencyComponentList.Add(dependency);
							dependency.DependentComponentList.Add(component);
						}
					}
				}
			}

			Project project = isExistingProject ? VsDTE.ActiveProject : null;
			foreach (DotNETComponent component in components)
			{
				component.LoadSelection(project == null ? component.SelectedByDefault : IsReferenced(new VsProject(project), component));
			}
			return components;
		}

		/// <summary>
		/// The component of an assembly, from the library file beside it; null when there is none.
		/// </summary>
		public static DotNETComponent LoadComponent(string file)
		{
			string libraryFile = Path.ChangeExtension(file, LibraryExtension);
			return File.Exists(libraryFile) ? Read(libraryFile) : null;
		}

		// A library file that can't be read describes no component.
		private static DotNETComponent Read(string libraryFile)
		{
			MslComponent library;
			try
			{
				using (FileStream stream = File.OpenRead(libraryFile))
				{
					library = (MslComponent)new XmlSerializer(typeof(MslComponent)).Deserialize(stream);
				}
			}
			catch (InvalidOperationException)
			{
				return null;
			}

			DotNETComponent component = new DotNETComponent();
			component.Name = library.Name;
			component.Title = library.Title;
			component.Description = library.Description;
			component.Visible = library.Visible;
			component.SelectedByDefault = library.SelectedByDefault;
			component.Licensed = library.Licensed;
			component.Namespaces.AddRange(ToArray(library.Namespaces));
			foreach (AssemblyFile dependency in library.Dependencies)
			{
				component.Dependencies.Add(dependency.Name);
			}
			string assembly = Path.ChangeExtension(libraryFile, ".dll");
			component.Path = File.Exists(assembly) ? assembly : string.Empty;
			return component;
		}

		private static string[] ToArray(System.Collections.Specialized.StringCollection strings)
		{
			string[] result = new string[strings.Count];
			strings.CopyTo(result, 0);
			return result;
		}

		// Whether the project references the component, as DotNETProjectUpdater adds it.
		private static bool IsReferenced(VsProject project, DotNETComponent component)
		{
			if (project.IsCSharp || project.IsVB)
			{
				return project.VSProject.References.Find(component.Name) != null;
			}
			VDICE.VCProject vcProject = project.IsVc && VsDTE.VCProjectEngineInstalled ? project.Project.Object as VDICE.VCProject : null;
			VDICE.VCReferences references = vcProject == null ? null : vcProject.VCReferences as VDICE.VCReferences;
			return references != null && references.MatchName(component.Name, true);
		}
	}
}
