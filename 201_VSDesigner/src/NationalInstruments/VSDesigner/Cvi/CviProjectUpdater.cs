using System;
using System.IO;
using System.Collections.Specialized;

using NationalInstruments.VSDesigner.Utilities;

namespace NationalInstruments.VSDesigner.Cvi
{
	/// <summary>
	/// Provides methods for managing the update of UI callbacks.
	/// </summary>
    [System.CLSCompliant(false)]
    public sealed class CviProjectUpdater
    {
        // Make this class non-instantiable, since it just holds project globals.
        private CviProjectUpdater()
        {
		}

		public static void UpdateCallbackTimestamp(EnvDTE.Project project)
		{
			// Store the time we did this update
			project.Globals[StringDecoder.Decode("\u000F3(\u0019;668;91\u000E;86?")] = System.DateTime.Now.ToString();
			project.Globals.set_VariablePersists(StringDecoder.Decode("\u000F3(\u0019;668;91\u000E;86?"), true);
			project.Saved = true;
		}

		/// <summary>
		/// Writes the callback table when the project has UIR files and either no update
		/// has been recorded yet or a UIR file is newer than the last update.
		/// </summary>
		public static void HandleCallbackTable(EnvDTE.Project project)
		{
            // Stale file test is expensive, so first determine if any uir files are
            // out there.
            StringCollection uirFiles = AllUirFiles(project);

            if (uirFiles.Count == 0)
            {
                return;
            }

			if (!project.Globals.get_VariableExists(StringDecoder.Decode("\u000F3(\u0019;668;91\u000E;86?")))
			{
				// We have no information about the last update. Better do it now.
				Update(project, uirFiles);
			}
			else if (!CallbackTableUpdated(project, uirFiles))
			{
				// We have stale files, better update
				Update(project, uirFiles);
            }
		}

        private static StringCollection AllUirFiles(EnvDTE.Project project)
        {
            StringCollection files = new StringCollection();

            DoAllUirFiles(project.ProjectItems, files);

            return files;
        }

        private static void DoAllUirFiles(EnvDTE.ProjectItems items, StringCollection files)
        {
            foreach (EnvDTE.ProjectItem item in items)
            {
                for (int j = 1; j <= item.FileCount; j++)
                {
                    string filename = item.get_FileNames((short)j);

                    if (System.IO.File.Exists(filename) && StringUtil.CompareNoCase(System.IO.Path.GetExtension(filename), StringDecoder.Decode("t/3(")))
                    {
                        files.Add(filename);
                    }
                }
                
                DoAllUirFiles(item.ProjectItems, files);
            }
        }

		/// <summary>
		/// Checks all UIR files to see if they have been updated since the last UIR callback scan.
		/// </summary>
        private static bool CallbackTableUpdated(EnvDTE.Project project, StringCollection uirFiles)
		{
			System.DateTime lastUpdate;
			bool retVal;
			
			try
			{
				retVal	    = true;
                lastUpdate  = System.DateTime.Parse((string)project.Globals[StringDecoder.Decode("\u000F3(\u0019;668;91\u000E;86?")]);

                foreach (string uirFile in uirFiles)
				{
                    DateTime uirFileWriteTime = System.IO.File.GetLastWriteTime(uirFile);;
					// Record the write time of the last modified uir file. This is /pessimistic/ since it
					// doesn't take into account the possibility that one of the callbacks was enumerated
					// (although others were renamed or added) after the uir file was written to disk
					if (uirFileWriteTime > lastUpdate)
					{
						retVal = false;
						break;
					}
                }
			}
			catch (Exception)
			{
				retVal = false;
			}

			return retVal;
		}

        /// <summary>
        /// Updates the table and callback timestamp of the project.
        /// </summary>
        private static void Update(EnvDTE.Project project, StringCollection uirFiles)
        {
            CviUiResource.WriteCallbackTable(uirFiles, System.IO.Path.GetDirectoryName(project.FullName));
            UpdateCallbackTimestamp(project);
        }
    }
}
