/*
 * Creates a legacy node for the application reference constant through a single static factory,
 * which gives the node a fixed display name and kind string, turns its first terminal into an
 * application refnum output and adds an isThisVIRef attribute set to false.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using NationalInstruments.NativeTarget.Compiler.Dfir.Implementation.NativeSemanticAnalysis.FrontEndTerminalProducer;
using NationalInstruments.NativeTarget.Compiler.Dfir.Implementation.NativeSemanticAnalysis.TargetImplementations.Desktop;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.VI.Dfir.NodeCopyHelpers;
using NationalInstruments.VI.SemanticAnalysis;
using static NationalInstruments.VI.Dfir.VISemanticAnalysisErrors;

namespace NationalInstruments.VI.Dfir
{
	public static class ThisApplicationReferenceConstantLegacyHelper
	{
		/// <summary>
		/// Creates a ThisApplicationReferenceConstant node
		/// </summary>
		/// <param name="parentDiagram">The node&apos;s parent diagram</param>
		/// <returns>The new node</returns>
		public static LegacyNode CreateThisApplicationReferenceConstantLegacyNode(Diagram parentDiagram)
		{
			var result = LegacyNode.Create(parentDiagram, "This Application Reference", "fpRefConst");
			// The first terminal is changed after creation, so the node returned by
			// LegacyNode.Create must already have at least one terminal or this index throws.
			result.Terminals[0].Direction = Direction.Output;
			result.Terminals[0].DataType = VITypes.ApplicationRefnum;
            result.Attributes.Add("isThisVIRef", false);
            return result;
		}
	}
}
