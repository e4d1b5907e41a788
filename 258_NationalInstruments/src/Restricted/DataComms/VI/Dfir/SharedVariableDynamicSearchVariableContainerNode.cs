/*
 * Defines the node that searches a variable container. Type propagation sets the container input
 * and output types and normalises the data type and class inputs. From those two inputs it derives
 * the type of the reference array output. The class input picks which kind of reference the array
 * holds, and a wired, supported data type specializes variable references to that element type.
 * Decomposition replaces the node with a legacy primitive that copies the terminal types as they
 * stand, so propagation must run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using NationalInstruments.Restricted.DataComms.DataTypes;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    internal class SharedVariableDynamicSearchVariableContainerNode : SharedVariableDynamicNodeBase
    {
        protected override string NodeName
        {
            get
            {
                return LocalizationHelpers.NotLocalized("Search Variable Container");
            }
        }

        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            var sharedVariableDynamicSearchVariableContainerNode = (SharedVariableDynamicSearchVariableContainerNode)node;
            Terminal refContainerInTerminal = sharedVariableDynamicSearchVariableContainerNode.GetTerminalByName(SharedVariableDynamicNodeBase.RefContainerInTerminalName);
            Terminal terminalByName = sharedVariableDynamicSearchVariableContainerNode.GetTerminalByName(SharedVariableDynamicNodeBase.ClassTerminalName);
            Terminal refContainerOutTerminal = sharedVariableDynamicSearchVariableContainerNode.GetTerminalByName(SharedVariableDynamicNodeBase.RefContainerOutTerminalName);
            Terminal refArrayOutTerminal = sharedVariableDynamicSearchVariableContainerNode.GetTerminalByName(SharedVariableDynamicNodeBase.RefArrayOutTerminalName);
            Terminal dataTypeInTerminal = sharedVariableDynamicSearchVariableContainerNode.GetTerminalByName(SharedVariableDynamicNodeBase.DataTypeTerminalName);
            // Stays true only while the data type input is wired with a supported type; it decides
            // below whether variable references are specialized to that type or left generic.
            bool flag = true;

            SemanticAnalysisTools.TestRequiredTerminalConnected(refContainerInTerminal);
            SemanticAnalysisTools.PullInputType(refContainerInTerminal);
            // A container reference passes straight through to the output, and any other
            // non-string type is first reset to a new variable container type. A string input is
            // kept, and in that case the output type is not assigned here.
            if (SharedVariableRefnumDataType.IsVariableContainerType(refContainerInTerminal.DataType))
            {
                refContainerOutTerminal.DataType = refContainerInTerminal.DataType;
            }
            else if (refContainerInTerminal.DataType != PFTypes.String)
            {
                refContainerInTerminal.DataType = SharedVariableRefnumDataType.DefineVariableContainerType().CreateType();
                refContainerOutTerminal.DataType = refContainerInTerminal.DataType;
            }

            SemanticAnalysisTools.PullInputType(dataTypeInTerminal);
            // The input falls back to Variant when the dynamic API does not support its type or
            // when it is unwired. In either case the array output is built from the plain,
            // unspecialized reference type.
            if (!DataTypesUtilities.IsSupportedDataType(new Func<ValriTor, bool>(DataTypesUtilities.IsSupportedDynamicAPIPrimitiveType), dataTypeInTerminal.DataType) || !dataTypeInTerminal.IsConnected)
            {
                dataTypeInTerminal.DataType = PFTypes.Variant;
                flag = false;
            }

            SemanticAnalysisTools.PullInputType(terminalByName);
            // A class input that is not a variable object type is reset to the default variable
            // object type before the tests below.
            if (!SharedVariableRefnumDataType.IsVariableObjectType(terminalByName.DataType))
            {
                terminalByName.DataType = SharedVariableRefnumDataType.DefineVariableObjectType().CreateType();
            }

            // The tests run in a fixed order and the first match wins, so for a type that passes
            // several of them the order decides the output. For example, with a PSP variable class
            // and a wired, supported data type T, the output is an array of
            // PSPVariableGenericDefaultType specialized to T. With the data type unwired, the
            // output is an array of PSPVariableType.
            if (SharedVariableRefnumDataType.IsPSPVariableType(terminalByName.DataType))
            {
                if (!flag)
                {
                    refArrayOutTerminal.DataType = SharedVariableRefnumDataType.PSPVariableType.MakeArray();
                }
                else
                {
                    refArrayOutTerminal.DataType = ReferencesTypeUtilities.SpecializeReferenceType(SharedVariableRefnumDataType.PSPVariableGenericDefaultType, dataTypeInTerminal.DataType).MakeArray();
                }
            }
            else if (SharedVariableRefnumDataType.IsIOVariableType(terminalByName.DataType))
            {
                if (!flag)
                {
                    refArrayOutTerminal.DataType = SharedVariableRefnumDataType.IOVariableType.MakeArray();
                }
                else
                {
                    refArrayOutTerminal.DataType = ReferencesTypeUtilities.SpecializeReferenceType(SharedVariableRefnumDataType.IOVariableGenericDefaultType, dataTypeInTerminal.DataType).MakeArray();
                }
            }
            else if (SharedVariableRefnumDataType.IsVariableType(terminalByName.DataType))
            {
                if (!flag)
                {
                    refArrayOutTerminal.DataType = SharedVariableRefnumDataType.VariableType.MakeArray();
                }
                else
                {
                    refArrayOutTerminal.DataType = ReferencesTypeUtilities.SpecializeReferenceType(SharedVariableRefnumDataType.VariableGenericDefaultType, dataTypeInTerminal.DataType).MakeArray();
                }
            }
            else if (SharedVariableRefnumDataType.IsPSPVariableContainerType(terminalByName.DataType))
            {
                // Container classes are never specialized, so the data type input has no effect on
                // these arrays.
                refArrayOutTerminal.DataType = SharedVariableRefnumDataType.PSPVariableContainerType.MakeArray();
            }
            else if (SharedVariableRefnumDataType.IsIOVariableContainerType(terminalByName.DataType))
            {
                refArrayOutTerminal.DataType = SharedVariableRefnumDataType.IOVariableContainerType.MakeArray();
            }
            else if (SharedVariableRefnumDataType.IsVariableContainerType(terminalByName.DataType))
            {
                refArrayOutTerminal.DataType = SharedVariableRefnumDataType.VariableContainerType.MakeArray();
            }
            else
            {
                // A class that matches none of the tests yields an array of plain variable object
                // references.
                refArrayOutTerminal.DataType = SharedVariableRefnumDataType.VariableObjectType.MakeArray();
            }
            return AsyncHelpers.CompletedTask;
        }

        public SharedVariableDynamicSearchVariableContainerNode(Node parent, PluginNodeTerminalInfo terminalInfo, IEnumerable<DfirDependency> dependencies) : base(parent, terminalInfo, dependencies)
        {
        }

        /// <summary>
        /// Private because, within this class, copies are made only through CopyNodeInto.
        /// </summary>
        private SharedVariableDynamicSearchVariableContainerNode(Node parentNode, SharedVariableDynamicSearchVariableContainerNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new SharedVariableDynamicSearchVariableContainerNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Identifier handed to LegacyPrimitive.Create in DecomposeAsync.
        /// </summary>
        private const int SearchPrimitiveID = 23802;

        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // The primitive gets this node's terminal count so the loop can pair terminals by
            // index.
            var legacyPrimitive = LegacyPrimitive.Create(diagram, NodeName, SharedVariableDynamicSearchVariableContainerNode.SearchPrimitiveID, RuntimeBehaviorFlagsHelper.IsFunctional(RuntimeBehavior), true, Terminals.Count);
            int index = 0;
            // Each primitive terminal takes the type and direction of the terminal at the same
            // index and is registered under that terminal's name. This relies on both nodes
            // listing their terminals in the same order.
            while (index < Terminals.Count)
            {
                Terminal terminal = Terminals[index];
                Terminal terminal2 = legacyPrimitive.Terminals.ElementAt(index);
                terminal2.DataType = terminal.DataType;
                terminal2.Direction = terminal.Direction;
                terminalAssociator.AssociateTerminalByIdentifier(Terminals[index].Name, terminal2);
                index++;
            }
            return AsyncHelpers.CompletedTask;
        }
    }
}
