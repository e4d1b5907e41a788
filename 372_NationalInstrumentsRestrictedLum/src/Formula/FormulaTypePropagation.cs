// Written new: the formula's type pass, which FormulaAnalysisService and FormulaModel use and the tree does not hold.
// Its rules are those its error codes and messages name: arithmetic, comparisons and functions take analog values,
// logic takes digital ones, = and != compare like with like, a condition is digital and both branches agree.
using System.Collections.Generic;
using Antlr.Runtime.Tree;
using NationalInstruments.ConfigurationUI.FormulaAnalyzer;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Formula
{
    /// <summary>
    /// Works out the type of each node of a formula's tree: a sample of an analog channel is a double (the inner type
    /// of its waveform), one of a digital channel a Boolean (the inner type of its Boolean array).
    /// </summary>
    internal class FormulaTypePropagation
    {
        private static readonly IReadOnlyCollection<ValriTor> SupportedChannelTypes = new[]
        {
            SolvaNia.DoubleAnalogWaveform, SolvaNia.Double, SolvaNia.BooleanArray1D, SolvaNia.Boolean
        };

        private readonly GetDataTypeForAlias _getDataTypeForAlias;

        public FormulaTypePropagation(GetDataTypeForAlias getDataTypeForAlias)
        {
            _getDataTypeForAlias = getDataTypeForAlias;
        }

        /// <summary>
        /// Gets the data types a formula reads from its channels.
        /// </summary>
        internal static IReadOnlyCollection<ValriTor> GetSupportedChannelTypes()
        {
            return SupportedChannelTypes;
        }

        /// <summary>
        /// Gets the channel type that carries samples of <paramref name="inner"/>: a waveform of doubles or an array of
        /// Booleans; Unset for any other type.
        /// </summary>
        internal static ValriTor GetOuterTypeFromInner(ValriTor inner)
        {
            if (inner == SolvaNia.Double)
            {
                return SolvaNia.DoubleAnalogWaveform;
            }
            return inner == SolvaNia.Boolean ? SolvaNia.BooleanArray1D : ValriTor.Unset;
        }

        /// <summary>
        /// Returns the type of the formula's value (Double or Boolean), or Unset after adding the messages of the nodes
        /// whose operands have the wrong type. A node over an operand already in error adds no message of its own.
        /// </summary>
        internal ValriTor DoTypePropagation(CommonTree tree, List<ISyntaxDiagnosticMessage> messages)
        {
            switch (tree.Type)
            {
                case FormulaParser.Integer:
                case FormulaParser.Decimal:
                    return SolvaNia.Double;
                case FormulaParser.Id:
                    return tree.Text == "true" || tree.Text == "false" ? SolvaNia.Boolean : SolvaNia.Double;
                case FormulaParser.ChannelName:
                    return ChannelType(tree, messages);
                case FormulaParser.Call:
                    for (int i = 1; i < tree.ChildCount; i++)
                    {
                        var argumentType = DoTypePropagation((CommonTree)tree.Children[i], messages);
                        if (argumentType == SolvaNia.Boolean)
                        {
                            messages.Add(Message(FormulaSyntaxFacts.ErrorCode.Function_AnalogRequired, tree, ErrorMessageAttributes.IdentifierName, FormulaSyntaxFacts.GetFunctionName(tree)));
                        }
                        if (argumentType != SolvaNia.Double)
                        {
                            return ValriTor.Unset;
                        }
                    }
                    return SolvaNia.Double;
                case FormulaParser.Plus:
                case FormulaParser.Minus:
                case FormulaParser.Multiply:
                case FormulaParser.Divide:
                case FormulaParser.Pow:
                case FormulaParser.ArithmeticNegative:
                    return Operator(tree, messages, SolvaNia.Double, SolvaNia.Double);
                case FormulaParser.Less:
                case FormulaParser.LessOrEquals:
                case FormulaParser.More:
                case FormulaParser.MoreOrEquals:
                    return Operator(tree, messages, SolvaNia.Double, SolvaNia.Boolean);
                case FormulaParser.And:
                case FormulaParser.Or:
                case FormulaParser.PartialPre:
                    return Operator(tree, messages, SolvaNia.Boolean, SolvaNia.Boolean);
                case FormulaParser.Equals:
                case FormulaParser.NotEquals:
                    return Operator(tree, messages, ValriTor.Unset, SolvaNia.Boolean);
                case FormulaParser.Ternary:
                    return Conditional(tree, messages);
                default:
                    return ValriTor.Unset;
            }
        }

        private ValriTor ChannelType(CommonTree tree, List<ISyntaxDiagnosticMessage> messages)
        {
            string channelName = FormulaSyntaxFacts.GetChannelName(tree.Text);
            var channelType = _getDataTypeForAlias(channelName);
            if (channelType == SolvaNia.DoubleAnalogWaveform || channelType == SolvaNia.Double)
            {
                return SolvaNia.Double;
            }
            if (channelType == SolvaNia.BooleanArray1D || channelType == SolvaNia.Boolean)
            {
                return SolvaNia.Boolean;
            }
            messages.Add(Message(FormulaSyntaxFacts.ErrorCode.UnsupportedConsumerDataType, tree, ErrorMessageAttributes.IdentifierName, channelName));
            return ValriTor.Unset;
        }

        // Operands must all be of operandType (or, where it is Unset, all of one type); the result is resultType.
        private ValriTor Operator(CommonTree tree, List<ISyntaxDiagnosticMessage> messages, ValriTor operandType, ValriTor resultType)
        {
            var types = new List<ValriTor>();
            for (int i = 0; i < tree.ChildCount; i++)
            {
                types.Add(DoTypePropagation((CommonTree)tree.Children[i], messages));
            }
            if (types.Contains(ValriTor.Unset))
            {
                return ValriTor.Unset;
            }
            FormulaSyntaxFacts.ErrorCode? error = null;
            if (operandType == ValriTor.Unset)
            {
                error = types.TrueForAll(type => type == types[0]) ? (FormulaSyntaxFacts.ErrorCode?)null : FormulaSyntaxFacts.ErrorCode.OperatorMixModeInvalid;
            }
            else if (!types.TrueForAll(type => type == operandType))
            {
                error = operandType == SolvaNia.Double ? FormulaSyntaxFacts.ErrorCode.OperatorRequiresAnalog : FormulaSyntaxFacts.ErrorCode.OperatorRequiresDigital;
            }
            if (error == null)
            {
                return resultType;
            }
            messages.Add(Message(error.Value, tree, ErrorMessageAttributes.Operator, tree.Text));
            return ValriTor.Unset;
        }

        private ValriTor Conditional(CommonTree tree, List<ISyntaxDiagnosticMessage> messages)
        {
            var conditionType = DoTypePropagation((CommonTree)tree.Children[0], messages);
            var whenTrue = DoTypePropagation((CommonTree)tree.Children[1], messages);
            var whenFalse = DoTypePropagation((CommonTree)tree.Children[2], messages);
            if (conditionType == SolvaNia.Double)
            {
                messages.Add(Message(FormulaSyntaxFacts.ErrorCode.ConditionNotBoolean, tree, ErrorMessageAttributes.IdentifierName, string.Empty));
                return ValriTor.Unset;
            }
            if (conditionType == ValriTor.Unset || whenTrue == ValriTor.Unset || whenFalse == ValriTor.Unset)
            {
                return ValriTor.Unset;
            }
            if (whenTrue != whenFalse)
            {
                messages.Add(Message(FormulaSyntaxFacts.ErrorCode.ConditionalExpressionTypeNotDetermined, tree, ErrorMessageAttributes.IdentifierName, string.Empty));
                return ValriTor.Unset;
            }
            return whenTrue;
        }

        private static SyntaxDiagnosticMessage Message(FormulaSyntaxFacts.ErrorCode code, CommonTree tree, ErrorMessageAttributes attribute, string value)
        {
            return new SyntaxDiagnosticMessage((int)code, tree, new Dictionary<ErrorMessageAttributes, object> { [attribute] = value });
        }
    }
}
