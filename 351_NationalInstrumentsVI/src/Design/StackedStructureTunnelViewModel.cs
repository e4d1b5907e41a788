/*
 * Provides the design-time view-model for a tunnel on a stacked structure, covering its
 * default-if-unwired flag, linked tunnels and the replace-with-case-selector action. Static shell
 * commands resolve the current selection to view-models and call instance methods, which wrap each
 * model change in a user transaction through Execute. The tunnel's image is chosen from whether
 * its inner terminals are all connected and whether default-if-unwired is set. The view-model
 * observes the tunnel's inner and outer terminals and keeps those registrations in step on rebind
 * and on component add or remove, so terminal changes can refresh ForegroundImageData.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.CommonModel;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.MocCommon;

namespace NationalInstruments.VI.Design
{
	/// <summary>View-model for the stacked structure tunnels</summary>
	public abstract class StackedStructureTunnelViewModel : TunnelViewModel, ISearchablePresentation
	{
		#region Fields

		/// <summary>Default if unwired command.</summary>
		public static readonly ICommandEx DefaultIfUnwiredCommand = new ShellSelectionRelayCommand(HandleDefaultIfUnwired, HandleCanDefaultIfUnwired)
		{
			UniqueId = "NI.LabVIEW.VI:CaseStructure.Tunnel.DefaultIfUnwired",
			LabelTitle = LocalizedStrings.StackedStructureTunnelViewModel_DefaultIfUnwiredCommandName,
			SmallImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/FilledBlockTunnel16x16.png"),
			LargeImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/FilledBlockTunnel16x16.png"),
			UIType = "checkBox",
			Weight = 0.1,
		};

		/// <summary>Create and wire unwired cases command.</summary>
		public static readonly ICommandEx CreateAndWireUnwiredCasesCommand = new ShellSelectionRelayCommand(HandleCreateAndWireUnwiredCases, HandleCanCreateAndWireUnwiredCases)
		{
			UniqueId = "NI.LabVIEW.VI:CaseStructure.Tunnel.CreateAndWireUnwiredCases",
			LabelTitle = LocalizedStrings.StackedStructureTunnelViewModel_CreateAndWireUnwiredCasesCommandName,
			Weight = 0.2,
		};

		/// <summary>Create linked tunnel command.</summary>
		public static readonly ICommandEx CreateLinkedTunnelCommand = new ShellSelectionRelayCommand(HandleCreateLinkedTunnel, HandleCanCreateLinkedTunnel)
		{
			UniqueId = "NI.LabVIEW.VI:CaseStructure.Tunnel.CreateLinkedTunnel",
			LabelTitle = LocalizedStrings.StackedStructureTunnelViewModel_CreateLinkedTunnelCommandName,
			Weight = 0.3,
		};

		/// <summary>Find linked tunnel command.</summary>
		public static readonly ICommandEx FindLinkedTunnelCommand = new ShellSelectionRelayCommand(HandleFindLinkedTunnel, HandleCanFindLinkedTunnel)
		{
			UniqueId = "NI.LabVIEW.VI:CaseStructure.Tunnel.FindLinkedTunnel",
			LabelTitle = LocalizedStrings.StackedStructureTunnelViewModel_FindLinkedTunnelCommandName,
			Weight = 0.4,
		};

		/// <summary>Clear linked tunnel command.</summary>
		public static readonly ICommandEx ClearLinkedTunnelCommand = new ShellSelectionRelayCommand(HandleClearLinkedTunnel, HandleCanClearLinkedTunnel)
		{
			UniqueId = "NI.LabVIEW.VI:CaseStructure.Tunnel.ClearLinkedTunnel",
			LabelTitle = LocalizedStrings.StackedStructureTunnelViewModel_ClearLinkedTunnelCommandName,
			Weight = 0.5,
		};

		/// <summary>Replace with case selector command.</summary>
		public static readonly ICommandEx ReplaceWithCaseSelectorCommand = new ShellSelectionRelayCommand(HandleReplaceWithCaseSelector, HandleCanReplaceWithCaseSelector)
		{
			UniqueId = "NI.LabVIEW.VI:CaseStructure.Tunnel.ReplaceWithCaseSelector",
			LabelTitle = LocalizedStrings.StackedStructureTunnelViewModel_ReplaceWithCaseSelectorCommandName,
			Weight = 0.2,
		};
		#endregion Fields

		#region Constructors
		/// <summary>Creates a default instance of a <see cref="StackedStructureTunnelViewModel" />.</summary>
		/// <param name="element">The view-modelled element.</param>
		protected StackedStructureTunnelViewModel(StackedStructureTunnel element)
			: base(element)
		{
		}
		#endregion Constructors

		#region Instance Properties
		/// <summary>The model</summary>
		public new StackedStructureTunnel Model
		{
			get { return (StackedStructureTunnel)base.Model; }
		}

		/// <summary>The view-model for the structure whose structure tunnel this is.</summary>
		public new StackedStructureViewModel StructureViewModel
		{
			get { return (StackedStructureViewModel)base.StructureViewModel; }
		}

		/// <summary>Whether or not the tunnel is DefaultIfUnwired.</summary>
		public bool DefaultIfUnwired
		{
			get
			{
				// GetProperty reads the flag from the model as a nullable bool, and
				// ConvertToDefault turns that into the plain bool this property exposes.
				return ConvertToDefault((bool?)GetProperty((StackedStructureTunnel model) => model.DefaultIfUnwired));
			}
			set
			{
				// The change runs in its own user transaction, so each assignment becomes a
				// separate undoable step.
				using (IActiveTransaction transaction = TransactionManager.BeginTransaction("Update DefaultIfUnwired", TransactionPurpose.User))
				{
					Execute<StackedStructureTunnel>(model => model.DefaultIfUnwired = value);
					transaction.Commit();
				}
			}
		}

		/// <summary>Creates a linked tunnel and wires it in the unwired cases.</summary>
		public void CreateAndWireLinkedTunnelUnwiredCases()
		{
			// When no link exists yet and the model reports a connected tunnel, the model builds
			// the link itself; in any other case the user picks the partner tunnel through the
			// match tool.
			if (Model.LinkedTunnel == null && Model.HasConnectedTunnel)
			{
				using (IActiveTransaction transaction = TransactionManager.BeginTransaction("Create And Wire Linked Tunnel Unwired Cases", TransactionPurpose.User))
				{
					// Creation runs before wiring in the same transaction, so the wiring step sees
					// the new linked tunnel and one undo reverts both.
					Execute<StackedStructureTunnel>(model => model.CreateLinkedTunnel());
					Execute<StackedStructureTunnel>(model => model.WireLinkedTunnelUnwiredCases());
					transaction.Commit();
				}
			}
			else
			{
				// Passing true tells the match tool to also wire the unwired cases once the user
				// has chosen the tunnel to link.
				CreateLinkedTunnelWithTool(true);
			}
		}

		/// <summary>Creates a linked tunnel.</summary>
		public void CreateLinkedTunnel()
		{
			if (Model.LinkedTunnel == null && Model.HasConnectedTunnel)
			{
				using (IActiveTransaction transaction = TransactionManager.BeginTransaction("Create And Wire Linked Tunnel Unwired Cases", TransactionPurpose.User))
				{
					// Same shortcut as CreateAndWireLinkedTunnelUnwiredCases, but only the link is
					// made and no cases are wired.
					Execute<StackedStructureTunnel>(model => model.CreateLinkedTunnel());
					transaction.Commit();
				}
			}
			else
			{
				CreateLinkedTunnelWithTool(false);
			}
		}

		/// <summary>Starts the tool that lets the user pick the tunnel to link to.</summary>
		/// <param name="wireUnwiredCases">Whether the unwired cases are wired once the tunnels are linked.</param>
		public void CreateLinkedTunnelWithTool(bool wireUnwiredCases)
		{
			// The tool starts only when this is the single view-model for the element and the
			// structure holds at least one other tunnel whose outer terminal has the opposite
			// direction. For example, on a structure with only output tunnels nothing happens and
			// no message is shown.
			if (IsSingleViewModel && Model.StackedStructure.StackedStructureTunnels.Any(t => t != Model && t.PrimaryOuterTerminal.Direction != Model.PrimaryOuterTerminal.Direction))
			{
				var tool = new LinkedTunnelMatchToolViewModel(wireUnwiredCases);
				// The tool runs on the current edit control and starts from this tunnel's model as
				// the first side of the link.
				tool.Begin(EditControl, Model);
			}
		}

		/// <summary>Clears the linked tunnel.</summary>
		public void ClearLinkedTunnel()
		{
			using (IActiveTransaction transaction = TransactionManager.BeginTransaction("Clear Linked Tunnel", TransactionPurpose.User))
			{
				Execute<StackedStructureTunnel>(model => model.ClearLinkedTunnel());
				transaction.Commit();
			}
		}

		/// <summary>Flashes the linked tunnel.</summary>
		public void FindLinkedTunnel()
		{
			// If there is no linked tunnel, or no view-model exists for it, the as-cast yields
			// null and nothing flashes.
			var linkedTunnel = EditControl.TryGetViewModelForModel(Model.LinkedTunnel) as StackedStructureTunnelViewModel;
			if (linkedTunnel != null)
			{
				DesignerNodeHelpers.FlashFrameworkElement(linkedTunnel.View, null);
			}
		}

		/// <summary>
		/// Whether we should display any custom 9-slice image or glyph data.
		/// </summary>
		public override IEnumerable<RenderData> RenderData
		{
			get
			{
				// The background image is always yielded first, whatever follows.
				yield return BackgroundImageData;
				// For a tunnel that is not a formal part of the structure, asynchronously resolved
				// type assets end the sequence after the background. The later change notification
				// makes the renderer query again.
				if (!IsFormalPartOfStructure)
				{
					var stockAssets = Host.GetSharedExportedValue<StockDiagramUIResources>();
					ITypeAssetProvider asset = stockAssets.GetTypeAssets(this, DataType);
					if (asset is IAsyncTypeAssetProvider)
					{
						//  we'll take care of this case because we'll get a change notification when the type assets resolve.
						yield break;
					}
				}

				ResourceUri ImageUri;
				// The checks run in order. An output tunnel with an unwired case and
				// default-if-unwired shows the filled block, one with an unwired case but no
				// default shows the empty block, and every other tunnel shows the plain tunnel
				// image. For example, one unconnected inner terminal with the flag off gives the
				// empty block.
				if (InputsNotSatisfied && DefaultIfUnwired)
				{
					ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/StructureTerminals/FilledBlockTunnel");
				}
				else if (InputsNotSatisfied)
				{
					ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/StructureTerminals/EmptyBlockTunnel");
				}
				else
				{
					ImageUri = new ResourceUri(typeof(PlatformFrameworkResourceKey), "SourceModel/Design/Resources/Tunnel");
				}
	
				// The image stretches in both directions and is nine-sliced with a uniform margin
				// of 4, so only the centre scales when the tunnel is resized.
				var tunnelImage = new ViewModelImageData(this)
				{
					ImageUri = ImageUri,
					Slicing = new SMThickness(3.0f + 1.0f),
					MaskBrush = MaskBrush,
					HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch,
					VerticalAlignment = VerticalAlignment.Stretch
				};
				yield return tunnelImage;
			}
		}

		/// <summary>
		/// Whether the inputs for this tunnel are satisfied.
		/// </summary>
		public bool InputsNotSatisfied
		{
			get
			{
				// Only output tunnels can be unsatisfied, and one is when any inner terminal is
				// unconnected. Input tunnels, a null outer terminal or an empty inner terminal
				// collection all give false.
				if (Tunnel.PrimaryOuterTerminal != null && Tunnel.PrimaryOuterTerminal.Direction == Direction.Output)
				{
					return Tunnel.PrimaryInnerTerminals.Cast<Terminal>().Any(t => !t.Connected);
				}
				return false;
			}
		}
		/// <inheritdoc />
		protected override void CreateGlyphData(RenderDataCollection renderDataCollection)
		{
			// The base glyphs come first, then the glyphs of each border node terminal in model
			// order.
			base.CreateGlyphData(renderDataCollection);

			foreach (BorderNodeTerminal t in Model.BorderNodeTerminals)
			{
				// Don't show the inner terminal glyphs and default if unwired constant ports unless we are selected 
				if (t.Role == BorderNodeTerminalRole.DefaultIfUnwiredConstant)
				{
					// A default-if-unwired constant terminal adds glyphs only when its diagram is
					// a StackedStructureDiagram that is currently selected; terminals with any
					// other role always add theirs.
					if (t.Diagram is StackedStructureDiagram id && id.IsSelected)
					{
						foreach (var gd in t.GetGlyphData(this))
						{
							renderDataCollection.Add(gd);
						}
					}
				}
				else
				{
					foreach (var gd in t.GetGlyphData(this))
					{
						renderDataCollection.Add(gd);
					}
				}
			}
		}

		/// <inheritdoc />
		protected override void Rebind(Element oldElement, Element newElement)
		{
			// Observers come off the current tunnel's terminals before base.Rebind and go onto the
			// terminals read afterwards. With this order the old element's terminals stop
			// notifying and the new element's start, and reversing it would leave the wrong set
			// observed.
			NotificationManager.RemoveObserver(Tunnel.PrimaryOuterTerminal, this);
			foreach (Terminal t in Tunnel.PrimaryInnerTerminals)
			{
				NotificationManager.RemoveObserver(t, this);
			}

			// The base rebinding sits between the two loops, so Tunnel is read once before and
			// once after it.
			base.Rebind(oldElement, newElement);

			foreach (BorderNodeTerminal t in Tunnel.PrimaryInnerTerminals)
			{
				NotificationManager.AddObserver(t, this);
			}
			NotificationManager.AddObserver(Tunnel.PrimaryOuterTerminal, this);
		}
		#endregion Instance Properties

		#region Derived Properties

		/// <summary>Whether the command can be set.</summary>
		public bool CanSetDefaultIfUnwired
		{
			// This and the other derived flags below use the same GetProperty and ConvertToDefault
			// read as DefaultIfUnwired, and they gate the commands and context-menu entries.
			get { return ConvertToDefault((bool?)GetProperty((StackedStructureTunnel model) => model.CanSetDefaultIfUnwired)); }
		}

		/// <summary>Whether the command can be set.</summary>
		public bool CanSetLinkedTunnel
		{
			get { return ConvertToDefault((bool?)GetProperty((StackedStructureTunnel model) => model.CanSetLinkedTunnel)); }
		}

		/// <summary>Whether the tunnel is output or unknown tunnel.</summary>
		public bool IsOutputOrUnknownTunnel
		{
			get { return ConvertToDefault((bool?)GetProperty((StackedStructureTunnel model) => model.IsOutputOrUnknownTunnel)); }
		}

		/// <summary>Whether the has a linked tunnel.</summary>
		public bool HasLinkedTunnel
		{
			get { return ConvertToDefault((bool?)GetProperty((StackedStructureTunnel model) => model.HasLinkedTunnel)); }
		}
		#endregion Derived Properties

		#region Notification handling

		/// <inheritdoc />
		public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
		{
			// Direction, ConnectedTerminal and DefaultIfUnwired all feed the image choice in
			// RenderData, so any of them re-raises ForegroundImageData. Because terminals are
			// observed, changes on them also arrive here.
			base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
			if (propertyName == "Direction" ||
				propertyName == "ConnectedTerminal" ||
				propertyName == "DefaultIfUnwired")
			{
				NotifyPropertyChanged("ForegroundImageData");
			}
			// DefaultIfUnwired is also raised under its own name, so bindings to the property such
			// as the checkbox state refresh.
			if (propertyName == "DefaultIfUnwired")
			{
				NotifyPropertyChanged(propertyName);
			}
		}

		/// <inheritdoc />
		public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
		{
			base.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem);
			// Only a terminal that is one of this tunnel's inner terminals or its outer terminal
			// gets an observer. ForegroundImageData is re-raised on every addition, whatever was
			// added.
			if (newComponent is BorderNodeTerminal t && (Tunnel.PrimaryInnerTerminals.Contains(t) || Tunnel.PrimaryOuterTerminal == t))
			{
				NotificationManager.AddObserver(t, this);
			}
			NotifyPropertyChanged("ForegroundImageData");
		}

		/// <inheritdoc />
		public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
		{
			base.ComponentRemoved(owner, oldComponent, transactionItem);
			// Mirrors ComponentAdded: the observer comes off only this tunnel's own terminals, and
			// the image refresh is raised for any removal.
			if (oldComponent is BorderNodeTerminal t && (Tunnel.PrimaryInnerTerminals.Contains(t) || Tunnel.PrimaryOuterTerminal == t))
			{
				NotificationManager.RemoveObserver(t, this);
			}
			NotifyPropertyChanged("ForegroundImageData");
		}
		#endregion Notification handling
	
		/// <inheritdoc />
		public override void CreateCommandContent(ICommandPresentationContext context)
		{
			base.CreateCommandContent(context);
			// The using scopes nest, so the default-if-unwired checkbox lands in the behavior
			// group inside the configuration pane.
			using (context.AddConfigurationPaneContent())
			{
				using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
				{
					context.Add(DefaultIfUnwiredCommand);
				}
			}
		}
		

		private static void HandleDefaultIfUnwired(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			// Only tunnels whose model allows setting the flag take part, and the query is lazy,
			// so IsChecked and the loop each re-evaluate it.
			var list = selection.OfType<StackedStructureTunnelViewModel>().Where(t => t.CanSetDefaultIfUnwired);
			bool? isChecked = IsChecked(list);
			foreach (StackedStructureTunnelViewModel t in list)
			{
				// Acts as a toggle over the tri-state. If all are checked every tunnel is cleared,
				// while none checked or a mix sets them all. For example, three tunnels with two
				// checked give null and all three become checked.
				t.DefaultIfUnwired = !isChecked.HasValue ? true : !isChecked.Value;
			}
		}

		private static bool? IsChecked(IEnumerable<StackedStructureTunnelViewModel> tunnels)
		{
			int checkedCount = tunnels.Where(t => t.DefaultIfUnwired).Count();
			// Returns true when every tunnel is checked, false when none is, and null for a mix.
			// Because the all-checked test comes first, an empty sequence returns true since 0
			// equals 0.
			return checkedCount == tunnels.Count() ? true : checkedCount == 0 ? (bool?)false : null;
		}

		private static bool HandleCanDefaultIfUnwired(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			// Besides enabling the command, this updates the checkbox state through a checkable
			// parameter when one is supplied.
			CheckableCommandParameter p = parameter as CheckableCommandParameter;
			IEnumerable<StackedStructureTunnelViewModel> tunnels = selection.OfType<StackedStructureTunnelViewModel>().Where(t => t.CanSetDefaultIfUnwired);
			// With no settable tunnel in the selection the command is disabled, and the checkbox
			// state is left as it was.
			if (!tunnels.Any())
			{
				return false;
			}
			if (p != null)
			{
				p.IsChecked = IsChecked(tunnels);
			}
			return true;
		}

		private static bool HandleCanLinkedTunnelRibbon(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			StackedStructureTunnelViewModel tunnel = selection.OfType<StackedStructureTunnelViewModel>().First();
			bool isOutputOrUnknownTunnel = tunnel.IsOutputOrUnknownTunnel;
			// The command is hidden unless the first selected tunnel is an output or unknown
			// tunnel. When it is shown, it is enabled only if a link can be set.
			parameter.Visible = isOutputOrUnknownTunnel;

			if (isOutputOrUnknownTunnel)
			{
				return tunnel.CanSetLinkedTunnel;
			}

			return false;
		}

		private static void HandleCreateAndWireUnwiredCases(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			// Only the first selected tunnel view-model is acted on; further selected tunnels are
			// ignored. The same holds for every linked-tunnel handler below.
			StackedStructureTunnelViewModel tunnel = selection.OfType<StackedStructureTunnelViewModel>().First();
			if (tunnel != null)
			{
				tunnel.CreateAndWireLinkedTunnelUnwiredCases();
			}
		}

		private static bool HandleCanCreateAndWireUnwiredCases(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			StackedStructureTunnelViewModel tunnel = selection.OfType<StackedStructureTunnelViewModel>().First();
			// Enabled from the model's CanSetLinkedTunnel on the first selected tunnel, like the
			// create-linked-tunnel command.
			return tunnel.CanSetLinkedTunnel;
		}

		private static void HandleCreateLinkedTunnel(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			StackedStructureTunnelViewModel tunnel = selection.OfType<StackedStructureTunnelViewModel>().First();
			if (tunnel != null)
			{
				tunnel.CreateLinkedTunnel();
			}
		}

		private static bool HandleCanCreateLinkedTunnel(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			StackedStructureTunnelViewModel tunnel = selection.OfType<StackedStructureTunnelViewModel>().First();
			return tunnel.CanSetLinkedTunnel;
		}

		private static void HandleClearLinkedTunnel(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			StackedStructureTunnelViewModel tunnel = selection.OfType<StackedStructureTunnelViewModel>().First();
			if (tunnel != null)
			{
				tunnel.ClearLinkedTunnel();
			}
		}

		private static void HandleFindLinkedTunnel(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			StackedStructureTunnelViewModel tunnel = selection.OfType<StackedStructureTunnelViewModel>().First();
			if (tunnel != null)
			{
				tunnel.FindLinkedTunnel();
			}
		}

		private static bool HandleCanClearLinkedTunnel(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			StackedStructureTunnelViewModel tunnel = selection.OfType<StackedStructureTunnelViewModel>().First();
			// Clear and find are enabled only when the first selected tunnel already has a linked
			// tunnel.
			return tunnel.HasLinkedTunnel;
		}

		private static bool HandleCanFindLinkedTunnel(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			StackedStructureTunnelViewModel tunnel = selection.OfType<StackedStructureTunnelViewModel>().First();
			return tunnel.HasLinkedTunnel;
		}

		private static void HandleReplaceWithCaseSelector(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			// The tunnel comes from the first selected CaseTunnelViewModel, and the selector is
			// the case structure's current selector.
			CaseTunnel tunnel = selection.OfType<CaseTunnelViewModel>().First().CaseTunnel;
			CaseStructure caseStructure = tunnel.CaseStructure;
			CaseSelector selector = caseStructure.Selector;
			using (var t = caseStructure.TransactionManager.BeginTransaction("Replace with Case Selector", TransactionPurpose.User))
			{
				// we do this to allow the select wires to be migrated when the terminal switches between structures
				SMRect caseTunnelBounds = tunnel.Bounds;
				SMRect caseSelectorBounds = selector.Bounds;
				// The tunnel and the selector trade locations while each keeps its own size. For
				// example, a tunnel at (0,40) and a selector at (0,10) end up with the tunnel at
				// (0,10) and the selector at (0,40).
				tunnel.Bounds = new SMRect(caseSelectorBounds.Location, caseTunnelBounds.Size());
				selector.Bounds = new SMRect(caseTunnelBounds.Location, caseSelectorBounds.Size());

				// Zip pairs the tunnel's and the selector's terminals by index and stops at the
				// shorter list. Each pair then has its wire connections exchanged, all inside the
				// one transaction so a single undo restores both.
				foreach (var mapping in tunnel.Terminals.Zip(selector.Terminals, (from, to) => new { From = from, To = to }))
				{
					WireableTerminal.SwapConnectedTerminals((WireableTerminal)mapping.From, (WireableTerminal)mapping.To);
				}
				t.Commit();
			}
		}

		private static bool HandleCanReplaceWithCaseSelector(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			// can only insert case selectors into input tunnels
			CaseTunnel tunnel = selection.OfType<CaseTunnelViewModel>().First().CaseTunnel;
			// The check reads the outer terminal direction of the first selected case tunnel only.
			return tunnel.OuterTerminal.Direction == Direction.Input;
		}

		public bool EditsModelElement(Element modelElement)
		{
			// Reports every element as one this view-model edits.
			return true;
		}

		/// <inheritdoc />
		public void FindViewModelForModelElement(Element modelElement, FindViewModelOptions options, Action<IViewModel> findComplete)
		{
			// When the element is a terminal on one of this structure's nested diagrams, that
			// diagram is selected so the terminal's case becomes visible. Any other element is
			// ignored here.
			if (modelElement is Terminal terminal && terminal.Diagram is StackedStructureDiagram diagram && StructureViewModel.Structure.NestedDiagrams.Contains(diagram))
			{
				// Handle Spelunking from a terminal through to the view-model.
				StructureViewModel.SelectDiagram(diagram);
			}
		}

		/// <inheritdoc />
		protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
		{
			base.OnCreateContextMenu(args);
			// Entries are added only in editing mode and only when this view-model raised the
			// menu.
			if (args.CurrentKeywords.Contains(BindingKeyword.Editing) && args.ViewModelSource == this)
			{
				if (CanSetDefaultIfUnwired)
				{
					// The context menu uses a copy of the shared command with its icon removed,
					// leaving the static command's images unchanged. The separator is placed
					// before the entry because addAfter is false.
					var defaultIfUnwiredContextCommand = new ShellCommandInstance(DefaultIfUnwiredCommand)
					{
						SmallImageSource = null
					};
					args.Add(defaultIfUnwiredContextCommand);
					args.Add(CommandHelpers.CreateAdjacentSeparator(defaultIfUnwiredContextCommand, addAfter: false));
				}

				// All four linked-tunnel entries appear together for output or unknown tunnels,
				// and their can-execute handlers then enable them one by one.
				if (IsOutputOrUnknownTunnel)
				{
					args.Add(CreateAndWireUnwiredCasesCommand);
					args.Add(CreateLinkedTunnelCommand);
					args.Add(FindLinkedTunnelCommand);
					args.Add(ClearLinkedTunnelCommand);
				}

				bool isInput = Model.OuterTerminal.Direction == Direction.Input;
				CaseTunnelViewModel cvm = args.Selection.FirstOrDefault() as CaseTunnelViewModel;
				// Replace-with-selector is offered only for an input tunnel when the first
				// selected item is a case tunnel view-model whose tunnel is not already the case
				// selector.
				if(cvm != null && !(cvm.CaseTunnel is CaseSelector) && isInput)
				{
					args.Add(ReplaceWithCaseSelectorCommand);
				}

			}
		}
	}
}
