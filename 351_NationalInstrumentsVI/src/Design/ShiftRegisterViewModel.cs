/*
 * Presents a left or right shift register in the diagram editor: it draws stacked images that
 * depend on the left register's history depth, lets only the left register resize, and offers add
 * history, remove history and convert-to-tunnels commands. The four commands are static and are
 * built once by the static constructor, so every instance shares them. Each handler collects the
 * selected shift register view models, plus the parents of any selected terminals, and reaches the
 * model through LeftShiftRegister. Both sides of a pair therefore act on the same left register,
 * and each model change runs inside its own transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Dfir;
using LeftShiftRegister = NationalInstruments.VI.SourceModel.LeftShiftRegister;
using RightShiftRegister = NationalInstruments.VI.SourceModel.RightShiftRegister;

namespace NationalInstruments.VI.Design
{
	/// <summary>
	/// The model is one side of a register pair, and either side resolves to the shared left
	/// register through the LeftShiftRegister property.
	/// </summary>
	public class ShiftRegisterViewModel : BorderNodeViewModel
	{
		public static readonly ICommandEx AddHistoryCommand;
		public static readonly ICommandEx RemoveHistoryCommand;
		public static readonly ICommandEx ConvertToTunnelsCommand;
		/// <summary>
		/// Shares its execute and can-execute handlers with ConvertToTunnelsCommand but has its own
		/// id, label and weight; it is added to the context menu, while the plain command goes to
		/// the configuration pane.
		/// </summary>
		public static readonly ICommandEx ConvertToTunnelsContext;

		static ShiftRegisterViewModel()
		{
			 // Only add history is built without a can-execute handler; the other commands pass
			 // one.
			 ShellSelectionCommand command = new ShellSelectionRelayCommand(HandleAddHistory);
			command.UniqueId = "ShiftRegisterViewModel.AddHistoryCommand";
			command.LabelTitle = LocalizedStrings.ShiftRegisterViewModel_AddHistoryCommandName;
			AddHistoryCommand = command;

			ShellSelectionCommand command2 = new ShellSelectionRelayCommand(HandleRemoveHistory, HandleCanRemoveHistory);
			command2.UniqueId = "ShiftRegisterViewModel.RemoveHistoryCommand";
			command2.LabelTitle = LocalizedStrings.ShiftRegisterViewModel_RemoveHistoryCommandName;
			RemoveHistoryCommand = command2;

			ShellSelectionCommand command3 = new ShellSelectionRelayCommand(HandleConvertToTunnels, HandleCanConvertToTunnels);
			command3.UniqueId = "ShiftRegisterViewModel.ConvertToTunnelsCommand";
			command3.LabelTitle = LocalizedStrings.ShiftRegisterViewModel_ConvertToTunnelsCommandName;
			ConvertToTunnelsCommand = command3;

			ShellSelectionCommand command4 = new ShellSelectionRelayCommand(HandleConvertToTunnels, HandleCanConvertToTunnels);
			command4.UniqueId = "ShiftRegisterViewModel.ConvertToTunnelsContext";
			command4.LabelTitle = LocalizedStrings.ShiftRegisterViewModel_ConvertToTunnelsContextName;
			command4.Weight = 0.6;
			ConvertToTunnelsContext = command4;
		}

 		/// <summary>
 		/// Initializes an instance of the ShiftRegisterViewModel class
 		/// </summary>
 		public ShiftRegisterViewModel(NationalInstruments.SourceModel.Tunnel model)
 			: base(model)
		{
			// The parameter has the base Tunnel type, so this check is what lets LeftShiftRegister
			// cast any non-left model to RightShiftRegister without a type test.
			if ((!(model is LeftShiftRegister)) && (!(model is RightShiftRegister)))
			{
				throw new ArgumentException("ShiftRegisterViewModel can only be used with shift registers.");
			}
		}

        public NationalInstruments.VI.SourceModel.LeftShiftRegister LeftShiftRegister
		{
			get
			{
				// A left model is returned as is, and a right model yields its paired left
				// register, so callers always get the side that holds HistoryDepth.
				LeftShiftRegister leftShiftRegister = Model as LeftShiftRegister;
				if (leftShiftRegister != null)
				{
					return leftShiftRegister;
				}
				return ((RightShiftRegister)Model).LeftShiftRegister;
			}
		}


		/// <summary>
 		/// Overridden to provide the resources for the shift register.
 		/// </summary>
 		/// <returns>The requested resource.</returns>
 		public override IEnumerable<RenderData> RenderData
		{
			get
			{
				// Only a left register reads HistoryDepth; a right register is always drawn as
				// depth 1. For example, a left register of depth 2 yields the three depth-2 slices
				// and then the left icon, four images in all, while depth 1 yields background,
				// foreground and icon.
				LeftShiftRegister leftShiftRegister = Element as LeftShiftRegister;
				bool left = (leftShiftRegister != null);
				int depth = left ? leftShiftRegister.HistoryDepth : 1;

				switch (depth)
				{
					case 1:
						yield return BackgroundImageData;
						yield return ForegroundImageData;
						break;
					case 2:
					{
						// The 3-unit left and right slice margins keep the image ends fixed while
						// the middle stretches across the horizontally stretched width.
						SMThickness depth2SliceMargin = new SMThickness(3, 0, 3, 0);
						const string baseName = "Resources/Diagram/StructureTerminals/";

						yield return new ViewModelImageData(this) { Slicing = depth2SliceMargin, ImageUri = new ResourceUri(typeof(MocCommonResource), baseName + "ShiftReg_Depth2_Background"), HorizontalAlignment = HorizontalAlignment.Stretch };
						yield return new ViewModelImageData(this) { Slicing = depth2SliceMargin, MaskBrush = MaskBrush, ImageUri = new ResourceUri(typeof(MocCommonResource), baseName + "ShiftReg_Depth2"), HorizontalAlignment = HorizontalAlignment.Stretch };
						yield return new ViewModelImageData(this) { Slicing = depth2SliceMargin, MaskBrush = MaskBrush, ImageUri = new ResourceUri(typeof(MocCommonResource), baseName + "ShiftReg_Depth2_Bottom"), HorizontalAlignment = HorizontalAlignment.Left };
						break;
					}
					// Catches every depth other than 1 and 2, including any value below 1, and
					// draws the depth-3 images.
					default: // >= 3
					{
						SMThickness depth3SliceMargin = new SMThickness(13, 10, 0, 10);
						const string baseName = "Resources/Diagram/StructureTerminals/";

						// These three images use SlicingStretchMode.None, unlike the depth-2
						// images, and only the bottom one sets an alignment.
						yield return new ViewModelImageData(this) { Slicing = depth3SliceMargin, SlicingStretchMode = SlicingStretchMode.None, ImageUri = new ResourceUri(typeof(MocCommonResource), baseName + "ShiftReg_Depth3_Background") };
						yield return new ViewModelImageData(this) { Slicing = depth3SliceMargin, MaskBrush = MaskBrush, SlicingStretchMode = SlicingStretchMode.None, ImageUri = new ResourceUri(typeof(MocCommonResource), baseName + "ShiftReg_Depth3") };
						yield return new ViewModelImageData(this) { Slicing = depth3SliceMargin, MaskBrush = MaskBrush, HorizontalAlignment = HorizontalAlignment.Left, SlicingStretchMode = SlicingStretchMode.None, ImageUri = new ResourceUri(typeof(MocCommonResource), baseName + "ShiftReg_Depth3_Bottom") };
						break;
					}
				}

				// The icon is added after the depth images whatever the depth, left-aligned, and
				// it differs only by which side of the pair this view model shows.
				string iconName = left ? "ShiftRegTunnel" : "ShiftReg_Right";
				yield return new ViewModelImageData(this) { ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/StructureTerminals/" + iconName), HorizontalAlignment = HorizontalAlignment.Left };
			}
		}

 		/// <summary>
 		/// Overridden to allow resizing the shift register on the right side.
 		/// </summary>
 		/// <returns>True if the model can be resized.</returns>
 		public override bool Resizable
		{
			get
			{
				// Agrees with ResizeDirections below: a left register grows only to the right, and
				// a right register cannot be resized.
				if (Model is LeftShiftRegister)
				{
					return true;
				}

				return false;
			}
		}

 		/// <summary>
 		/// Overridden to set the horizontal direction resizeable.
 		/// </summary>
 		/// <returns>The allowed resizing direction.</returns>
 		public override ResizeDirections ResizeDirections
		{
			get
			{
				if (Model as LeftShiftRegister != null)
				{
					return ResizeDirections.Right;
				}

				return ResizeDirections.None;
			}
		}

        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // The base handling runs first; the extra notifications then make bindings read
            // ForegroundImageData again, which the depth-1 rendering uses.
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            // Invalidate the foreground image when the model data type changes
            if (propertyName == "DataType")
            {
                this.NotifyPropertyChanged("DataType");
                this.NotifyPropertyChanged("ForegroundImageData");
            }
        }   

		/// <summary>
		/// Overridden to add the commands.
		/// </summary>
		/// <param name="args">The CreateContextMenuRoutedEventArgs for this node.</param>
		protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
		{
			base.OnCreateContextMenu(args);

			// The history and conversion items appear only when the menu is built with the Editing
			// keyword. The separator is placed next to the conversion entry.
			if (args.CurrentKeywords.Contains((BindingKeyword)"Editing"))
			{
				args.Add(AddHistoryCommand);
				args.Add(RemoveHistoryCommand);
				args.Add(ConvertToTunnelsContext);
				args.Add(CommandHelpers.CreateAdjacentSeparator(ConvertToTunnelsContext, false));
			}
		}

		/// <summary>
		/// Overridden to add the commands.
		/// </summary>
		/// <param name="context">The command context.</param>
		public override void CreateCommandContent(ICommandPresentationContext context)
		{
			base.CreateCommandContent(context);

			// The commands sit in the Behavior group of the configuration pane in this order; this
			// uses ConvertToTunnelsCommand, not the context-menu variant.
			using (context.AddConfigurationPaneContent())
			{
				using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
				{
					context.Add(ConvertToTunnelsCommand);
					context.Add(AddHistoryCommand);
					context.Add(RemoveHistoryCommand);
				}
			}
		}

        
		private static void HandleAddHistory(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			// A selected terminal belonging to a shift register counts as selecting that register.
			// Selecting both a register and its terminal yields the same view model twice, so the
			// list is reduced to one view model per shared register.
			IEnumerable<ShiftRegisterViewModel> parentShiftRegisterVMs
				= selection.OfType<TerminalViewModel>().Where(x => x.ParentViewModel is ShiftRegisterViewModel)
				.Select(x => x.ParentViewModel as ShiftRegisterViewModel);

			// Grouping by the shared left register folds both sides of a pair into one entry. For
			// example, selecting a left register, its right register and a terminal of the left
			// gives three view models but one group, so AddHistory runs once.
			IEnumerable<ShiftRegisterViewModel> AllShiftRegisterVMs = selection.OfType<ShiftRegisterViewModel>().Concat(parentShiftRegisterVMs)
				.GroupBy(x => x.LeftShiftRegister).Select(g => g.First());
			AllShiftRegisterVMs.ForEach((ShiftRegisterViewModel vm) =>
			{
                // Each register is changed in its own transaction, committed before the next
                // register is processed.
                using (var transaction = vm.TransactionManager.BeginTransaction("Add history"))
				{
					vm.LeftShiftRegister.AddHistory();
					transaction.Commit();
				}
			});
		}

		private static void HandleRemoveHistory(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			IEnumerable<ShiftRegisterViewModel> parentShiftRegisterVMs
				= selection.OfType<TerminalViewModel>().Where(x => x.ParentViewModel is ShiftRegisterViewModel)
				.Select(x => x.ParentViewModel as ShiftRegisterViewModel);

			// Uses the same grouping as add history, so a pair selected from both sides loses only
			// one history level.
			IEnumerable<ShiftRegisterViewModel> AllShiftRegisterVMs = selection.OfType<ShiftRegisterViewModel>().Concat(parentShiftRegisterVMs)
				.GroupBy(x => x.LeftShiftRegister).Select(g => g.First());
			AllShiftRegisterVMs.ForEach((ShiftRegisterViewModel vm) =>
			{
                using (var transaction = vm.TransactionManager.BeginTransaction("Remove history"))
				{
					vm.LeftShiftRegister.RemoveHistory();
					transaction.Commit();
				}
			});
		}

		/// <summary>
		/// Returns true only when the selection has at least one shift register and every one has
		/// more than one history level. For example, depths 3 and 1 give false. Duplicates need no
		/// grouping here because All is unaffected by them.
		/// </summary>
		private static bool HandleCanRemoveHistory(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			IEnumerable<ShiftRegisterViewModel> parentShiftRegisterVMs
				= selection.OfType<TerminalViewModel>().Where(x => x.ParentViewModel is ShiftRegisterViewModel)
				.Select(x => x.ParentViewModel as ShiftRegisterViewModel);

			IEnumerable<ShiftRegisterViewModel> AllShiftRegisterVMs = selection.OfType<ShiftRegisterViewModel>().Concat(parentShiftRegisterVMs);
			if (AllShiftRegisterVMs.Any())
			{
				return AllShiftRegisterVMs.All((ShiftRegisterViewModel vm) =>
				{
					return vm.LeftShiftRegister.HistoryDepth > 1;
				});
			}
			return false;
		}

		private static void HandleConvertToTunnels(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			IEnumerable<ShiftRegisterViewModel> parentShiftRegisterVMs
				= selection.OfType<TerminalViewModel>().Where(x => x.ParentViewModel is ShiftRegisterViewModel)
				.Select(x => x.ParentViewModel as ShiftRegisterViewModel);

			IEnumerable<ShiftRegisterViewModel> AllShiftRegisterVMs = selection.OfType<ShiftRegisterViewModel>().Concat(parentShiftRegisterVMs);
			// ToList evaluates the whole selection query before the first conversion changes the
			// diagram. This list is not grouped by register.
			AllShiftRegisterVMs.ToList().OfType<ShiftRegisterViewModel>().ForEach((ShiftRegisterViewModel vm) =>
			{
                using (var transaction = vm.TransactionManager.BeginTransaction("Convert to tunnels"))
				{
					// The conversion is always started on the right register reached through the
					// left one, whichever side was selected.
					vm.LeftShiftRegister.RightShiftRegister.ConvertToTunnels();
					transaction.Commit();
				}
			});
		}

		/// <summary>
		/// Returns false on an empty selection. Otherwise every register must have depth 1 and at
		/// least one connected terminal on either side. For example, depth 1 with an unconnected
		/// left and a connected right returns true, while depth 2 returns false whatever the
		/// connections.
		/// </summary>
		private static bool HandleCanConvertToTunnels(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			IEnumerable<ShiftRegisterViewModel> parentShiftRegisterVMs
				= selection.OfType<TerminalViewModel>().Where(x => x.ParentViewModel is ShiftRegisterViewModel)
				.Select(x => x.ParentViewModel as ShiftRegisterViewModel);

			// Get a List of all the VM's (shiftRegister+terminal VM's)
			IEnumerable<ShiftRegisterViewModel> AllShiftRegisterVMs = selection.OfType<ShiftRegisterViewModel>().Concat(parentShiftRegisterVMs);
			// Built once into a list so that Any and All both walk the same evaluated selection
			// instead of re-running the query.
			List<ShiftRegisterViewModel> ShiftRegisterVMs = AllShiftRegisterVMs.ToList();
			if (ShiftRegisterVMs.Any())
			{
				// Then require every shift register to be connected and have a depth of one.  Trying to mix
				// tunnel conversion with depth changes would be too complicated for the user to understand
				// as well as the code.
				return ShiftRegisterVMs.All((ShiftRegisterViewModel vm) =>
				{
					// Need to check the right shift returned by the left shift register.
					// It may not agree with the right shift returned by its the
					// RightShiftRegister property if the right shift is not connected to anything.
					return ((vm.LeftShiftRegister.HistoryDepth == 1)
						&& ((vm.LeftShiftRegister.BorderNodeTerminals.Any(t => t.Connected))
						   || ((vm.LeftShiftRegister.RightShiftRegister != null) && (vm.LeftShiftRegister.RightShiftRegister.BorderNodeTerminals.Any(t => t.Connected)))));
				});
			}
			return false;
		}
	}
}
