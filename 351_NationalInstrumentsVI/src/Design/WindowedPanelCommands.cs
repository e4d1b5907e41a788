/*
 * Defines the configuration-pane commands that edit a VI's native front panel and its execution
 * window: the title and title option, the close, minimize and maximize buttons, scroll bars, auto
 * size, resize direction, canvas size limits, run location, startup location, window position and
 * monitor. Nearly every command pairs an update handler with an execute handler. The update
 * handler reads the panel found by GetPanelFromSite into the command parameter and returns whether
 * the command is enabled. The execute handler writes the parameter's value back to the panel or
 * its execution window model inside a user transaction. AddDocumentCommandContent and
 * AddCanvasSizeCommands arrange the static commands into groups and a grid of the presentation
 * context. The commands themselves keep no per-panel state, so each update handler re-reads the
 * model and the pane follows undo and edits made elsewhere.
 */
namespace NationalInstruments.VI.Design
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;
	using System.Globalization;
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using Antlr.Runtime;
	using NationalInstruments;
	using NationalInstruments.Composition;
	using NationalInstruments.Controls;
	using NationalInstruments.Controls.Primitives;
	using NationalInstruments.Controls.Shell;
	using NationalInstruments.Core;
	using NationalInstruments.DataTypes;
	using NationalInstruments.Design;
	using NationalInstruments.PanelCommon.Design;
	using NationalInstruments.PanelCommon.SourceModel;
	using NationalInstruments.Restricted.FeatureToggles;
	using NationalInstruments.Shell;
	using NationalInstruments.SourceModel;
	using NationalInstruments.VI.Resources;
	using NationalInstruments.VI.SourceModel;
	
	/// <summary>
	/// Shared configuration panel commands for windowed panels
	/// </summary>
	public static class WindowedPanelCommands
	{
		/// <summary>
		/// A string to prepend to command uniqueIds for commands dealing with configuration panes
		/// </summary>
		public static readonly string CommandsUniqueIdPrefix = "NI.WindowedPanelCommands" + ":";

		#region General Commands

		/// <summary>
		/// Panel title option command.
		/// </summary>
		public static readonly ICommandEx WindowTitleOptionCommand = new ShellCommandInstance(
			new ShellRelayCommand(OnWindowTitleOption, UpdateWindowTitleOption)
			{
				UniqueId = GuidelineLayoutCommands.CommandsUniqueIdPrefix + "WindowTitleOptionCommand",
				LabelTitle = LocalizedStrings.WindowedPanelCommands_WindowTitleOptionCommandName,
				UIType = ProtoFormFactorResources.ConfigurationPaneDropDownCommandName,
				Weight = 0.2,
			},
			WindowTitleOptionCommandParameter);

		/// <summary>
		/// The command parameter which exposes the possible window title options
		/// </summary>
		public static ICommandParameter WindowTitleOptionCommandParameter => new ChoiceCommandParameter()
		{
			Choices = new[]
			{
				new ChoiceCommandParameterChoice(
					WindowTitleOption.None,
					null,
					LocalizedStrings.WindowPanelCommands_WindowTitleOption_Empty),
				new ChoiceCommandParameterChoice(
					WindowTitleOption.Title,
					null,
					LocalizedStrings.WindowPanelCommands_WindowTitleOption_Title),
				new ChoiceCommandParameterChoice(
					WindowTitleOption.Filename,
					null,
					LocalizedStrings.WindowPanelCommands_WindowTitleOption_Filename),
			},
		};

		/// <summary>
		/// Title command.
		/// </summary>
		public static readonly ICommandEx TitleCommand = new ShellRelayCommand(OnPanelTitle, UpdatePanelTitle)
		{
			UniqueId = GuidelineLayoutCommands.CommandsUniqueIdPrefix + "TitleCommand",
			LabelTitle = LocalizedStrings.WindowedPanelCommands_PanelTitleCommandName,
			UIType = ProtoFormFactorResources.ConfigurationPaneTextBoxCommandName,
			Weight = 0.1,
		};

		/// <summary>
		/// Allow close command.
		/// </summary>
		public static readonly ICommandEx AllowCloseCommand = new ShellRelayCommand(OnAllowClose, UpdateAllowClose)
		{
			UniqueId = GuidelineLayoutCommands.CommandsUniqueIdPrefix + "AllowCloseCommand",
			LabelTitle = LocalizedStrings.WindowedPanelCommands_AllowCloseCommandName,
			UIType = ProtoFormFactorResources.ConfigurationPaneCheckBoxCommandName,
			Weight = 0.4,
		};

		/// <summary>
		/// Allow minimize command.
		/// </summary>
		public static readonly ICommandEx AllowMinimizeCommand = new ShellRelayCommand(OnAllowMinimize, UpdateAllowMinimize)
		{
			UniqueId = GuidelineLayoutCommands.CommandsUniqueIdPrefix + "AllowMinimizeCommand",
			LabelTitle = LocalizedStrings.WindowedPanelCommands_AllowMinimizeCommandName,
			UIType = ProtoFormFactorResources.ConfigurationPaneCheckBoxCommandName,
			Weight = 0.41,
		};

		/// <summary>
		/// Allow maximize command.
		/// </summary>
		public static readonly ICommandEx AllowMaximizeCommand = new ShellRelayCommand(OnAllowMaximize, UpdateAllowMaximize)
		{
			UniqueId = GuidelineLayoutCommands.CommandsUniqueIdPrefix + "AllowMaximizeCommand",
			LabelTitle = LocalizedStrings.WindowedPanelCommands_AllowMaximizeCommandName,
			UIType = ProtoFormFactorResources.ConfigurationPaneCheckBoxCommandName,
			Weight = 0.42,
		};

		/// <summary>
		/// Declared as a field ahead of ScrollBarVisibilityCommand because static initializers run
		/// in textual order; placed after the command, this field would still be null when the
		/// command is built. The four choices carry ScrollBarVisibilityOptions values, which
		/// SetChosenScrollingDirection later splits into separate horizontal and vertical
		/// visibilities.
		/// </summary>
		private static readonly ICommandParameter ScrollBarVisibilityCommandParameter = new ChoiceCommandParameter()
		{
			Choices = new[]
			{
				new ChoiceCommandParameterChoice(ScrollBarVisibilityOptions.None, null, LocalizedStrings.WindowPanelCommands_ScrollBarVisibilityOption_None),
				new ChoiceCommandParameterChoice(ScrollBarVisibilityOptions.AutoVertically, null, LocalizedStrings.WindowPanelCommands_ScrollBarVisibilityOption_AutoVertically),
				new ChoiceCommandParameterChoice(ScrollBarVisibilityOptions.AutoHorizontally, null, LocalizedStrings.WindowPanelCommands_ScrollBarVisibilityOption_AutoHorizontally),
				new ChoiceCommandParameterChoice(ScrollBarVisibilityOptions.AutoAll, null, LocalizedStrings.WindowPanelCommands_ScrollBarVisibilityOption_AutoAll),
			},
		};

		/// <summary>
		/// Scroll bar visibility command.
		/// </summary>
		public static readonly ICommandEx ScrollBarVisibilityCommand = new ShellCommandInstance(
			new ShellRelayCommand(OnScrollBarVisibility, UpdateScrollBarVisibility)
			{
				UniqueId = GuidelineLayoutCommands.CommandsUniqueIdPrefix + "ScrollBarVisibilityCommand",
				LabelTitle = LocalizedStrings.WindowPanelCommands_ScrollbarVisibility_CommandName,
				UIType = ProtoFormFactorResources.ConfigurationPaneDropDownCommandName,
				Weight = 0.46,
			},
			ScrollBarVisibilityCommandParameter);

		/// <summary>
		/// Flags let one value describe both axes. GetChosenScrollingDirection ORs in one bit per
		/// axis whose scroll bar is Auto, and the result must equal one of the four drop-down
		/// choices for the selection to show.
		/// </summary>
		[Flags]
		internal enum ScrollBarVisibilityOptions
		{
			/// <summary>
			/// Zero, matching the empty start value in GetChosenScrollingDirection; choosing it
			/// sets both scroll bars to Hidden.
			/// </summary>
			None = 0,
			/// <summary>
			/// Bit value 2; bit value 1 is not used by any member.
			/// </summary>
			AutoVertically = 1 << 1,
			/// <summary>
			/// Bit value 4, so it never overlaps AutoVertically.
			/// </summary>
			AutoHorizontally = 1 << 2,
			/// <summary>
			/// Equals 2 | 4 = 6, so a panel with both scroll bars on Auto reads back as this single
			/// choice rather than either one-axis entry.
			/// </summary>
			AutoAll = AutoVertically | AutoHorizontally,
		}

		/// <summary>
		/// Values of the startup-location drop-down. SetWindowStartupLocation maps each one to a
		/// window state plus a startup location, and GetWindowStartingLocation maps that pair back.
		/// The drop-down lists Maximized before Minimized, which differs from the numeric order
		/// here.
		/// </summary>
		private enum WindowStartupLocationAndState
		{
			/// <summary>
			/// Centered, Minimized and Maximized all store CenterScreen as the startup location;
			/// only Manual stores Manual.
			/// </summary>
			Centered = 0,
			Manual = 1,
			Minimized = 2,
			Maximized = 3,
		}

		/// <summary>
		/// Execute handler for WindowTitleOptionCommand. It resolves the panel from the edit site
		/// and hands the choice to the internal overload. Nothing happens when the active document
		/// is not a VI with a native front panel.
		/// </summary>
		private static void OnWindowTitleOption(
			ICommandParameter parameter,
			ICompositionHost host,
			DocumentEditSite site)
		{
			// An `as` cast, so a parameter of another type becomes null here, and the overload
			// below then ignores the call.
			var command = parameter as ChoiceCommandParameter;

			NativeFrontPanel panel = GetPanelFromSite(site);
			if (panel != null)
			{
				OnWindowTitleOption(panel, command);
			}
		}

		/// <summary>
		/// Overload that needs no edit site. A null panel or a null choice leaves the model
		/// untouched, and no transaction is opened.
		/// </summary>
		internal static void OnWindowTitleOption(NativeFrontPanel panel, ChoiceCommandParameter choice)
		{
			if (panel != null && choice != null)
			{
				// The change is made inside a user-purpose transaction so it forms one named edit.
				// Commit is reached only if the assignment does not throw.
				using (var activeTransaction = panel.TransactionManager.BeginTransaction("Set WindowTitleOption", TransactionPurpose.User))
				{
					// GetChosen returns the value of the selected choice. For this parameter that
					// value is one of the three WindowTitleOption values listed in
					// WindowTitleOptionCommandParameter, so the cast matches.
					panel.WindowTitleOption = (WindowTitleOption)ChoiceCommandParameter.GetChosen(choice);
					activeTransaction.Commit();
				}
			}
		}

		/// <summary>
		/// Update handler: it copies the panel's current option into the drop-down before the
		/// drop-down is shown, so the selection follows undo and edits made elsewhere.
		/// </summary>
		private static bool UpdateWindowTitleOption(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			NativeFrontPanel panel = GetPanelFromSite(site);
			if (panel != null)
			{
				ChoiceCommandParameter.SetChosen(parameter, panel.WindowTitleOption);
			}

			// Enablement depends only on the editor being writable. When no panel is found, the
			// command stays enabled and the parameter is left as it was.
			return !site.EditControl.IsReadOnly;
		}

		/// <summary>
		/// Update handler for the title text box. It fills the parameter with the panel's Title
		/// only when the parameter is a text parameter and a panel exists.
		/// </summary>
		private static bool UpdatePanelTitle(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			var command = parameter as TextCommandParameter;

			NativeFrontPanel panel = GetPanelFromSite(site);
			Document activeDocument = site.ActiveDocument;
			if (command != null && panel != null)
			{
				command.Text = panel.Title;
			}

			return !site.EditControl.IsReadOnly;
		}

		/// <summary>
		/// Execute handler: it forwards the text box's current text as the new panel title.
		/// </summary>
		private static void OnPanelTitle(
			ICommandParameter parameter,
			ICompositionHost host,
			DocumentEditSite site)
		{
			var command = parameter as TextCommandParameter;

			NativeFrontPanel panel = GetPanelFromSite(site);
			if (command != null && panel != null)
			{
				OnPanelTitle(panel, command.Text);
			}
		}

		/// <summary>
		/// Stores the given string as the title inside its own transaction. Only a null panel is
		/// filtered out; the string itself is not checked.
		/// </summary>
		internal static void OnPanelTitle(NativeFrontPanel panel, string title)
		{
			if (panel != null)
			{
				using (var activeTransaction = panel.TransactionManager.BeginTransaction("Set Panel Title", TransactionPurpose.User))
				{
					panel.Title = title;
					activeTransaction.Commit();
				}
			}
		}

		/// <summary>
		/// Update handler for the Allow close check box. The checkable view of the parameter is
		/// taken as the first ICheckableCommandParameter that QueryService returns. If there is
		/// none, or no panel, the check state is not touched.
		/// </summary>
		private static bool UpdateAllowClose(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			var command = parameter.QueryService<ICheckableCommandParameter>().FirstOrDefault();
			NativeFrontPanel panel = GetPanelFromSite(site);
			if (command != null && panel != null)
			{
				command.IsChecked = panel.AllowClose;
			}

			return !site.EditControl.IsReadOnly;
		}

		/// <summary>
		/// The new check state is never read here. A checkable parameter only has to be present,
		/// and the internal overload toggles the model value.
		/// </summary>
		private static void OnAllowClose(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			var command = parameter.QueryService<ICheckableCommandParameter>().FirstOrDefault();
			NativeFrontPanel panel = GetPanelFromSite(site);
			if (command != null && panel != null)
			{
				OnAllowClose(panel);
			}
		}

		/// <summary>
		/// Inverts AllowClose instead of storing a given value, so each call flips the setting.
		/// Example: if AllowClose is true, a call stores false. Precondition: panel is not null,
		/// since it is used without a check.
		/// </summary>
		internal static void OnAllowClose(NativeFrontPanel panel)
		{
			using (var activeTransaction = panel.TransactionManager.BeginTransaction("Set Allow Close", TransactionPurpose.User))
			{
				panel.AllowClose = !panel.AllowClose;
				activeTransaction.Commit();
			}
		}

		/// <summary>
		/// Same pattern as UpdateAllowClose, reading AllowMinimize into the check box.
		/// </summary>
		private static bool UpdateAllowMinimize(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			var command = parameter.QueryService<ICheckableCommandParameter>().FirstOrDefault();
			NativeFrontPanel panel = GetPanelFromSite(site);
			if (command != null && panel != null)
			{
				command.IsChecked = panel.AllowMinimize;
			}

			return !site.EditControl.IsReadOnly;
		}

		/// <summary>
		/// Same pattern as OnAllowClose: a checkable parameter and a panel must exist, and the
		/// state is then toggled by the overload.
		/// </summary>
		private static void OnAllowMinimize(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			var command = parameter.QueryService<ICheckableCommandParameter>().FirstOrDefault();
			NativeFrontPanel panel = GetPanelFromSite(site);
			if (command != null && panel != null)
			{
				OnAllowMinimize(panel);
			}
		}

		/// <summary>
		/// Flips AllowMinimize in one transaction; the panel must not be null.
		/// </summary>
		internal static void OnAllowMinimize(NativeFrontPanel panel)
		{
			using (var activeTransaction = panel.TransactionManager.BeginTransaction("Set Allow Minimize", TransactionPurpose.User))
			{
				panel.AllowMinimize = !panel.AllowMinimize;
				activeTransaction.Commit();
			}
		}

		/// <summary>
		/// Same pattern as UpdateAllowClose, reading AllowMaximize into the check box.
		/// </summary>
		private static bool UpdateAllowMaximize(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			var command = parameter.QueryService<ICheckableCommandParameter>().FirstOrDefault();
			NativeFrontPanel panel = GetPanelFromSite(site);
			if (command != null && panel != null)
			{
				command.IsChecked = panel.AllowMaximize;
			}

			return !site.EditControl.IsReadOnly;
		}

		/// <summary>
		/// Same pattern as OnAllowClose, for the maximize button.
		/// </summary>
		private static void OnAllowMaximize(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			var command = parameter.QueryService<ICheckableCommandParameter>().FirstOrDefault();
			NativeFrontPanel panel = GetPanelFromSite(site);
			if (command != null && panel != null)
			{
				OnAllowMaximize(panel);
			}
		}

		/// <summary>
		/// Flips AllowMaximize in one transaction; the panel must not be null.
		/// </summary>
		internal static void OnAllowMaximize(NativeFrontPanel panel)
		{
			using (var activeTransaction = panel.TransactionManager.BeginTransaction("Set Allow Maximize", TransactionPurpose.User))
			{
				panel.AllowMaximize = !panel.AllowMaximize;
				activeTransaction.Commit();
			}
		}

		/// <summary>
		/// Panel lookup used by every handler in this class. A null site, an active document that
		/// is not a VIDocument, a missing VirtualInstrument, or a front panel of another type all
		/// yield null, and callers treat null as "no panel".
		/// </summary>
		internal static NativeFrontPanel GetPanelFromSite(DocumentEditSite site)
		{
			var document = site?.ActiveDocument as VIDocument;
			return document?.VirtualInstrument?.FrontPanel as NativeFrontPanel;
		}

		/// <summary>
		/// Execute handler for the scroll bar drop-down. SetChosenScrollingDirection decodes the
		/// chosen value into per-axis settings.
		/// </summary>
		private static void OnScrollBarVisibility(
			ICommandParameter parameter,
			ICompositionHost host,
			DocumentEditSite site)
		{
			var command = parameter as ChoiceCommandParameter;

			NativeFrontPanel panel = GetPanelFromSite(site);
			if (panel != null)
			{
				OnScrollBarVisibility(panel, command);
			}
		}

		/// <summary>
		/// Both axes are changed inside one transaction, so undo restores the horizontal and
		/// vertical settings together.
		/// </summary>
		internal static void OnScrollBarVisibility(NativeFrontPanel panel, ChoiceCommandParameter choice)
		{
			if (panel != null && choice != null)
			{
				using (var activeTransaction = panel.TransactionManager.BeginTransaction("Set WindowScrollingDirection", TransactionPurpose.User))
				{
					SetChosenScrollingDirection(panel, choice);
					activeTransaction.Commit();
				}
			}
		}

		/// <summary>
		/// Update handler: it rebuilds the flag value from the two per-axis properties so the
		/// drop-down selects the matching entry.
		/// </summary>
		private static bool UpdateScrollBarVisibility(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			NativeFrontPanel panel = GetPanelFromSite(site);
			if (panel != null)
			{
				ScrollBarVisibilityOptions options = GetChosenScrollingDirection(panel);
				ChoiceCommandParameter.SetChosen(parameter, options);
			}

			return !site.EditControl.IsReadOnly;
		}

		/// <summary>
		/// Only Auto counts; any other visibility on an axis leaves that axis's bit clear. Example:
		/// vertical Auto with horizontal Hidden gives 2, the AutoVertically choice, and both axes
		/// Auto gives 6, the AutoAll choice.
		/// </summary>
		private static ScrollBarVisibilityOptions GetChosenScrollingDirection(NativeFrontPanel panel)
		{
			ScrollBarVisibilityOptions options = 0;
			if (panel.VerticalScrollBarVisibility == SMScrollBarVisibility.Auto)
			{
				options |= ScrollBarVisibilityOptions.AutoVertically;
			}

			if (panel.HorizontalScrollBarVisibility == SMScrollBarVisibility.Auto)
			{
				options |= ScrollBarVisibilityOptions.AutoHorizontally;
			}

			return options;
		}

		/// <summary>
		/// Reverse of GetChosenScrollingDirection. It writes only Auto or Hidden to each axis, so
		/// any other visibility the panel had is replaced.
		/// </summary>
		private static void SetChosenScrollingDirection(NativeFrontPanel panel, ChoiceCommandParameter choice)
		{
			var options = (ScrollBarVisibilityOptions)ChoiceCommandParameter.GetChosen(choice);
			panel.HorizontalScrollBarVisibility = GetScrollBarVisibilityFromOptions(options, ScrollBarVisibilityOptions.AutoHorizontally);
			panel.VerticalScrollBarVisibility = GetScrollBarVisibilityFromOptions(options, ScrollBarVisibilityOptions.AutoVertically);
		}

		/// <summary>
		/// Tests one axis bit. Example: options 4 with autoOption 4 gives Auto, while options 4
		/// with autoOption 2 gives Hidden. AutoAll (6) gives Auto for both axes.
		/// </summary>
		private static SMScrollBarVisibility GetScrollBarVisibilityFromOptions(ScrollBarVisibilityOptions options, ScrollBarVisibilityOptions autoOption)
		{
			return options.HasFlag(autoOption) ? SMScrollBarVisibility.Auto : SMScrollBarVisibility.Hidden;
		}

		/// <summary>
		/// Command to set the AutoStretch on the panel.
		/// </summary>
		public static readonly ICommandEx AutoSizeCommand =
			new ShellRelayCommand(HandleAutoSize, HandleCanAutoSize)
			{
				UniqueId = CommandsUniqueIdPrefix + "AutoStretchCommand",
				LabelTitle = LocalizedStrings.WindowPanelCommands_AutoSize,
				Weight = 0.3f,
				UIType = ProtoFormFactorResources.ConfigurationPaneCheckBoxCommandName
			};

		/// <summary>
		/// Execute handler for the auto-size check box. A checked box selects AutoSize and an
		/// unchecked one selects Resizable, so any other size mode the panel had is replaced.
		/// IsCheckedOrDefault is given true as its default.
		/// </summary>
		private static void HandleAutoSize(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			NativeFrontPanel panel = GetPanelFromSite(site);
			if (panel != null)
			{
				using (var activeTransaction = panel.TransactionManager.BeginTransaction("Set auto size", TransactionPurpose.User))
				{
					panel.PanelSizeMode = CheckableCommandParameter.IsCheckedOrDefault(parameter, true) ? PanelSizeMode.AutoSize : PanelSizeMode.Resizable;
					activeTransaction.Commit();
				}
			}
		}

		/// <summary>
		/// Update handler with a three-state check box: AutoSize shows as checked, Resizable as
		/// unchecked, and any other size mode as an indeterminate null.
		/// </summary>
		private static bool HandleCanAutoSize(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			NativeFrontPanel panel = GetPanelFromSite(site);
			if (panel != null)
			{
				bool isAutoSize = panel.PanelSizeMode == PanelSizeMode.AutoSize;
				CheckableCommandParameter.SetChecked(parameter, panel.PanelSizeMode == PanelSizeMode.AutoSize || panel.PanelSizeMode == PanelSizeMode.Resizable ? (bool?)isAutoSize : default(bool?));
				// This command is disabled when the editor is read-only or when there is no
				// panel.
				return !site.EditControl.IsReadOnly;
			}

			// Unlike most update handlers in this class, a missing panel disables this command
			// instead of leaving it enabled.
			return false;
		}

		/// <summary>
		/// Command to define the main group of items which are to be run in an execution window
		/// </summary>
		public static readonly ICommandEx RunBehaviorGroupCommand = new ShellRelayCommand(null, null)
		{
			UniqueId = CommandsUniqueIdPrefix + "RunBehaviorGroupCommand",
			LabelTitle = LocalizedStrings.WindowPanelCommands_RunBehaviorGroupCommandName,
			Weight = 0.3,
		};

		/// <summary>
		/// Command to define the group of commands around Window description and behavior
		/// </summary>
		public static readonly ICommandEx WindowGroupCommand = new ShellRelayCommand(null, null)
		{
			UniqueId = CommandsUniqueIdPrefix + "WindowGroupCommand",
			LabelTitle = LocalizedStrings.WindowPanelCommands_WindowGroupCommandName,
			Weight = 0.4,
		};

		/// <summary>
		/// Command to set the Panel execution mode - either in a separate window or the existing editor window.
		/// </summary>
		public static readonly ICommandEx PanelRunLocationGroupCommand = new ShellRelayCommand()
		{
			UniqueId = CommandsUniqueIdPrefix + "PanelRunLocationGroupCommand",
			LabelTitle = LocalizedStrings.WindowPanelCommands_PanelRunLocationCommandName,
			Weight = 0.3f,
		};

		/// <summary>
		/// Command to modify the resize behavior.
		/// </summary>
		public static readonly ICommandEx WindowResizeDirectionCommand = new ShellCommandInstance(
			new ShellRelayCommand(OnWindowResizeDirection, UpdateWindowResizeDirection)
			{
				UniqueId = GuidelineLayoutCommands.CommandsUniqueIdPrefix + "WindowResizeDirectionCommand",
				LabelTitle = LocalizedStrings.WindowedPanelCommands_WindowResizeDirectionCommandName,
				UIType = Controls.ProtoFormFactorResources.ConfigurationPaneDropDownCommandName,
				Weight = 0.45,
			},
			WindowResizeDirectionCommandParameter);

		/// <summary>
		/// The command parameter which exposes the possible 'resize direction options'
		/// </summary>
		public static ICommandParameter WindowResizeDirectionCommandParameter => new ChoiceCommandParameter()
		{
			Choices = new[]
			{
				new ChoiceCommandParameterChoice(
					SizingDirections.Both,
					null,
					LocalizedStrings.WindowPanelCommands_WindowResizeDirection_AllDirections),
				new ChoiceCommandParameterChoice(
					SizingDirections.Vertical,
					null,
					LocalizedStrings.WindowPanelCommands_WindowResizeDirection_Vertically),
				new ChoiceCommandParameterChoice(
					SizingDirections.Horizontal,
					null,
					LocalizedStrings.WindowPanelCommands_WindowResizeDirection_Horizontally),
				new ChoiceCommandParameterChoice(
					SizingDirections.None,
					null,
					LocalizedStrings.WindowPanelCommands_WindowResizeDirection_Disabled),
			},
		};

		/// <summary>
		/// Execute handler for the resize-direction drop-down. It does nothing without a panel, and
		/// the overload also ignores a non-choice parameter.
		/// </summary>
		private static void OnWindowResizeDirection(
			ICommandParameter parameter,
			ICompositionHost host,
			DocumentEditSite site)
		{
			var command = parameter as ChoiceCommandParameter;

			NativeFrontPanel panel = GetPanelFromSite(site);
			if (panel != null)
			{
				OnWindowResizeDirection(panel, command);
			}
		}

		/// <summary>
		/// Stores one of the four SizingDirections values offered by
		/// WindowResizeDirectionCommandParameter, inside a single transaction.
		/// </summary>
		internal static void OnWindowResizeDirection(NativeFrontPanel panel, ChoiceCommandParameter choice)
		{
			if (panel != null && choice != null)
			{
				using (var activeTransaction = panel.TransactionManager.BeginTransaction("Set WindowResizeDirection", TransactionPurpose.User))
				{
					panel.PanelSizeDirections = (SizingDirections)ChoiceCommandParameter.GetChosen(choice);
					activeTransaction.Commit();
				}
			}
		}

		/// <summary>
		/// Update handler: it selects the panel's current PanelSizeDirections in the drop-down.
		/// </summary>
		private static bool UpdateWindowResizeDirection(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			NativeFrontPanel panel = GetPanelFromSite(site);
			if (panel != null)
			{
				ChoiceCommandParameter.SetChosen(parameter, panel.PanelSizeDirections);
			}

			return !site.EditControl.IsReadOnly;
		}

		#endregion

		/// <summary>
		/// Adds the windowed panel commands to the configuration pane of the document.
		/// </summary>
		/// <param name="context">The presentation context to add the commands to.</param>
		public static void AddDocumentCommandContent(ICommandPresentationContext context)
		{
			// Everything here is placed under the panel tab of the configuration pane. The nested
			// using blocks scope the groups, so each Add lands in the innermost group that is
			// still open.
			using (context.AddConfigurationPaneContent(PanelCommonCommands.PanelTabCommand))
			{
				// General Group
				using (context.AddGroup(RunBehaviorGroupCommand))
				{
					// Auto size is offered only while this feature toggle is on; the other
					// commands in the pane are added either way.
					if (VIFeatureToggles.AreNativeWindowConfigurationCommandsEnabled)
					{
						context.Add(AutoSizeCommand);
					}

					// The two run-location commands form a radio group. Their check states come
					// from RunInWindow and its negation, so when a panel exists exactly one of
					// them shows as checked.
					using (context.AddGroup(
					PanelRunLocationGroupCommand,
					RadioGroupLayoutFactory.ForConfigurationPane))
					{
						context.Add(WindowExecutionLabVIEWEditorCommand);
						context.Add(WindowExecutionWindowedCommand);
					}
				}

				// Window appearance and behavior commands, in the order they are shown.
				using (context.AddGroup(WindowGroupCommand))
				{
					context.Add(TitleCommand);
					context.Add(WindowTitleOptionCommand);
					context.Add(AllowCloseCommand);
					context.Add(AllowMinimizeCommand);
					context.Add(AllowMaximizeCommand);
					// A separator attached to WindowResizeDirectionCommand sets the sizing and
					// scrolling commands apart from the title and window-button commands above.
					context.Add(new ShellCommandInstance(CommandHelpers.CreateAdjacentSeparator(WindowResizeDirectionCommand)));
					context.Add(WindowResizeDirectionCommand);
					context.Add(ScrollBarVisibilityCommand);
				}
			}
		}

		/// <summary>
		/// Adds the canvas size commands to the given context.
		/// </summary>
		/// <param name="context">The presentation context to add the commands to.</param>
		public static void AddCanvasSizeCommands(ICommandPresentationContext context)
		{
			// Three columns: an auto-width label column and two equal star columns for width and
			// height. With the 4 rows below, the grid has 12 cells, matching the twelve Add calls
			// in four rows of three: headers, default size, minimum size and maximum size.
			List<ColumnDefinition> columns = new List<ColumnDefinition>()
				{
					new ColumnDefinition()
					{
						Width = GridLength.Auto
					},
					new ColumnDefinition()
					{
						Width = new GridLength(1, GridUnitType.Star)
					},
					new ColumnDefinition()
					{
						Width = new GridLength(1, GridUnitType.Star)
					},
				};

			// The canvas size group uses the grid layout instead of the default stacked layout of
			// the pane.
			using (context.AddGroup(
				GuidelineLayoutCommands.CanvasSizeGroupCommand,
				new GridLayoutFactory
				{
					ColumnDefinitions = columns,
					NumberOfRows = 4,
				}))
			{
				// A blank top-left cell, so the Width and Height headers sit above their own
				// columns.
				context.Add(_emptyLabelCommand, StaticTextFactory.ForConfigurationPane);
				// The column header is drawn as centered static text without a separate label,
				// with a small bottom margin above the text boxes.
				context.Add(_canvasWidthLabelCommand, new StaticTextFactory()
				{
					CreateLabel = false,
					Text = _canvasWidthLabelCommand.LabelTitle,
					TextAlignment = TextAlignment.Center,
					Margin = new SMThickness(0, 0, 0, 5),
				});
				context.Add(_canvasHeightLabelCommand, new StaticTextFactory()
				{
					CreateLabel = false,
					Text = _canvasHeightLabelCommand.LabelTitle,
					TextAlignment = TextAlignment.Center,
					Margin = new SMThickness(0, 0, 0, 5),
				});

				// The default-size row reuses the general width and height commands of
				// PanelCommands with the shared numeric box factory.
				context.Add(_defaultCanvasSizeLabelCommand, StaticTextFactory.ForConfigurationPane);
				context.Add(PanelCommands.WidthCommand, CanvasSizeNumericTextBoxFactory);
				context.Add(PanelCommands.HeightCommand, CanvasSizeNumericTextBoxFactory);

				// The check box sits in the label column. While it is cleared,
				// CanSetPanelMinimumWidth and CanSetPanelMinimumHeight disable the two boxes in
				// this row.
				context.Add(EnableMinimumSizeCommand);
				context.Add(MinimumWidthCommand, CanvasSizeNumericTextBoxFactory);
				context.Add(MinimumHeightCommand, CanvasSizeNumericTextBoxFactory);

				// Same layout for the maximum row. Its boxes are enabled only while
				// EnforceMaximumSize is set.
				context.Add(EnableMaximumSizeCommand);
				context.Add(MaximumWidthCommand, CanvasSizeNumericTextBoxFactory);
				context.Add(MaximumHeightCommand, CanvasSizeNumericTextBoxFactory);
			}
		}

		/// <summary>
		/// Created on first use and then shared by all six size boxes in the canvas grid. The boxes
		/// are single-precision, with a range of 0 to 16000 and a 10-unit left margin, and they
		/// carry no label of their own.
		/// </summary>
		private static readonly Lazy<NumericTextBoxFactory> _canvasSizeNumericTextBoxFactory = new Lazy<NumericTextBoxFactory>(() => new NumericTextBoxFactory(
				SolvaNia.Single,
				new Range<float>(0, 16000),
				16f,
				true)
			{
				Margin = new SMThickness(10, 0, 0, 0),
				CreateLabel = false,
			});

		/// <summary>
		/// Gets the canvas size numeric text box factory.
		/// </summary>
		public static NumericTextBoxFactory CanvasSizeNumericTextBoxFactory => _canvasSizeNumericTextBoxFactory.Value;

		/// <summary>
		/// Label-only commands with no handlers. They exist only to supply titles for grid cells.
		/// </summary>
		private static readonly ICommandEx _defaultCanvasSizeLabelCommand = new ShellRelayCommand()
		{
			UniqueId = GuidelineLayoutCommands.CommandsUniqueIdPrefix + "DefaultCanvasSizeLabelCommand",
			LabelTitle = LocalizedStrings.WindowedPanelCommands_DefaultCanvasSizeName,
		};

		private static readonly ICommandEx _canvasWidthLabelCommand = new ShellRelayCommand()
		{
			UniqueId = GuidelineLayoutCommands.CommandsUniqueIdPrefix + "CanvasWidthLabelCommand",
			LabelTitle = LocalizedStrings.WindowedPanelCommands_WidthCommandName,
		};

		private static readonly ICommandEx _canvasHeightLabelCommand = new ShellRelayCommand()
		{
			UniqueId = GuidelineLayoutCommands.CommandsUniqueIdPrefix + "CanvasHeightLabelCommand",
			LabelTitle = LocalizedStrings.WindowedPanelCommands_HeightCommandName,
		};

		/// <summary>
		/// Empty-titled label for the blank grid cell.
		/// </summary>
		private static readonly ICommandEx _emptyLabelCommand = new ShellRelayCommand()
		{
			UniqueId = GuidelineLayoutCommands.CommandsUniqueIdPrefix + "EmptyLabelCommand",
			LabelTitle = string.Empty,
		};

		/// <summary>
		/// Command that allows setting whether minimum canvas size is enabled.
		/// </summary>
		public static readonly ICommandEx EnableMinimumSizeCommand = new ShellRelayCommand(SetEnablePanelMinimumSize, CanEnablePanelMinimumSize)
		{
			UniqueId = GuidelineLayoutCommands.CommandsUniqueIdPrefix + "EnableMinimumSizeCommand",
			LabelTitle = LocalizedStrings.WindowedPanelCommands_MinimumCanvasSizeName,
			UIType = ProtoFormFactorResources.ConfigurationPaneCheckBoxCommandName,
		};

		/// <summary>
		/// Command that allows setting the minimum width of the panel.
		/// </summary>
		public static readonly ICommandEx MinimumWidthCommand = new ShellRelayCommand(
			SetPanelMinimumWidth,
			CanSetPanelMinimumWidth)
		{
			UniqueId = GuidelineLayoutCommands.CommandsUniqueIdPrefix + "MinimumWidthCommand",
			LabelTitle = LocalizedStrings.WindowedPanelCommands_WidthCommandName,
		};

		/// <summary>
		/// Command that allows setting the minimum height of the panel.
		/// </summary>
		public static readonly ICommandEx MinimumHeightCommand = new ShellRelayCommand(
			SetPanelMinimumHeight,
			CanSetPanelMinimumHeight)
		{
			UniqueId = GuidelineLayoutCommands.CommandsUniqueIdPrefix + "MinimumHeightCommand",
			LabelTitle = LocalizedStrings.WindowedPanelCommands_HeightCommandName,
		};

		/// <summary>
		/// Command that allows setting whether maximum canvas size is enabled.
		/// </summary>
		public static readonly ICommandEx EnableMaximumSizeCommand = new ShellRelayCommand(SetEnablePanelMaximumSize, CanEnablePanelMaximumSize)
		{
			UniqueId = GuidelineLayoutCommands.CommandsUniqueIdPrefix + "EnableMaximumSizeCommand",
			LabelTitle = LocalizedStrings.WindowedPanelCommands_MaximumCanvasSizeName,
			UIType = ProtoFormFactorResources.ConfigurationPaneCheckBoxCommandName,
		};

		/// <summary>
		/// Command that allows setting the maximum width of the panel.
		/// </summary>
		public static readonly ICommandEx MaximumWidthCommand = new ShellRelayCommand(
			SetPanelMaximumWidth,
			CanSetPanelMaximumWidth)
		{
			UniqueId = GuidelineLayoutCommands.CommandsUniqueIdPrefix + "MaximumWidthCommand",
			LabelTitle = LocalizedStrings.WindowedPanelCommands_WidthCommandName,
		};

		/// <summary>
		/// Command that allows setting the maximum height of the panel.
		/// </summary>
		public static readonly ICommandEx MaximumHeightCommand = new ShellRelayCommand(
			SetPanelMaximumHeight,
			CanSetPanelMaximumHeight)
		{
			UniqueId = GuidelineLayoutCommands.CommandsUniqueIdPrefix + "MaximumHeightCommand",
			LabelTitle = LocalizedStrings.WindowedPanelCommands_HeightCommandName,
		};

		/// <summary>
		/// Command to set the panel to execute in the LabVIEW editor.
		/// </summary>
		public static readonly ICommandEx WindowExecutionLabVIEWEditorCommand = new ShellRelayCommand(SetLabVIEWExecutionMode, CanSetLabVIEWExecutionMode)
		{
			UniqueId = PanelLayoutCommands.CommandsUniqueIdPrefix + "LabVIEWEditorExecutionMode",
			UIType = ProtoFormFactorResources.ConfigurationPaneRadioCommandName,
			LabelTitle = LocalizedStrings.WindowPanelCommands_LabVIEWWindowExecutionName,
			Weight = 0.85,
		};

		/// <summary>
		/// Command to set the panel to execute in an execution window.
		/// </summary>
		public static readonly ICommandEx WindowExecutionWindowedCommand = new ShellRelayCommand(SetWindowedExecutionMode, CanSetWindowExecutionMode)
		{
			UniqueId = PanelLayoutCommands.CommandsUniqueIdPrefix + "WindowedExecutionMode",
			UIType = ProtoFormFactorResources.ConfigurationPaneRadioCommandName,
			LabelTitle = LocalizedStrings.WindowPanelCommands_SeparateWindowExecutionName,
			Weight = 0.85,
		};

		/// <summary>
		/// Update handler for the minimum-size check box: it checks the box when EnforceMinimumSize
		/// is set and makes it visible.
		/// </summary>
		private static bool CanEnablePanelMinimumSize(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			NativeFrontPanel panel = GetPanelFromSite(site);
			if (panel != null)
			{
				bool enforceMinimumSize = panel.EnforceMinimumSize;
				CheckableCommandParameter.SetChecked(parameter, enforceMinimumSize);
				parameter.Visible = true;
			}

			return !site.EditControl.IsReadOnly;
		}

		/// <summary>
		/// Stores the parameter value as the new EnforceMinimumSize. The cast requires the
		/// parameter to hold a bool.
		/// </summary>
		private static void SetEnablePanelMinimumSize(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			NativeFrontPanel panel = GetPanelFromSite(site);
			if (panel != null)
			{
				using (var activeTransaction = panel.TransactionManager.BeginTransaction("Set minimum size restriction", TransactionPurpose.User))
				{
					panel.EnforceMinimumSize = (bool)ValueCommandParameter.GetValue(parameter);
					activeTransaction.Commit();
				}
			}
		}

		/// <summary>
		/// Sets the minimum width while raising Width and MaxWidth so that neither falls below it,
		/// all in one transaction. Example: Width 300, MaxWidth 400 and a new minimum of 500 give
		/// Width 500, MinWidth 500 and MaxWidth 500.
		/// </summary>
		private static void SetPanelMinimumWidth(
			ICommandParameter parameter,
			ICompositionHost host,
			DocumentEditSite site)
		{
			// The value is read and cast before the panel lookup, so the parameter must hold a
			// float even when no panel is found.
			float minWidth = (float)ValueCommandParameter.GetValue(parameter);

			var controlPanel = GetPanelFromSite(site);
			if (controlPanel != null)
			{
				using (var tm = controlPanel.TransactionManager.BeginTransaction("Set Min Width", TransactionPurpose.User))
				{
					controlPanel.Width = Math.Max(controlPanel.Width, minWidth);
					controlPanel.MinWidth = minWidth;
					controlPanel.MaxWidth = Math.Max(controlPanel.MaxWidth, minWidth);
					tm.Commit();
				}
			}
		}

		/// <summary>
		/// Shows the current MinWidth whenever a panel exists. The box is editable only when the
		/// editor is writable, a panel exists and EnforceMinimumSize is on.
		/// </summary>
		private static bool CanSetPanelMinimumWidth(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			var controlPanel = GetPanelFromSite(site);
			if (controlPanel != null)
			{
				ValueCommandParameter.SetValue(parameter, controlPanel.MinWidth);
				parameter.Visible = true;
			}

			return !site.EditControl.IsReadOnly && controlPanel != null && controlPanel.EnforceMinimumSize;
		}

		/// <summary>
		/// Same rule as SetPanelMinimumWidth on the vertical axis. Example: Height 200 and a new
		/// minimum of 250 raise Height to 250, and MaxHeight is raised too if it is below 250.
		/// </summary>
		private static void SetPanelMinimumHeight(
			ICommandParameter parameter,
			ICompositionHost host,
			DocumentEditSite site)
		{
			float minHeight = (float)ValueCommandParameter.GetValue(parameter);

			var controlPanel = GetPanelFromSite(site);
			if (controlPanel != null)
			{
				using (var tm = controlPanel.TransactionManager.BeginTransaction("Set Min Height", TransactionPurpose.User))
				{
					controlPanel.Height = Math.Max(controlPanel.Height, minHeight);
					controlPanel.MinHeight = minHeight;
					controlPanel.MaxHeight = Math.Max(controlPanel.MaxHeight, minHeight);
					tm.Commit();
				}
			}
		}

		/// <summary>
		/// Same enablement rule as CanSetPanelMinimumWidth, showing MinHeight.
		/// </summary>
		private static bool CanSetPanelMinimumHeight(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			var controlPanel = GetPanelFromSite(site);
			if (controlPanel != null)
			{
				ValueCommandParameter.SetValue(parameter, controlPanel.MinHeight);
				parameter.Visible = true;
			}

			return !site.EditControl.IsReadOnly && controlPanel != null && controlPanel.EnforceMinimumSize;
		}

		/// <summary>
		/// Update handler for the maximum-size check box: it checks the box when EnforceMaximumSize
		/// is set and makes it visible.
		/// </summary>
		private static bool CanEnablePanelMaximumSize(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			NativeFrontPanel panel = GetPanelFromSite(site);
			if (panel != null)
			{
				bool enforceMaximumSize = panel.EnforceMaximumSize;
				CheckableCommandParameter.SetChecked(parameter, enforceMaximumSize);
				parameter.Visible = true;
			}

			return !site.EditControl.IsReadOnly;
		}

		/// <summary>
		/// Stores the parameter value as the new EnforceMaximumSize. The cast requires the
		/// parameter to hold a bool.
		/// </summary>
		private static void SetEnablePanelMaximumSize(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			NativeFrontPanel panel = GetPanelFromSite(site);
			if (panel != null)
			{
				using (var activeTransaction = panel.TransactionManager.BeginTransaction("Set minimum size restriction", TransactionPurpose.User))
				{
					panel.EnforceMaximumSize = (bool)ValueCommandParameter.GetValue(parameter);
					activeTransaction.Commit();
				}
			}
		}

		/// <summary>
		/// Sets the maximum width while lowering Width and MinWidth so that neither exceeds it.
		/// Example: Width 800, MinWidth 600 and a new maximum of 500 give Width 500, MinWidth 500
		/// and MaxWidth 500.
		/// </summary>
		private static void SetPanelMaximumWidth(
			ICommandParameter parameter,
			ICompositionHost host,
			DocumentEditSite site)
		{
			float maxWidth = (float)ValueCommandParameter.GetValue(parameter);

			var controlPanel = GetPanelFromSite(site);
			if (controlPanel != null)
			{
				using (var tm = controlPanel.TransactionManager.BeginTransaction("Set Max Width", TransactionPurpose.User))
				{
					controlPanel.Width = Math.Min(controlPanel.Width, maxWidth);
					controlPanel.MinWidth = Math.Min(controlPanel.MinWidth, maxWidth);
					controlPanel.MaxWidth = maxWidth;
					tm.Commit();
				}
			}
		}

		/// <summary>
		/// Shows the current MaxWidth. The box is editable only when the editor is writable, a
		/// panel exists and EnforceMaximumSize is on.
		/// </summary>
		private static bool CanSetPanelMaximumWidth(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			var controlPanel = GetPanelFromSite(site);
			if (controlPanel != null)
			{
				ValueCommandParameter.SetValue(parameter, controlPanel.MaxWidth);
				parameter.Visible = true;
			}

			return !site.EditControl.IsReadOnly && controlPanel != null && controlPanel.EnforceMaximumSize;
		}

		/// <summary>
		/// Same rule as SetPanelMaximumWidth on the vertical axis, lowering Height and MinHeight to
		/// the new maximum when they exceed it.
		/// </summary>
		private static void SetPanelMaximumHeight(
			ICommandParameter parameter,
			ICompositionHost host,
			DocumentEditSite site)
		{
			float maxHeight = (float)ValueCommandParameter.GetValue(parameter);

			var controlPanel = GetPanelFromSite(site);
			if (controlPanel != null)
			{
				using (var tm = controlPanel.TransactionManager.BeginTransaction("Set Max Height", TransactionPurpose.User))
				{
					controlPanel.Height = Math.Min(controlPanel.Height, maxHeight);
					controlPanel.MinHeight = Math.Min(controlPanel.MinHeight, maxHeight);
					controlPanel.MaxHeight = maxHeight;
					tm.Commit();
				}
			}
		}

		/// <summary>
		/// Same enablement rule as CanSetPanelMaximumWidth, showing MaxHeight.
		/// </summary>
		private static bool CanSetPanelMaximumHeight(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			var controlPanel = GetPanelFromSite(site);
			if (controlPanel != null)
			{
				ValueCommandParameter.SetValue(parameter, controlPanel.MaxHeight);
				parameter.Visible = true;
			}

			return !site.EditControl.IsReadOnly && controlPanel != null && controlPanel.EnforceMaximumSize;
		}

		/// <summary>
		/// The windowed radio button is checked when the panel runs in its own window.
		/// </summary>
		private static bool CanSetWindowExecutionMode(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			NativeFrontPanel panel = GetPanelFromSite(site);
			if (panel != null)
			{
				CheckableCommandParameter.SetChecked(parameter, panel.RunInWindow);
			}

			return !site.EditControl.IsReadOnly;
		}

		/// <summary>
		/// Switching to windowed execution. A panel that still has the non-windowed default size is
		/// resized to the windowed default, and its maximum size is pinned to the new size unless a
		/// maximum was already set; any other size is kept. RunInWindow is set last in the same
		/// transaction, so undo reverts the size and the mode together.
		/// </summary>
		private static void SetWindowedExecutionMode(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			NativeFrontPanel panel = GetPanelFromSite(site);
			if (panel != null)
			{
				using (var activeTransaction = panel.TransactionManager.BeginTransaction("Set run in window", TransactionPurpose.User))
				{
					float width = GuidelinePanelModel.GetDefaultFrontPanelWidth(false);
					float height = GuidelinePanelModel.GetDefaultFrontPanelHeight(false);
					// Exact float comparison: only a panel whose width and height both equal the
					// defaults for false counts as unchanged. A panel one unit off keeps its size.
					if (panel.Width == width && panel.Height == height)
					{
						width = GuidelinePanelModel.GetDefaultFrontPanelWidth(true);
						height = GuidelinePanelModel.GetDefaultFrontPanelHeight(true);
						// The bounds are adjusted around the panel's children using the windowed
						// default size. The panel's Width and Height after this call are the
						// values the maxima below copy.
						CoreBatchRule.AutoAdjustParentBoundsAroundChildren(panel, new SMSize(width, height));

						// IsSet reports whether MaxWidth has an explicit value. Only an unset
						// maximum is overwritten, so a maximum chosen earlier survives the switch.
						if (!panel.IsSet(VisualModel.MaxWidthSymbol))
						{
							panel.MaxWidth = panel.Width;
						}

						if (!panel.IsSet(VisualModel.MaxHeightSymbol))
						{
							panel.MaxHeight = panel.Height;
						}
					}

					panel.RunInWindow = true;
					activeTransaction.Commit();
				}
			}
		}

		/// <summary>
		/// The editor radio button is checked when RunInWindow is false, the opposite of
		/// CanSetWindowExecutionMode.
		/// </summary>
		private static bool CanSetLabVIEWExecutionMode(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			NativeFrontPanel panel = GetPanelFromSite(site);
			if (panel != null)
			{
				CheckableCommandParameter.SetChecked(parameter, !panel.RunInWindow);
			}

			return !site.EditControl.IsReadOnly;
		}

		/// <summary>
		/// Switching back only clears RunInWindow. Sizes and maxima changed by
		/// SetWindowedExecutionMode stay as they are.
		/// </summary>
		private static void SetLabVIEWExecutionMode(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			NativeFrontPanel panel = GetPanelFromSite(site);
			if (panel != null)
			{
				using (var activeTransaction = panel.TransactionManager.BeginTransaction("Set run in window", TransactionPurpose.User))
				{
					panel.RunInWindow = false;
					activeTransaction.Commit();
				}
			}
		}

		/// <summary>
		/// Command that allows setting the startup location and state of the execution window.
		/// </summary>
		public static readonly ICommandEx WindowStartupLocationCommand = new ShellRelayCommand(SetWindowStartupLocation, CanSetWindowStartupLocation)
		{
			UniqueId = $"{CommandsUniqueIdPrefix}WindowStartupLocationCommand",
			LabelTitle = LocalizedStrings.WindowedPanelCommands_WindowStartupLocationCommandName,
			Weight = 0.61,
			UIType = ProtoFormFactorResources.ConfigurationPaneDropDownCommandName,
		}.SetParameter(WindowStartupLocationCommandParameter);

		/// <summary>
		/// Command parameter that contains possible window startup locations.
		/// </summary>
		public static ICommandParameter WindowStartupLocationCommandParameter => new ChoiceCommandParameter()
		{
			Choices = new[]
			{
				new ChoiceCommandParameterChoice(
					WindowStartupLocationAndState.Centered,
					null,
					LocalizedStrings.WindowedPanelCommands_StartupLocationOption_Centered),
				new ChoiceCommandParameterChoice(
					WindowStartupLocationAndState.Manual,
					null,
					LocalizedStrings.WindowedPanelCommands_StartupLocationOption_Manual),
				new ChoiceCommandParameterChoice(
					WindowStartupLocationAndState.Maximized,
					null,
					LocalizedStrings.WindowedPanelCommands_StartupLocationOption_Maximized),
				new ChoiceCommandParameterChoice(
					WindowStartupLocationAndState.Minimized,
					null,
					LocalizedStrings.WindowedPanelCommands_StartupLocationOption_Minimized),
			},
		};

		/// <summary>
		/// Execute handler for the startup drop-down: it maps the choice to a startup location and
		/// window state on the panel's execution window model.
		/// </summary>
		private static void SetWindowStartupLocation(
			ICommandParameter parameter,
			ICompositionHost host,
			DocumentEditSite site)
		{
			// The chosen value is read before the model lookup, so the parameter must hold a
			// WindowStartupLocationAndState even when no panel is found.
			WindowStartupLocationAndState option = (WindowStartupLocationAndState)ChoiceCommandParameter.GetChosen(parameter);

			// With no panel, or no execution window model, nothing changes and no transaction is
			// opened.
			var panelWindowModel = GetPanelFromSite(site)?.GetPanelExecutionWindowModel();
			if (panelWindowModel != null)
			{
				// These defaults equal the Centered mapping, and a value outside the four cases
				// keeps them.
				SMWindowStartupLocation startupLocation = SMWindowStartupLocation.CenterScreen;
				SMWindowState windowState = SMWindowState.Normal;

				switch (option)
				{
					case WindowStartupLocationAndState.Manual:
						windowState = SMWindowState.Normal;
						startupLocation = SMWindowStartupLocation.Manual;
						break;
					case WindowStartupLocationAndState.Centered:
						windowState = SMWindowState.Normal;
						startupLocation = SMWindowStartupLocation.CenterScreen;
						break;
					case WindowStartupLocationAndState.Minimized:
						windowState = SMWindowState.Minimized;
						startupLocation = SMWindowStartupLocation.CenterScreen;
						break;
					case WindowStartupLocationAndState.Maximized:
						windowState = SMWindowState.Maximized;
						startupLocation = SMWindowStartupLocation.CenterScreen;
						break;
				}

				// Both properties change in one user transaction so undo restores them together.
				panelWindowModel.TransactionManager.TransactUser(
					"Set startup location",
					() =>
					{
						panelWindowModel.StartupLocation = startupLocation;
						panelWindowModel.WindowState = windowState;
					});
			}
		}

		/// <summary>
		/// Update handler: it selects the choice derived from the model's current state and
		/// location. With no model, the selection is left as it was.
		/// </summary>
		private static bool CanSetWindowStartupLocation(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			var panelWindowModel = GetPanelFromSite(site)?.GetPanelExecutionWindowModel();

			if (panelWindowModel != null)
			{
				WindowStartupLocationAndState option = GetWindowStartingLocation(panelWindowModel);
				ChoiceCommandParameter.SetChosen(parameter, option);
			}

			return !site.EditControl.IsReadOnly;
		}

		/// <summary>
		/// Window state takes priority over location: a minimized or maximized window reads back as
		/// that choice whatever its startup location, and Manual is reported only when the state is
		/// neither. Example: Maximized state with Manual location reads back as Maximized.
		/// </summary>
		private static WindowStartupLocationAndState GetWindowStartingLocation(PanelExecutionWindowModel windowModel)
		{
			SMWindowState windowState = windowModel.WindowState;
			SMWindowStartupLocation startupLocation = windowModel.StartupLocation;

			if (windowState == SMWindowState.Minimized)
			{
				return WindowStartupLocationAndState.Minimized;
			}

			if (windowState == SMWindowState.Maximized)
			{
				return WindowStartupLocationAndState.Maximized;
			}

			if (startupLocation == SMWindowStartupLocation.Manual)
			{
				return WindowStartupLocationAndState.Manual;
			}

			// Any location other than Manual, combined with a state that is neither minimized nor
			// maximized, reads back as Centered.
			return WindowStartupLocationAndState.Centered;
		}

		/// <summary>
		/// Command that allows setting the top position of the windowed execution window.
		/// </summary>
		public static readonly ICommandEx WindowTopCommand = new ShellRelayCommand(SetWindowTop, CanSetWindowTop)
		{
			UniqueId = $"{CommandsUniqueIdPrefix}WindowTopCommand",
			LabelTitle = LocalizedStrings.WindowedPanelCommands_TopCommandName,
			Weight = 0.62,
			UIType = ProtoFormFactorResources.ConfigurationPaneTextBoxCommandName,
		};

		/// <summary>
		/// Created on first use. It is double-valued with a range from 0 upward, matching the
		/// double ManualTop and ManualLeft values.
		/// </summary>
		private static readonly Lazy<NumericTextBoxFactory> _windowPositionNumericTextBoxFactory = new Lazy<NumericTextBoxFactory>(() =>
			new NumericTextBoxFactory(valueType: SolvaNia.Double, range: new Range<double>(0, double.MaxValue)));

		/// <summary>
		/// NumericTextBoxFactory that is used by the panel window position commands.
		/// </summary>
		public static NumericTextBoxFactory WindowPositionNumericTextBoxFactory => _windowPositionNumericTextBoxFactory.Value;

		/// <summary>
		/// Stores the typed top position in one transaction. The panel and its execution window
		/// model are dereferenced without checks, so both must exist when this runs.
		/// </summary>
		private static void SetWindowTop(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			double top = (double)ValueCommandParameter.GetValue(parameter);

			PanelExecutionWindowModel panelExecutionWindowModel = GetPanelFromSite(site).GetPanelExecutionWindowModel();
			panelExecutionWindowModel.TransactionManager.TransactUser(
				"Setting panel top position.",
				() =>
				{
					panelExecutionWindowModel.ManualTop = top;
				});
		}

		/// <summary>
		/// Shows ManualTop whenever a model exists, but allows editing only in a writable editor
		/// with a Manual startup location. With no model the box is disabled.
		/// </summary>
		private static bool CanSetWindowTop(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			PanelExecutionWindowModel panelExecutionWindowModel = GetPanelFromSite(site)?.GetPanelExecutionWindowModel();

			if (panelExecutionWindowModel != null)
			{
				ValueCommandParameter.SetValue(parameter, panelExecutionWindowModel.ManualTop);
				return !site.EditControl.IsReadOnly && (panelExecutionWindowModel.StartupLocation == SMWindowStartupLocation.Manual);
			}

			return false;
		}

		/// <summary>
		/// Command that allows setting the left position of the execution window.
		/// </summary>
		public static readonly ICommandEx WindowLeftCommand = new ShellRelayCommand(SetWindowLeft, CanSetWindowLeft)
		{
			UniqueId = $"{CommandsUniqueIdPrefix}WindowLeftCommand",
			LabelTitle = LocalizedStrings.WindowedPanelCommands_LeftCommandName,
			Weight = 0.63,
			UIType = ProtoFormFactorResources.ConfigurationPaneTextBoxCommandName,
		};

		/// <summary>
		/// Same as SetWindowTop for the left position; the panel and its window model must exist.
		/// </summary>
		private static void SetWindowLeft(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			double left = (double)ValueCommandParameter.GetValue(parameter);

			PanelExecutionWindowModel panelExecutionWindowModel = GetPanelFromSite(site).GetPanelExecutionWindowModel();
			panelExecutionWindowModel.TransactionManager.TransactUser(
				"Setting panel left position.",
				() =>
				{
					panelExecutionWindowModel.ManualLeft = left;
				});
		}

		/// <summary>
		/// Same rule as CanSetWindowTop, showing ManualLeft.
		/// </summary>
		private static bool CanSetWindowLeft(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			PanelExecutionWindowModel panelExecutionWindowModel = GetPanelFromSite(site)?.GetPanelExecutionWindowModel();

			if (panelExecutionWindowModel != null)
			{
				ValueCommandParameter.SetValue(parameter, panelExecutionWindowModel.ManualLeft);
				return !site.EditControl.IsReadOnly && (panelExecutionWindowModel.StartupLocation == SMWindowStartupLocation.Manual);
			}

			return false;
		}

		/// <summary>
		/// Command that allows setting the execution window screen location.
		/// </summary>
		public static readonly ICommandEx ScreenIndexCommand = new ShellRelayCommand(SetScreenIndex, CanSetScreenIndex)
		{
			UniqueId = $"{CommandsUniqueIdPrefix}ScreenIndexCommand",
			LabelTitle = LocalizedStrings.WindowedPanelCommands_ScreenIndexCommand_Name,
			Weight = 0.64,
			UIType = ProtoFormFactorResources.ConfigurationPaneDropDownCommandName,
		};

		/// <summary>
		/// Stores the chosen monitor index, where -1 is the primary-monitor entry built by
		/// UpdateScreenIndexChoices. A missing model skips the change entirely.
		/// </summary>
		private static void SetScreenIndex(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			int screenIndex = (int)ChoiceCommandParameter.GetChosen(parameter);

			PanelExecutionWindowModel panelExecutionWindowModel = GetPanelFromSite(site)?.GetPanelExecutionWindowModel();
			panelExecutionWindowModel?.TransactionManager.TransactUser(
				"Setting panel top position.",
				() =>
				{
					panelExecutionWindowModel.ScreenIndex = screenIndex;
				});
		}

		/// <summary>
		/// Update handler for the monitor drop-down. It rebuilds the list if needed, selects the
		/// stored index and, when that index is beyond the attached screens, disables the extra
		/// entry so it shows but cannot be picked.
		/// </summary>
		private static bool CanSetScreenIndex(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			PanelExecutionWindowModel panelExecutionWindowModel = GetPanelFromSite(site)?.GetPanelExecutionWindowModel();

			if (panelExecutionWindowModel != null)
			{
				int screenIndex = panelExecutionWindowModel.ScreenIndex;
				// A direct cast, so a parameter that is not a ChoiceCommandParameter throws here
				// instead of being skipped.
				ChoiceCommandParameter screenIndexChoice = (ChoiceCommandParameter)parameter;
				UpdateScreenIndexChoices(screenIndexChoice, screenIndex);
				// Selection comes after the rebuild so the stored index, even an out-of-bounds
				// one, has a matching entry.
				ChoiceCommandParameter.SetChosen(parameter, screenIndex);

				if (HasChoiceForOutOfBoundsScreenIndex(screenIndex))
				{
					// The out-of-bounds entry is the last one because UpdateScreenIndexChoices
					// appends it after all screen entries.
					screenIndexChoice.Choices.Last().IsEnabled = false;
				}
			}

			return !site.EditControl.IsReadOnly;
		}

		/// <summary>
		/// Screen entries use indexes 0 to Count - 1, so an index equal to or above the screen
		/// count names no attached monitor. Example: with 2 screens, indexes 2 and 3 are out of
		/// bounds, while -1 and 1 are not.
		/// </summary>
		private static bool HasChoiceForOutOfBoundsScreenIndex(int screenIndex)
		{
			return PlatformScreen.Screens.Count() <= screenIndex;
		}

		/// <summary>
		/// Rebuilds the monitor choices only when their count would change or the stored index is
		/// out of bounds, so an open drop-down keeps its entries while the screen setup stays the
		/// same. Example: with 2 screens and a
		/// stored index of 3 there are 4 entries (-1, 0, 1 and 3). With a stored index of 1 there
		/// are 3 entries (-1, 0 and 1).
		/// </summary>
		private static void UpdateScreenIndexChoices(ChoiceCommandParameter choiceCommandParameter, int screenIndex)
		{
			// The screen count is taken fresh on each call, so attaching or removing a monitor
			// changes the expected entry count on the next update.
			var screenCount = PlatformScreen.Screens.Count();

			// Add entries for the primary monitor and all extra monitors.
			int entryCount = screenCount + 1;

			// If the current screen value is set to an out of bounds index, add an entry with that index.
			if (screenCount <= screenIndex)
			{
				entryCount++;
			}

			// Skip updating if we already have the correct amount of entries.
			if (choiceCommandParameter.Choices != null && choiceCommandParameter.Choices.Count() == entryCount && !HasChoiceForOutOfBoundsScreenIndex(screenIndex))
			{
				// An equal count is taken to mean the same entries. An out-of-bounds index always
				// rebuilds the choices, so the last entry matches the stored index.
				return;
			}

			// Rebuilt in a fixed order: primary first, then one entry per screen, then the
			// optional out-of-bounds entry.
			List<ChoiceCommandParameterChoice> choices = new List<ChoiceCommandParameterChoice>();

			// Add entry for the primary monitor, which has a screen index of -1.
			choices.Add(new ChoiceCommandParameterChoice(
				-1,
				null,
				LocalizedStrings.WindowedPanelCommands_MonitorOption_Primary));

			// Add entries for the additional monitors.
			for (int i = 0; i < screenCount; ++i)
			{
				// Titles are one-based, so index 0 is shown as 1. The invariant culture keeps the
				// digits the same in every locale.
				string screenCommandTitle = (i + 1).ToString(CultureInfo.InvariantCulture);
				choices.Add(new ChoiceCommandParameterChoice(
					i,
					null,
					screenCommandTitle));
			}

			// Add an extra disabled entry if the current screen value is set to an out of bounds index.
			if (choices.Count < entryCount)
			{
				// The same one-based title for the stored out-of-bounds index; for example, index
				// 3 is shown as 4.
				string outOfBoundsScreenCommandTitle = (screenIndex + 1).ToString(CultureInfo.InvariantCulture);
				choices.Add(new ChoiceCommandParameterChoice(
					screenIndex,
					null,
					outOfBoundsScreenCommandTitle));
			}

			// Update the choices for the screen index choice command parameter
			choiceCommandParameter.Choices = choices;
		}
	}
}
