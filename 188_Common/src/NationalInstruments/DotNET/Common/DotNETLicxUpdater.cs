#pragma warning disable 1591

using System;
using System.Collections.Specialized;
using System.IO;
using System.Text.RegularExpressions;

using EnvDTE;
using NationalInstruments.VSDesigner.Utilities;

namespace NationalInstruments.DotNET.Common
{
	/// <summary>
	/// Summary description for DotNETLicxUpdater.
	/// </summary>
	[CLSCompliant(false)]
	public class DotNETLicxUpdater	
	{
		#region Private Data
		
		// .licx file path
		private string m_licxFilePath = null;
		
		private DotNETProject m_dndProject = null;
		#endregion
		
		#region Constructor and Destructor

		public DotNETLicxUpdater(Project project)
		{    
			if(project == null)
			{
				throw new ArgumentNullException(StringDecoder.Decode("*(50?9."), Resources.GetString_License());
			}
			
			m_dndProject = new DotNETProject(project);
			m_licxFilePath	= StringUtil.EnsureTrailingBackslash(m_dndProject.Directory) 
					+ Resources.GetString_LicenseFileName();
		}
	
		public DotNETLicxUpdater(string path)
		{
			m_licxFilePath			= path;
			m_dndProject			= null;
		}

		#endregion 

		#region Public Properties
		public bool IsReadOnly
		{
			get
			{
				if (File.Exists(m_licxFilePath))
				{
					if((File.GetAttributes(m_licxFilePath) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
						return true;
				}

				return false;
			}
		}
		
		#endregion 
		
		private bool OwnsLicxFile
		{
			// See if one of the projects files equal licx file path
			get
			{
				foreach(ProjectItem item in m_dndProject.Project.ProjectItems)
				{
					if(StringUtil.CompareNoCase(item.Name, Resources.GetString_LicenseFileName()))
					{
						return true;
					}
				}
				return false;
			}
		}

		#region Public Methods

		public void Update(DotNETComponent component)
		{
			Update(new DotNETComponentList(component));
		}

		public void Update(DotNETComponentList components)
		{
			if(HasLicensedComponents(components))
			{
				// Get license file
				// Create if if not exists
				if(!File.Exists(m_licxFilePath))
				{
					// create it
					FileStream fs = File.Create(m_licxFilePath);
					fs.Close();
				}
                if (this.IsReadOnly)
                {
                    return;
                }
				
                using (FileStream  licenseFile = File.Open(m_licxFilePath, FileMode.Open, FileAccess.ReadWrite))
                {
                    if (licenseFile == null)
                    {
                        return;
                    }
                    if (!licenseFile.CanRead || !licenseFile.CanSeek || !licenseFile.CanWrite)
                    {
                        return;
                    }

                    // licx file isnt part of a project project then add
                    // it as a project item
                    if (m_dndProject != null && !OwnsLicxFile)
                    {
                        m_dndProject.Project.ProjectItems.AddFromFile(m_licxFilePath);
                    }

                    StringCollection changeLines = ReadLicxFile(licenseFile);
                    int locationCriteria = FindLocationCriteria(changeLines);

                    foreach (DotNETComponent component in components)
                    {
                        if (component.Licensed)
                        {
                            // Merge it in the file
                            StringCollection strings = LicensedTypeScanner.FindLicensedTypes(component.Path);
                            foreach (string license in strings)
                            {
                                if (component.Selected)
                                {
                                    if (!changeLines.Contains(license))
                                    {
                                        changeLines.Insert(locationCriteria, license);
                                    }
                                }
                                else
                                {
                                    StringCollection foundStrings = SearchLicxFileContents(license, changeLines);
                                    foreach (string licensesToBeDeleted in foundStrings)
                                    {
                                        changeLines.Remove(licensesToBeDeleted);
                                    }
                                }
                            }
                        }
                    }

                    // update the license file
                    OpenLicxComments(changeLines);
                    RewriteLicxFile(licenseFile, changeLines);
                }

			}
		}

		// Remove a particular component from the <name>.licx file
		public void Remove(string name)
		{
			if(name == string.Empty)
			{
				return;
			}

            if (!File.Exists(m_licxFilePath))
            {
                return;
            }
            if (IsReadOnly)
            {
                return;
            }

            using (FileStream licenseFile = File.Open(m_licxFilePath, FileMode.Open, FileAccess.ReadWrite))
            {
                if (licenseFile == null)
                {
                    return;
                }
                if (!licenseFile.CanRead || !licenseFile.CanSeek || !licenseFile.CanWrite)
                {
                    return;
                }

                StringCollection matches = new StringCollection();

                // Read the licx file into an array;
                StringCollection changeLines = ReadLicxFile(licenseFile);

                // Go through the contents of the file and see if we have a license for the selected component
                // possible candidates for removal
                foreach (string licenseString in changeLines)
                {
                    // See if the name equals the license name
                    // if yes then add it to the string match 
                    if (StringUtil.CompareNoCase(name, ExtractLicenseName(licenseString)))
                    {
                        matches.Add(licenseString);
                    }
                }

                // try to remove all the matches
                foreach (string matchingLicense in matches)
                {
                    changeLines.Remove(matchingLicense);
                }

                OpenLicxComments(changeLines);
                RewriteLicxFile(licenseFile, changeLines);
            }
		}

		/// <summary>
		/// Remove all the license value of the licx file
		/// </summary>
		public void RemoveAll()
		{
            if (!File.Exists(m_licxFilePath))
            {
                return;
            }
            if (IsReadOnly)
            {
                return;
            }

            string baseLicenseKey;
            StringCollection matches = new StringCollection();

            using (FileStream  licenseFile = File.Open(m_licxFilePath, FileMode.Open, FileAccess.ReadWrite))
            {
                if (licenseFile == null)
                {
                    return;
                }
                if (!licenseFile.CanRead || !licenseFile.CanSeek || !licenseFile.CanWrite)
                {
                    return;
                }

                baseLicenseKey = string.Format("{0}" + new DotNETComponent().Title, Resources.GetString_NationalInstrument());
                matches = new StringCollection();

                // Read the whole document
                StringCollection changeLines = ReadLicxFile(licenseFile);

                // lookup all those line that belongs to the vendor
                foreach (string licenseString in changeLines)
                {
                    if (StringUtil.CompareNoCase(baseLicenseKey, ExtractLicensePath(licenseString)))
                    {
                        matches.Add(licenseString);
                    }
                }

                // remove those lines
                foreach (string matchingLocation in matches)
                {
                    changeLines.Remove(matchingLocation);
                }

                OpenLicxComments(changeLines);
                RewriteLicxFile(licenseFile, changeLines);
            }
		}
	
		/// <summary>
		/// This function check if there is any licx file that is under the project.
		/// </summary>
		/// <param name="components">.NET component list</param>
		/// <returns>
		///  true - there is pre-existing license file
		///  false - there is no pre-existing file
		/// </returns>
		public bool HasLicensedComponents(DotNETComponentList components)
		{
			foreach(DotNETComponent component in components)
			{
				if(component.Licensed)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Check if the .licx file has the specified license name in it
		/// </summary>
		/// <param name="name">License name</param>
		/// <returns>true - found; false - not found</returns>
		public bool IsInFile(string name)
		{
			if(name == string.Empty)
			{
				return false;
			}
            if (!File.Exists(m_licxFilePath))
            {
                return false;
            }

            using (FileStream licenseFile = File.Open(m_licxFilePath, FileMode.Open, FileAccess.Read))
            {
                if (licenseFile == null)
                {
                        return false;
                }
                if (!licenseFile.CanRead || !licenseFile.CanSeek)
                {
                    return false;
                }

                StringCollection changeLines = ReadLicxFile(licenseFile);
                foreach (string licenseString in changeLines)
                {
                    if (StringUtil.CompareNoCase(name, ExtractLicenseName(licenseString)))
                    {
                        return true;
                    }
                }
            }
			return false;
		}

		public bool IsOutOfDate(DotNETComponentList components)
		{              
			// check for null as we may be used in magic installer to just see
			// if we have a license file with an invalid directory, and we will
			// just leave it in
			if(components == null)
			{
				return false;
			}
			if(components.Count == 0)
			{
				return false;
			}
			if(!File.Exists(m_licxFilePath))
			{
				return true;
			}

            using (FileStream licenseFile = File.Open(m_licxFilePath, FileMode.Open, FileAccess.Read))
            {
                if (licenseFile == null)
                {
                    return true;
                }
                if (!licenseFile.CanRead || !licenseFile.CanSeek)
                {
                    return true;
                }

                StringCollection changeLines = ReadLicxFile(licenseFile);
                foreach (DotNETComponent component in components)
                {
                    if (component.Licensed)
                    {
                        StringCollection componentKey = LicensedTypeScanner.FindLicensedTypes(component.Path);
                        foreach (string key in componentKey)
                        {
                            StringCollection foundStrings = SearchLicxFileContents(key, changeLines);

                            // if the result is less then one or more then one then it's invalid
                            if (foundStrings.Count != 1)
                            {
                                return true;
                            }

                            // see if key is same

                            if (!StringUtil.CompareNoCase(ExtractLicenseKey(key), ExtractLicenseKey(foundStrings[0])))
                            {
                                return true;
                            }
                        }
                    }
                }
            }

			return false;
		}

		#endregion
		
		#region Private Methods
		
		/// <summary>
		/// returns the lines of the licx file as a StringCollection
		/// </summary>
		/// <param name="licenseFile"></param>
		/// <returns></returns>
		private StringCollection ReadLicxFile(FileStream licenseFile)
		{
			StringCollection changeLines = new StringCollection();

			// Read the whole document
			StreamReader sr = new StreamReader(licenseFile);
			if(sr != null)
			{
				string licenseString = sr.ReadLine();
				while(licenseString != null)
				{
					changeLines.Add(licenseString.Trim());
					licenseString = sr.ReadLine();
				}
			}
			return changeLines;
		}
		
		/// <summary>
		/// Returns the index where the star comment exists (with added to create for unsuspecting but poor client)
		/// </summary>
		/// <param name="file"></param>
		/// <returns></returns>
		private int FindLocationCriteria(StringCollection file)
		{
			//((if the file doesnt exist yet or a Star exists but we also need its corresponding End
			// This is the blank file (and we need to add the star and end comments in addition
			// to the license
			if(!file.Contains(global::LocalizedResources.Strings.Labels.Menus.MenuActions.GetMenuShortcut()))
			{
				file.Add(global::LocalizedResources.Strings.Labels.Menus.MenuActions.GetMenuLabel());
				file.Add(global::LocalizedResources.Strings.Labels.Menus.MenuActions.GetMenuTooltip());
				file.Add(global::LocalizedResources.Strings.Labels.Menus.MenuActions.GetMenuShortcut());
				file.Add(global::LocalizedResources.Strings.Labels.Menus.MenuActions.GetMenuIcon());
			}
			// The star and middle of the file exists
			// find where the star location is in the file
			return file.IndexOf(global::LocalizedResources.Strings.Labels.Menus.MenuActions.GetMenuShortcut())+1;
		}

		/// <summary>
		/// Cleans up any empty slots if a star and comment are contiguous 
		/// i.e like this
		/// //--
		/// //--
		/// Removes the comment lines in this area
		/// </summary>
		/// <param name="file"></param>
		private void OpenLicxComments(StringCollection file)
		{
			int star = file.IndexOf(global::LocalizedResources.Strings.Labels.Menus.MenuActions.GetMenuShortcut());
			int end = file.IndexOf(global::LocalizedResources.Strings.Labels.Menus.MenuActions.GetMenuIcon());
			if((++star)==end)
			{
				// Close up the comments
				file.Remove(global::LocalizedResources.Strings.Labels.Menus.MenuActions.GetMenuLabel());
				file.Remove(global::LocalizedResources.Strings.Labels.Menus.MenuActions.GetMenuTooltip());
				file.Remove(global::LocalizedResources.Strings.Labels.Menus.MenuActions.GetMenuShortcut());
				file.Remove(global::LocalizedResources.Strings.Labels.Menus.MenuActions.GetMenuIcon());
			}
		}
		
		private void RewriteLicxFile(FileStream licenseFile, StringCollection lines)
		{
			// Clear the file again
			licenseFile.SetLength(0);

			// Put contents back
			StreamWriter  swFinal = new StreamWriter(licenseFile);
			foreach(string licenseString in lines)
			{
				swFinal.WriteLine(licenseString);
			}
			swFinal.Close();
		}

		// Strip a license string to get the license name
		private string ExtractLicenseName(string licenseString)
		{
			string[] tokens = Regex.Split(licenseString, StringDecoder.Decode("v"));
			if(tokens.Length >= 5)
			{
				return tokens[1].Trim();
			}
			else
			{
				return String.Empty;
			}
		}

		// Strip a license string to get the key
		private string ExtractLicenseKey(string licenseString)
		{
			string[] tokens = Regex.Split(licenseString, StringDecoder.Decode("v"));
			if(tokens.Length >= 5)
			{
				return tokens[2].Trim();
			}
			else
			{
				return String.Empty;
			}
		}

		// Strip a license string to get the path	
		private string ExtractLicensePath(string licenseString)
		{
			string[] tokens = Regex.Split(licenseString, StringDecoder.Decode("v"));
			if(tokens.Length >= 5)
			{
				return tokens[4].Trim();
			}
			else
			{
				return String.Empty;
			}
		}

		// extract the license name and license path from the strip and return
		private string GetLicenseName(string licenseString)
		{
			string[] tokens = Regex.Split(licenseString, StringDecoder.Decode("v"));
			if(tokens.Length >= 5)
			{
				string[] newTokens = new string[tokens.Length-1];
				int i = 0;
				for(int j = 0; j < tokens.Length; j++)
				{
					if(j != 2)
					{
                        newTokens[i++] = tokens[j];
					}
				}
				return string.Join(StringDecoder.Decode("v"), newTokens);
			}
			else
			{
				return string.Empty;
			}
		}

		// check if there are any lines in the licx file that matches the specific license
		// return a string collection
		private StringCollection SearchLicxFileContents(string license, StringCollection changeLines)
		{
			StringCollection foundStrings = new StringCollection();
			string licenseName = GetLicenseName(license);
			foreach(string contents in changeLines)
			{
				// See if the license name and license path match
				if(StringUtil.CompareNoCase(licenseName, GetLicenseName(contents)))
				{
					foundStrings.Add(contents);
				}
			}
			return foundStrings;
		}

		#endregion
	}
}
