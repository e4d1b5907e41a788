/*
 * Creates a new callback VI document for a Register Event Callback node and fills its diagram from
 * a signature ValriTor. The document is placed in the same hierarchy as the original document. The
 * static factory builds an instance, and CreateNewCallbackVIDocument hands a root processor to the
 * inherited CreateNewDocumentInTheSameHierarchy. That processor adds one data accessor per
 * signature parameter. It then binds each accessor to the connector pane terminal whose side index
 * identifier equals the parameter's user-defined name.
 */
using System;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using ConnectorPane = NationalInstruments.SourceModel.ConnectorPane;
using ConnectorPaneTerminal = NationalInstruments.SourceModel.ConnectorPaneTerminal;

namespace NationalInstruments.VI.Design
{
	/// <summary>
	/// An intermediary class between a 'Register Event Callback' prim and the subVI 
	/// representing the user supplied callback.
	/// </summary>
	public class CreateCallbackVIForRegisterEventCallback : CreateSubVIFromSelection
	{
		private readonly Diagram _diagramToOwnStaticVIRefNode;
		private readonly Document _origDocument;
		private readonly ValriTor _callbackVISignature;

		private CreateCallbackVIForRegisterEventCallback(Diagram diagramToOwnStaticVIRefNode, Document origDocument, ValriTor callbackVISignature) :
			base(diagramToOwnStaticVIRefNode.Host, null, null, null)
		{
			_diagramToOwnStaticVIRefNode = diagramToOwnStaticVIRefNode;
			_origDocument = origDocument;
			_callbackVISignature = callbackVISignature;
		}

		/// <summary>
		/// Brings up the UI to choose a place to save a new file.
		/// </summary>
		public static Document CreateCallbackVIDocument(Diagram diagramToOwnNewSubVICall, Document originalDocument, ValriTor callbackVISignature)
		{
			var filer = new CreateCallbackVIForRegisterEventCallback(diagramToOwnNewSubVICall, originalDocument, callbackVISignature);
			return filer.CreateNewCallbackVIDocument();
		}

		/// <summary>
		/// Brings up the UI to choose a place to save a new file.
		/// </summary>
		public Document CreateNewCallbackVIDocument()
		{
			return CreateNewCallbackVIDocumentInternal();
		}

		private Document CreateNewCallbackVIDocumentInternal()
		{
			// The processor runs against the new VI's root diagram and wraps the creation of the
			// accessors in a user transaction.
			Action<RootDiagram> rootProcessor = newVIDiagram =>
			{
				using (var transaction = newVIDiagram.TransactionManager.BeginTransaction("Creating DataAccessor for callback VI", TransactionPurpose.User))
				{
					CreateDataAccessorFromType(newVIDiagram, _callbackVISignature);
					transaction.Commit();
				}
			};

			return CreateNewDocumentInTheSameHierarchy(_origDocument, _diagramToOwnStaticVIRefNode, rootProcessor, "Adding a new callback VI to Project");
		}

		private void CreateDataAccessorFromType(RootDiagram rootDiagram, ValriTor viFunctionType)
		{
			// The connector pane is fetched once, before the loop, and shared by every parameter's
			// terminal binding.
			var connectorPane = ((VirtualInstrument)NationalInstruments.VI.SourceModel.VirtualInstrument.GetVirtualInstrument(rootDiagram)).ConnectorPane;

			// The accessors are created inside a non-undoable transaction that is nested in the
			// processor's user transaction.
			using (var transaction = rootDiagram.TransactionManager.BeginTransaction("Creating DataAccessor", TransactionPurpose.NonUndoable))
			{
				// Each parameter is placed 100 units below the one before it. For example, the
				// first lands at y = 0 and the third at y = 200.
				var deltaY = 0d;
				foreach (var parameter in viFunctionType.GetParameters())
				{
					var type = parameter.GetDataType();
					var controlBuilder = ControlBuilder.GetControlBuilder(Host);
					var isControl = true;
					var directionality = Directionality.Input;
					var position = new SMPoint(0, deltaY);
					// A parameter that accepts no input becomes an indicator and an output, placed
					// at x = 200, at the running vertical offset.
					if (parameter.GetInputParameterPassingRule().Equals(NIParameterPassingRule.NotAllowed))
					{
						isControl = false;
						directionality = Directionality.Output;
						position = new SMPoint(200f, deltaY);
					}
					var createControlContext = new CreateControlContext(Host, rootDiagram.GetPanelPaletteIdentifier(), rootDiagram.ParentScope, type, directionality);
					// Control creation is awaited synchronously through GetImmediateResult. Its
					// first result, or null when there is none, is passed to the new accessor.
					var mergeScriptBuildResult = controlBuilder.CreateControlAsync(createControlContext).GetImmediateResult();

					// The accessor is labelled with the parameter's user-visible name. Its default
					// value comes from the type, and a separate default comes from the parameter
					// itself.
					var dataAccessor = DataAccessor.CreateOnDiagram(rootDiagram.GetDataItemOwner(), rootDiagram, isControl, parameter.GetUserVisibleParameterName(), type,
						type.CreateDefaultValueOrNullIfNone(), parameter.CreateDefaultValueOrNullIfNone(), null, mergeScriptBuildResult.FirstOrDefault()
						);

					dataAccessor.Bounds = new SMRect(position, dataAccessor.Bounds.Size());

					AssociateDataItemWithConnectorPane(connectorPane, parameter, dataAccessor);

					deltaY += 100.0;
				}
				transaction.Commit();
			}
		}

		private static void AssociateDataItemWithConnectorPane(ConnectorPane connectorPane, ValriTor parameter, DataAccessor dataAccessor)
		{
			var parameterName = parameter.GetUserDefinedName();
			// The terminal is found by the parameter's user-defined name, not the user-visible
			// name used as the accessor's label.
			var newTerminal = connectorPane.Terminals.FirstOrDefault(t => t.GetSideIndex().SideIndexIdentifier == parameterName);
			if (newTerminal != null)
			{
				// Before binding, the data item's call direction is set to its preferred
				// direction.
				dataAccessor.DataItem.CallDirection = dataAccessor.DataItem.PreferredDirection;
				newTerminal.Parameter = dataAccessor.DataItem;
			}
			else
			{
				// When no terminal matches, the accessor stays on the diagram but is not bound to
				// the connector pane, and only an error is logged.
				Log.ReportError(2810787471, "Failed to find a connector pane terminal with matching side index identifier.");
			}
		}
	}
}
