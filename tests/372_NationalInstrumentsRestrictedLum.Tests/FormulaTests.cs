/*
 * Runs formulas through FormulaAnalysisService against a fixed table of four channels. It checks
 * the diagnostics, the result type and the channel positions the service reports.
 * FormulaAstJsonConverter then turns the parsed tree into a postfix symbol list in JSON. The local
 * Evaluate runs that list on a stack with chosen channel values, showing that the converted form
 * gives the formula's result. The theory feeds in one faulty formula per error code and checks the
 * first message and that no result type is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.ConfigurationUI.FormulaAnalyzer;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Formula;
using Newtonsoft.Json.Linq;
using Xunit;

namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Tests
{
    /// <summary>
    /// A calculated channel's formula as the formula model analyzes it: parsed, checked against the channels, typed,
    /// and written in the postfix form the logging runtime evaluates.
    /// </summary>
    public class FormulaTests
    {
        /// <summary>
        /// Count's Int32 type is in the table so that it can be refused as an unsupported data
        /// type. "Door's open" holds a quote, which formulas must write doubled.
        /// </summary>
        private static readonly Dictionary<string, ValriTor> Channels = new Dictionary<string, ValriTor>
        {
            ["Voltage"] = SolvaNia.DoubleAnalogWaveform,
            ["Current"] = SolvaNia.DoubleAnalogWaveform,
            ["Door's open"] = SolvaNia.BooleanArray1D,
            ["Count"] = SolvaNia.Int32
        };

        private static FormulaAnalysisService Analyze(string formula, out List<ISyntaxDiagnosticMessage> messages)
        {
            // The type lookup answers ValriTor.Unset for any name not in the table, and the
            // existence check is the table's own ContainsKey.
            var service = new FormulaAnalysisService(formula, alias => Channels.TryGetValue(alias, out var type) ? type : ValriTor.Unset, Channels.ContainsKey);
            // Only the first item of the tuple DoAnalysis returns, the diagnostics list, is kept.
            messages = service.DoAnalysis().Item1;
            return service;
        }

        [Fact]
        public void FormulaIsParsedTypedAndEvaluatedFromItsPostfixForm()
        {
            // Worked: sin(pi / 2) is 1. Voltage 20 gives (50 - 1)^2 = 2401 > 1000, so the result
            // is 20. Voltage 10 gives (25 - 1)^2 = 576, so the result is -10.
            const string formula = "('Voltage' * 2.5 - sin(pi / 2)) ^ 2 > 1e3 ? 'Voltage' : -'Voltage'";
            var service = Analyze(formula, out var messages);

            Assert.Empty(messages);
            Assert.Equal(SolvaNia.DoubleAnalogWaveform, service.ResultType);
            // The three values are the offsets of each opening quote of 'Voltage' in the formula
            // text: 1, 44 and 57.
            Assert.Equal(new[] { 1, 44, 57 }, service.UsedChannels["Voltage"]);
            // The converter returns each channel name once, however often the formula uses it.
            // Channel symbols refer to a name by its index in that list.
            string json = new FormulaAstJsonConverter().Convert(service.Tree, out var channelNames);
            Assert.Equal(new[] { "Voltage" }, channelNames);
            Assert.Equal(20.0, Evaluate(json, channelNames, new Dictionary<string, double> { ["Voltage"] = 20.0 }));
            Assert.Equal(-10.0, Evaluate(json, channelNames, new Dictionary<string, double> { ["Voltage"] = 10.0 }));

            // Over two channels: each channel's symbol reads its own values.
            string twoChannels = new FormulaAstJsonConverter().Convert(Analyze("('Voltage' - 'Current') * 2 - 'Current'", out messages).Tree, out channelNames);
            Assert.Empty(messages);
            // The names are sorted before the comparison, so the converter's order is not relied
            // on. Evaluate still finds each value through the index its symbol carries. Worked: (5
            // - 2) * 2 - 2 = 4.
            Assert.Equal(new[] { "Current", "Voltage" }, channelNames.OrderBy(n => n));
            Assert.Equal(4.0, Evaluate(twoChannels, channelNames, new Dictionary<string, double> { ["Voltage"] = 5.0, ["Current"] = 2.0 }));

            // Inside quotes, '' stands for one quote, so the first channel is "Door's open". The &
            // and ~ operators keep the result digital.
            var digital = Analyze("'Door''s open' & ~('Voltage' >= 3)", out messages);
            Assert.Empty(messages);
            Assert.Equal(SolvaNia.BooleanArray1D, digital.ResultType);
            // The keys are compared in sequence: Door's open first, then Voltage, as they appear
            // in the formula.
            Assert.Equal(new[] { "Door's open", "Voltage" }, digital.UsedChannels.Keys);
        }

        /// <summary>
        /// Each row gives a formula with one fault and the code its first message must carry. Where
        /// a description is given, it includes the position marker. The markers &gt;&gt;&gt; and
        /// &lt;&lt;&lt; enclose the offending text, or sit together where something is missing, as
        /// at the end of ('Voltage' + 2.
        /// </summary>
        [Theory]
        [InlineData("'Voltage", ErrorCodes.LexerMismatchedToken, "A single quote is not paired. Equation Position >>>'<<<Voltage")]
        [InlineData("'Voltage' # 2", ErrorCodes.LexerFail, null)]
        [InlineData("('Voltage' + 2", ErrorCodes.ParserMismatchedToken, "Mismatched parenthesis. Equation Position ('Voltage' + 2>>><<<")]
        [InlineData("'Voltage' + * 2", ErrorCodes.ParserFail, null)]
        [InlineData("'Voltage' 2", ErrorCodes.UnwantedToken, null)]
        [InlineData("''", ErrorCodes.InvalidChannelName, null)]
        [InlineData("2 * foo('Voltage')", ErrorCodes.UnknownFunctionName, "Specified function 'foo' is not a function of this object. Equation Position 2 * >>>foo<<<('Voltage')")]
        [InlineData("sin('Voltage', 2)", ErrorCodes.InvalidArgumentNumber, null)]
        [InlineData("PI * 'Voltage'", ErrorCodes.UnknownConstantName, null)]
        [InlineData("2 + 3", ErrorCodes.NoChannelsUsed, null)]
        [InlineData("'Speed' + 1", CustomErrorCodes.UnknownConsumerSource, null)]
        [InlineData("'Count' + 1", CustomErrorCodes.UnsupportedConsumerDataType, null)]
        [InlineData("'Door''s open' + 1", ErrorCodes.OperatorAnalogRequired, null)]
        [InlineData("'Voltage' | 'Door''s open'", ErrorCodes.OperatorDigitalRequired, null)]
        [InlineData("'Voltage' = 'Door''s open'", ErrorCodes.OperatorMixAnalogAndDigital, null)]
        [InlineData("sin('Door''s open')", ErrorCodes.FunctionAnalogRequired, null)]
        [InlineData("'Voltage' ? 1 : 2", ErrorCodes.ConditionNotBoolean, null)]
        [InlineData("'Door''s open' ? 1 : 'Door''s open'", ErrorCodes.ConditionalExpressionTypeNotDetermined, null)]
        public void BadFormulaIsReportedWithItsCode(string formula, int code, string description)
        {
            var service = Analyze(formula, out var messages);

            // Only the first message is checked, even if the formula reports more.
            Assert.Equal(code, messages[0].ErrorCode);
            // Any error leaves the result type Unset.
            Assert.Equal(ValriTor.Unset, service.ResultType);
            if (description != null)
            {
                // BuildDescriptionWithPositionInfo is given the formula text so that it can place
                // the markers in it.
                Assert.Equal(description, messages[0].BuildDescriptionWithPositionInfo(formula));
            }
        }

        // The logging runtime's side, for the operators the formulas use: the postfix symbols on a stack, a channel's
        // symbol read by its index in the channel names.
        private static double Evaluate(string json, IList<string> channelNames, IDictionary<string, double> channelValues)
        {
            // Operands are pushed onto the stack and operators pop them, so the symbol order alone
            // fixes the evaluation order.
            var stack = new Stack<double>();
            foreach (var symbol in JArray.Parse(json))
            {
                // Each symbol has a kind k and a value v. Kind 0 is a numeric constant, kind 1 is
                // a channel index, and any other kind is an operator named by v.
                var value = symbol["v"];
                switch ((int)symbol["k"])
                {
                    case 0: stack.Push((double)value); continue;
                    // The index selects from channelNames, so the values must be keyed by the
                    // names the converter returned.
                    case 1: stack.Push(channelValues[channelNames[(int)value]]); continue;
                }
                string name = (string)value;
                // neg and sin take one operand; every other operator pops two.
                if (name == "neg" || name == "sin")
                {
                    double operand = stack.Pop();
                    stack.Push(name == "neg" ? -operand : Math.Sin(operand));
                    continue;
                }
                // The right operand is on top, so it is popped first.
                double right = stack.Pop(), left = stack.Pop();
                switch (name)
                {
                    // For ?, the two pops took the else branch (right) and then the then branch
                    // (left). The condition lies beneath them, and any nonzero value counts as
                    // true.
                    case "?": stack.Push(stack.Pop() != 0 ? left : right); break;
                    case "*": stack.Push(left * right); break;
                    case "-": stack.Push(left - right); break;
                    case "/": stack.Push(left / right); break;
                    case "^": stack.Push(Math.Pow(left, right)); break;
                    // A comparison pushes 1 or 0 so that ? can test the result.
                    case ">": stack.Push(left > right ? 1 : 0); break;
                }
            }
            // Single throws unless exactly one value is left, so a malformed postfix list fails
            // the test.
            return stack.Single();
        }
    }
}
