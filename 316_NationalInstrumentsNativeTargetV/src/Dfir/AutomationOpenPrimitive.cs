/*
 * Defines the Automation Open primitive: a fixed table of six terminals in connector pane order,
 * plus primitive data passed to the base class. During type propagation the node pulls the type
 * wired to the refnum input, replaces any non-ActiveX type with an empty ActiveX type, and gives
 * the refnum output the same type. The terminal properties read Terminals by position, so they
 * depend on the table's order.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.NativeTarget.VI.Dfir
{
    /// <summary>
    /// Automation Open
    /// </summary>
    public sealed class AutomationOpenPrimitive : PluginPrimitiveNode
    {
        /// <summary>
        /// Returned by ResourceId; the primitive data below repeats 8000 as a separate literal, so
        /// changing one does not change the other.
        /// </summary>
        private static readonly int StaticResourceId = 8000;

        #region Terminal Setup
        /// <summary>
        /// Row order fixes the indexes used by the terminal properties below (error out at 0
        /// through refnum input at 5); reordering rows changes which terminal each property
        /// returns.
        /// </summary>
        private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>()
        {
            //Connector Pane Order
            new TypeSpecificTerminalData("error out", 0, 2, false, true, false, false, false, false, false, PFTypes.Error ),
            new TypeSpecificTerminalData("Automation Refnum Output", 3, 0, false, true, false, false, false, false, false, PFTypes.Void ),
            new TypeSpecificTerminalData("error in (no error)", 8, 0, true, true, false, false, false, true, false, PFTypes.Error ),
            new TypeSpecificTerminalData("open new instance (false)", 9, 0, true, true, false, false, false, false, false, PFTypes.Boolean ),
            new TypeSpecificTerminalData("machine name (\":  open local reference)", 10, 0, true, true, false, false, false, false, false, PFTypes.String ),
            new TypeSpecificTerminalData("Automation Refnum Input", 11, 0, true, false, true, false, false, false, false, PFTypes.Void ),
        };

        /// <summary>
        /// The terminal table is passed in here as well as to GetTerminalInfo, so both views of the
        /// terminals come from the same list.
        /// </summary>
        private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.Miscellaneous, 75, "Automation Open", 8000, 6, 4, 2, 4815, 15, 0, false, _terminalData, false, false, false);

        #endregion

        private AutomationOpenPrimitive(Diagram diagram)
            : base(diagram, GetTerminalInfo(_terminalData))
        {
        }

        private AutomationOpenPrimitive(Diagram newParentDiagram, AutomationOpenPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        public static AutomationOpenPrimitive Create(Diagram diagram)
        {
            return new AutomationOpenPrimitive(diagram);
        }

        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            get
            {
                return RuntimeBehaviorFlags.None;
            }
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast assumes copies are always placed into a Diagram; any other parent node
            // throws InvalidCastException.
            return new AutomationOpenPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        public Terminal ErrorOutTerminal
        {
            get { return Terminals[0]; }
        }
        public Terminal AutomationRefnumOutputTerminal
        {
            get { return Terminals[1]; }
        }
        public Terminal ErrorInTerminal
        {
            get { return Terminals[2]; }
        }
        public Terminal OpenNewInstanceTerminal
        {
            get { return Terminals[3]; }
        }
        public Terminal MachineNameTerminal
        {
            get { return Terminals[4]; }
        }
        public Terminal AutomationRefnumInputTerminal
        {
            get { return Terminals[5]; }
        }

        public override int ResourceId
        {
            get { return StaticResourceId; }
        }

        public override TypeSpecificPrimitiveData TypeSpecificData
        {
            get { return _primitiveData; }
        }

        /// <summary>
        /// The base propagation runs first, so the refnum types set here are not overwritten by the
        /// types declared in the table.
        /// </summary>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            SemanticAnalysisTools.PullInputType(AutomationRefnumInputTerminal);

            // An unwired or non-ActiveX input becomes the empty ActiveX type rather than staying
            // Void, so the output always carries an ActiveX type.
            if (!AutomationRefnumInputTerminal.DataType.IsActiveXReference())
                AutomationRefnumInputTerminal.DataType = ActiveXNITypeHelper.EmptyActiveXType;
            AutomationRefnumOutputTerminal.DataType = AutomationRefnumInputTerminal.DataType;
        }
    }
}
