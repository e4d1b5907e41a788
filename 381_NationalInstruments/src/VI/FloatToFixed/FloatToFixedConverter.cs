/*
 * Turns numeric profiling results on a terminal into a suggested fixed-point type, and writes that
 * type back onto the diagram. CalculateSuggestedTypeForTerminal reads the bitwise error summary
 * gathered after a run and picks a type by the function's strategy parameters. For configurable
 * terminals without the Convert override, it then fits that type through output limits.
 * ApplySuggestionForTerminal writes the result onto the node that owns the terminal. For literals,
 * the type and the override kind are read from, and written to, a coercion node wired right after
 * the literal, and one is inserted when none exists.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.CommonModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling;

namespace NationalInstruments.VI.FloatToFixed
{
	/// <summary>
	/// Contains methods for converting floating-point to fixed-point.
	/// </summary>
	public static class FloatToFixedConverter
	{
		#region Applying Suggestions

		/// <summary>
		/// Converts a floating-point numeric node with the given suggested type.
		/// </summary>
		public static void ApplySuggestionForTerminal(Terminal terminal, ValriTor suggestedType, bool useLimitRangeStrategy)
		{
			// Return if one of them is empty or null
			if (terminal == null || suggestedType.IsUnset())
				return;
			
			// The transaction groups every edit, including any inserted coercion node and
			// rewiring, so they are committed together; if ApplySingleSuggestion throws, Commit is
			// skipped.
			using (var transaction = terminal.TransactionManager.BeginTransaction("Convert from floating-point to fixed-point", TransactionPurpose.User))
			{
				ApplySingleSuggestion(terminal, suggestedType, useLimitRangeStrategy);
				transaction.Commit();
			}
		}

		/// <summary>
		/// Chooses how to apply the type by what owns the terminal, in this order: a profiling
		/// node, then a configurable terminal, then a data accessor, then a literal through a
		/// coercion. Any other owner is left unchanged.
		/// </summary>
		private static void ApplySingleSuggestion(Terminal terminal, ValriTor suggestedType, bool useLimitRangeStrategy)
		{
			var numericFunction = terminal.Owner as Node;
			if (numericFunction == null)
				return;
			
			var currentCompleteType = terminal.DataType;
			var currentElementType = currentCompleteType.GetElementTypeIfArray();
			
			// The complete type keeps the terminal's array shape and goes to profiling nodes and
			// data items; the element type is what configurable terminals and coercions receive as
			// DesiredType.
			ValriTor newCompleteType = FixedPointUtils.TransformBasedOn(suggestedType, currentCompleteType);
			var newElementType = FixedPointUtils.TransformBasedOn(suggestedType, currentElementType);
			
			// An invalid fixed-point element type aborts before anything is modified.
			if (newElementType.IsAnyFixedPoint() && !newElementType.IsValidFixedPointConfiguration())
				return;
			
			var profilingFunction = numericFunction as INumericProfileNode;
			if (profilingFunction != null)
			{
				profilingFunction.DataType = newCompleteType;
			}
			else
			{
				var configurableTerminal = terminal as IConfigurableTerminal;
				if (configurableTerminal != null)
				{
					// LimitConvert is used only when the caller asks for it and the terminal
					// supports it; for example, a suggestion with 4 integer bits sets
					// FixedPointRangeLimit to 4.
					if (useLimitRangeStrategy && configurableTerminal.ConfigurableTerminalCapabilities.SupportedTypeOverrideKinds.Contains(TypeOverrideKind.LimitConvert))
					{
						configurableTerminal.TypeOverrideKind = TypeOverrideKind.LimitConvert;
						configurableTerminal.FixedPointOutputLimitsStrategy = FixedPointOutputLimitsStrategy.RequestedOutputLimits;
						configurableTerminal.FixedPointWordLengthLimit = FixedPointWordLengthLimit.HardwareTypes;
						configurableTerminal.FixedPointRangeLimit = (int)suggestedType.GetNumberOfIntegerBits();
						configurableTerminal.DesiredType = newElementType;
					}
					else if (configurableTerminal.ConfigurableTerminalCapabilities.SupportedTypeOverrideKinds.Contains(TypeOverrideKind.Convert))
					{
						configurableTerminal.TypeOverrideKind = TypeOverrideKind.Convert;
						configurableTerminal.DesiredType = newElementType;
					}
					else if (configurableTerminal.ConfigurableTerminalCapabilities.SupportedTypeOverrideKinds.Any())
					{
						configurableTerminal.TypeOverrideKind = configurableTerminal.ConfigurableTerminalCapabilities.SupportedTypeOverrideKinds.First();
						configurableTerminal.FixedPointWordLengthLimit = FixedPointWordLengthLimit.TargetLimit;
						configurableTerminal.FixedPointWordLengthLimitOffset = (int)suggestedType.GetSizeOfTypeInBits();
						configurableTerminal.DesiredType = newElementType;
					}
				}
				else
				{
					var dataAccessor = numericFunction as DataAccessor;
					if (dataAccessor != null)
					{
						dataAccessor.DataItem.DataType = newCompleteType;
					}
					else
					{
						var literal = numericFunction as Literal;
						// For a literal, an existing coercion directly after it is reused, or a
						// new one is inserted; the literal's own type is never changed, only the
						// coercion's first output terminal.
						var fixedPointCoercion = literal != null ? GetFixedPointCoercionAt(literal) ?? InsertFixedPointCoercionAt(literal) : null;
						var typedTerminal = fixedPointCoercion != null ? fixedPointCoercion.OutputTerminals.FirstOrDefault() as IConfigurableTerminal : null;
						if (typedTerminal != null)
						{
							typedTerminal.TypeOverrideKind = TypeOverrideKind.Convert;
							typedTerminal.DesiredType = newElementType;
						}
					}
				}
			}
		}

		#endregion
		
		#region Public Methods

		/// <summary>
		/// Returns Unset when the status is not Success, and also when the status is Success but
		/// the type is Unset, as happens for a strategy model the switch does not handle.
		/// </summary>
		public static ValriTor CalculateSuggestedTypeForTerminal(Terminal terminal, out StatusOfGettingSuggestedType status)
		{
			var type = CalculateSuggestedTypeForIndependentTerminal(terminal, out status);
			if (status != StatusOfGettingSuggestedType.Success || type.IsUnset())
				return ValriTor.Unset;
			
			return type;
		}
		
		/// <summary>
		/// The checks run in order and each failure sets its own status: a missing profiling
		/// service also reports FunctionIsNull, and a flushed service reports BitwiseIsNull even
		/// when bitwise data exists.
		/// </summary>
		private static ValriTor CalculateSuggestedTypeForIndependentTerminal(Terminal terminal, out StatusOfGettingSuggestedType status)
		{
			status = StatusOfGettingSuggestedType.Success;
			
			if (terminal == null)
			{
				status = StatusOfGettingSuggestedType.TerminalIsNull;
				return ValriTor.Unset;
			}

			var numericFunctionDef = terminal.Definition as FunctionDefinition;
			if (numericFunctionDef == null)
			{
				status = StatusOfGettingSuggestedType.FunctionIsNull;
				return ValriTor.Unset;
			}
			var profilingService = numericFunctionDef.GetNumericProfilingService();
			if (profilingService == null)
			{
				status = StatusOfGettingSuggestedType.FunctionIsNull;
				return ValriTor.Unset;
			}
			var bitwise = terminal.GetBitwiseErrorsAfterRun();
			if (bitwise == null || profilingService.Flushed)
			{
				status = StatusOfGettingSuggestedType.BitwiseIsNull;
				return ValriTor.Unset;
			}

			if (!bitwise.IsComplete)
			{
				status = StatusOfGettingSuggestedType.IsNotComplete;
				return ValriTor.Unset;
			}
			
			// A function with no parameters of its own falls back to the defaults.
			var fixedPointParameters = numericFunctionDef.FixedPointParameters ?? (FixedPointParameters)FixedPointParameters.Defaults;
			var currentElementType = terminal.DataType.GetElementTypeIfArray();
			var suggestedType = ValriTor.Unset;
			// Strategy models other than these two leave suggestedType Unset.
			switch (fixedPointParameters.StrategyModel)
			{ 
				case StrategyType.BestSignalToNoiseRatio:
					// The SNR branch gets a raw suggestion capped by the maximum word length and
					// then reshapes it onto the current element type; the DefaultWordLength branch
					// passes the element type straight into SuggestType.
					suggestedType = bitwise.SuggestType(fixedPointParameters.StrategySNRValue, 1, fixedPointParameters.MaximumWordLength);
					suggestedType = FixedPointUtils.TransformBasedOn(suggestedType, currentElementType);
					break;
				case StrategyType.DefaultWordLength:
					suggestedType = bitwise.SuggestType(fixedPointParameters.DefaultWordLength, currentElementType);
					break;
			}
			
			var configurableTerminal = terminal as ConfigurableTerminal;
			var configurableOwner = configurableTerminal != null ? configurableTerminal.Owner as IConfigurableTerminalOwner : null;
			
			if (configurableTerminal != null && configurableOwner != null)
			{
				// If we support the convert type override kind, then don't mess with any of this crazy range stuff.
				// This fixes cases such as a chart input terminal, that you cannot really set the limit-range fields on, because they are missing in the UI.
				if (!configurableTerminal.ConfigurableTerminalCapabilities.SupportedTypeOverrideKinds.Contains(TypeOverrideKind.Convert))
				{
					// The suggestion is recomputed from a full-range type, using the owner's
					// parameters and the real or complex formula chosen by the suggestion's kind.
					var delegateFixedPointParameters = configurableOwner.ConfiguredFixedPointParameters;
					
					var fullRangeFormula = suggestedType.IsAnyRealFixedPoint() ? configurableTerminal.ConfigurableTerminalCapabilities.RealFullRangeAndPrecisionFormula : configurableTerminal.ConfigurableTerminalCapabilities.ComplexFullRangeAndPrecisionFormula;
					ValriTor fullRangeType = fullRangeFormula.CalculateOutputType(suggestedType.IsComplex(), delegateFixedPointParameters);

					// For example, with 8 full-range integer bits and 12 suggested fractional bits
					// this gives 20; a sum of zero or less is raised to 1.
					int guardBits = fixedPointParameters.StrategyModel == StrategyType.DefaultWordLength
					                    ? suggestedType.GetSizeOfTypeInBits()
					                    : System.Math.Max(fullRangeType.GetNumberOfIntegerBits() + suggestedType.GetNumberOfFractionalBits(), 1);
					
					// The limits combine the terminal's current override settings with TargetLimit
					// and guardBits, and are applied to the full-range type; the result replaces
					// the profiling-based suggestion.
					suggestedType = FixedPointOutputLimits.Create(
					    configurableTerminal.TypeOverrideKind,
					    configurableTerminal.FixedPointOutputLimitsStrategy,
					    configurableTerminal.FixedPointRangeLimit,
					    FixedPointWordLengthLimit.TargetLimit,
					    guardBits,
					    configurableTerminal.FixedPointGuardBits).Apply(fullRangeType, delegateFixedPointParameters);
				}
			}

			return suggestedType;
		}
		
		/// <summary>
		/// Gets the configured type for the specified terminal.
		/// </summary>
		public static ValriTor GetConfiguredTypeForTerminal(Terminal terminal)
		{
			// Array types reduce to their element type, and an Unset type stays Unset.
			ValriTor type = GetDataTypeForTerminal(terminal);
			if (!type.IsUnset())
				return type.GetElementTypeIfArray();
			
			return ValriTor.Unset;
		}
		
		public static ValriTor GetDataTypeForTerminal(Terminal terminal)
		{
			if (terminal == null)
				return ValriTor.Unset;
			
			var numericFunction = terminal.Owner as Node;
			if (numericFunction == null)
				return ValriTor.Unset;
			
			// HACK ALERT: If you are dealing with a literal, we want the datatype to come the FPC
			var literal = numericFunction as Literal;
			// A literal with a coercion directly after it, whose type input is unwired, reports
			// the coercion output's type instead of its own.
			var fpc = literal != null ? GetFixedPointCoercionAt(literal) : null;
			
			
			var typedTerminal = fpc != null ? fpc.OutputTerminals.FirstOrDefault() as IConfigurableTerminal : null;
			if (typedTerminal == null)
				return terminal.DataType; // Use the actual terminal type, hack alert doesn't apply
					
			return typedTerminal.CurrentDataType;
		}

		public static TypeOverrideKind GetOverrideKindForTerminal(Terminal terminal)
		{
			var numericFunction = terminal.Owner as Node;
			if (numericFunction == null)
				return TypeOverrideKind.None;
			
			// HACK ALERT: If you are dealing with a literal, we want the type override kind to come the FPC
			var literal = numericFunction as Literal;
			var fpc = literal != null ? GetFixedPointCoercionAt(literal) : null;
			// The coercion's output terminal is preferred, then the terminal itself if it is
			// configurable; otherwise the result is None.
			var typedTerminal = (fpc != null ? fpc.OutputTerminals.FirstOrDefault() as IConfigurableTerminal : null)
			                    ?? terminal as IConfigurableTerminal;
			if (typedTerminal != null)
				return typedTerminal.TypeOverrideKind;
			return TypeOverrideKind.None;
		}
		
		/// <summary>
		/// Gets the terminal wired to the number input of the ToFixedPoint primitive.
		/// </summary>
		public static Terminal GetTheTerminalBeforeToFixedPointPrimitive(Terminal terminal)
		{
			Terminal terminalConnectedBeforeFPprimitive = null;
			
			// check if the terminal is ToFixedPoint or a ToComplexFixedPoint
			// get input terminal of ToFixedPoint only if the Numeric_Type terminal is not connected and
			// get input terminal of ToComplexFixedPoint only if the Complex_FxP_Type terminal is not connected
			if(terminal.Owner is ToFixedPoint || terminal.Owner is ToComplexFixedPoint)
			{
				var toFixedPoint = terminal.Owner as ConfigurableNode;
				if(terminal.Owner is ToFixedPoint)
				{
					var toFxP = toFixedPoint as ToFixedPoint;
					if(!toFxP.TypeTerminal.Connected)
						terminalConnectedBeforeFPprimitive = toFxP.ValueInTerminal.GetUltimateSourceTerminal();
				}
				else
				{
					var toCFxP = toFixedPoint as ToComplexFixedPoint;
					if(!toCFxP.TypeTerminal.Connected)
						terminalConnectedBeforeFPprimitive = toCFxP.ValueInTerminal.GetUltimateSourceTerminal();
				}
			}
			// Null when the owner is neither primitive or when its type terminal is wired.
			return terminalConnectedBeforeFPprimitive;
		}
		
		#endregion

		#region Private Methods
		
		/// <summary>
		/// Returns the FloatToFixed coercion wired directly from the output of the source, or null if there is not exactly one.
		/// </summary>
		public static ConfigurableNode GetFixedPointCoercionAt(Node constantNode)
		{
			// Only the first output terminal of the node is followed.
			var cnstOutput = constantNode.OutputTerminals.FirstOrDefault() as WireableTerminal;
			if (cnstOutput == null) return null;
			var wt = cnstOutput.ConnectedWireTerminal;
			if (wt == null) return null;
			var wire = wt.Wire;
			
			// A wire that branches to more than one destination yields null, so a coercion is
			// found only when it is the node's sole consumer.
			if (!wire.OutputTerminals.HasExactly(1)) return null;
			var goingInto = wire.OutputTerminals.First().ConnectedTerminal;
			if (goingInto == null) return null;
			if (goingInto.Owner is ToFixedPoint fpc)
			{
				// A coercion whose type input is wired is not returned, which makes
				// GetDataTypeForTerminal use the literal's own type.
				if (fpc.TypeTerminal.Connected) return null;
				return fpc;
			}
			if (goingInto.Owner is ToComplexFixedPoint cfp)
			{
				if (cfp.TypeTerminal.Connected) return null;
				return cfp;
			}

			return null;
		}

		/// <summary>
		/// Inserts a fixed point coercion at the output of the constant and returns it.
		/// </summary>
		private static ConfigurableNode InsertFixedPointCoercionAt(Node constantNode)
		{
			// If the output is connected, list all the terminals, delete the wire, and create a new FPC

			var cnstOutput = constantNode.OutputTerminals.FirstOrDefault() as WireableTerminal;
			if (cnstOutput == null) return null;
			IEnumerable<Terminal> goingInto;

			var wt = cnstOutput.ConnectedWireTerminal;
			if (wt != null)
			{
				var wire = wt.Wire;

				// Destinations are copied into a list before Delete, so they are captured while
				// the wire still exists.
				goingInto = wire.OutputTerminals.Where(wireOutput => wireOutput.ConnectedTerminal != null).Select(wireOutput => wireOutput.ConnectedTerminal).ToList();
				wire.Delete();
			}
			else
			{
				goingInto = Enumerable.Empty<Terminal>();
			}
			
			var diag = constantNode.Diagram;

			// Insert the coercion node
			ConfigurableNode newCoercionNode;
			// The coercion kind follows whether the element type is complex; for arrays, the
			// element type decides.
			if (!cnstOutput.DataType.GetElementTypeIfArray().IsComplex())
				newCoercionNode = ToFixedPoint.Create(ElementCreateInfo.ForNew);
			else
				newCoercionNode = ToComplexFixedPoint.Create(ElementCreateInfo.ForNew);

			diag.AddNode(newCoercionNode);
			var input = newCoercionNode.InputTerminals.FirstOrDefault() as WireableTerminal;
			var output = newCoercionNode.OutputTerminals.FirstOrDefault() as WireableTerminal;
			// The constant now feeds only the new coercion.
			diag.WireBetweenAndAlign(cnstOutput, input, RelativeLocation.Middle);

			// Rewire the original wire from the output of the fpc
			var root = diag.FindRootDiagram();
			// Each former destination is rewired from the coercion's output, wiring through the
			// root diagram; if the constant was unwired, the coercion's output stays unconnected.
			foreach (var terminal in goingInto)
			{
				root.WireBetween(output, terminal as WireableTerminal);
			}
			
			return newCoercionNode;
		}

		#endregion

		#region Nested Types
		
		/// <summary>
		/// Success is the only value that lets CalculateSuggestedTypeForTerminal return a set type.
		/// </summary>
		public enum StatusOfGettingSuggestedType
		{
			Success,
			TerminalIsNull,
			BitwiseIsNull,
			IsNotComplete,
			FunctionIsNull
		}
		
		#endregion
	}
}
