using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel.Composition;
using System.Globalization;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Exposes public APIs to manage <see cref="Terminal"/> overrides.
    /// </summary>
    public static class ExtensionMethods
    {         
        /// <summary>
        /// Maps each primitive type to the operator class whose fixed-point defaults it uses.
        /// Lookup is by exact runtime type, so a subclass of a listed primitive is not found here
        /// and IsConfigurable returns false for it.
        /// </summary>
        private static readonly Dictionary<Type, ConfigurableTerminalOperatorClass> _nodeConfigurationClasses = new Dictionary<Type, ConfigurableTerminalOperatorClass>()
        {
            {typeof(IncrementPrimitive), ConfigurableTerminalOperatorClass.Add},
            {typeof(DecrementPrimitive), ConfigurableTerminalOperatorClass.Add},
            {typeof(NegatePrimitive), ConfigurableTerminalOperatorClass.Add},
            {typeof(ComplexConjugatePrimitive), ConfigurableTerminalOperatorClass.Add},
            {typeof(AddPrimitive), ConfigurableTerminalOperatorClass.Add},
            {typeof(SubtractPrimitive), ConfigurableTerminalOperatorClass.Add},
            {typeof(SquarePrimitive), ConfigurableTerminalOperatorClass.Multiply},
            {typeof(MultiplyPrimitive), ConfigurableTerminalOperatorClass.Multiply},
            {typeof(DividePrimitive), ConfigurableTerminalOperatorClass.Divide},
            {typeof(ReciprocalPrimitive), ConfigurableTerminalOperatorClass.Divide},
            {typeof(SquareRootPrimitive), ConfigurableTerminalOperatorClass.OtherMathFunction},
            {typeof(SinePrimitive), ConfigurableTerminalOperatorClass.OtherMathFunction},
            {typeof(CosinePrimitive), ConfigurableTerminalOperatorClass.OtherMathFunction},
            {typeof(SineAndCosinePrimitive), ConfigurableTerminalOperatorClass.OtherMathFunction},
            {typeof(ComplexToPolarPrimitive), ConfigurableTerminalOperatorClass.OtherMathFunction},
            {typeof(RealAndImaginaryToPolarPrimitive), ConfigurableTerminalOperatorClass.OtherMathFunction},
            {typeof(PolarToRealAndImaginaryPrimitive), ConfigurableTerminalOperatorClass.OtherMathFunction},
            {typeof(PolarToComplexPrimitive), ConfigurableTerminalOperatorClass.OtherMathFunction},
            {typeof(InverseTangentXYPrimitive), ConfigurableTerminalOperatorClass.OtherMathFunction},
            {typeof(AddArrayElementsPrimitive), ConfigurableTerminalOperatorClass.Accumulate},
            {typeof(ToSigned8BitIntegerPrimitive), ConfigurableTerminalOperatorClass.RoundFloatingPointToInteger},
            {typeof(ToSigned16BitIntegerPrimitive), ConfigurableTerminalOperatorClass.RoundFloatingPointToInteger},
            {typeof(ToSigned32BitIntegerPrimitive), ConfigurableTerminalOperatorClass.RoundFloatingPointToInteger},
            {typeof(ToSigned64BitIntegerPrimitive), ConfigurableTerminalOperatorClass.RoundFloatingPointToInteger},
            {typeof(ToUnsigned8BitIntegerPrimitive), ConfigurableTerminalOperatorClass.RoundFloatingPointToInteger},
            {typeof(ToUnsigned16BitIntegerPrimitive), ConfigurableTerminalOperatorClass.RoundFloatingPointToInteger},
            {typeof(ToUnsigned32BitIntegerPrimitive), ConfigurableTerminalOperatorClass.RoundFloatingPointToInteger},
            {typeof(ToUnsigned64BitIntegerPrimitive), ConfigurableTerminalOperatorClass.RoundFloatingPointToInteger},
        };

        /// <summary>
        /// Apply override to the terminal.
        /// </summary>
        /// <param name="terminal">Terminal with data to override</param>
        /// <param name="desiredOutputLimits">Desired output limits</param>
        /// <param name="overflowMode">Overflow mode</param>
        /// <param name="quantizationMode">Quantization mode</param>
        public static void Override(this Terminal terminal, FixedPointOutputLimits desiredOutputLimits, OverflowMode overflowMode, QuantizationMode quantizationMode)
        {
            // Both modes go into one WordLengthReductionMode, and the attribute replaces its
            // stored overflow and quantization modes together.
            var wordLengthReductionMode = new WordLengthReductionMode { OverflowMode = overflowMode, QuantizationMode = quantizationMode };
            GetOrCreateAttribute(terminal).Override(desiredOutputLimits, wordLengthReductionMode);
        }

        /// <summary>
        /// Apply override to the terminal.
        /// </summary>
        /// <param name="terminal">Terminal with data to override</param>
        /// <param name="desiredOutputLimits">Desired output limits</param>
        /// <param name="wordLengthReductionMode">Desired overflow and quantization mode configuration</param>        
        public static void Override(this Terminal terminal, FixedPointOutputLimits desiredOutputLimits, WordLengthReductionMode wordLengthReductionMode)
        {
            GetOrCreateAttribute(terminal).Override(desiredOutputLimits, wordLengthReductionMode);
        }

        /// <summary>
        /// Sets only the output limits. Any stored type or modes stay as they are.
        /// </summary>
        public static void Override(this Terminal terminal, FixedPointOutputLimits desiredOutputLimits)
        {
            GetOrCreateAttribute(terminal).Override(desiredOutputLimits);
        }

        /// <summary>
        /// Apply override to the terminal.
        /// </summary>
        /// <param name="terminal">Terminal with data to override</param>
        /// <param name="desiredType">Desired type to reduce to</param>
        public static void Override(this Terminal terminal, ValriTor desiredType)
        {
            GetOrCreateAttribute(terminal).Override(desiredType);
        }

        /// <summary>
        /// Apply override to the terminal.
        /// </summary>
        /// <param name="terminal">Terminal with data to override</param>
        /// <param name="desiredType">Desired type to reduce to</param>
        /// <param name="overflowMode">Overflow mode</param>
        /// <param name="quantizationMode">Quantization mode</param>
        public static void Override(this Terminal terminal, ValriTor desiredType, OverflowMode overflowMode, QuantizationMode quantizationMode)
        {
            // If user requests saturation on an Int-Int op, internally reset the overflow mode to Unset, because
            // Saturate is not supported. The Int-Int default, Wrap-Twos-Complement, then applies. This gives the user
            // the expected result and behaves in a more performant manner than saturation.
            if (overflowMode == OverflowMode.Saturation && desiredType.IsInteger())
            {
                // This runs before the value is stored, so GetOverflowMode later sees Unset and
                // falls through to the computed default. For integer outputs that default is
                // WrapTwosComplement.
                overflowMode = OverflowMode.Unset;
            }

            var wordLengthReductionMode = new WordLengthReductionMode { OverflowMode = overflowMode, QuantizationMode = quantizationMode };
            GetOrCreateAttribute(terminal).Override(desiredType, wordLengthReductionMode);
        }

        /// <summary>
        /// Apply override to the terminal.
        /// </summary>
        /// <param name="terminal">Terminal with data to override</param>
        /// <param name="desiredType">Desired type to reduce to</param>
        /// <param name="wordLengthReductionMode">Desired overflow and quantization mode configuration</param>
        public static void Override(this Terminal terminal, ValriTor desiredType, WordLengthReductionMode wordLengthReductionMode)
        {
            // If user requests saturation on an Int-Int op, internally reset the overflow mode to Unset, because
            // Saturate is not supported. The Int-Int default, Wrap-Twos-Complement, then applies. This gives the user
            // the expected result and behaves in a more performant manner than saturation.
            if (wordLengthReductionMode.OverflowMode == OverflowMode.Saturation && desiredType.IsInteger())
            {
                // The struct is a by-value parameter, so this change affects only the copy that
                // gets stored, not the caller's value.
                wordLengthReductionMode.OverflowMode = OverflowMode.Unset;
            }

            GetOrCreateAttribute(terminal).Override(desiredType, wordLengthReductionMode);
        }        

        /// <summary>
        /// Applies override to existing terminal.
        /// </summary>
        /// <param name="terminal">Terminal with data to override</param>
        /// <param name="overflowMode">Overflow mode</param>
        /// <param name="quantizationMode">Quantization mode</param>
        public static void OverrideUnsafe(this Terminal terminal, OverflowMode overflowMode, QuantizationMode quantizationMode)
        {
            // Unlike the typed overloads, this does not turn Saturation into Unset for integer
            // types, so the caller's mode is stored exactly as given.
            var wordLengthReductionMode = new WordLengthReductionMode { OverflowMode = overflowMode, QuantizationMode = quantizationMode };
            GetOrCreateAttribute(terminal).Override(wordLengthReductionMode);
        }

        /// <summary>
        /// Apply override to the terminal
        /// </summary>
        /// <param name="terminal">Terminal with data to override</param>
        /// <param name="wordLengthReductionMode">Desired overflow and quantization mode configuration</param>
        public static void OverrideUnsafe(this Terminal terminal, WordLengthReductionMode wordLengthReductionMode)
        {
            GetOrCreateAttribute(terminal).Override(wordLengthReductionMode);
        }

        /// <summary>
        /// Apply override to the terminal
        /// </summary>
        /// <param name="terminal">Terminal with data to override</param>
        /// <param name="desiredType">Desired type to reduce to</param>
        public static void OverrideUnsafe(this Terminal terminal, ValriTor desiredType)
        {
            // Stores only the type, with no change to the modes and no Saturation check.
            GetOrCreateAttribute(terminal).Override(desiredType);
        }

        /// <summary>
        /// Apply override to the terminal using wordlength configuration from another terminal
        /// </summary>
        /// <param name="source">Terminal with data to override</param>
        /// <param name="desiredConfiguration">Desired configuration to reduce to</param>
        public static void Override(this Terminal source, Terminal desiredConfiguration)
        {
            // This copies the effective modes, meaning the stored override or else the computed
            // default, not only the raw override. It goes through the typed overload, so
            // Saturation on an integer DataType becomes Unset.
            Override(source, desiredConfiguration.DataType, desiredConfiguration.GetOverflowMode(), desiredConfiguration.GetQuantizationMode());
        }

        /// <summary>
        /// Returns desired OverflowMode for <paramref name="terminal"/>.
        /// </summary>
        /// <param name="terminal">Terminal with override</param>
        /// <returns>Desired OverflowMode if terminal has override, else get default based on input types</returns>
        public static OverflowMode GetOverflowMode(this Terminal terminal)
        {
            var inputType = GetFirstNumericInputType(terminal);
            return terminal.GetOverflowMode(inputType, terminal.DataType);
        }

        /// <summary>
        /// Returns desired <see cref="OverflowMode"/> for <paramref name="terminal"/>.
        /// </summary>
        /// <param name="terminal">Terminal with override</param>
        /// <param name="inputType">Input type of an operation</param>
        /// <param name="outputType">Output type of an operation</param>
        /// <returns>Desired OverflowMode if terminal has override, else get default based on input types</returns>
        public static OverflowMode GetOverflowMode(this Terminal terminal, ValriTor inputType, ValriTor outputType)
        {
            // This check comes first so that a read does not create storage. GetOrCreateAttribute
            // would otherwise attach an empty attribute to every terminal that is queried.
            if (terminal.HasOverrideAttribute())
            {
                var attribute = terminal.GetOrCreateAttribute();

                // Unset acts as "not overridden" for each mode separately. A terminal can override
                // quantization but still take its default overflow mode.
                if (attribute.OverflowMode != OverflowMode.Unset)
                    return attribute.OverflowMode;
            }           

            // This can throw InvalidOperationException for a configurable node whose types fit
            // none of the numeric combinations.
            return terminal.HandleDefaultWordLengthReductionMode(inputType, outputType).OverflowMode;
        }

        /// <summary>
        /// Returns desired <see cref="QuantizationMode"/> for <paramref name="terminal"/>.
        /// </summary>
        /// <param name="terminal">Terminal with override</param>
        /// <returns>Desired QuantizationMode if terminal has override, else get default based on input types</returns>
        public static QuantizationMode GetQuantizationMode(this Terminal terminal)
        {
            var inputType = GetFirstNumericInputType(terminal);
            return terminal.GetQuantizationMode(inputType, terminal.DataType);
        }

        /// <summary>
        /// Takes the first input whose type is numeric or contains a numeric type, such as an array
        /// or cluster. Returns ValriTor.Unset when the node has no such input.
        /// </summary>
        private static ValriTor GetFirstNumericInputType(Terminal outputTerminal)
        {
            // For some nodes we need to figure out actual input configuration to determine quantization mode behavior.
            var firstInputNumericType =
                 outputTerminal.ParentNode.InputTerminals.FirstOrDefault(t => t.DataType.IsOrContains(type => type.IsNumeric()))?.DataType;

            return firstInputNumericType ?? ValriTor.Unset;
        }

        /// <summary>
        /// Returns desired <see cref="QuantizationMode" /> for <paramref name="terminal"/>.
        /// </summary>
        /// <param name="terminal">Terminal with override</param>
        /// <param name="inputType">Input type of an operation</param>
        /// <param name="outputType">Output type of an operation</param>
        /// <returns>Desired QuantizationMode if terminal has override, else get default based on input types</returns>
        public static QuantizationMode GetQuantizationMode(this Terminal terminal, ValriTor inputType, ValriTor outputType)
        {
            if (terminal.HasOverrideAttribute())
            {
                var attribute = terminal.GetOrCreateAttribute();

                // As with overflow, an Unset quantization mode means the computed default is used.
                if (attribute.QuantizationMode != QuantizationMode.Unset)
                    return attribute.QuantizationMode;
            }

            return terminal.HandleDefaultWordLengthReductionMode(inputType, outputType).QuantizationMode;
        }

        /// <summary>
        /// Sets desired OverflowMode on terminal.
        /// </summary>
        /// <param name="terminal">Terminal with override</param>
        /// <param name="overflowMode">Desired OverflowMode</param>
        public static void SetOverflowMode(this Terminal terminal, OverflowMode overflowMode)
        {
            // This always creates storage but does not set the overridden flag. IsOverridden can
            // stay false even when a mode is set this way.
            var attr = terminal.GetOrCreateAttribute();
            attr.OverflowMode = overflowMode;
        }

        /// <summary>
        /// Sets desired <see cref="QuantizationMode"/> on terminal.
        /// </summary>
        /// <param name="terminal">Terminal with override</param>
        /// <param name="quantizationMode">Desired QuantizationMode</param>
        public static void SetQuantizationMode(this Terminal terminal, QuantizationMode quantizationMode)
        {
            var attr = terminal.GetOrCreateAttribute();
            attr.QuantizationMode = quantizationMode;
        }

        /// <summary>
        /// Clears the <see cref="OverrideAttributes"/>.
        /// </summary>
        /// <param name="terminal">Terminal to clear word length reduction mode from</param>
        public static void ClearOverride(this Terminal terminal)
        {
            // Returns without creating storage, so clearing a terminal that was never overridden
            // does not allocate an attribute.
            if (!terminal.HasOverrideAttribute())
                return;
            var attr = terminal.GetOrCreateAttribute();
            attr.Clear();
            // Callers are notified only when an attribute existed and was reset.
            terminal.NotifyPropertyChange("Override Cleared");
        }

        /// <summary>
        /// Gets the <see cref="OverrideAttributes"/> to the requested terminal.
        /// </summary>
        /// <param name="terminal">Terminal whose attribute will be accessed</param>
        /// <returns>If there is no attribute, then a new one is created</returns>
        private static OverrideAttributes GetOrCreateAttribute(this Terminal terminal)
        {
            // The token is held per DfirRoot under one shared name. Indexing it creates an
            // attribute for the terminal when none is present.
            var token = terminal.ParentNode.DfirRoot.GetOrCreateNamedSparseAttributeToken<OverrideAttributes>(OverrideAttributes.DefaultTokenName);
            return token[terminal];
        }

        /// <summary>
        /// Use <see cref="OverrideAttributes" /> to determine if the terminal has been overridden
        /// </summary>
        /// <param name="terminal">Terminal to determine if it has an override attribute</param>
        /// <returns>Result determines if the terminal has an override attribute</returns>
        private static bool HasOverrideAttribute(this Terminal terminal)
        {
            var overrideToken = terminal.ParentNode.DfirRoot.GetOrCreateNamedSparseAttributeToken<OverrideAttributes>(OverrideAttributes.DefaultTokenName);
            // Checks for storage only. Storage can exist while IsOverridden is false, for example
            // after ClearOverride or SetOverflowMode.
            return overrideToken.HasAttributeStorage(terminal);
        }

        /// <summary>
        /// Use <see cref="OverrideAttributes" /> to determine if the terminal has been overridden
        /// </summary>
        /// <param name="terminal">Terminal to determine if it has an override attribute</param>
        /// <returns>Result determines if the terminal has an override attribute</returns>
        public static bool IsOverridden(this Terminal terminal)
        {
            if (!terminal.HasOverrideAttribute())
                return false;

            var attribute = terminal.GetOrCreateAttribute();
            // Storage alone is not enough to count as overridden. The flag must be set by one of
            // the Override calls.
            return attribute.IsOverridden;
        }

        /// <summary>
        /// Gets the <see cref="OverrideAttributes" /> for <paramref name="terminal"/> or null if it does not have one
        /// </summary>
        /// <param name="terminal">Terminal to override output limits for</param>
        /// <returns>Found override attribute or null</returns>
        public static OverrideAttributes GetOverrideAttribute(this Terminal terminal)
        {
            if (!terminal.HasOverrideAttribute())
                return null;

            return terminal.GetOrCreateAttribute();
        }

        /// <summary>
        /// Get desired output limits user had set using Override extension method
        /// </summary>
        /// <param name="terminal">terminal that has overridden</param>
        /// <returns>overridden output limits</returns>
        public static FixedPointOutputLimits GetDesiredOutputLimits(this Terminal terminal)
        {
            if (!terminal.HasOverrideAttribute())
                return null;

            var attribute = terminal.GetOrCreateAttribute();
            return attribute.DesiredOutputLimits;
        }

        /// <summary>
        /// Get desired type user had set using Override extension method. Does not throw if unset.
        /// </summary>
        /// <param name="terminal">Terminal that has overridden</param>
        /// <returns>overridden type</returns>
        public static ValriTor GetDesiredType(this Terminal terminal)
        {
            // Returns the stored type even if the overridden flag is clear. GetDesiredTypeOrUnset
            // also checks the flag.
            if (!terminal.HasOverrideAttribute())
                return ValriTor.Unset;

            var attribute = terminal.GetOrCreateAttribute();
            return attribute.DesiredType;
        }

        /// <summary>
        /// Gets desired type set by user.  Returns ValriTor.Unset if unset.
        /// </summary>
        /// <param name="terminal">Terminal that has desired type.</param>
        /// <returns>The desired ValriTor set by user or ValriTor.Unset if unset.</returns>
        public static ValriTor GetDesiredTypeOrUnset(this Terminal terminal)
        {
            if (terminal.IsOverridden())
            {
                return terminal.GetDesiredType();
            }
            
            return ValriTor.Unset;
        }

        #region Expose defaults wordlength reduction modes for floating-point artifacts

        /// <summary>
        /// Determines the default overflow and quantization modes of <paramref name="terminal"/> based on the operation and its types.
        /// </summary>
        /// <param name="terminal">Terminal whose defaults are determined</param>
        /// <param name="inputType">Input type of an operation</param>
        /// <param name="outputType">Output type of an operation</param>
        /// <returns>The default word length reduction mode</returns>
        private static WordLengthReductionMode HandleDefaultWordLengthReductionMode(this Terminal terminal, ValriTor inputType, ValriTor outputType)
        {
            var parentNode = terminal.ParentNode;
            // Nodes that are not configurable always get WrapTwosComplement with Truncate, except
            // for the four kinds listed here, which take the type-based defaults below.
            if (!parentNode.IsConfigurable()
                && !(parentNode is ToComplexFixedPointPrimitive)
                && !(parentNode is ToFixedPointPrimitive)
                && !(parentNode is CoercionNode)
                && !(parentNode is AbsoluteValuePrimitive))
            {
                return new WordLengthReductionMode(OverflowMode.WrapTwosComplement, QuantizationMode.Truncate);
            }

            // Array operations are decided by their element types, so an array of fixed-point
            // values is treated like a single fixed-point value.
            outputType = outputType.IsArray() ? outputType.GetElementType() : outputType;
            inputType = inputType.IsArray() ? inputType.GetElementType() : inputType;

            OverflowMode overflowMode;
            QuantizationMode quantizationMode;
            // Fixed-point is checked first. A fixed-point input converted to an integer or enum
            // output also uses the node's fixed-point parameters rather than the floating-point
            // rule.
            if (outputType.IsAnyFixedPoint() || (inputType.IsAnyFixedPoint() && outputType.IsIntegerOrEnum()))
            {
                overflowMode = GetDefaultOverflowModeForFixedPointOperation(parentNode);
                quantizationMode = GetDefaultQuantizationModeForFixedPointOperation(parentNode);
            }
            else if (inputType.IsFloatingPoint() || outputType.IsFloatingPoint() || outputType.IsEnumeration())
            {
                overflowMode = OverflowMode.Saturation;
                quantizationMode = QuantizationMode.RoundHalfEven;
            }
            else if (inputType.IsIntegerOrEnum() && outputType.IsInteger())
            {
                overflowMode = OverflowMode.WrapTwosComplement;
                quantizationMode = QuantizationMode.Truncate;
            }
            else
            {
                throw new InvalidOperationException(inputType.ToString() + " to " + outputType.ToString() + " is not a valid numeric type combination.");
            }

            return new WordLengthReductionMode(overflowMode, quantizationMode);
        }

        private static ConfigurableTerminalOperatorClass GetOperatorClass(Node node)
        {
            // A node that describes itself takes priority over the type table. This lets new node
            // types supply their class without being added to the table.
            var operationInformation = node as IFixedPointOperationInformation;
            if (operationInformation != null)
                return operationInformation.OperatorClass;

            ConfigurableTerminalOperatorClass operatorClass;
            if (_nodeConfigurationClasses.TryGetValue(node.GetType(), out operatorClass))
                return operatorClass;

            // A compound node's class depends on its mode. Modes other than Add and Multiply fall
            // through to the final default.
            var compoundArithmeticNode = node as CompoundArithmeticNode;
            if (compoundArithmeticNode != null)
            {
                if (compoundArithmeticNode.Mode == CompoundArithmeticNodeMode.Add)
                    return ConfigurableTerminalOperatorClass.Add;
                if (compoundArithmeticNode.Mode == CompoundArithmeticNodeMode.Multiply)
                    return ConfigurableTerminalOperatorClass.Multiply;
            }

            // Unmatched nodes get RoundFloatingPointToInteger, which the fixed-point switches send
            // to the generic DefaultOverflowMode and DefaultQuantizationMode.
            return ConfigurableTerminalOperatorClass.RoundFloatingPointToInteger;
        }

        /// <summary>
        /// Determines whether the overflow and quantization modes of <paramref name="node"/> can be configured.
        /// </summary>
        /// <param name="node">Node to check</param>
        /// <returns>True if the node is configurable</returns>
        public static bool IsConfigurable(this Node node)
        {
            var operationInformation = node as IFixedPointOperationInformation;
            if (operationInformation != null)
                return operationInformation.IsConfigurable;

            // CompoundArithmeticNode is not in the table, so it counts as configurable only if it
            // implements IFixedPointOperationInformation.
            return _nodeConfigurationClasses.ContainsKey(node.GetType());
        }

        private static OverflowMode GetDefaultOverflowModeForFixedPointOperation(Node node)
        {
            var parameters = FixedPointParameterExtensions.GetFixedPointParameters(node);
            return GetDefaultOverflowModeForFixedPointOperation(node, parameters);
        }

        /// <summary>
        /// MultiplyAccumulate is reached only through IFixedPointOperationInformation, because the
        /// type table never maps to it.
        /// </summary>
        private static OverflowMode GetDefaultOverflowModeForFixedPointOperation(Node node, IFixedPointParameters parameters)
        {
            switch (GetOperatorClass(node))
            {
                case ConfigurableTerminalOperatorClass.Add:
                    return parameters.DefaultOverflowModeForAdd;
                case ConfigurableTerminalOperatorClass.Multiply:
                    return parameters.DefaultOverflowModeForMultiply;
                case ConfigurableTerminalOperatorClass.Divide:
                    return parameters.DefaultOverflowModeForDivide;
                case ConfigurableTerminalOperatorClass.MultiplyAccumulate:
                    return parameters.DefaultOverflowModeForMultiplyAccumulate;
                default:
                    return parameters.DefaultOverflowMode;
            }
        }

        private static QuantizationMode GetDefaultQuantizationModeForFixedPointOperation(Node node)
        {
            var parameters = FixedPointParameterExtensions.GetFixedPointParameters(node);
            return GetDefaultQuantizationModeForFixedPointOperation(node, parameters);
        }

        private static QuantizationMode GetDefaultQuantizationModeForFixedPointOperation(Node node, IFixedPointParameters parameters)
        {
            switch (GetOperatorClass(node))
            {
                case ConfigurableTerminalOperatorClass.Add:
                    return parameters.DefaultQuantizationModeForAdd;
                case ConfigurableTerminalOperatorClass.Multiply:
                    return parameters.DefaultQuantizationModeForMultiply;
                case ConfigurableTerminalOperatorClass.Divide:
                    return parameters.DefaultQuantizationModeForDivide;
                case ConfigurableTerminalOperatorClass.MultiplyAccumulate:
                    return parameters.DefaultQuantizationModeForMultiplyAccumulate;
                default:
                    return parameters.DefaultQuantizationMode;
            }
        }

        /// <summary>
        /// Copy <see cref="PFTypes.IsOverflowIncluded(ValriTor)"> IsOverflowIncluded</see> from the copy source to the target.
        /// </summary>
        public static ValriTor CopyOverflowIncludedFrom(this ValriTor copyTarget, ValriTor copySource)
        {
            // The flag is copied only when both types are fixed-point. Otherwise the target is
            // returned unchanged.
            if (!(copySource.IsAnyFixedPoint() && copyTarget.IsAnyFixedPoint()))
            {
                // Works for non-fixed point types by returning early.
                return copyTarget;
            }

            if (PFTypes.IsOverflowIncluded(copySource))
            {
                return PFTypes.SetOverflowIncluded(copyTarget);
            }
            return PFTypes.ClearOverflowIncluded(copyTarget);
        }

        #endregion
    }

    /// <summary>
    /// Holds the override configuration of a <see cref="Terminal"/>.
    /// </summary>
    public class OverrideAttributes : IAttributeCopier<OverrideAttributes>
    {
        /// <summary>
        /// Set by every Override call and reset by Clear. Direct setters of OverflowMode or
        /// QuantizationMode leave it unchanged.
        /// </summary>
        private bool _overridden;
        private WordLengthReductionMode _wordLengthReductionMode;
        private ValriTor _desiredType;
        private FixedPointOutputLimits _desiredOutputLimits;

        public OverrideAttributes()
        {
            // Unset modes mean each mode falls back to its computed default when read.
            _wordLengthReductionMode = new WordLengthReductionMode { OverflowMode = OverflowMode.Unset, QuantizationMode = QuantizationMode.Unset };
            _desiredOutputLimits = null;
            _desiredType = ValriTor.Unset;
            _overridden = false;
        }

        public FixedPointOutputLimits DesiredOutputLimits => _desiredOutputLimits;

        public bool IsOverridden => _overridden;

        public WordLengthReductionMode WordLengthReductionMode => _wordLengthReductionMode;

        public OverflowMode OverflowMode
        {
            get { return _wordLengthReductionMode.OverflowMode; }
            // WordLengthReductionMode is changed through its field. This assumes it is a mutable
            // value stored in place, and the WordLengthReductionMode property returns a copy.
            set { _wordLengthReductionMode.OverflowMode = value; }
        }

        public QuantizationMode QuantizationMode
        {
            get { return _wordLengthReductionMode.QuantizationMode; }
            set { _wordLengthReductionMode.QuantizationMode = value; }
        }

        public ValriTor DesiredType => _desiredType;

        /// <summary>
        /// Name of the sparse attribute token holding the overrides.
        /// </summary>
        public static AttributeDescriptor DefaultTokenName => new AttributeDescriptor(typeof(OverrideAttributes).Name, true);

        public void Override(FixedPointOutputLimits desiredOutputLimits)
        {
            _overridden = true;
            _desiredOutputLimits = desiredOutputLimits;
        }

        public void Override(FixedPointOutputLimits desiredOutputLimits, WordLengthReductionMode wordLengthReductionMode)
        {
            _overridden = true;
            _desiredOutputLimits = desiredOutputLimits;
            _wordLengthReductionMode.OverflowMode = wordLengthReductionMode.OverflowMode;
            _wordLengthReductionMode.QuantizationMode = wordLengthReductionMode.QuantizationMode;
        }

        public void Override(WordLengthReductionMode wordLengthReductionMode)
        {
            _overridden = true;
            _wordLengthReductionMode.OverflowMode = wordLengthReductionMode.OverflowMode;
            _wordLengthReductionMode.QuantizationMode = wordLengthReductionMode.QuantizationMode;
        }

        public void Override(ValriTor desiredType)
        {
            _overridden = true;
            _desiredType = desiredType;
        }

        public void Override(ValriTor desiredType, WordLengthReductionMode wordLengthReductionMode)
        {
            _overridden = true;
            _desiredType = desiredType;
            _wordLengthReductionMode.OverflowMode = wordLengthReductionMode.OverflowMode;
            _wordLengthReductionMode.QuantizationMode = wordLengthReductionMode.QuantizationMode;
        }

        public void Clear()
        {
            _overridden = false;
            _desiredType = ValriTor.Unset;
            _desiredOutputLimits = null;
            // Resets each mode to its enum default. ToString treats that value as not set.
            _wordLengthReductionMode.OverflowMode = default(OverflowMode);
            _wordLengthReductionMode.QuantizationMode = default(QuantizationMode);
        }

        public bool Equals(OverrideAttributes obj)
        {
            // Attributes are equal only if the flag, the limits (both null or equal), the type and
            // both modes all match.
            if (obj != null && _overridden == obj._overridden)
            {
                if ((_desiredOutputLimits == null && obj._desiredOutputLimits == null)
                    || (_desiredOutputLimits != null && _desiredOutputLimits.Equals(obj._desiredOutputLimits)))
                {
                    if (_desiredType == obj._desiredType)
                    {
                        return _wordLengthReductionMode.Equals(obj._wordLengthReductionMode);
                    }
                }
            }
            return false;
        }

        public static void CopyAttributes(SparseAttributeToken<OverrideAttributes> token, Terminal oldTerminal, Terminal newTerminal)
        {
            Verifier.VerifyArgumentIsNotNull(token, "token");
            var oldAttribute = token[oldTerminal];
            // Only overridden attributes are copied. Indexing the old terminal still creates empty
            // storage on it when none existed.
            if (oldAttribute.IsOverridden)
            {
                oldAttribute.CopyAttributeFieldsTo(token[newTerminal], new NodeCopyInfo());
            }
        }

        public static void CopyAttributes(Terminal oldTerminal, Terminal newTerminal)
        {
            // The source and target terminals can belong to different DfirRoots, so each side gets
            // its token from its own root.
            var oldAttribute = oldTerminal.ParentNode.DfirRoot.GetOrCreateNamedSparseAttributeToken<OverrideAttributes>(DefaultTokenName)[oldTerminal];
            if (oldAttribute.IsOverridden)
            {
                var newToken = newTerminal.ParentNode.DfirRoot.GetOrCreateNamedSparseAttributeToken<OverrideAttributes>(DefaultTokenName);
                oldAttribute.CopyAttributeFieldsTo(newToken[newTerminal], new NodeCopyInfo());
            }
        }

        public static void CopyAttributes(SparseAttributeToken<OverrideAttributes> token, Node oldNode, NodeCopyInfo copyInfo)
        {
            Verifier.VerifyArgumentIsNotNull(token, "token");
            // Terminals with no mapping in copyInfo are skipped.
            foreach (Terminal terminal in oldNode.Terminals)
            {
                if (copyInfo.GetMappingFor(terminal) != null)
                {
                    CopyAttributes(token, terminal, copyInfo.GetMappingFor(terminal));
                }
            }
        }

        public static void CopyAttributes(SparseAttributeToken<OverrideAttributes> token, Node oldNode, Node newNode)
        {
            Verifier.VerifyArgumentIsNotNull(token, "token");
            // Pairs terminals by index. newNode must have at least as many terminals as oldNode,
            // and in the same order.
            for (int i = 0; i < oldNode.Terminals.Count; i++)
            {
                CopyAttributes(token, oldNode.Terminals[i], newNode.Terminals[i]);
            }
        }

        public static void CopyAttributes(Node oldNode, Node newNode)
        {
            for (int i = 0; i < oldNode.Terminals.Count; i++)
            {
                CopyAttributes(oldNode.Terminals[i], newNode.Terminals[i]);
            }
        }

        public static void CopyAttributes(Diagram sourceDiagram, NodeCopyInfo copyInfo)
        {
            var sourceToken = sourceDiagram.DfirRoot.GetOrCreateNamedSparseAttributeToken<OverrideAttributes>(DefaultTokenName);
            // Resolved lazily from the first mapped terminal. All mapped terminals are assumed to
            // share that terminal's DfirRoot.
            SparseAttributeToken<OverrideAttributes> targetToken = null;
            foreach (Node node in sourceDiagram.GetAllNodes())
            {
                foreach (Terminal terminal in node.Terminals)
                {
                    Terminal mappedTerminal;
                    if (copyInfo.TryGetMappingFor(terminal, out mappedTerminal))
                    {
                        if (targetToken == null)
                        {
                            targetToken = mappedTerminal.ParentNode.DfirRoot.GetOrCreateNamedSparseAttributeToken<OverrideAttributes>(DefaultTokenName);
                        }
                        // Checks for storage first so that copying does not create empty
                        // attributes on source terminals.
                        if (sourceToken.HasAttributeStorage(terminal))
                        {
                            var sourceAttribute = sourceToken[terminal];
                            if (sourceAttribute.IsOverridden)
                            {
                                // A fresh instance replaces any attribute the target terminal
                                // already had before the fields are copied in.
                                targetToken[mappedTerminal] = new OverrideAttributes();
                                sourceAttribute.CopyAttributeFieldsTo(targetToken[mappedTerminal], new NodeCopyInfo());
                            }
                        }
                    }
                }
            }
        }

        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.AppendLine("OverrideAttribute");
            if (IsOverridden)
            {
                builder.AppendLine("Overridden");
            }
            if (WordLengthReductionMode.OverflowMode != default(OverflowMode))
            {
                builder.AppendFormat(CultureInfo.InvariantCulture, "OverflowMode: {0}", WordLengthReductionMode.OverflowMode.ToString()).AppendLine();
            }
            if (WordLengthReductionMode.QuantizationMode != default(QuantizationMode))
            {
                builder.AppendFormat(CultureInfo.InvariantCulture, "QuantizationMode: {0}", WordLengthReductionMode.QuantizationMode.ToString()).AppendLine();
            }
            if (!DesiredType.IsUnset())
            {
                builder.AppendFormat(CultureInfo.InvariantCulture, "DesiredType: {0}", DesiredType.ToString()).AppendLine();
            }
            if (DesiredOutputLimits != null)
            {
                builder.AppendFormat(CultureInfo.InvariantCulture, "DesiredOutputLimits: {0}", DesiredOutputLimits.ToString()).AppendLine();
            }
            return builder.ToString();
        }

        public void CopyAttributeFieldsTo(OverrideAttributes destination, NodeCopyInfo copyInfo)
        {
            // Copies the limits by reference, so the source and the destination share one
            // FixedPointOutputLimits object.
            destination._overridden = IsOverridden;
            destination._desiredType = DesiredType;
            destination._desiredOutputLimits = DesiredOutputLimits;
            destination._wordLengthReductionMode.OverflowMode = WordLengthReductionMode.OverflowMode;
            destination._wordLengthReductionMode.QuantizationMode = WordLengthReductionMode.QuantizationMode;
        }
    }
}
