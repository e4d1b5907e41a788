/*
 * A view model that edits a case structure: it exposes the structure's cases, the selected case,
 * the default case and the case-sensitivity setting, and offers add, duplicate, delete, swap and
 * make-default actions. Shell commands are held in static fields. Their handlers walk the current
 * selection and call per-editor Process methods or public actions, and each change is wrapped in a
 * transaction from TransactionManager. When the view model is not shared, add and duplicate also
 * open an interactive transaction and then put focus on the new case's pattern text. Model change
 * notifications are turned into property-changed events so that bound views refresh.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Shell;
using NationalInstruments.Design;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.VI.Resources;

namespace NationalInstruments.VI.Design
{
	/// <summary>
	/// Wraps one CaseStructure, or a shared set of them when IsMultiViewModel is true, and adds
	/// case-specific state and commands to the stacked-structure behaviour of its base.
	/// </summary>
	public class CaseStructureEditor : StackedStructureViewModel
	{
		/// <summary>
		/// Prefix shared by the UniqueId of every command below, so each id is this string followed
		/// by a per-command suffix.
		/// </summary>
		private static readonly string _uniqueIdPrefix = "NI.LabVIEW.VI:CaseStructure.";

		public CaseStructureEditor(CaseStructure model) : base(model) { }

		public CaseStructure Model
		{
			get { return (CaseStructure) base.Model;}
		}

		/// <summary>
		/// True only for a non-boolean selector whose selected case is not already the default. It
		/// is the exact opposite of CanRemoveDefault for non-boolean selectors, and both are false
		/// for boolean selectors.
		/// </summary>
		public bool CanMakeDefault
		{
			get { return !Model.SelectorType.IsBoolean() && Model.SelectedCase != Model.DefaultCase; }
		}

		/// <summary>
		/// Case-insensitive matching applies only to string selectors, so the toggle is offered
		/// only for them.
		/// </summary>
		public bool CanSetIgnoreUpperLowerCase
		{
			get { return Model.SelectorType.IsString(); }
		}

		public bool CanRemoveDefault
		{
			get { return !Model.SelectorType.IsBoolean() && Model.SelectedCase == Model.DefaultCase; }
		}

		/// <summary>
		/// Boolean selectors have exactly a true and a false case, which is why reversing is
		/// allowed for them and making a default is not.
		/// </summary>
		public bool CanReverseBooleanCases
		{
			get { return Model.SelectorType.IsBoolean(); }
		}

		/// <summary>
		/// Assumes every nested diagram view model is a CaseDiagramViewModel; Cast throws if one is
		/// not.
		/// </summary>
		public IEnumerable<CaseDiagramViewModel> Cases
		{
			get{ return NestedDiagrams.Cast<CaseDiagramViewModel>(); }
		}

		public CaseDiagramViewModel SelectedCase
		{
			get { return SelectedDiagram as CaseDiagramViewModel; }
			// The value must not be null, because its CaseDiagram is dereferenced to pick the
			// diagram to select.
			set { SelectDiagram(value.CaseDiagram);}
		}

		/// <summary>
		/// Reordering needs at least two cases; with one case or none this is false.
		/// </summary>
		public bool AllowValueReordering
		{
			get{ return Cases.HasMoreThan(1);}
		}

		public override Brush SelectorTypeBrush
		{
			get{ return Host.GetSharedExportedValue<StockDiagramUIResources>().TypeToBrush(this, Model.SelectorType);}
		}

		public string ToolTipForEnableDefaultButton
		{
			get{return LocalizedStrings.CaseStructureEditor_IsDefault; }
		}

		/// <summary>
		/// Appends a case at the end: with three cases, Cases.Count() is 3 and the new case goes in
		/// at index 3.
		/// </summary>
		public override void AddDiagram()
		{
			using(var transaction = TransactionManager.BeginTransaction("Add Case Diagram."))
			{
				Model.AddCase(Cases.Count(), AddCaseOption.AddCaseIfNoAvailableData);
				transaction.Commit();
			}
		}

		/// <summary>
		/// Inserts right after the selection; if SelectedIndex is 2, the new case goes in at index
		/// 3.
		/// </summary>
		public void AddCaseAfter()
		{
			using(var transaction = TransactionManager.BeginTransaction("Add Case Diagram."))
			{
				AddCase(Model, Model.SelectedIndex + 1);
				transaction.Commit();
			}
		}

		/// <summary>
		/// Inserts at the selected index itself, so with SelectedIndex 2 the new case takes index 2
		/// and the old selection moves to 3.
		/// </summary>
		public void AddCaseBefore()
		{
			using(var transaction = TransactionManager.BeginTransaction("Add Case Diagram."))
			{
				AddCase(Model, Model.SelectedIndex);
				transaction.Commit();
			}
		}

		public void DeleteEmptyCases()
		{
			using(var transaction = TransactionManager.BeginTransaction("Delete empty cases"))
			{
				Execute<CaseStructure>(model => model.DeleteEmptyCases());
				transaction.Commit();
			}
		}

		/// <summary>
		/// The next free selector value is looked up before duplicating, while SelectedIndex still
		/// points at the original case. If a value is found, it becomes a single-value range on the
		/// duplicate, which is the new selected case, so the copy does not repeat the original's
		/// pattern alone.
		/// </summary>
		public void DuplicateSelectedCase()
		{
			using(var transaction = TransactionManager.BeginTransaction("Duplicate Case Diagram"))
			{
				Execute<CaseStructure>(
					model =>
						{
							var popDownValue = model.FindNextAvailableDataByIndex(model.SelectedIndex);

							model.SelectedCase = model.SelectedCase.DuplicateCase();
							if (popDownValue != null)
							{
								Model.SelectedCase.AddRange(NationalInstruments.CommonModel.DataRange.CreateSingleValueRange(popDownValue));
							}
						});
				transaction.Commit();
			}
		}

		/// <summary>
		/// The getter turns the nullable result of GetProperty into a plain bool through
		/// ConvertToDefault. The setter does nothing when the value is unchanged, so no transaction
		/// is opened for a no-op.
		/// </summary>
		public bool IgnoreUpperLowerCase
		{
			get { return ConvertToDefault((bool?)GetProperty<CaseStructure>(m => m.IgnoreUpperLowerCase)); }
			set
			{
				if (value != IgnoreUpperLowerCase)
				{
					using (var transaction = TransactionManager.BeginTransaction("IgnoreUpperLowercase"))
					{
						Execute<CaseStructure>(model => { model.IgnoreUpperLowerCase = value; });
						transaction.Commit();
					}
				}
			}
		}

		/// <summary>
		/// Selection hit-testing goes to the case structure control when the visual is one;
		/// otherwise the base rule applies.
		/// </summary>
		public override bool IsSelectable(PlatformVisual source)
		{
			var control = View.Visual as CaseStructureControl;
			if (control != null)
				return control.IsSelectable(source);

			return base.IsSelectable(source);
		}

		/// <summary>
		/// A null argument clears the default, and ToggleDefault relies on that. A single diagram
		/// cannot be the default of several structures, so a shared view model throws
		/// InvalidOperationException before any transaction starts.
		/// </summary>
		public void MakeDefaultCase(NestedDiagram newDefault)
		{
			if (IsMultiViewModel)
			{
				throw new InvalidOperationException("Can't have same diagram be default on multiple case structures.");
			}

			using (var transaction = TransactionManager.BeginTransaction("Make Case Default"))
			{
				Model.DefaultCase = (CaseDiagram) newDefault;
				transaction.Commit();
			}
		}

		/// <summary>
		/// Unlike MakeDefaultCase, this goes through Execute, so each model sets its own selected
		/// case as its default.
		/// </summary>
		public void MakeSelectedCaseDefault()
		{
			using (var transaction = TransactionManager.BeginTransaction("Make Case Default"))
			{
				Execute<CaseStructure>(model =>
					{
						model.DefaultCase = model.SelectedCase;
					});
				transaction.Commit();
			}
		}

		/// <summary>
		/// Cases are identified by their pattern text, not by diagram or index.
		/// </summary>
		public void SwapCases(string pattern1, string pattern2)
		{
			using (var transaction = TransactionManager.BeginTransaction("Swap cases"))
			{
				Execute<CaseStructure>(
					model =>
						{
							model.SwapCases(pattern1, pattern2);
						});
				transaction.Commit();
			}
		}

		/// <summary>
		/// Reads the pattern from the selected case's view model but writes it through the model,
		/// which normalizes the text as it is stored.
		/// </summary>
		public override string Pattern
		{
			get { return SelectedCase.Pattern; }
			set { Model.SelectedCase.SetAndNormalizePattern(value); }
		}

		public override IEnumerable<string> Patterns
		{
			get { return from diagram in Cases
						 select diagram.Pattern;}
		}

		#region Notification

		/// <summary>
		/// Re-raises Opacity changes as CaseSelectorOpacity. The nested call has a different name,
		/// so the recursion stops after one level.
		/// </summary>
		protected override void NotifyPropertyChanged(string name)
		{
			base.NotifyPropertyChanged(name);

			if(name == "Opacity")
			{
				NotifyPropertyChanged("CaseSelectorOpacity");
			}
		}

		#endregion

		#region Shell Commands

		#region Command Visible Logic

		/// <summary>
		/// Adds the case items only for the "Editing" menu and only when this view model is the
		/// source, so a nested element's menu does not pick them up. The swap section depends on
		/// the diagram count: more than two gives a submenu with one entry per non-selected case
		/// (four cases give three entries), exactly two gives a single direct swap item, and one or
		/// none gives no swap item.
		/// </summary>
		protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
		{
			base.OnCreateContextMenu(args);
			if(args.CurrentKeywords.Contains("Editing") && args.ViewModelSource == (object) this)
			{
				args.Add(new ShellCommandInstance(AddCaseBeforeCommand) {PopupMenuParent = CaseStructureCasesHeaderCommand, SmallImageSource = null});
				args.Add(new ShellCommandInstance(AddCaseAfterCommand) {PopupMenuParent = CaseStructureCasesHeaderCommand, SmallImageSource = null});
				args.Add(new ShellCommandInstance(DuplicateCaseCommand) { PopupMenuParent = CaseStructureCasesHeaderCommand, SmallImageSource = null});
				args.Add(new ShellCommandInstance(IgnoreUpperLowerCaseCommand));
				args.Add(CommandHelpers.CreateAdjacentSeparator(CaseStructureCasesHeaderCommand));
				if (Model.SelectorType.IsEnumeration())
				{
					args.Add(new ShellCommandInstance(AddCaseForEveryEnumValueCommand) { PopupMenuParent = CaseStructureCasesHeaderCommand });
				}

				var diagrams = Model.Components.OfType<NestedDiagram>();
				if (diagrams.Count() > 2)
				{
					var swapNode = new ShellCommandInstance(SwapCasesParentCommand) { PopupMenuParent = CaseStructureCasesHeaderCommand, SmallImageSource = null };
					args.Add(new ShellCommandInstance(CommandHelpers.CreateAdjacentSeparator(swapNode, addAfter: false)));
					args.Add(swapNode);
					foreach (var diagram in diagrams)
					{
						if (diagram != Model.SelectedCase)
						{
							args.Add(new ShellCommandInstance(CreateSwapCommands(diagram)) {PopupMenuParent = swapNode});
						}
					}
				}
				else if (diagrams.Count() == 2)
				{
					// With two diagrams, the one that is not selected is the only swap partner.
					var diagramToSwapCase = diagrams.FirstOrDefault(c => c != Model.SelectedCase);
					if (diagramToSwapCase != null)
					{
						var swapNode = new ShellCommandInstance(CreateSingleSwapCommand(diagramToSwapCase)) {PopupMenuParent = CaseStructureCasesHeaderCommand};
						args.Add(new ShellCommandInstance(CommandHelpers.CreateAdjacentSeparator(swapNode, addAfter: false)));
						args.Add(swapNode);
					}
				}
				// Separators are placed before the swap node and after the make-default node to
				// group those items in the menu.
				var makeDefaultNode = new ShellCommandInstance(MakeDefaultCommand) { PopupMenuParent = CaseStructureCasesHeaderCommand };
				args.Add(makeDefaultNode);
				args.Add(new ShellCommandInstance(CommandHelpers.CreateAdjacentSeparator(makeDefaultNode, addAfter: true)));
				args.Add(new ShellCommandInstance(DeleteCaseCommand) { PopupMenuParent = CaseStructureCasesHeaderCommand, SmallImageSource = null});
			}
		}

		#endregion

		/// <summary>
		/// Each call returns a new control. IsSelectable and EditCasePattern depend on View.Visual
		/// being this control type.
		/// </summary>
		protected override PlatformVisual CreateVisualControl(PlatformVisual parent)
		{
			return new CaseStructureControl();
		}
		
		/// <summary>
		/// Each added CaseDiagram is registered as an observed element, and ComponentRemoved
		/// unregisters it, so pattern and range changes on individual cases reach
		/// ModelPropertyChanged. Deletability, the diagram list and reordering all depend on the
		/// case count, so each of them is re-raised here.
		/// </summary>
		public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
		{
			base.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem);
			if (newComponent is CaseDiagram)
			{
				NotifyPropertyChanged("CanDeleteFrame");
				NotifyPropertyChanged("Diagrams");
				NotificationManager.AddObserver(newComponent, this);
				NotifyPropertyChanged("AllowValueReordering");
			}
		}
		
		/// <summary>
		/// Mirrors ComponentAdded: the observer registration is undone and the count-dependent
		/// properties are re-raised.
		/// </summary>
		public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
		{
			base.ComponentRemoved(owner, oldComponent, transactionItem);
			if (oldComponent is CaseDiagram)
			{
				NotifyPropertyChanged("CanDeleteFrame");
				NotifyPropertyChanged("Diagrams");
				NotificationManager.RemoveObserver(oldComponent, this);
				NotifyPropertyChanged("AllowValueReordering");
			}
		}

		/// <summary>
		/// Notifications from elements that are not attached are ignored. A pattern change
		/// refreshes the diagram list, whose entries show patterns, and a range change refreshes
		/// the selector brush.
		/// </summary>
		public override void ModelPropertyChanged(Element modelElement, string propertyName,
			TransactionItem transactionItem)
		{
			base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
			if (modelElement.State != ElementState.Attached)
				return;

			if (propertyName == "Pattern")
				NotifyPropertyChanged("Diagrams");
			else if (propertyName == "Ranges")
			{
				NotifyPropertyChanged("SelectorTypeBrush");
			}
		}

		/// <summary>
		/// Re-applies the selected case's current pattern so the edited text is normalized when
		/// editing ends. The result of SetAndNormalizePattern is returned as the success flag.
		/// </summary>
		public override bool FinishEdit()
		{
			return Model.SelectedCase.SetAndNormalizePattern(Model.SelectedCase.Pattern);
		}

		#region Command Handlers

		/// <summary>
		/// AddCaseIfNoAvailableData makes the model add the case even when no unused selector value
		/// remains.
		/// </summary>
		private static void AddCase(CaseStructure model, int index)
		{
			model.AddCase(index,AddCaseOption.AddCaseIfNoAvailableData);
		}

		/// <summary>
		/// Does nothing for a shared view model, since there is no single control to focus.
		/// Otherwise it forces a layout pass so the control reflects the model change before focus
		/// moves to the pattern text.
		/// </summary>
		private void EditCasePattern()
		{
			if (IsMultiViewModel)
				return;
			var caseControl = View.Visual as CaseStructureControl;
			if (caseControl != null)
			{
				caseControl.UpdateLayout();
				caseControl.FocusText();
			}
		}

		/// <summary>
		/// The cases list and the delete-empty-cases command appear in the configuration pane only
		/// when exactly one item is selected.
		/// </summary>
		public override void CreateCommandContent(ICommandPresentationContext context)
		{
			base.CreateCommandContent(context);
			if (context.Selection.HasExactly(1))
			{
				using (context.AddConfigurationPaneContent())
				{
					using (context.AddGroup(CaseStructureCasesHeaderCommand))
					{
						context.Add(CaseStructureCasesListCommand, new CasesListVisualFactory());
						context.Add(DeleteEmptyCasesCommand);
					}
				}
			}
		}

		#region Cases List

		/// <summary>
		/// The Weight values set the relative positions of these commands: before 1, after 2,
		/// duplicate and enum fill 3 and 3.5, swap 4, default 5, delete 6.
		/// </summary>
		public static readonly ICommandEx CaseStructureCasesListCommand = new ShellRelayCommand
		{
			UniqueId = _uniqueIdPrefix + "CasesListCommand",
			Weight = 0.05
		};

		#endregion

		#region Cases Header

		/// <summary>
		/// Header and popup parent under which the case menu items and groups are placed.
		/// </summary>
		public static readonly ICommandEx CaseStructureCasesHeaderCommand = new ShellRelayCommand
		{
			UniqueId = _uniqueIdPrefix + "CasesHeaderCommand",
			LabelTitle = LocalizedStrings.CaseStructureEditor_CaseStructureCasesHeaderCommandName,
			PopupMenuParent = MenuPathCommands.RootMenu,
			Weight = 0.1
		};

		#endregion

		#region Add case after

		public static readonly ICommandEx AddCaseAfterCommand = new ShellSelectionRelayCommand(HandleAddCaseAfter)
		{
			UniqueId = _uniqueIdPrefix + "AddCaseAfterCommand",
			LabelTitle = LocalizedStrings.CaseStructureEditor_AddCaseAfterCommandName,
			SmallImageSource = (ImageSource) VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/Create_Case_After_16x16.png"),
			LargeImageSource = (ImageSource) VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/Create_Case_After_32x32.png"),
			Weight = 2
		};

		/// <summary>
		/// Runs once per case structure editor in the selection; other view models are skipped by
		/// OfType.
		/// </summary>
		private static void HandleAddCaseAfter(ICommandParameter parameter, IEnumerable<IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
		{
			selection.OfType<CaseStructureEditor>().ForEach(vm => vm.ProcessAddCaseAfter());
		}

		internal void ProcessAddCaseAfter()
		{
			// create a transaction for each control since this handler can be called on a compound structure.
			// only create an interactive transaction if we're not sharing this viewModel.
			if (IsMultiViewModel)
			{
				AddCaseAfter();
			}
			else
			{
				// The interactive transaction is owned by this editor. It spans both the command
				// transaction and the pattern edit that follows, so they form one interaction.
				TransactionManager.BeginInteractiveTransaction("Add Case After", this);
				using(var transaction = TransactionManager.BeginTransaction(string.Empty, TransactionPurpose.Command))
				{
					AddCase(Model, Model.SelectedIndex + 1);
					transaction.Commit();
				}
				EditCasePattern();

				// only end the interactive transaction if we started it.
				if (TransactionManager.InteractiveTransactionOwner == this)
				{
					TransactionManager.EndInteractiveTransaction(this, false);
				}
			}
		}

		#endregion

		#region Add case before

		public static readonly ICommandEx AddCaseBeforeCommand = new ShellSelectionRelayCommand(HandleAddCaseBefore)
		{
			UniqueId = _uniqueIdPrefix + "AddCaseBeforeCommand",
			LabelTitle = LocalizedStrings.CaseStructureEditor_AddCaseBeforeCommandName,
			SmallImageSource = (ImageSource) VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/Create_Case_Before_16x16.png"),
			LargeImageSource = (ImageSource) VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/Create_Case_Before_32x32.png"),
			Weight = 1
		};

		private static void HandleAddCaseBefore(ICommandParameter parameter, IEnumerable<IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
		{
			selection.OfType<CaseStructureEditor>().ForEach(vm => vm.ProcessAddCaseBefore());
		}

		/// <summary>
		/// Same flow as ProcessAddCaseAfter, except that the insert index is SelectedIndex instead
		/// of SelectedIndex + 1.
		/// </summary>
		internal void ProcessAddCaseBefore()
		{
			// create a transaction for each control since this handler can be called on a compound structure.
			// only create an interactive transaction if we're not sharing this viewModel.
			if (IsMultiViewModel)
			{
				AddCaseBefore();
			}
			else
			{
				TransactionManager.BeginInteractiveTransaction("Add Case Before", this);
				using(var transaction = TransactionManager.BeginTransaction(string.Empty, TransactionPurpose.Command))
				{
					AddCase(Model, Model.SelectedIndex);
					transaction.Commit();
				}
				EditCasePattern();

				// only end the interactive transaction if we started it.
				if (TransactionManager.InteractiveTransactionOwner == this)
				{
					TransactionManager.EndInteractiveTransaction(this, false);
				}
			}
		}

		#endregion

		#region Ignore upper lowercase

		/// <summary>
		/// The toggle for the context menu and the checkbox for the right rail share the same
		/// handlers and differ only in id, UIType and images.
		/// </summary>
		public static readonly ICommandEx IgnoreUpperLowerCaseCommand = new ShellSelectionRelayCommand(HandleIgnoreUpperLowercase, HandleCanIgnoreUpperLowercase)
		{
			UniqueId = _uniqueIdPrefix + "IgnoresCaseCommand",
			LabelTitle = LocalizedStrings.CaseStructureEditor_IgnoreUpperLowerCaseCommandName,
			UIType = "toggle",
			Weight = 0.3
		};

		public static readonly ICommandEx IgnoreUpperLowerCaseRightRailCommand =  new ShellSelectionRelayCommand(HandleIgnoreUpperLowercase, HandleCanIgnoreUpperLowercase)
		{
			UniqueId = _uniqueIdPrefix + "IgnoreCaseRightRailCommand",
			LabelTitle = LocalizedStrings.CaseStructureEditor_IgnoreUpperLowerCaseCommandName,
			UIType = "checkBox",
			SmallImageSource = (ImageSource) VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/IgnoreUpperLowerCase_16x16.png"),
			LargeImageSource = (ImageSource) VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/IgnoreUpperLowerCase_32x32.png"),
			Weight = 0.3
		};

		private static void HandleIgnoreUpperLowercase(ICommandParameter parameter, IEnumerable<IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
		{
			selection.OfType<CaseStructureEditor>().ForEach(vm => vm.ProcessToggleIgnoreUpperLowercase());
		}

		/// <summary>
		/// The selection is copied to a list because it is enumerated twice. The check mark is on
		/// only when every editor ignores case, and the command is visible and enabled only when
		/// every selector is a string. With no editors in the selection, All returns true for both.
		/// </summary>
		private static bool HandleCanIgnoreUpperLowercase(ICommandParameter parameter, IEnumerable<IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
		{
			var selectionList = selection.ToList();
			var paramToggle = parameter as ICheckableCommandParameter;
			if (paramToggle != null)
				paramToggle.IsChecked = selectionList.OfType<CaseStructureEditor>().All(vm => vm.IgnoreUpperLowerCase);

			var result = selectionList.OfType<CaseStructureEditor>().All(vm => vm.CanSetIgnoreUpperLowerCase);
			parameter.Visible = result;
			return result;
		}

		#endregion
		
		#region Duplicate case

		public static readonly ICommandEx DuplicateCaseCommand = new ShellSelectionRelayCommand(HandleDuplicateCase)
		{
			UniqueId = _uniqueIdPrefix + "DuplicateCaseCommand",
			LabelTitle = LocalizedStrings.CaseStructureEditor_DuplicateCaseCommandName,
			SmallImageSource = (ImageSource) VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/Duplicate_Case_16x16.png"),
			LargeImageSource = (ImageSource) VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/Duplicate_Case_32x32.png"),
			Weight = 3
		};

		private static void HandleDuplicateCase(ICommandParameter parameter, IEnumerable<IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
		{
			selection.OfType<CaseStructureEditor>().ForEach(vm => vm.ProcessDuplicateCase());
		}

		/// <summary>
		/// Same look-up-before-duplicate order as DuplicateSelectedCase, but done directly on Model
		/// inside a command transaction, followed by focus on the new case's pattern.
		/// </summary>
		internal void ProcessDuplicateCase()
		{
			// create a transaction for each control since this handler can be called on a compound structure.
			// only create an interactive transaction if we're not sharing this viewModel.
			if (IsMultiViewModel)
			{
				DuplicateSelectedCase();
			}
			else
			{
				TransactionManager.BeginInteractiveTransaction("Duplicate case", this);
				using(var transaction = TransactionManager.BeginTransaction(string.Empty, TransactionPurpose.Command))
				{
					var popDownValue = Model.FindNextAvailableDataByIndex(Model.SelectedIndex);

					Model.SelectedCase = Model.SelectedCase.DuplicateCase();
					if (popDownValue != null)
					{
						Model.SelectedCase.AddRange(NationalInstruments.CommonModel.DataRange.CreateSingleValueRange(popDownValue));
					}
					transaction.Commit();
				}
				EditCasePattern();

				// only end the interactive transaction if we started it.
				if (TransactionManager.InteractiveTransactionOwner == this)
				{
					TransactionManager.EndInteractiveTransaction(this, false);
				}
			}
		}

		/// <summary>
		/// Goes through the IgnoreUpperLowerCase setter, so each toggle runs in its own
		/// transaction.
		/// </summary>
		internal void ProcessToggleIgnoreUpperLowercase()
		{
			IgnoreUpperLowerCase = !IgnoreUpperLowerCase;
		}

		#endregion

		#region Add Case For Every Enum Available
		public static readonly ICommandEx AddCaseForEveryEnumValueCommand = new ShellSelectionRelayCommand(HandleAddCaseForEveryEnumValue, HandleCanAddCaseForEveryEnumValue)
		{
			UniqueId = _uniqueIdPrefix + "AddCaseForEveryEnumValueCommand",
			LabelTitle = LocalizedStrings.CaseStructureEditor_AddCaseForEveryEnumValueCommandName,
			SmallImageSource = (ImageSource)VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/Create_Case_For_Every_Value_16x16.png"),
			LargeImageSource = (ImageSource)VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/Create_Case_For_Every_Value_32x32.png"),
			Weight = 3.5
		};

		/// <summary>
		/// Only the first editor with a set enumeration selector decides the result. It is enabled
		/// when that structure still lacks a case for some enum member. If no editor has such a
		/// selector, or the selection is empty, the result is false.
		/// </summary>
		private static bool HandleCanAddCaseForEveryEnumValue
			(ICommandParameter parameter, IEnumerable<IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
		{
			foreach (var caseStructureEditor in selection.OfType<CaseStructureEditor>())
			{
				if (!caseStructureEditor.Model.SelectorType.IsUnset() && caseStructureEditor.Model.SelectorType.IsEnumeration())
				{
					return (!caseStructureEditor.Model.CaseExistsForAllEnumMembers());
				}
			}
			return false;
		}

		private static void HandleAddCaseForEveryEnumValue(ICommandParameter parameter, IEnumerable<IViewModel> selection, NationalInstruments.Composition.ICompositionHost host,
			DocumentEditSite site)
		{
			selection.OfType<CaseStructureEditor>().ForEach(vm => vm.ProcessAddCaseForEveryEnumValue());
		}

		/// <summary>
		/// In the shared case, the model call is made directly and this method opens no
		/// transaction. Otherwise it follows the same interactive flow as the add commands.
		/// </summary>
		internal void ProcessAddCaseForEveryEnumValue()
		{
			if (IsMultiViewModel)
			{
				Model.AddCaseForEveryEnumValue();
			}
			else
			{
				TransactionManager.BeginInteractiveTransaction("Add Case For Every Value", this);
				using (var transaction = TransactionManager.BeginTransaction(string.Empty, TransactionPurpose.Command))
				{
					Model.AddCaseForEveryEnumValue();
					transaction.Commit();
				}
				EditCasePattern();

				// only end the interactive transaction if we started it.
				if (TransactionManager.InteractiveTransactionOwner == this)
				{
					TransactionManager.EndInteractiveTransaction(this, false);
				}
			}
		}

		#endregion
		
		#region Delete Case

		public static readonly ICommandEx DeleteCaseCommand = new ShellSelectionRelayCommand(HandleDeleteCase, HandleCanDeleteCase)
		{
			UniqueId = _uniqueIdPrefix + "DeleteCaseCommand",
			LabelTitle = LocalizedStrings.CaseStructureEditor_DeleteCaseCommandName,
			SmallImageSource = (ImageSource) VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/Delete_Case_16x16.png"),
			LargeImageSource = (ImageSource) VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/Delete_Case_32x32.png"),
			Weight = 6
		};

		private static void HandleDeleteCase(ICommandParameter parameter, IEnumerable<IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
		{
			selection.OfType<CaseStructureEditor>().ForEach(vm => vm.DeleteSelectedCase());
		}

		/// <summary>
		/// Enabled only when every selected editor reports that its current frame can be deleted.
		/// </summary>
		private static bool HandleCanDeleteCase(ICommandParameter parameter, IEnumerable<IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
		{
			return selection.OfType<CaseStructureEditor>().All(vm => vm.ConvertToDefault(vm.CanDeleteFrame));
		}

		#endregion

		#region Toggle Default

		public static readonly ICommandEx MakeDefaultCommand = new ShellSelectionRelayCommand(HandleToggleDefault, HandleCanToggleDefault)
		{
			UniqueId = _uniqueIdPrefix + "MakeDefaultCommand",
			LabelTitle = LocalizedStrings.CaseStructureEditor_MakeDefaultCommandName,
			Weight = 5
		};

		private static void HandleToggleDefault(ICommandParameter parameter, IEnumerable<IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
		{
			selection.OfType<CaseStructureEditor>().ForEach(vm => vm.ToggleDefault());
		}

		/// <summary>
		/// The check mark shows only when every selected case is already the default. The command
		/// is enabled when every editor can either make or remove a default, which comes down to
		/// every selector being non-boolean.
		/// </summary>
		private static bool HandleCanToggleDefault(ICommandParameter parameter, IEnumerable<IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
		{
			var paramToggle = parameter as ICheckableCommandParameter;
			if (paramToggle != null)
				paramToggle.IsChecked = selection.OfType<CaseStructureEditor>().All(vm => vm.Model.SelectedCase.IsDefault);

			return (selection.OfType<CaseStructureEditor>().All(vm => vm.ConvertToDefault(vm.CanMakeDefault) || vm.ConvertToDefault(vm.CanRemoveDefault)));
		}

		/// <summary>
		/// Toggles the selected case: a default case is cleared by passing null, and any other case
		/// becomes the default.
		/// </summary>
		private void ToggleDefault()
		{
			if(Model.SelectedCase.IsDefault)
				MakeDefaultCase(null);
			else
				MakeDefaultCase(Model.SelectedCase);
		}

		#endregion

		#region Toggle switch commands


		/// <summary>
		/// Has no action of its own; it only serves as the parent node for the per-case swap
		/// entries.
		/// </summary>
		public static readonly ICommandEx SwapCasesParentCommand = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop)
		{
			UniqueId = _uniqueIdPrefix + "ToggleStateCommand",
			LabelTitle = LocalizedStrings.CaseStructureEditor_SwapDiagramWithMultipleCaseCommandName,
			SmallImageSource = (ImageSource) VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/Make_Case_True_False_16x16.png"),
			Weight = 4
		};

		/// <summary>
		/// Captures the pattern of the case that was clicked and swaps it with each editor's
		/// selected case. Picking "5" while "2" is selected calls SwapCases("5", "2").
		/// </summary>
		private Controls.Shell.ShellSelectionRelayCommand.ExecuteHandler CreateSwapCasesHandler(string currentDiagramPattern)
		{
			return (parameter, selection, host, site) => selection.OfType<CaseStructureEditor>()
				.ForEach(vm => vm.SwapCases(currentDiagramPattern, vm.Pattern));
		}

		/// <summary>
		/// The diagram must be a CaseDiagram, because its pattern is read after the as-cast. The
		/// entry's label is the bare pattern, and its id adds "." and the pattern to the prefix, so
		/// a pattern of "3" gives the suffix "ToggleStateCommand.3".
		/// </summary>
		private ICommandEx CreateSwapCommands(NestedDiagram currentDiagram)
		{
			var diagramPattern = (currentDiagram as CaseDiagram).Pattern;

			var swapCommand = new ShellSelectionRelayCommand(CreateSwapCasesHandler(diagramPattern))
			{
				UniqueId = _uniqueIdPrefix + "ToggleStateCommand." + diagramPattern,
				LabelTitle = diagramPattern,
				SmallImageSource = (ImageSource) VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/Make_Case_True_False_16x16.png"),
				Weight = 4
			};
			return swapCommand;
		}

		/// <summary>
		/// Used when only two cases exist. The label is the localized single-swap text with the
		/// other case's pattern inserted, and the id joins the pattern without a separator.
		/// </summary>
		private ICommandEx CreateSingleSwapCommand(NestedDiagram currentDiagram)
		{
			var diagramPattern = (currentDiagram as CaseDiagram).Pattern;

			var swapCommand = new ShellSelectionRelayCommand(CreateSwapCasesHandler(diagramPattern))
			{
				UniqueId = _uniqueIdPrefix + "ToggleStateCommand" + diagramPattern,
				LabelTitle = string.Format(System.Globalization.CultureInfo.CurrentCulture, LocalizedStrings.CaseStructureEditor_SwapDiagramWithSingleCaseCommandName,
					diagramPattern),
				SmallImageSource = (ImageSource) VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/Make_Case_True_False_16x16.png"),
				Weight = 4
			};
			return swapCommand;
		}

		#endregion

		#region Delete Empty Cases

		public static readonly ICommandEx DeleteEmptyCasesCommand =  new ShellSelectionRelayCommand(HandleDeleteEmptyCases, HandleCanDeleteEmptyCases)
		{
			UniqueId = _uniqueIdPrefix + "DeleteEmptyCasesCommand",
			LabelTitle = LocalizedStrings.CaseStructureEditor_DeleteEmptyCasesCommandName
		};

		private static void HandleDeleteEmptyCases(ICommandParameter parameter, IEnumerable<IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
		{
			selection.OfType<CaseStructureEditor>().ForEach(vm => vm.DeleteEmptyCases());
		}

		/// <summary>
		/// Enabled only when every selected editor has at least one empty diagram.
		/// </summary>
		private static bool HandleCanDeleteEmptyCases(ICommandParameter parameter, IEnumerable<IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
		{
			return selection.OfType<CaseStructureEditor>().All(vm => vm.ConvertToDefault(vm.HasEmptyDiagrams));
		}

		#endregion

		#endregion

		#endregion
	}
}
