/*
 * Defines a diagram node that clears the data of a graph reference; when decomposed, it replaces
 * itself with a call to the proxy's ClearData method. Each Create overload first converts
 * GraphBaseProxy into a diagram type and stores it in the static _graphType. CreateTerminalInfo
 * uses that type for both reference terminals, and type propagation falls back to it. Type
 * propagation passes the wired reference type through to the output, and DecomposeAsync maps the
 * four terminals by position onto the generated method call.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Controls.Runtime;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.VI.Common;
namespace NationalInstruments.VI.Dfir
{
	public sealed class ClearDataNode : PluginNode
	{
		/// <summary>
		/// Shared by every instance and overwritten by each Create call, so it holds the type
		/// converted with the most recently passed resolver; CreateTerminalInfo reads whatever
		/// value is stored at the time it runs.
		/// </summary>
		private static ValriTor _graphType;

		public const string ReferenceInTerminalName = "reference in";

		public const string ErrorInTerminalName = "error in";

		public const string ReferenceOutTerminalName = "reference out";

		public const string ErrorOutTerminalName = "error out";

		public static ClearDataNode Create(Diagram diagram, IDiagramTypeIdResolver typeResolver)
		{
			// Must run before CreateTerminalInfo, which reads _graphType for both reference
			// terminals.
			_graphType = typeof(GraphBaseProxy).ConvertDotNetTypeToValriTorDeprecated(DefaultPropertyTypeDescriber.Instance, typeResolver);
			return new ClearDataNode(diagram, CreateTerminalInfo());
		}

		internal static ClearDataNode Create(Diagram diagram, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo, IDiagramTypeIdResolver typeResolver)
		{
			// Refreshes the shared type even though the supplied terminal info is used as given.
			_graphType = typeof(GraphBaseProxy).ConvertDotNetTypeToValriTorDeprecated(DefaultPropertyTypeDescriber.Instance, typeResolver);
			return new ClearDataNode(diagram, terminalInfo);
		}

		public static IReadOnlyList<CommonPluginNodeTerminalInfo> CreateTerminalInfo()
		{
			// The array order fixes the terminal indices used by the properties below and by
			// DecomposeAsync: 0 reference in, 1 reference out, 2 error in, 3 error out.
			return new CommonPluginNodeTerminalInfo[4]
			{
				new CommonPluginNodeTerminalInfo
				{
					DataType = _graphType,
					Direction = Direction.Input,
					Name = "reference in"
				},
				new CommonPluginNodeTerminalInfo
				{
					DataType = _graphType,
					Direction = Direction.Output,
					Name = "reference out"
				},
				new CommonPluginNodeTerminalInfo
				{
					DataType = SolvaNia.Error,
					Direction = Direction.Input,
					Name = "error in"
				},
				new CommonPluginNodeTerminalInfo
				{
					DataType = SolvaNia.Error,
					Direction = Direction.Output,
					Name = "error out"
				}
			};
		}

		private ClearDataNode(Node parentNode, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo)
			: base(parentNode, terminalInfo)
		{
		}

		private ClearDataNode(Node parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
			: base(parentNode, nodeToCopy, nodeCopyInfo)
		{
		}

		public Terminal ReferenceInTerminal => base.Terminals[0];

		public Terminal ReferenceOutTerminal => base.Terminals[1];

		public Terminal ErrorInTerminal => base.Terminals[2];

		public Terminal ErrorOutTerminal => base.Terminals[3];

		public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.NodeProvidesBehaviorForClassicErrorHandling;

		public override async Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);
			SemanticAnalysisTools.TestRequiredTerminalConnected(ReferenceInTerminal);
			SemanticAnalysisTools.PullInputType(ReferenceInTerminal);
			// A wire whose runtime type is assignable to GraphBaseProxy keeps its type; any other
			// type is replaced by the shared graph type, so the output still gets a graph
			// reference type.
			if (!ReferenceInTerminal.DataType.IsRuntimeTypeAssignableTo(typeof(GraphBaseProxy)))
			{
				ReferenceInTerminal.DataType = _graphType;
			}
			// Mirrors the input, so a specific graph type wired in flows out unchanged.
			ReferenceOutTerminal.DataType = ReferenceInTerminal.DataType;
		}

		public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
		{
			ValriTor controlType = ReferenceInTerminal.DataType;
			MethodCall methodCall = CreateClearDataMethodCall(controlType, diagram);
			// Relies on the method call exposing reference in, reference out, error in and error
			// out at positions 0 to 3, matching this node's terminal order.
			terminalAssociator.AssociateTerminalByIdentifier(ReferenceInTerminal.Identifier, methodCall.Terminals[0]);
			terminalAssociator.AssociateTerminalByIdentifier(ReferenceOutTerminal.Identifier, methodCall.Terminals[1]);
			terminalAssociator.AssociateTerminalByIdentifier(ErrorInTerminal.Identifier, methodCall.Terminals[2]);
			terminalAssociator.AssociateTerminalByIdentifier(ErrorOutTerminal.Identifier, methodCall.Terminals[3]);
			return AsyncHelpers.CompletedTask;
		}

		private MethodCall CreateClearDataMethodCall(ValriTor controlType, Diagram diagram)
		{
			// Looks up ClearData on GraphBaseProxy by reflection and converts it relative to the
			// control type taken from the reference in terminal.
			ValriTor methodInfo = typeof(GraphBaseProxy).GetMethod("ClearData").ConvertDotNetMethodInfoToValriTorDeprecated(controlType);
			methodInfo = methodInfo.AddDoesNotImplementMocCompilerAttribute();
			return MethodCall.CreateWithErrorTerminals(diagram, controlType, methodInfo);
		}

		public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
		{
			return DecomposeStrategy.BeforeSemanticAnalysis;
		}

		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			return new ClearDataNode(newParentNode, this, copyInfo);
		}
	}
}
