using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.DataComms.Resources;
using NationalInstruments.Restricted.DataComms.SystemModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.DataComms.SystemDesigner.SystemDiagram.Design
{
	/// <summary>
	/// Command that handles updating the initial value on the resource with array view window.
	/// </summary>
	internal static class ResourceViewInitialValuesCommand
	{
		/// <summary>
		/// Command group name.
		/// </summary>
		public static readonly ICommandEx Command;

		static ResourceViewInitialValuesCommand()
		{
			Command = new ShellSelectionRelayCommand(HandleViewInitialValues, CanHandleViewInitialValues)
			{
				LabelTitle = LocalizedStrings.DataCommsSystemDiagramConstants_ViewValuesDisplayName,               
				UniqueId = ContextHelpHelper.CreateCommandHelpId("ResourceViewInitialValuesCommand"),
				SupportsMultipleSelection = false
			};
		}

		private static bool CanHandleViewInitialValues(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			var contextStates = parameter.Parameter as ContextStatesParameter;
			var systemContent = DataCommsResourceCommands.GetSelectionModelContent(selection);
			// Without context states no value is read, so the command is hidden.
			var initialValue = contextStates == null ? null : DataCommsResourceCommands.GetInitialValue(systemContent, Symbols.InitialValue);

			// Array detection uses the runtime type of the stored value, not the declared data
			// type.
			var isArray = initialValue != null && initialValue.GetType().IsArray;

			// Enabled only when the active element has a data pane item whose envoy exists and is
			// not deleted. Any null along the chain compares unequal to false and disables it.
			var isEnabled = isArray
				&& contextStates?.ActiveDataElement?.QueryService<IDataPaneItem>()
					.FirstOrDefault()?.Envoy?.IsDeleted == false;

			// Any array value keeps the command visible, even while it is disabled.
			parameter.Visible = isArray;

			return isEnabled;
		}

		private static void HandleViewInitialValues(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			var contextStates = parameter.Parameter as ContextStatesParameter;
			if (contextStates != null)
			{
				var systemContent = DataCommsResourceCommands.GetSelectionModelContent(selection);
				var envoy = contextStates.ActiveDataElement.QueryService<IDataPaneItem>()
				.FirstOrDefault()
				?.Envoy;

				var dataType = contextStates.AssumedValriTor.IsUnknown()
					? DataCommsResourceCommands.GetSystemContentDataType(systemContent)
					: contextStates.AssumedValriTor;

				// This may be null, in which case nothing opens.
				var dataPaneProvider = host.GetSharedExportedValueOrDefault<IDataPaneProvider>();

				// compatibility for help, since help api will split if 1D array added
				// doesn't seem like the source model passes through the type recommended, so set it again
				var envoyElementType = contextStates.ActiveDataElement?.DataType ?? PFTypes.Unknown;
				if (!envoyElementType.Equals(dataType))
				{
					var dimensionCount = dataType.GetRank();
					if (dataType.IsFixedSizeArray() && dimensionCount > 1)
					{
						// Then this is an array of mult-dim array.
						// Set type to 2D array
						dataType = dataType.GetElementType().MakeArray(2);
					}
				}

				FinishHandleViewInitialValues(envoy, dataPaneProvider);
			}
		}

		private static void FinishHandleViewInitialValues(Envoy envoy, IDataPaneProvider dataPaneProvider)
		{
			if (dataPaneProvider != null)
			{
				// add edit document info to request custom document opener/closer
				var eventInfo = new EditDocumentInfo
				{
					// An editor already open is activated; the document opens in a tab, the shell's one place for it.
					ActivateExistingMode = ActivateExistingMode.ActivateExisting
				};

				var preferredEnvoy = envoy.GetPreferredEnvoy();
				if (preferredEnvoy != null)
				{
					// Need to invoke on the thread appropriate to the envoy in case it has
					// pinned itself (e.g., HTML)
					((Element)preferredEnvoy).Host.BeginInvoke(
						new Action(() => EnvoyEditExtensions.Edit(preferredEnvoy, eventInfo, PlatformDispatcher.EmptyDispatcher, null)),
						"FinishHandleViewInitialValues");
				}
			}
		}
	}
}
