using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Resources;
using NationalInstruments.Common;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.DiagramModel;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.LibModel;
using NationalInstruments.Compiler.Options;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Core;
using NationalInstruments.SharedOptions;
using NationalInstruments.SourceModel.Persistence;
using AsyncHelpers = NationalInstruments.Core.AsyncHelpers;
using LocalizationHelpers = NationalInstruments.Core.LocalizationHelpers;

namespace NationalInstruments.VI.Dfir
{
	/// <summary>
	/// This class implements conversion of Timestamp numeric to PF Types that don't have unsigned types
	/// Supports conversion from Timestamp to Float64
	/// </summary>
	public static class TimestampUnaryTypePropagation
	{
		/// <summary>
		/// Type verifier for unary numeric nodes accepting Timestamp
		/// </summary>
		public static readonly UnaryTypeVerifier UnaryTimestampScalarTypeVerifier = (ISemanticAnalysisTargetInfo target, ref ValriTor type, Terminal inputTerminal) =>
		{
			// Starts as valid and only becomes invalid when the type is not a timestamp.
			UnaryTypeValidityResult result = new UnaryTypeValidityResult(UnaryTypeValidityFlags.Valid);

			if (!type.IsTimestamp())
			{
				// Sets the Invalid flag with OR so any flags already set are kept.
				result.ValidityFlags |= UnaryTypeValidityFlags.Invalid;
			}

			return result;
		};

		/// <summary>
		/// Unary strategy for rejecting arrays and clusters, accepting Timestamp
		/// </summary>
		public static readonly UnaryTypesStrategy TimestampScalarMaybeInComplexStructureStrategy =
			new UnaryTypesStrategy(UnaryTypePropagation.GetArrayOrClusterAcceptorFor(UnaryTimestampScalarTypeVerifier));
	}
}
