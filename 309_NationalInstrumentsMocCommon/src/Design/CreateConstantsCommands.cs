using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
	/// <summary>
	/// Determines the type of constants created
	/// </summary>
	public static class CreateConstantsCommands
	{
		#region IsSelectionValid Methods

		/// <summary>
		/// Determines whether the given selection has any uninitialized terminals
		/// </summary>
		/// <param name="parameter">Command parameter</param>
		/// <param name="selection">The current selection</param>
		/// <param name="host">The composition host</param>
		/// <param name="site">Current document site</param>
		/// <param name="type">The type of constants looking for (required, recommended, all)</param>
		/// <returns>True iff there are terminals the command can create constants for.</returns>
		internal static bool HandleCanCreateConstants(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site, CreateConstantsType type)
		{
			var result = false;
			// Node view models are checked first; border nodes are considered only when no node
			// view model is selected, so a mixed selection ignores its border nodes.
			IEnumerable<NodeViewModel> nodeViewModels = selection.OfType<NodeViewModel>();
			if (nodeViewModels.Any())        // we have nodes
			{
				// Void-typed and hidden input terminals are excluded, since no useful constant can
				// be made for them.
				var terminalViewModels = from x in nodeViewModels.SelectMany(x => x.Model.Terminals)                        // find terminals
										 where x is NodeTerminal && x.Direction == Direction.Input                                        // only input terminals
										 where !x.Connected && !x.DataType.IsVoid() && x.Visible                                          // filter by terminals that aren't already connected to something
										 select x;

				switch (type)
				{
					case CreateConstantsType.Required:
						result = terminalViewModels.Any(x => x.Usage == TerminalUsage.Required);
						break;
					case CreateConstantsType.Recommended:
						result = terminalViewModels.Any(x => x.Usage == TerminalUsage.Recommended);
						break;
					case CreateConstantsType.All:
						result = terminalViewModels.Any();
						break;
					default:
						// Any value outside the three defined kinds throws instead of quietly
						// disabling the command.
						throw new ArgumentOutOfRangeException(nameof(type), type, null);
				}
			}
			else
			{
				var borderViewModels = selection.OfType<BorderNodeViewModel>();
				if (borderViewModels.Any())        // we have border nodes
				{
					// Border node terminals get no usage, type or visibility filter, so every
					// constant type enables on any unwired input.
					var terminalViewModels = from x in borderViewModels.SelectMany(x => ((BorderNode)x.Model).BorderNodeTerminals)  // find terminals
											 where x.Direction == Direction.Input                                                   // only input terminals
											 where !x.Connected                                                                     // filter by terminals that aren't already connected to something
											 select x;
					// The type argument is not used on this path; Required and Recommended are
					// treated the same as All.
					result = terminalViewModels.Any();
				}
			}
			return result;
		}

		#endregion IsSelectionValid Methods

		#region Create Constants Command List

		/// <summary>
		/// ConstantsSubgroupCommand
		/// </summary>
		public static readonly ICommandEx ConstantsSubgroupCommand = new ShellRelayCommand()
		{
			UniqueId = NationalInstruments.MocCommon.Design.CreateConstantsCommand.CommandDomain + ":ConstantsSubgroupCommand",
			LabelTitle = LocalizedStrings.CreateConstants_ConstantsSubgroupCommand,
			Weight = 0.8
		};

		/// <summary>
		/// The command to create all constants
		/// </summary>
		public static readonly ICommandEx CreateConstantsCommand = new CreateConstantsCommand(CreateConstantsType.All)
		{
			UniqueId = NationalInstruments.MocCommon.Design.CreateConstantsCommand.CommandDomain + ":CreateConstantsCommand",
			Weight = 0.5
		};

		/// <summary>
		/// CreateConstantsMenu
		/// </summary>
		public static readonly ICommandEx CreateConstantsMenuParent = new RelayCommandEx(RelayCommandEx.HandleNoOp)
		{
			LabelTitle = LocalizedStrings.CreateConstantsMenuParent,
			UniqueId = NationalInstruments.MocCommon.Design.CreateConstantsCommand.CommandDomain + ":CreateConstantsMenuParent",
			Weight = 0.7,
			MenuParent = MenuPathCommands.RootMenu
		};

		/// <summary>
		/// CreateCustomConstantsCommand
		/// </summary>
		public static readonly ICommandEx CreateCustomConstantsCommand = new ShellRelayCommand()
		{
			UniqueId = NationalInstruments.MocCommon.Design.CreateConstantsCommand.CommandDomain + ":CreateCustomConstantsCommand",
			LabelTitle = LocalizedStrings.CustomDotDotDot,
			LargeImageSource = ResourceHelpers.LoadImage(typeof(CreateConstantsCommands), "Resources/CommandGroup/CreateConstants_32x32.png"),
			SmallImageSource = ResourceHelpers.LoadImage(typeof(CreateConstantsCommands), "Resources/CommandGroup/CreateConstants_32x32.png"),
			Weight = 0.1
		};

		/// <summary>
		/// Command to Create All Constants
		/// </summary>
		public static readonly ISelectionCommand CreateAllConstants = new CreateConstantsCommand(CreateConstantsType.All)
		{
			Shortcut = new ShellKeyGesture(System.Windows.Input.Key.M, PlatformModifierKeys.Control)
		};

		/// <summary>
		/// Command to Create Recommended Constants
		/// </summary>
		public static readonly ISelectionCommand CreateRecommendedConstants = new CreateConstantsCommand(CreateConstantsType.Recommended);

		/// <summary>
		/// Command to create Required Constants
		/// </summary>
		public static readonly ISelectionCommand CreateRequiredConstants = new CreateConstantsCommand(CreateConstantsType.Required)
		{
			Shortcut = new ShellKeyGesture(System.Windows.Input.Key.M, PlatformModifierKeys.Control | PlatformModifierKeys.Shift)
		};

		#endregion Create Constants Comamnd List
	}
}
