/*
 * Supplies the designer view model for a VI interop node. It builds the node's configuration-pane
 * commands and the layered images that draw the node on the diagram. CreateCommandContent adds
 * every command group for an all-interop selection. Each command's CanExecute handler then reads
 * the value shared by the selected nodes, writes it into the command parameter for display, and
 * hides or disables the control according to the shared environment, while Execute handlers pass
 * the entered value to a Set helper that changes every selected node inside one transaction.
 * RenderData rebuilds the border, ring, inner rectangle, top image and name text on each
 * enumeration, sizing the ring and text from the inner rectangle.
 */
using System;
using System.Collections.Generic;


using System.Globalization;
using System.IO;
using System.Linq;


using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Xml;
using Microsoft.Win32;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Design;
using NationalInstruments.NativeTarget.VI.Resources;
using NationalInstruments.NativeTarget.VI.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.NativeTarget.VI.Design
{
	/// <summary>
	/// ViewModel for <see cref="VIInterop" />.
	/// </summary>
	public sealed class VIInteropViewModel : NodeViewModel
	{
		/// <summary>
		/// Command to move between <see cref="F:NationalInstruments.NativeTarget.VI.SourceModel.VIInteropNodeEnvironment.InstalledLabVIEW"/> and
		/// <see cref="F:NationalInstruments.NativeTarget.VI.SourceModel.VIInteropNodeEnvironment.VIServerApplication"/>
		/// </summary>
		public static readonly ShellSelectionRelayCommand InteropEnvironmentGroupCommand = new ShellSelectionRelayCommand(null, CanExecuteInteropEnvironmentGroupCommand) { UniqueId = "NI.LabVIEW.VI:VIInterop.InteropEnvironmentGroupCommand", LabelTitle = LocalizedStrings.VIInteropViewModel_InteropEnvironment };

		/// <summary>
		/// The file path filters.
		/// </summary>
		private static readonly FileDialogFilterCollection _viFilters = InitializeVIFilters();

		/// <summary>
		/// Command to set the VIPath label
		/// </summary>
		public static readonly ShellSelectionRelayCommand VIPathCommand = new ShellSelectionRelayCommand(OnSetVIPath, CanSetVIPath) { UniqueId = "NI.LabVIEW.VI:VIInterop.PathCommand", LabelTitle = LocalizedStrings.VIInteropViewModel_VIPathCommandLabel};

		/// <summary>
		/// Command to set the InteropVersion when there is only one installed
		/// </summary>
		public static readonly ShellSelectionRelayCommand SingleInteropVersionCommand = new ShellSelectionRelayCommand(null, CanExecuteSingleInteropVersion) {UniqueId = "NI.LabVIEW.VI:VIInterop.SingleInteropVersion", LabelTitle = LocalizedStrings.VIInteropViewModel_InteropVersionCommandLabel};

		/// <summary>
		/// Command to set the InteropVersion
		/// </summary>
		public static readonly ShellSelectionRelayCommand InteropVersionCommand = new ShellSelectionRelayCommand(OnSetInteropVersion, CanSetInteropVersion) { UniqueId = "NI.LabVIEW.VI:VIInterop.VersionCommand", LabelTitle = LocalizedStrings.VIInteropViewModel_InteropVersionCommandLabel, UIType = "dropDown"};

		/// <summary>
		/// Command to set InteropWithInstalledLabVIEW 
		/// </summary>
		public static readonly ShellSelectionRelayCommand InteropWithInstalledLabVIEW = new ShellSelectionRelayCommand(OnSetInteropWithInstalledLabVIEW, CanInteropWithInstalledLabVIEW) { UniqueId = "NI.LabVIEW.VI:VIInterop.InteropWithInstalledLabVIEW", LabelTitle = LocalizedStrings.VIInteropViewModel_InteropWithInstalledLabVIEW };

		/// <summary>
		/// Command to set InteropWithVIServerApplication
		/// </summary>
		public static readonly ShellSelectionRelayCommand InteropWithVIServerApplication = new ShellSelectionRelayCommand(OnSetInteropWithVIServerApplication, CanInteropWithVIServerApplication) { UniqueId = "NI.LabVIEW.VI:VIInterop.InteropWithVIServerApplication", LabelTitle = LocalizedStrings.VIInteropViewModel_InteropWithVIServerApplication };

		/// <summary>
		/// Command to set the Interop VI via browsing
		/// </summary>
		public static readonly ShellSelectionRelayCommand SelectConnectorPaneFromVICommand = new ShellSelectionRelayCommand(OnSelectConnectorPaneFromVI, CanSelectConnectorPaneFromVI) { UniqueId = "NI.LabVIEW.VI:VIInterop.SelectConnectorPaneFromVI", LabelTitle = LocalizedStrings.VIInteropViewModel_SelectConnectorPaneFromVI };


		/// <summary>
		/// Command to set the Interop VI name
		/// </summary>
		public static readonly ShellSelectionRelayCommand VINameCommand = new ShellSelectionRelayCommand(OnSetVIName, CanSetVIName) { UniqueId = "NI.LabVIEW.VI:VIInterop.VIName", LabelTitle = LocalizedStrings.VIInteropViewModel_InteropVINameCommandLabel };

		/// <summary>
		/// Command to set the Interop machine name or IP address
		/// </summary>
		public static readonly ShellSelectionRelayCommand MachineNameCommand = new ShellSelectionRelayCommand(OnSetMachineName, CanSetMachineName) { UniqueId = "NI.LabVIEW.VI:VIInterop.MachineName", LabelTitle = LocalizedStrings.VIInteropViewModel_InteropMachineNameCommandLabel };

		/// <summary>
		/// Command to set the Interop port number or service name
		/// </summary>
		public static readonly ShellSelectionRelayCommand PortNumberOrServiceNameCommand = new ShellSelectionRelayCommand(OnSetPortNumberOrServiceName, CanSetPortNumberOrServiceName) { UniqueId = "NI.LabVIEW.VI:VIInterop.PortNumberOrServiceName", LabelTitle = LocalizedStrings.VIInteropViewModel__InteropPortNumberOrServiceNameCommandLabel };

		/// <summary>
		/// The padding factor around the container in order to work with <see cref="IconData"/>.
		/// </summary>
		public const int PaddingFactor = 3;

		/// <summary>
		/// Initialize the Open File dialog filters for VI.
		/// </summary>
		/// <returns>The file path filters.</returns>
		private static FileDialogFilterCollection InitializeVIFilters()
		{
			// Builds the single .vi filter used by the path selector; it runs once in the static
			// field initializer, and the result is shared by every instance.
			FileDialogFilterCollection filters = new FileDialogFilterCollection();
			FileDialogFilter viFilter = new FileDialogFilter(LocalizedStrings.VIInteropViewModel_VIs, LocalizationHelpers.NotLocalized("vi"));
			filters.Add(viFilter);
			return filters;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="VIInteropViewModel"/> class.
		/// </summary>
		/// <param name="element">The element corresponding to the <see cref="VIInteropViewModel"/> instance.</param>
		public VIInteropViewModel(VIInterop element)
			: base(element)
		{
		}

		/// <summary>
		/// Gets <see cref="VIInterop" /> attached to this instance.
		/// </summary>
		private VIInterop VIInterop => this.Element as VIInterop;

		/// <summary>
		/// Refresh the model
		/// </summary>
		/// <param name="modelElement">Element raising the model change.</param>
		/// <param name="propertyName">Property being changed on the given element.</param>
		/// <param name="transactionItem">The transaction involved in this property chagne.</param>
		public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
		{
			base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
			// The node draws the file name taken from VIPath or the VI name, depending on the
			// environment, so a change to any of these must redraw it.
			// Other property changes rely on the base handling.
			if (propertyName == "VIPath" || propertyName == "VIName" || propertyName == "VIInteropNodeEnvironment")
			{
				this.InvalidateRender();
			}
		}

		/// <summary>
		/// Initializes the default command.
		/// </summary>
		/// <param name="context">The context to be rendered.</param>
		public override void CreateCommandContent(ICommandPresentationContext context)
		{
			base.CreateCommandContent(context);
            // Commands are added only when every selected view model is an interop node, so one
            // other kind of item in the selection suppresses all of them; on an empty selection
            // All returns true.
            if (context.Selection.All(IsVIInteropNode))
            {
                using (context.AddConfigurationPaneContent())
                using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                    // All groups are added whatever the current environment; whether each control
                    // shows or is enabled is decided in its CanExecute handler, which sets the
                    // parameter's Visible flag from the common environment.
                    AddInteropEnvironmentGroupCommands(context);
                    AddInteropVersionCommand(context);                    
                    AddVIPathCommand(context);
                    AddVIServerApplicationGroupCommands(context);
                    AddVIInteropWarningCommand(context);
                }
            }
		}

		private static void AddInteropEnvironmentGroupCommands(ICommandPresentationContext context)
		{
			// The two environment commands are laid out as radio buttons inside a group that
			// CanExecuteInteropEnvironmentGroupCommand enables only when the selection shares one
			// environment.
			using (context.AddGroup(InteropEnvironmentGroupCommand, RadioGroupLayoutFactory.ForConfigurationPane))
			{
				context.Add(InteropWithInstalledLabVIEW, RadioButtonFactory.ForConfigurationPane);
				context.Add(InteropWithVIServerApplication, RadioButtonFactory.ForConfigurationPane);
			}
		}

		private void AddInteropVersionCommand(ICommandPresentationContext context)
		{
            // With zero or one installed version there is nothing to choose, so the version
            // appears as static text: the first choice's value, or null text when no version is
            // installed.
            if (InstalledInteropVersions.Count <= 1 )
            {
                context.Add(SingleInteropVersionCommand, new StaticTextFactory { Text = InstalledInteropVersions.FirstOrDefault()?.Value.ToString(), CreateLabel = true});
			}
			else
			{
				// The choice list is rebuilt from VIInterop.InstalledInteropVersions each time
				// this runs, through the InstalledInteropVersions property.
				var interopVersionCommand = InteropVersionCommand.SetParameter(new ChoiceCommandParameter { Choices = this.InstalledInteropVersions } );
				context.Add(interopVersionCommand, ChoiceComboBoxFactory.ForConfigurationPane);
			}
		}

		private static void AddVIPathCommand(ICommandPresentationContext context)
		{
			// Text box editing is disabled, so the path can only be set by browsing for a single
			// file with the .vi filter.
			context.Add(VIPathCommand, new PathSelectorFactory
			{
				 Filters = _viFilters,
				 BrowseOption = BrowseOption.File,
				 AllowTextBoxEditing = false,
				 LabelOrientation = Orientation.Vertical
			});
		}		
		
		private static void AddVIServerApplicationGroupCommands(ICommandPresentationContext context)
		{
			// These four controls serve the VIServerApplication environment; their CanExecute
			// handlers hide them when the common environment is InstalledLabVIEW.
			context.Add(SelectConnectorPaneFromVICommand, ButtonFactory.ForConfigurationPane);
			context.Add(VINameCommand, TextBoxFactory.ForConfigurationPane);
			context.Add(MachineNameCommand, TextBoxFactory.ForConfigurationPane);
			context.Add(PortNumberOrServiceNameCommand, TextBoxFactory.ForConfigurationPane);
		}

		private static void AddVIInteropWarningCommand(ICommandPresentationContext context)
		{
			// The warning is a fresh command without execute or CanExecute logic of its own, shown
			// as black semi-bold wrapping text with no label.
			var parameter = new ShellRelayCommand().SetParameter(new TextCommandParameter { Brush = System.Windows.Media.Brushes.Black, FontWeight = FontWeights.SemiBold});
			parameter.UniqueId = "NI.LabVIEW.VI:VIInterop.ErrorTextCommand";
			context.Add(parameter, new StaticTextFactory { Text =LocalizedStrings.VIServerConnectionOpenedWarning, CreateLabel = false, TextWrapping = TextWrapping.Wrap});
		}

		/// <summary>
		/// Get all installed interop options as choices to be bound in a dropdown list
		/// </summary>
		private List<ChoiceCommandParameterChoice> InstalledInteropVersions
		{
			get
			{
				// Each choice uses the version key as both its value and its display text, which
				// is why OnSetInteropVersion receives a key from GetChosen; the order is that of
				// GetInteropVersionsOrderedByRelease.
				var choices = new List<ChoiceCommandParameterChoice>() ;
				foreach (string version in GetInteropVersionsOrderedByRelease().Select(t => t.Key))
				{
					choices.Add(new ChoiceCommandParameterChoice(version, PlatformImage.NullImage, version));
				}

				return choices;
			}
		}

		private bool IsVIInteropNode(IViewModel viewModel)
		{
            return viewModel as VIInteropViewModel != null;
		}

		private static bool CanExecuteInteropEnvironmentGroupCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			// A mixed selection yields null and disables the group; only a shared environment
			// enables it.
			return GetCommonInteropEnviroment(selection.ToList()) != null;
		}

		#region Command Execute Methods
		private static void OnSetInteropWithInstalledLabVIEW(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			SetInteropEnvironment(selection.ToList(), VIInteropNodeEnvironment.InstalledLabVIEW);
		}

		private static bool CanInteropWithInstalledLabVIEW(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			return CanInteropWithSelectedInteropEnvironment(parameter, selection, VIInteropNodeEnvironment.InstalledLabVIEW);
		}

		private static void OnSetInteropWithVIServerApplication(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			SetInteropEnvironment(selection.ToList(), VIInteropNodeEnvironment.VIServerApplication);
		}

		private static bool CanInteropWithVIServerApplication(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			return CanInteropWithSelectedInteropEnvironment(parameter, selection, VIInteropNodeEnvironment.VIServerApplication);
		}

		private static bool CanInteropWithSelectedInteropEnvironment(ICommandParameter parameter, IEnumerable<IViewModel> selection, VIInteropNodeEnvironment viInteropNodeEnvironment)
		{
			// Shared by both radio buttons; other parameter types disable the button.
			var checkableCommandParameter = parameter as CheckableCommandParameter;
			if (checkableCommandParameter == null)
			{
				return false;
			}

			var selectedVINodes = selection.ToList().OfType<VIInteropViewModel>().Select(vm => vm.VIInterop).ToList();
			// The check state comes from GetCommonValue over each node's "environment equals this
			// one" test, and the method returns true whenever the parameter is checkable, so both
			// buttons stay enabled even for a mixed selection.
			checkableCommandParameter.IsChecked = selectedVINodes.GetCommonValue(m => m.VIInteropNodeEnvironment == viInteropNodeEnvironment);
			return true;
		}

		private static void OnSetVIPath(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			// A parameter that is not a text parameter yields a null path, which SetVIPath writes
			// to every node as it is.
			var path = (parameter as ITextCommandParameter)?.Text;
			SetVIPath(selection.ToList(), path);
		}

		private static bool CanSetVIPath(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			var textCommandParameter = parameter as ITextCommandParameter;
			if (textCommandParameter == null)
			{
				return false;
			}

			var visibleViewModels = selection.ToList();
			// Writing the common path into the parameter is what fills the path box; nodes with
			// differing paths show an empty string.
			textCommandParameter.Text = GetCommonVIPath(visibleViewModels);
			VIInteropNodeEnvironment? viInteropNodeEnvironment = GetCommonInteropEnviroment(visibleViewModels);
			// The control is visible unless the common environment is VIServerApplication, and
			// only a shared InstalledLabVIEW environment enables it. Example: one node in each
			// environment gives null, so Visible is true and the method returns false, leaving the
			// selector shown but disabled.
			textCommandParameter.Visible = viInteropNodeEnvironment!= VIInteropNodeEnvironment.VIServerApplication || viInteropNodeEnvironment == null; 
			return viInteropNodeEnvironment == VIInteropNodeEnvironment.InstalledLabVIEW;
		}

		private static bool CanExecuteSingleInteropVersion(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			var textCommandParameter = parameter as ITextCommandParameter;
			if (textCommandParameter == null)
			{
				return false;
			}

			var visibleViewModels = selection.ToList();
			// Same visibility and enabling rule as the path selector; the text shows the common
			// InteropVersion, or an empty string when the nodes differ.
			textCommandParameter.Text = GetCommonVIInteropVersion(visibleViewModels);
			VIInteropNodeEnvironment? viInteropNodeEnvironment = GetCommonInteropEnviroment(visibleViewModels);
			textCommandParameter.Visible = viInteropNodeEnvironment != VIInteropNodeEnvironment.VIServerApplication || viInteropNodeEnvironment == null;
			return viInteropNodeEnvironment == VIInteropNodeEnvironment.InstalledLabVIEW;
		}

		private static void OnSetInteropVersion(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			// The chosen value is a version key, because InstalledInteropVersions builds each
			// choice with the key as its value.
			var selectedInterop = ChoiceCommandParameter.GetChosen(parameter).ToString();		
			SetVIInteropVersion(selection.ToList(), selectedInterop);
		}

		private static bool CanSetInteropVersion(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{	
			var choiceCommandParameter = parameter as ChoiceCommandParameter;

			// In this static method VIInterop names the type, so this reads its static
			// InstalledInteropVersions; with no installed version the drop-down is disabled before
			// the selection is examined.
			if (choiceCommandParameter == null || VIInterop.InstalledInteropVersions.Any() == false)
			{
				return false;
			}

			var visibleViewModels = selection.ToList();
			// Preselects the version shared by the nodes; differing versions pass an empty string.
			ChoiceCommandParameter.SetChosen(choiceCommandParameter, GetCommonVIInteropVersion(visibleViewModels));
			VIInteropNodeEnvironment? viInteropNodeEnvironment = GetCommonInteropEnviroment(visibleViewModels);
			choiceCommandParameter.Visible = viInteropNodeEnvironment != VIInteropNodeEnvironment.VIServerApplication || viInteropNodeEnvironment == null;
			return viInteropNodeEnvironment == VIInteropNodeEnvironment.InstalledLabVIEW;
		}
		
		private static void OnSelectConnectorPaneFromVI(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			// The filter string joins the localized label and the "*.vi" pattern in the
			// label|pattern form the Win32 dialog expects, and only one existing file can be
			// picked.
			var viItemsFilePath = new OpenFileDialog
			{
				Filter = LocalizedStrings.VIInteropViewModel_VIs + LocalizationHelpers.NotLocalized(" (*.vi)|*.vi"),
				Multiselect = false,
				CheckFileExists = true,
				CheckPathExists = true,
				Title = LocalizedStrings.VIInteropViewModel_SelectConnectorPaneForVIWindowTitle
			};

			// The dialog is owned by the editor's root window; only a true result applies the
			// path, while false or null leaves the nodes unchanged.
			bool? result = viItemsFilePath.ShowDialog(site.RootVisual.AsType<Window>());
			if (result == true)
			{
				var viPath = viItemsFilePath.FileName;
				// The chosen file is stored as VIPath on every selected node, the same property
				// the InstalledLabVIEW path selector edits.
				SetVIPath(selection.ToList(), viPath);					
			}
		}

		private static bool CanSelectConnectorPaneFromVI(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			// Only the Visible flag is set, so any BaseCommandParameter works; other parameter
			// types disable the button.
			var baseCommandParameter = parameter as BaseCommandParameter;
			if (baseCommandParameter == null)
			{
				return false;
			}

			VIInteropNodeEnvironment? viInteropNodeEnvironment = GetCommonInteropEnviroment(selection.ToList());
			// Mirror of the path rule: the button is hidden only for a shared InstalledLabVIEW
			// environment and enabled only for a shared VIServerApplication environment, so a
			// mixed selection shows it disabled.
			baseCommandParameter.Visible = viInteropNodeEnvironment != VIInteropNodeEnvironment.InstalledLabVIEW || viInteropNodeEnvironment == null;
			return viInteropNodeEnvironment == VIInteropNodeEnvironment.VIServerApplication;
		}

		private static void OnSetVIName(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
            var textCommandParameter = parameter as ITextCommandParameter;
			// A parameter that is not a text parameter yields a null name.
			var viName = textCommandParameter != null ? textCommandParameter.Text : null;
			SetVIName(selection.ToList(), viName);
		}

		private static bool CanSetVIName(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			var textCommandParameter = parameter as ITextCommandParameter;
			if (textCommandParameter == null)
			{
				return false;
			}

			var visibleViewModels = selection.ToList();
			// Shows the common VI name, or an empty string when the nodes differ; visibility and
			// enabling follow the VIServerApplication rule used for the browse button.
			textCommandParameter.Text = GetCommonVIName(visibleViewModels);
			VIInteropNodeEnvironment? viInteropNodeEnvironment = GetCommonInteropEnviroment(visibleViewModels);
			textCommandParameter.Visible = viInteropNodeEnvironment != VIInteropNodeEnvironment.InstalledLabVIEW || viInteropNodeEnvironment == null;
			return viInteropNodeEnvironment == VIInteropNodeEnvironment.VIServerApplication;
		}

		private static void OnSetMachineName(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			var textCommandParameter = parameter as ITextCommandParameter;
			var machineName = textCommandParameter != null ? textCommandParameter.Text : null;
			SetMachineName(selection.ToList(), machineName);
		}

		private static bool CanSetMachineName(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
		    var textCommandParameter = parameter as ITextCommandParameter;
		    if (textCommandParameter != null)
		    {
		        var visibleViewModels = selection.ToList();
		        // Shows the common machine name, or an empty string when the nodes differ.
		        textCommandParameter.Text = GetCommonMachineName(visibleViewModels);
		        var viInteropNodeEnvironment = GetCommonInteropEnviroment(visibleViewModels);
		        textCommandParameter.Visible = viInteropNodeEnvironment != VIInteropNodeEnvironment.InstalledLabVIEW || viInteropNodeEnvironment == null;
		        return viInteropNodeEnvironment == VIInteropNodeEnvironment.VIServerApplication;
		    }
		    return false;
		}

		private static void OnSetPortNumberOrServiceName(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			var textCommandParameter = parameter as ITextCommandParameter;
			// Input is trimmed first because NumberStyles.None rejects leading and trailing white
			// space; a missing parameter or text stays null.
			var input = textCommandParameter?.Text?.Trim();
			ushort portNumber;
			// Only plain digits from 0 to 65535 become a port number: " 3363 " gives port 3363,
			// while "70000", "-1" or "+80" fail to parse and are stored as a service name. Null or
			// empty input also fails and goes to SetServiceName.
			if (ushort.TryParse(input, NumberStyles.None, CultureInfo.InvariantCulture, out portNumber))
			{
				SetPortNumber(selection.ToList(), portNumber);
			}
			else
			{
				SetServiceName(selection.ToList(), input);
			}
		}

		private static bool CanSetPortNumberOrServiceName(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
		    var textCommandParameter = parameter as ITextCommandParameter;
		    if (textCommandParameter != null)
			{
				var visibleViewModels = selection.ToList();
				// The box shows either the port or the service name, depending on the
				// configuration the nodes share.
				textCommandParameter.Text = GetCommonPortNumberOrServiceName(visibleViewModels);
				VIInteropNodeEnvironment? viInteropNodeEnvironment = GetCommonInteropEnviroment(visibleViewModels);
				textCommandParameter.Visible = viInteropNodeEnvironment != VIInteropNodeEnvironment.InstalledLabVIEW || viInteropNodeEnvironment == null;
				return viInteropNodeEnvironment == VIInteropNodeEnvironment.VIServerApplication;
            }
            return false;
		}
		#endregion
		#region Command Set Methods

		private static void SetVIInteropVersion(List<IViewModel> selection, string interopVersionKey)
		{
			// The key must be present in VIInterop.InstalledInteropVersions because it is read
			// through the indexer; only the key is written to the nodes.
			var interopInfo = new KeyValuePair<string, string>(interopVersionKey, VIInterop.InstalledInteropVersions[interopVersionKey].InteropInstallationPath);
			var viInterops = selection.OfType<VIInteropViewModel>().WhereNotNull().ToList();
			// The selection must hold at least one interop view model, because First throws
			// InvalidOperationException otherwise; the transaction comes from that first node's
			// TransactionManager.
			using (IActiveTransaction transaction = viInterops.First().TransactionManager.BeginTransaction("Set InteropVersion"))
			{
				foreach (VIInteropViewModel viInterop in viInterops)
				{
					viInterop.VIInterop.InteropVersion = interopInfo.Key;
				}
				// Commit runs only after every node has been updated, so all nodes change within
				// one transaction.
				transaction.Commit();
			}
		}

		private static string GetCommonVIInteropVersion(List<IViewModel> selection)
		{
			string commonVersion;
			var viInteropVersions = selection.OfType<VIInteropViewModel>().Select(vm => vm.VIInterop.InteropVersion).ToList();
			// An empty string, not null, is returned when TryGetCommonValue reports no common
			// value.
			return viInteropVersions.TryGetCommonValue(out commonVersion) ? commonVersion : string.Empty;
		}

		private static void SetVIPath(List<IViewModel> selection, string viPath)
		{
			var viInteropViewModels = selection.OfType<VIInteropViewModel>().ToList();
			// Same precondition and single-transaction pattern as SetVIInteropVersion; each setter
			// below follows it as well.
			using (IActiveTransaction transaction = viInteropViewModels.First().TransactionManager.BeginTransaction("Set VI path"))
			{
				foreach (VIInteropViewModel viInteropViewModel in viInteropViewModels)
				{
					viInteropViewModel.VIInterop.VIPath = viPath;
				}
				transaction.Commit();
			}
		}

		private static string GetCommonVIPath(List<IViewModel> selection)
		{
			string commonViPath;
			var viInteropViewModels = selection.OfType<VIInteropViewModel>().Select(vm => vm.VIInterop.VIPath).ToList();
			return viInteropViewModels.TryGetCommonValue(out commonViPath) ? commonViPath : string.Empty;
		}

		private static void SetVIName(List<IViewModel> selection, string viName)
		{
			var viInteropViewModels = selection.OfType<VIInteropViewModel>().ToList();
			using (IActiveTransaction transaction = viInteropViewModels.First().TransactionManager.BeginTransaction("Set VI name"))
			{
				foreach (VIInteropViewModel viInteropViewModel in viInteropViewModels)
				{
					viInteropViewModel.VIInterop.VIName = viName;
				}
				transaction.Commit();
			}
		}

		private static string GetCommonVIName(List<IViewModel> selection)
		{
			string commonVIName;
			var viNodes = selection.OfType<VIInteropViewModel>().Select(vm => vm.VIInterop.VIName).ToList();
			return viNodes.TryGetCommonValue(out commonVIName) ? commonVIName : string.Empty;
		}

		private static void SetInteropEnvironment(List<IViewModel> selection, VIInteropNodeEnvironment viInteropNodeEnvironment)
		{
			var viInterops = selection.OfType<VIInteropViewModel>().WhereNotNull().ToList();
			using (IActiveTransaction transaction = viInterops.First().TransactionManager.BeginTransaction("Set VI Server application"))
			{
				foreach (VIInteropViewModel viInterop in viInterops)
				{
					viInterop.VIInterop.VIInteropNodeEnvironment = viInteropNodeEnvironment;
				}
				transaction.Commit();
			}
		}

		private static VIInteropNodeEnvironment? GetCommonInteropEnviroment(List<IViewModel> selection)
		{
			var vms = selection.OfType<VIInteropViewModel>().Select(vm => vm.VIInterop.VIInteropNodeEnvironment).ToList();
			// Null means TryGetCommonValue found no common environment. Each CanExecute handler
			// that reads this result then treats the selection as neither environment: its control
			// stays visible but is disabled.
			return (vms.TryGetCommonValue(out VIInteropNodeEnvironment commonViInteropNodeEnvironment)) ? (VIInteropNodeEnvironment?)commonViInteropNodeEnvironment : null;
		}

		private static void SetMachineName(List<IViewModel> selection, string machineName)
		{
			var viInterops = selection.OfType<VIInteropViewModel>().ToList();
			using (IActiveTransaction transaction = viInterops.First().TransactionManager.BeginTransaction("Set machine name"))
			{
				foreach (VIInteropViewModel viInterop in viInterops)
				{
					viInterop.VIInterop.MachineName = machineName;
				}
				transaction.Commit();
			}
		}

		private static string GetCommonMachineName(List<IViewModel> selection)
		{
			string commonMachineName;
			var viNodes = selection.OfType<VIInteropViewModel>().Select(vm => vm.VIInterop.MachineName).ToList();
			return viNodes.TryGetCommonValue(out commonMachineName) ? commonMachineName : string.Empty;
		}

		private static void SetPortNumber(List<IViewModel> selection, ushort portNumber)
		{
			var viInterops = selection.OfType<VIInteropViewModel>().ToList();
			using (IActiveTransaction transaction = viInterops.First().TransactionManager.BeginTransaction("Set port number"))
			{
				foreach (VIInteropViewModel viInterop in viInterops)
				{
					viInterop.VIInterop.PortNumber = portNumber;
					// Setting the configuration together with the value is what makes
					// GetCommonPortNumberOrServiceName show the port; the stored ServiceName is
					// not cleared here.
					viInterop.VIInterop.VIServerApplicationConfiguration = VIInteropApplicationConfiguration.PortNumber;
				}
				transaction.Commit();
			}
		}

		private static void SetServiceName(List<IViewModel> selection, string serviceName)
		{
			var viInterops = selection.OfType<VIInteropViewModel>().ToList();
			using (IActiveTransaction transaction = viInterops.First().TransactionManager.BeginTransaction("Set service name"))
			{
				foreach (VIInteropViewModel viInterop in viInterops)
				{
					viInterop.VIInterop.ServiceName = serviceName;
					// Likewise switches the configuration to ServiceName so the box shows this
					// name; the stored PortNumber is left as it is here.
					viInterop.VIInterop.VIServerApplicationConfiguration = VIInteropApplicationConfiguration.ServiceName;
				}
				transaction.Commit();
			}
		}

		private static string GetCommonPortNumberOrServiceName(List<IViewModel> selection)
		{
			var selectedInteropVINodes = selection.OfType<VIInteropViewModel>().Select(vm => vm.VIInterop).ToList();
			var commonVIInteropConfiguration = GetCommonInteropConfiguration(selectedInteropVINodes);

			// Nodes with different configurations show an empty box.
			if (commonVIInteropConfiguration == null)
			{
				return string.Empty;
			}

			// Any configuration other than PortNumber reads the service name. Example: all nodes
			// on PortNumber with port 3363 show "3363", while nodes on ServiceName show their
			// shared name, or an empty string if the names differ.
			return commonVIInteropConfiguration != VIInteropApplicationConfiguration.PortNumber ?
				GetCommonServiceName(selectedInteropVINodes) : GetCommonPortNumber(selectedInteropVINodes);
		}

		private static string GetCommonServiceName(List<VIInterop> selectedVIInteropNodes)
		{
			var serviceNames = selectedVIInteropNodes.Select(node => node.ServiceName);
			return (serviceNames.TryGetCommonValue(out string commonServiceName)) ? commonServiceName : string.Empty;
		}

		private static string GetCommonPortNumber(List<VIInterop> selectedVIInteropNodes)
		{
			var portNumbers = selectedVIInteropNodes.Select(node => node.PortNumber);
			// Formatted with the invariant culture so the text parses back through the same
			// ushort.TryParse in OnSetPortNumberOrServiceName.
			return (portNumbers.TryGetCommonValue(out ushort commonPortNumber)) ? commonPortNumber.ToString(CultureInfo.InvariantCulture) : string.Empty;
		}

		private static VIInteropApplicationConfiguration? GetCommonInteropConfiguration(List<VIInterop> selectedVIInteropsNodes)
		{
			var interopConfiguration = selectedVIInteropsNodes.Select(node => node.VIServerApplicationConfiguration);
			return (interopConfiguration.ToList().TryGetCommonValue(out VIInteropApplicationConfiguration commonInteropConfiguration)) ? (VIInteropApplicationConfiguration?)commonInteropConfiguration : null;
		}

		/// <summary>
		/// Get installed Interop versions as a list of key value pairs in decreasing version order.
		/// </summary>
		/// <returns>List of KeyValuePairs ordered by installed version</returns>
		private static IOrderedEnumerable<KeyValuePair<string, VIInterop.InstalledInteropVersionInfo>> GetInteropVersionsOrderedByRelease()
		{
			// Descending MajorVersion puts the newest release first; entries with the same major
			// version are then ordered by ascending Bitness.
			return VIInterop.InstalledInteropVersions.OrderByDescending(v => v.Value.MajorVersion).ThenBy(v => v.Value.Bitness);
		}
		#endregion

		/// <summary>
		/// Gets the element RenderData
		/// </summary>
		public override IEnumerable<RenderData> RenderData 
		{ 
			get 
			{
				// The inner rectangle is computed first because the ring and the name are sized
				// from its width and height; the five layers are yielded in a fixed order and
				// rebuilt each time RenderData is enumerated.
				NineGridData iconData = this.GetInteropIcon();
				yield return HarnessBorder;
				yield return GetHarnessRing(new SMSize(iconData.Width, iconData.Height));
				yield return iconData;
				yield return TopIcon;
				yield return GetVIName(new SMSize(iconData.Width, iconData.Height));
			} 
		}

		/// <summary>
		/// Gets the icon data.
		/// </summary>
		public override IEnumerable<NineGridData> IconData
		{
			get
			{
				// Yields one image from this assembly's VIInterop resource; RenderData builds its
				// own layers without reading it.
				yield return new ViewModelImageData(this)
				{
					ImageUri = new ResourceUri(this, "Design/Resources/VIInterop"),
				};
			}
		}

		/// <summary>
		/// Gets whether or not user can change template.
		/// </summary>
		public override bool CanChangeTemplate => false;

		private NineGridData HarnessBorder
		{
			get
			{
				// The slicing keeps the 7-unit sides and the 23-unit top band of the harness image
				// from stretching when the image is resized; the image is taken from the
				// CallByReference resources.
				const float slicingLeft = 7;
				const float slicingTop = 23;
				const float slicingRight = 7;
				const float slicingBottom = 7;
				var HarnessBorderData = new ViewModelImageData(this)
				{
					ImageUri = new ResourceUri(typeof(CallByReference), "Design/Resources/CallByReferenceHarness"),
					VerticalAlignment = VerticalAlignment.Top,
					HorizontalAlignment = HorizontalAlignment.Left,
					Slicing = new SMThickness(slicingLeft, slicingTop, slicingRight, slicingBottom)
				};
				return HarnessBorderData;
			}
		}

		internal NineGridData GetVIName(SMSize size)
		{
			// Any environment other than VIServerApplication shows only the file name of VIPath,
			// and VIServerApplication shows VIName; a null from either becomes empty text.
			string name = (VIInterop.VIInteropNodeEnvironment != VIInteropNodeEnvironment.VIServerApplication)
			   ? LongPath.GetFileName(VIInterop.VIPath) ?? string.Empty		
			   : VIInterop.VIName ?? string.Empty;

			return GetNameForIcon(size, name);
		}

		private NineGridData GetNameForIcon(SMSize size, string name)
		{
			// A new auto-sizing text model is rendered into a fresh image on every call.
			var textModel = TextModel.Create(ElementCreateInfo.ForNew);
			textModel.SizeMode = TextModelSizeMode.AutoWidthHeight;
			const float TopMargin = 23;
			const float LeftMargin = 7;
			const float RightMargin = 4;
			const float BottomMargin = 4;
			// With integer arithmetic 2 * PaddingFactor / 2 is 3, so an inner rectangle of 92 by
			// 33 gives text bounds of 89 by 30.
			var bounds = new Rect(0, 0, size.Width - (2 * PaddingFactor / 2), size.Height - (2 * PaddingFactor / 2));
			textModel.Bounds = bounds;
			textModel.Text = name;
			var icon = PlatformImage.CreateFromDrawing(textModel.ToDrawingGroup());
			// The 23-unit top margin places the text below the top band, matching the top margin
			// of the inner rectangle.
			var nineGridData = new NineGridData()
			{
				Margin = new SMThickness(LeftMargin, TopMargin, RightMargin, BottomMargin),
				ImageSource = icon,
			};
			return nineGridData;
		}

		private NineGridData GetHarnessRing(SMSize size)
		{
			const float slicingLeft = 7;
			const float slicingTop = 26;
			const float slicingRight = 7;
			const float slicingBottom = 7;
			// The ring grows the given size by 23 + 4 in height and 4 + 4 in width: an inner
			// rectangle of 92 by 33 gives a ring of 100 by 60.
			const float addedHeight = 23;
			const float addedWidth = 4;
			var data = new ViewModelImageData(this)
			{
				ImageUri = new ResourceUri(typeof(CallByReference), "Design/Resources/CallByReferenceHarnessRing"),
				Slicing = new SMThickness(slicingLeft, slicingTop, slicingRight, slicingBottom),
				Height = size.Height + addedHeight + addedWidth,
				Width = size.Width + addedWidth + addedWidth,
				HorizontalAlignment = HorizontalAlignment.Center,
				VerticalAlignment = VerticalAlignment.Top
			};

			return data;
		}

		private NineGridData GetInteropIcon()
		{
			var icon = StockAssets.GetLightPrimitiveRectangle(this);
			const float TopMargin = 23;
			const float LeftMargin = 4;
			const float RightMargin = 4;
			const float BottomMargin = 4;
			icon.Margin = new SMThickness(LeftMargin, TopMargin, RightMargin, BottomMargin);
			icon.Slicing = new SMThickness(7);
			// Subtracting the margins fits the rectangle inside the model bounds: bounds of 100 by
			// 60 give 92 by 33, which GetHarnessRing enlarges back to exactly 100 by 60.
			icon.Height = this.Model.Bounds.Height - (TopMargin + BottomMargin);
			icon.Width = this.Model.Bounds.Width - (LeftMargin + RightMargin);
			icon.HorizontalAlignment = HorizontalAlignment.Center;
			icon.VerticalAlignment = VerticalAlignment.Top;
			return icon;
		}

		private NineGridData TopIcon
		{
			get
			{
				// The top image is centered horizontally, 2 units below the top edge of the node.
				var TopIconData = new ViewModelImageData(this)
				{
					ImageUri = new ResourceUri(this, "Design/Resources/VIInteropTop"),
					HorizontalAlignment = HorizontalAlignment.Center,
					Margin = new SMThickness(bottom: 0, left: 0, right: 0, top: 2)
				};
				return TopIconData;
			}
		}
	}
}
