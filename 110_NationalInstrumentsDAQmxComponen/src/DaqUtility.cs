using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;
using NationalInstruments.MeasurementStudio;
using NationalInstruments.DAQmx;
using NationalInstruments.DAQmxUtil;
using NationalInstruments.DAQmx.Internal;

namespace NationalInstruments.DAQmx.ComponentModel.Design
{
	/// <summary>
	/// Provides helper methods that have a dependency on Measurement Studio or the MAX SDK.
	/// </summary>
	public static class DaqUtility
	{
		private const string IntegrationComponentsKey = @"SOFTWARE\National Instruments\Measurement Studio\VS2013\Components\Integration";
		private const int MStudio2010MajorVersion = 9;
		
		/// <summary>
		/// CodeGenerator ProgID for the Measurement Studio VB Code Generators.
		/// </summary>
		public const string MxbCodeGenerator = "NationalInstruments.MeasurementStudio.Tools.DotNET.MxbCodeGenerator.2013";

		#region "Task Methods"

		/// <summary>
		/// Returns the collection of Max tasknames that have AllowInteractiveEditing enabled.
		/// </summary>
		public static string[] GetMaxTaskNames()
		{
			List<string> maxTaskNames = new List<string>();
			SavedTaskInfo savedTaskInfo;
			// Every saved task is queried for its info, so the cost grows with the number of
			// tasks; tasks that do not allow interactive editing are left out, and with no tasks
			// the result is an empty array.
			foreach (string taskname in DaqSystem.Local.Tasks)
			{
				savedTaskInfo = DaqSystem.Local.GetSavedTaskInfo(taskname);
				if (savedTaskInfo.AllowInteractiveEditing)
				{
					maxTaskNames.Add(taskname);
				}
			}
			return maxTaskNames.ToArray();
		}

		/// <summary>
		/// Returns the task id for the task name
		/// </summary>
		/// <param name="taskname">DAQmx Task Name</param>
		/// <returns>DAQmx Task Id</returns>
		public static Guid GetMaxTaskId(string taskname)
		{
			ParameterCheck.ValidateNotEmpty(taskname, "taskname");

			Guid taskId = Guid.Empty;
			// The match ignores case, so "Task1" and "task1" find the same entry; the first
			// matching entry wins, and no match returns Guid.Empty.
			QueryList queryList = GetMaxTaskQueryList();
			if (queryList == null)
				return taskId;
			foreach (QueryListItem qlistItem in queryList)
			{
				if (String.Compare(qlistItem.Name, taskname, true) == 0)
				{
					taskId = qlistItem.ObjectID;
					break;
				}
			}
			return taskId;
		}

		/// <summary>
		/// Get a DAQmx Task Query List
		/// </summary>
		/// <returns>Returns a QueryList</returns>
		private static QueryList GetMaxTaskQueryList()
		{
			QueryList queryList = QueryList.GetTaskQuery();
			// A null query list is returned as is, so callers that enumerate it have to handle
			// null.
			if (queryList != null)
			{
				// Refresh before returning so that tasks saved since the list was last built are
				// included.
				queryList.Refresh();
			}
			return queryList;
		}
		#endregion

		#region "Utility Methods"

		/// <summary>
		/// Determines if the machine has Measurement Studio 2010 or newer integration installed.
		/// </summary>
		public static bool Integration2010OrNewerInstalled()
		{
			using (RegistryKey key = Registry.LocalMachine.OpenSubKey(IntegrationComponentsKey))
			{
				if (key == null)
					return false;

				// A missing value, or one that is not a string, counts as not installed.
				string version = key.GetValue("Version") as string;
				if (string.IsNullOrEmpty(version))
					return false;

				int majorVersion;
				// Only the part before the first dot is parsed, so "9.1.0" gives 9. If parsing
				// fails, majorVersion is 0 and the check below returns false.
				int.TryParse(version.Split('.')[0], out majorVersion);
				// Major version 9 or higher counts as installed; 8 and below do not.
				if (majorVersion < MStudio2010MajorVersion)
					return false;
			}
			return true;
		}

		#endregion

	}
}
