using System;
using System.IO;

using EnvDTE;
using NationalInstruments.VSDesigner.ErrorHandling;

namespace NationalInstruments.DotNET.Common
{
	/// <summary>
	/// The add-item wizard of an assistant task in a C# or Visual Basic project: it writes the task file (.mxb) into the
	/// project's folder, from the task template that the wizard's .vsz file names, and adds it to the project.
	/// Written new: the wizards of the .NET assistants derive from it, and no part held it.
	/// </summary>
	public abstract class DotNETAddAssistantTaskWizard : IDTWizard
	{
		private ProjectItems m_ProjectItems;
		private string m_TaskFile;
		private string m_TemplateFile;

		/// <summary>
		/// The IDE runs the wizard: the task is added when the parameters are taken; an error is reported to the user
		/// and the wizard fails.
		/// </summary>
		public void Execute(object Application, IntPtr hwndOwner, ref object[] ContextParams, ref object[] CustomParams, ref wizardResult retval)
		{
			try
			{
				retval = Initialize(ContextParams, CustomParams);
				if (retval == wizardResult.wizardResultSuccess)
				{
					// The template is copied under the item's name; an item of that name in the folder is not replaced.
					File.Copy(m_TemplateFile, m_TaskFile);
					m_ProjectItems.AddFromFile(m_TaskFile);
				}
			}
			catch (Exception exception)
			{
				ExceptionHandler.HandleException(exception);
				retval = wizardResult.wizardResultFailure;
			}
		}

		/// <summary>
		/// Takes the IDE's context parameters (the project items at 2, the local directory at 3, the item name at 4) and
		/// the task template, the first custom parameter.
		/// </summary>
		protected virtual wizardResult Initialize(object[] contextParams, object[] customParams)
		{
			m_ProjectItems = (ProjectItems)contextParams[2];
			m_TaskFile = Path.Combine((string)contextParams[3], (string)contextParams[4]);
			m_TemplateFile = (string)customParams[0];
			return wizardResult.wizardResultSuccess;
		}
	}
}
