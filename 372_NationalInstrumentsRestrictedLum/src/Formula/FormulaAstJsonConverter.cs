/*
 * Flattens a formula syntax tree into a postfix list of symbols and serializes it as indented
 * JSON. A post-order walk emits operands before their operator and emits a call's arguments before
 * its name. Named constants become numbers, and a few operator tokens are renamed to words.
 * Channel names are gathered in a sorted set; after the walk, each channel symbol's name is
 * replaced by its index in that sorted list, and the list is returned alongside the JSON. Per-call
 * state lives in fields that Convert resets, so one instance cannot serve overlapping conversions.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Antlr.Runtime;
using Antlr.Runtime.Tree;
using NationalInstruments.Core;
using Newtonsoft.Json;

namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Formula
{
    internal class FormulaAstJsonConverter
    {
        /// <summary>
        /// Serialized with the short keys "k" and "v". Newtonsoft writes the enum kind as its
        /// integer value by default.
        /// </summary>
        [JsonObject(MemberSerialization.OptOut), DebuggerDisplay("SymbolKind = {" + nameof(SymbolKind) + "}, SymbolValue = {" + nameof(SymbolValue) + "}")]
        internal class SymbolJsonObject
        {
            [JsonProperty("k")]
            internal SymbolJsonKind SymbolKind;
            /// <summary>
            /// Holds a double for numbers and the name string for operators and functions. For
            /// channels it holds the name during the walk and the integer index after
            /// ReplaceChannelNameWithIndex.
            /// </summary>
            [JsonProperty("v")]
            internal object SymbolValue;
        }

        /// <summary>
        /// These explicit values are what appear in the JSON, so renumbering them changes the
        /// output.
        /// </summary>
        internal enum SymbolJsonKind
        {
            Number = 0,
            ChannelName = 1,
            FunctionOperator = 2
        }

        /// <summary>
        /// Lookup uses the default case-sensitive string comparer, so only these exact spellings
        /// become numbers. For example, "true" is emitted as 1.0.
        /// </summary>
        public static readonly Dictionary<string, double> Constants = new Dictionary<string, double>
        {
            {"pi", Math.PI},
            {"true", 1.0},
            {"false", 0.0},
            {"e", Math.E}
        };

        /// <summary>
        /// Maps the logical operator tokens to word names. Any other operator text passes through
        /// unchanged.
        /// </summary>
        private static readonly Dictionary<string, string> _operatorsMapping = new Dictionary<string, string>
        {
            {"~", "not"},
            {"&", "and"},
            {"|", "or"}
        };

        /// <summary>
        /// Both collections are rebuilt at the start of every Convert call.
        /// </summary>
        private List<SymbolJsonObject> _symbols;
        private SortedSet<string> _channelNames;

        /// <summary>
        /// A nil tree yields an empty string and an empty channel list. Otherwise the channel names
        /// come out in the same sorted order that the JSON indices refer to.
        /// </summary>
        internal string Convert(CommonTree tree, out IList<string> channelNames)
        {
            _symbols = new List<SymbolJsonObject>();
            _channelNames = new SortedSet<string>();

            var result = string.Empty;
            if (!tree.IsNil)
            {
                PostOrderVisit(tree);
                // This must run after the whole walk, because an index is only fixed once every
                // channel name is in the sorted set.
                ReplaceChannelNameWithIndex();
                result = SerializeToJson();
            }
            channelNames = _channelNames.ToList();
            return result;
        }

        /// <summary>
        /// Used for plain identifiers and for a call's name node. A name found in Constants is
        /// emitted as its number; any other name is emitted as a function symbol with the token
        /// text.
        /// </summary>
        private void AddFunctionOrConstant(CommonTree tree, string functionName)
        {
            if (Constants.ContainsKey(functionName))
            {
                var constSymbol = new SymbolJsonObject
                {
                    SymbolKind = SymbolJsonKind.Number,
                    SymbolValue = Constants[functionName],
                };
                _symbols.Add(constSymbol);
            }
            else
            {
                var functionSymbol = new SymbolJsonObject
                {
                    SymbolKind = SymbolJsonKind.FunctionOperator,
                    SymbolValue = tree.Token.Text
                };
                _symbols.Add(functionSymbol);
            }
        }

        private void PostOrderVisit(CommonTree tree)
        {
            if (tree == null)
            {
                return;
            }

            // A call's first child is its name, so the loop skips it. The arguments are emitted
            // first and VisitCall then emits the name, giving postfix order. For example, f(1, 2)
            // emits 1, 2, f.
            for (var index = tree.Type == FormulaParser.Call ? 1 : 0; index < tree.ChildCount; index++)
            {
                PostOrderVisit((CommonTree) tree.Children[index]);
            }
            VisitNode(tree);
        }

        /// <summary>
        /// Example: channel references b, a, b give the sorted list [a, b], and the symbols become
        /// 1, 0, 1. Repeated names share one index.
        /// </summary>
        private void ReplaceChannelNameWithIndex()
        {
            var list = _channelNames.ToList();
            foreach (var symbol in _symbols)
            {
                if (symbol.SymbolKind != SymbolJsonKind.ChannelName)
                {
                    continue;
                }
                symbol.SymbolValue = list.IndexOf((string) symbol.SymbolValue);
            }
        }

        private string SerializeToJson()
        {
            return JsonConvert.SerializeObject(_symbols, Formatting.Indented);
        }

        private void VisitCall(CommonTree tree)
        {
            var idNode = (CommonTree)tree.Children[0];
            VisitId(idNode);
        }

        private void VisitChannelName(CommonTree tree)
        {
            var symbol = new SymbolJsonObject
            {
                SymbolKind = SymbolJsonKind.ChannelName,
                SymbolValue = FormulaSyntaxFacts.GetChannelName(tree.Token.Text)
            };
            _symbols.Add(symbol);
            // The same extracted name goes into the set as into the symbol, so IndexOf always
            // finds it later.
            _channelNames.Add(FormulaSyntaxFacts.GetChannelName(tree.Token.Text));
        }

        private void VisitId(CommonTree tree)
        {
            var functionName = tree.Token.Text;
            AddFunctionOrConstant(tree, functionName);
        }

        private void VisitMultiplyDivision(CommonTree tree)
        {
            VisitSimpleOperator(tree);
        }

        /// <summary>
        /// Almost all operator kinds end in VisitSimpleOperator, which emits only the token text,
        /// because their operands were already emitted by the post-order walk. An unknown node type
        /// is logged and emits nothing.
        /// </summary>
        private void VisitNode(CommonTree tree)
        {
            switch (tree.Type)
            {
                case FormulaParser.Minus:
                case FormulaParser.NotEquals:
                case FormulaParser.Equals:
                case FormulaParser.Less:
                case FormulaParser.LessOrEquals:
                case FormulaParser.More:
                case FormulaParser.MoreOrEquals:
                case FormulaParser.And:
                case FormulaParser.Plus:
                case FormulaParser.Or:
                    VisitSimpleOperator(tree);
                    break;
                case FormulaParser.Divide:
                case FormulaParser.Multiply:
                    VisitMultiplyDivision(tree);
                    break;
                case FormulaParser.ChannelName:
                    VisitChannelName(tree);
                    break;
                case FormulaParser.Call:
                    VisitCall(tree);
                    break;
                case FormulaParser.Integer:
                case FormulaParser.Decimal:
                    VisitNumber((NumericNode) tree);
                    break;
                case FormulaParser.Id:
                    VisitId(tree);
                    break;
                case FormulaParser.PartialPre:
                case FormulaParser.PartialPost:
                case FormulaParser.ArithmeticNegative:
                    VisitUnary(tree);
                    break;
                case FormulaParser.Pow:
                    VisitPow(tree);
                    break;
                case FormulaParser.Ternary:
                    VisitTernaryOperator(tree);
                    break;
                default:
                    Log.ReportErrorInternal(2594686889u, "Unknown node visited!");
                    break;
            }
        }

        /// <summary>
        /// The parsed numeric value is stored unchanged as the symbol value.
        /// </summary>
        private void VisitNumber(NumericNode tree)
        {
            var numSymbol = new SymbolJsonObject
            {
                SymbolKind = SymbolJsonKind.Number,
                SymbolValue = tree.Value,
            };
            _symbols.Add(numSymbol);
        }

        private void VisitPow(CommonTree tree)
        {
            VisitSimpleOperator(tree);
        }

        private void VisitSimpleOperator(CommonTree tree)
        {
            var functionName = tree.Token.Text;
            // Example: the token "&" is emitted as "and", while "+" stays "+".
            var functionNameInSyntaxRef = _operatorsMapping.ContainsKey(functionName) ? _operatorsMapping[functionName] : functionName;
            var functionSymbol = new SymbolJsonObject
            {
                SymbolKind = SymbolJsonKind.FunctionOperator,
                SymbolValue = functionNameInSyntaxRef
            };
            _symbols.Add(functionSymbol);
        }

        private void VisitTernaryOperator(CommonTree tree)
        {
            VisitSimpleOperator(tree);
        }

        private void VisitUnary(CommonTree tree)
        {
            VisitSimpleOperator(tree);
        }
    }
}
