/*
 * Builds a new reentrant callback VI document next to an existing document and fills its diagram
 * from a callback signature. The static entry point constructs a private instance. That instance
 * hands an action to the base class's CreateNewDocumentInTheSameHierarchy, and the action receives
 * the new VI's root diagram. Inside one transaction the action marks the VI reentrant. For each
 * signature parameter it then creates a panel element and a data accessor, and binds that accessor
 * to the connector pane terminal whose side index identifier equals the parameter's user-defined
 * name.
 */
using System;
using System.Linq;
using NationalInstruments;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel;
using VirtualInstrument = NationalInstruments.VI.SourceModel.VirtualInstrument;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Dfir;
using DataAccessor = NationalInstruments.MocCommon.SourceModel.DataAccessor;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Creates a callback vi with the specified type.
    /// </summary>
    public class CreateCallbackVIForRegisterEventCallback : CreateSubVIFromSelection
    {
        /// <summary>
        /// Only the diagram's Host reaches the base constructor, and the other three base arguments
        /// are null; the diagram, document and signature are kept in fields for
        /// CreateNewCallbackVIDocumentInternal.
        /// </summary>
        private CreateCallbackVIForRegisterEventCallback(NationalInstruments.SourceModel.Diagram diagramToOwnStaticVIRefNode, Document originalDocument,
            ValriTor callbackVISignature) : base(diagramToOwnStaticVIRefNode.Host, null, null, null)
        {
            _diagramToOwnStaticVIRefNode = diagramToOwnStaticVIRefNode;
            _originalDocument = originalDocument;
            _callbackVISignature = callbackVISignature;
        }

        /// <summary>
        /// Creates a new callback vi with a the callback signature and link it to the Original document.
        /// </summary>
        public static Document CreateCallbackVIDocument(NationalInstruments.SourceModel.Diagram diagramToOwnNewSubVICall, Document originalDocument,
            ValriTor callbackVISignature)
        {
            // Each call builds a fresh instance, so the stored diagram, document and signature
            // belong to this one call only.
            CreateCallbackVIForRegisterEventCallback createCallbackVi =
                new CreateCallbackVIForRegisterEventCallback(diagramToOwnNewSubVICall, originalDocument,
                    callbackVISignature);
            return createCallbackVi.CreateNewCallbackVIDocument();
        }

        /// <summary>
        /// Create new callback vi
        /// </summary>
        public Document CreateNewCallbackVIDocument() => CreateNewCallbackVIDocumentInternal();

        private Document CreateNewCallbackVIDocumentInternal()
        {
            // The work is wrapped in an action because it needs the new VI's root diagram, which
            // this method receives only as the action's argument.
            Action<RootDiagram> doBeforeSavingNewVI = (newVIDiagram) =>
            {
                using (IActiveTransaction transaction =
                    newVIDiagram.TransactionManager.BeginTransaction(
                        "Creating DataAccessors for inputs and outputs of callback VI",
                        TransactionPurpose.User))
                {
                    // Reentrancy is set in the same transaction as the inputs and outputs, so one
                    // commit covers both; if CreateCallbackInputsAndOutputs throws, the using
                    // block disposes the transaction without reaching Commit.
                    VirtualInstrument.GetVirtualInstrument(newVIDiagram).Reentrancy = FunctionReentrancy.Reentrant;
                    CreateCallbackInputsAndOutputs(newVIDiagram, _callbackVISignature);
                    transaction.Commit();
                }
            };
            return CreateNewDocumentInTheSameHierarchy(_originalDocument, _diagramToOwnStaticVIRefNode,
                    doBeforeSavingNewVI, "Adding a new callback VI to Project");
        }

        /// <summary>
        /// Creates an Indicator for the return parameter and controls for the input parameter of the VI.
        /// </summary>
        private void CreateCallbackInputsAndOutputs(RootDiagram rootDiagram, ValriTor viFunctionType)
        {

            var connectorPane = VirtualInstrument.GetVirtualInstrument(rootDiagram).ConnectorPane;
            // Running vertical offset shared by controls and indicators that grows by 100 per
            // parameter; with inputs A and C around output B they land at (0,0), (200,100) and
            // (0,200).
            var i = 0d;
            foreach (var parameter in viFunctionType.GetParameters())
            {
                var dataType = parameter.GetDataType();

                var directionality = Directionality.Source;
                var createDataAccessorsAsWritable = true;
                var newControlLocation = new SMPoint(0, i);
                //a parameter that takes no input is an output, so it gets an indicator; otherwise it gets a control
                if (parameter.GetInputParameterPassingRule().Equals(NIParameterPassingRule.NotAllowed))
                {
                    createDataAccessorsAsWritable = false;
                    directionality = Directionality.Sink;
                    // Every indicator is placed at x = 200, at the running vertical offset.
                    newControlLocation = new SMPoint(200, i);
                }
                //Create control
                var controlBuilder = ControlBuilder.GetControlBuilder(Host);
                var createControlContext = new CreateControlContext(Host,
                    rootDiagram.GetPanelPaletteIdentifier(),
                    rootDiagram.ParentScope,
                    dataType,
                    directionality);
                var controlSourceElements = controlBuilder.CreateControlAsync(createControlContext).GetImmediateResult();
                // The accessor takes the user-visible parameter name, a default value from the
                // data type and one from the parameter, and only the first created control
                // element; its writability follows the control or indicator choice above.
                var dataAccessor = NationalInstruments.MocCommon.SourceModel.DataAccessor.CreateOnDiagram(
                    rootDiagram.GetDataItemOwner(),
                    rootDiagram,
                    createDataAccessorsAsWritable,
                    viFunctionType.GetUserVisibleParameterName(parameter),
                    dataType,
                    dataType.CreateDefaultValueOrNullIfNone(),
                    parameter.CreateDefaultValueOrNullIfNone(),
                    null,
                    controlSourceElements.FirstOrDefault());
                // Only the position changes; the accessor keeps the size it was created with.
                dataAccessor.Bounds = new SMRect(newControlLocation, dataAccessor.Bounds.Size());
                // Binding matches on the parameter's user-defined name, not the user-visible name
                // given to the accessor above.
                AssociateDataItemWithConnectorPane(connectorPane, parameter, dataAccessor);
                i += 100;
            }
        }

        /// <summary>
        /// Set DataItem for the ConnectorPaneTerminal by matching in the side index.
        /// </summary>
        private static void AssociateDataItemWithConnectorPane(ConnectorPane connectorPane, ValriTor parameter, DataAccessor dataAccessor)
        {
            var parameterName = parameter.GetUserDefinedName();
            // The first terminal whose side index identifier equals the name wins, and any later
            // duplicates are ignored.
            ConnectorPaneTerminal connectorPaneTerminal = connectorPane.Terminals.FirstOrDefault(t =>
                t.GetSideIndex().SideIndexIdentifier == parameterName);
            if (connectorPaneTerminal != null)
            {
                // The call direction is copied from the data item's preferred direction before the
                // item becomes the terminal's parameter.
                dataAccessor.DataItem.CallDirection = dataAccessor.DataItem.PreferredDirection;
                connectorPaneTerminal.Parameter = dataAccessor.DataItem;
            }
            else
            {
                // With no matching terminal, the accessor stays on the diagram but is not bound to
                // the connector pane, and the caller's loop goes on with the next parameter.
                Log.ReportError(0xA789368F, "Failed to find a connector pane terminal with matching side index identifier.");
            }

        }

        #region private fields
        /// <summary>
        /// Diagram whose Host went to the base class; it is also passed to
        /// CreateNewDocumentInTheSameHierarchy.
        /// </summary>
        private readonly NationalInstruments.SourceModel.Diagram _diagramToOwnStaticVIRefNode;
        private readonly Document _originalDocument;
        private readonly ValriTor _callbackVISignature;
        #endregion
    }
}
