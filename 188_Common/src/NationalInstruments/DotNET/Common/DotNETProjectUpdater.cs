#pragma warning disable 1591

using System;

using EnvDTE;
using VDICE = Microsoft.VisualStudio.VCProjectEngine;
using VSLangProj;
using NationalInstruments.VSDesigner.Utilities;

namespace NationalInstruments.DotNET.Common
{
	/// <summary>
	/// Summary description for DotNETProjectUpdater.
	/// </summary>
	[CLSCompliant(false)]
	public class DotNETProjectUpdater
	{
		#region Private Data
		
		private DotNETProject m_Project = null;
		#endregion

		#region Public Constructor

		// constructor
        public DotNETProjectUpdater()
        {
            m_Project = new DotNETProject(VSDesigner.VS.VsDTE.ActiveProject);
        }
				
		#endregion		
		
		#region Internal Methods
		// return the .NET project
		internal DotNETProject GetProject()
		{
            return m_Project; 
		}
				
		#endregion		
		
		#region Public Methods

        public void Update(DotNETComponent component)
        {
            Update(new DotNETComponentList(component));
        }

		// update the project with specified list of .NET components
		public void Update(DotNETComponentList components)
		{			
			// Prevent user from touching a readonly file
			if(m_Project.IsReadOnly)
			{
                VSDesigner.UI.MStudioMessageBox.Show(global::LocalizedResources.Strings.Labels.Menus.MenuHints.GetMenuItemName(), System.Windows.Forms.MessageBoxIcon.Warning);
				return;
			}
			
			ProcessUsings(components);
			ProcessReferences(components);
		}

		#endregion
		
		#region Private Methods

        // process the reference of the project based on managed or unmanaged
		private void ProcessReferences(DotNETComponentList components)
		{
			if(m_Project.IsCSharp || m_Project.IsVB)
			{
				Reference reference;

				foreach(DotNETComponent component in components)
				{
					reference = m_Project.VSProject.References.Find(component.Name);
					if(reference == null)
					{
						if(component.Selected == true)
						{
							m_Project.VSProject.References.Add(component.Path);
						}
					}
					else if(component.Selected == false)
					{					
						reference.Remove();
					}
				}
			}
			else if(m_Project.IsVc && VSDesigner.VS.VsDTE.VCProjectEngineInstalled)
			{
				ProcessVCComponents(components);
			}
		}

        // process the namespaces of a project
		private void ProcessUsings(DotNETComponentList components)
		{
			if(m_Project.IsVB)
			{
				string importString;

				// loop through the componentss
				foreach(DotNETComponent component in components)
				{
					// loop through the namespace in a vonponent
					foreach(string item in component.Namespaces)
					{
						importString = FindImport(item);
						// if there is no string matches the namespace
						// then add or remove it and add it to the project
						if(importString == null)
						{
							if(component.Selected == true)
							{
								m_Project.VSProject.Imports.Add(item);
							}
						}
						else
						{
							if(component.Selected == false)
							{
								m_Project.VSProject.Imports.Remove(item);
							}
						}
					}

				}
			}
		}

		// Retrieve a string from a VB.NET project's imports based on a namespace
		private string FindImport(string nameSpace)
		{
			string result = null;
			foreach(string item in m_Project.VSProject.Imports)
			{
				if(item == nameSpace)
				{
					result = item;
					break;
				}
			}
			return result;
		}

        // Update all references to unmanaged DLLs for the project.
		private void ProcessVCComponents(DotNETComponentList components)
		{
			// get the VC project
			VDICE.VCProject project = m_Project.Project.Object as VDICE.VCProject;
			if(project != null)
			{
				// get the VC references
				VDICE.VCReferences references = project.VCReferences as VDICE.VCReferences;
				if(references != null)
				{
					// loop through the component list
					foreach(DotNETComponent component in components)
					{
						// we could not match the component with references name(s)
						if(!references.MatchName(component.Name, true))
						{
							if(component.Selected == true)
							{
								references.AddAssemblyReference(component.Path);
							}
						}
						else
						{
							if(component.Selected == false)
							{
								for(int i = 1; i <= references.Count; i++)
								{
									VDICE.VCReference reference = references.Item(i) as VDICE.VCReference;
									if(reference != null && StringUtil.CompareNoCase(reference.Name, component.Name))
									{
										reference.Remove();
									}
								}
							}
						}

					}
				}
			}
		}
				
		#endregion
	}
}
