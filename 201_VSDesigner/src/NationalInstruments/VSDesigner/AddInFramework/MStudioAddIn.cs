using System;
using EnvDTE;
using Microsoft.VisualStudio.CommandBars;
using NationalInstruments.VSDesigner.VS;

namespace NationalInstruments.VSDesigner.AddInFramework
{
	/// <summary>
	/// The base of the integration's add-ins: the connect class that the IDE creates and connects. On connection it
	/// takes the IDE's automation object, relays the IDE's events through AddInManager, lets the add-in set up its
	/// handlers and places the add-in's commands on the IDE's Tools menu; the IDE then runs a command through Exec.
	/// (The IDE calls OnConnection and OnDisconnection as members of its IDTExtensibility2 interface, whose assembly
	/// is not served: they stand here with the arguments the add-in uses, the IDE's automation object and the
	/// add-in's own object.)
	/// </summary>
	[CLSCompliant(false)]
	public abstract class MStudioAddIn : IDTCommandTarget
	{
		/// <summary>
		/// The command bar of the IDE that holds the add-ins' commands.
		/// </summary>
		public const string CommandBarName = "Tools";

		private readonly MStudioCommandBarItemCollection commandBarItems = new MStudioCommandBarItemCollection();

		/// <summary>
		/// The add-in's commands.
		/// </summary>
		public MStudioCommandBarItemCollection CommandBarItems
		{
			get { return commandBarItems; }
		}

		/// <summary>
		/// Hooks the add-in's handlers to the IDE's events.
		/// </summary>
		public abstract void SetupUI();

		/// <summary>
		/// Adds the add-in's commands to CommandBarItems.
		/// </summary>
		protected virtual void AddCommandBarItems()
		{
		}

		public void OnConnection(object application, object addInInst)
		{
			DTE dte = (DTE)application;
			VsDTE.Instance = dte;
			AddInManager.Connect(dte);
			SetupUI();
			AddCommandBarItems();

			CommandBar commandBar = ((CommandBars)dte.CommandBars)[CommandBarName];
			object[] contextGuids = new object[0];
			foreach (MStudioCommandBarItem item in commandBarItems)
			{
				Command command = dte.Commands.AddNamedCommand((AddIn)addInInst, item.Name, item.Caption, item.Caption, true, 0,
					ref contextGuids, (int)(vsCommandStatus.vsCommandStatusSupported | vsCommandStatus.vsCommandStatusEnabled));
				item.Button = (CommandBarControl)command.AddControl(commandBar, commandBar.Controls.Count + 1);
			}
		}

		public void OnDisconnection()
		{
			foreach (MStudioCommandBarItem item in commandBarItems)
			{
				if (item.Button != null)
				{
					item.Button.Delete(false);
					item.Button = null;
				}
			}
			AddInManager.Disconnect();
			VsDTE.Instance = null;
		}

		/// <summary>
		/// A command of the add-in is available while its control is enabled.
		/// </summary>
		public void QueryStatus(string CmdName, vsCommandStatusTextWanted NeededText, ref vsCommandStatus StatusOption, ref object CommandText)
		{
			MStudioCommandBarItem item = Find(CmdName);
			if (item != null)
			{
				StatusOption = vsCommandStatus.vsCommandStatusSupported;
				if (item.Button == null || item.Button.Enabled)
				{
					StatusOption |= vsCommandStatus.vsCommandStatusEnabled;
				}
			}
		}

		/// <summary>
		/// Runs the handler of the add-in's command.
		/// </summary>
		public void Exec(string CmdName, vsCommandExecOption ExecuteOption, ref object VariantIn, ref object VariantOut, ref bool Handled)
		{
			Handled = false;
			MStudioCommandBarItem item = Find(CmdName);
			if (item != null && ExecuteOption == vsCommandExecOption.vsCommandExecOptionDoDefault)
			{
				bool cancelDefault = false;
				item.Handler(item.Button, ref Handled, ref cancelDefault);
				Handled = true;
			}
		}

		// The IDE names a command by the add-in's ProgID and the command's name.
		private MStudioCommandBarItem Find(string commandName)
		{
			foreach (MStudioCommandBarItem item in commandBarItems)
			{
				if (commandName == item.Name || commandName.EndsWith("." + item.Name, StringComparison.Ordinal))
				{
					return item;
				}
			}
			return null;
		}
	}
}
