using System;
using EnvDTE;

namespace NationalInstruments.VSDesigner.AddInFramework
{
	/// <summary>
	/// Relays the IDE's solution, selection and file-command events to the add-ins of the integration. The first add-in
	/// that connects hooks the IDE's events.
	/// </summary>
	[CLSCompliant(false)]
	public sealed class AddInManager
	{
		private AddInManager()
		{
		}

		// The IDE's event sources stay referenced, or their handlers are dropped.
		private static DTE dte;
		private static SolutionEvents solutionEvents;
		private static SelectionEvents selectionEvents;
		private static CommandEvents commandEvents;

		/// <summary>The selection in the IDE changed.</summary>
		public static event EventHandler SelectionChanged;
		/// <summary>A new project was created (File.NewProject).</summary>
		public static event EventHandler NewProjectCreated;
		/// <summary>A project of the recent list was opened. The IDE's recent-project commands have no fixed name to
		/// recognize them by: nothing raises it.</summary>
		public static event EventHandler RecentProjectOpened;
		/// <summary>A project was opened (File.OpenProject).</summary>
		public static event EventHandler ProjectOpened;
		/// <summary>A solution was opened (File.OpenSolution).</summary>
		public static event EventHandler SolutionOpened;
		/// <summary>The solution was opened and its projects loaded.</summary>
		public static event EventHandler Opened;
		/// <summary>A project was added to the solution.</summary>
		public static event EventHandler ProjectAdded;
		/// <summary>A new project was added to the solution (File.AddNewProject).</summary>
		public static event EventHandler AddNewProject;
		/// <summary>An existing project was added to the solution (File.AddExistingProject).</summary>
		public static event EventHandler AddExistingProject;

		/// <summary>
		/// Hooks the IDE's events; called when an add-in connects.
		/// </summary>
		internal static void Connect(DTE application)
		{
			if (dte == application)
			{
				return;
			}
			dte = application;
			solutionEvents = application.Events.SolutionEvents;
			solutionEvents.Opened += OnOpened;
			solutionEvents.ProjectAdded += OnProjectAdded;
			selectionEvents = application.Events.SelectionEvents;
			selectionEvents.OnChange += OnSelectionChange;
			commandEvents = application.Events.get_CommandEvents(null, 0);
			commandEvents.AfterExecute += OnAfterExecute;
		}

		/// <summary>
		/// Unhooks the IDE's events and forgets the add-ins' handlers; called when the add-ins disconnect.
		/// </summary>
		internal static void Disconnect()
		{
			if (dte != null)
			{
				solutionEvents.Opened -= OnOpened;
				solutionEvents.ProjectAdded -= OnProjectAdded;
				selectionEvents.OnChange -= OnSelectionChange;
				commandEvents.AfterExecute -= OnAfterExecute;
			}
			dte = null;
			solutionEvents = null;
			selectionEvents = null;
			commandEvents = null;
			SelectionChanged = null;
			NewProjectCreated = null;
			RecentProjectOpened = null;
			ProjectOpened = null;
			SolutionOpened = null;
			Opened = null;
			ProjectAdded = null;
			AddNewProject = null;
			AddExistingProject = null;
		}

		private static void OnOpened()
		{
			Raise(Opened);
		}

		private static void OnProjectAdded(Project project)
		{
			Raise(ProjectAdded);
		}

		private static void OnSelectionChange()
		{
			Raise(SelectionChanged);
		}

		// The IDE's file commands, by name.
		private static void OnAfterExecute(string guid, int id, object customIn, object customOut)
		{
			string name = dte.Commands.Item(guid, id).Name;
			switch (name)
			{
				case "File.NewProject":
					Raise(NewProjectCreated);
					break;
				case "File.OpenProject":
					Raise(ProjectOpened);
					break;
				case "File.OpenSolution":
					Raise(SolutionOpened);
					break;
				case "File.AddNewProject":
					Raise(AddNewProject);
					break;
				case "File.AddExistingProject":
					Raise(AddExistingProject);
					break;
			}
		}

		private static void Raise(EventHandler handler)
		{
			if (handler != null)
			{
				handler(dte, EventArgs.Empty);
			}
		}
	}
}
