/*
 * Builds the autocompletion entries for the formula editor. Function and constant entries come
 * from FormulaSyntaxFacts; they are built once when StaticItems is first read and then kept.
 * Channel entries are built from the channel names passed to the constructor, again each time
 * DynamicItems is enumerated. Every entry gets an icon from FormulaIcons and an HTML tooltip from
 * GetTooltipTextForIdentifier. The data-type delegate decides whether a channel shows the digital
 * icon and category or the plain channel ones.
 */
using NationalInstruments.ConfigurationUI.FormulaAnalyzer;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Resources;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using AnalyzerStrings = NationalInstruments.ConfigurationUI.FormulaAnalyzer.Resources.LocalizedStrings;

namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Formula.AutoCompletion
{
    internal class FormulaCompletionItemService
    {
        /// <summary>
        /// Keys are upper case because the lookup upper-cases the identifier, so the constant "pi"
        /// matches "PI". The values are formatted once, with the current culture, when the type
        /// initializes; F3 renders Math.PI as 3.142.
        /// </summary>
        private static readonly Dictionary<string, string> _toolTips = new Dictionary<string, string> { { "PI", string.Format(CultureInfo.CurrentCulture, "π ~ {0:F3}", Math.PI) }, { "E", string.Format(CultureInfo.CurrentCulture, "e ~ {0:F3}", Math.E) } };
        private readonly IEnumerable<string> _channelNames;
        /// <summary>
        /// Null until StaticItems is first read, then holds the materialized function-then-constant
        /// list.
        /// </summary>
        private IList<CompletionItem> _staticItems;
        /// <summary>
        /// Receives the raw, unescaped channel name and is called once per channel on every
        /// enumeration of the channel items.
        /// </summary>
        private GetDataTypeForAlias _dataTypeForAlias;

        /// <summary>
        /// Only stores the references; nothing is enumerated or validated until the item properties
        /// are read.
        /// </summary>
        public FormulaCompletionItemService(IEnumerable<string> channelNames, GetDataTypeForAlias dataTypeForAlias)
        {
            _channelNames = channelNames;
            _dataTypeForAlias = dataTypeForAlias;
        }

        private static bool GetDetailedIdentifierTooltip(string identifier, out string detailedInformation)
        {
            // Upper-casing with the invariant culture makes the match case-insensitive. Function
            // names such as "sin" have no entry, so this returns false and the out value is null.
            return _toolTips.TryGetValue(identifier.ToUpperInvariant(), out detailedInformation);
        }

        /// <summary>
        /// The tooltip is the localized header filled with the category label and identifier,
        /// followed by one usage block. For the constant "pi", that is the header, then "π ~
        /// 3.142&lt;br /&gt;", then the constant usage text.
        /// </summary>
        private string GetTooltipTextForIdentifier(IdentifierCategory category, string identifier)
        {
            var sb = new StringBuilder(512);
            // Stays empty only for a category not listed below; every current enum value has a
            // case.
            string categoryStr = string.Empty;

            switch (category)
            {
                case IdentifierCategory.Function:
                    categoryStr = AnalyzerStrings.Formula_Tooltip_Category_Function;
                    break;
                case IdentifierCategory.Constant:
                    categoryStr = Resources.LocalizedStrings.Formula_Tooltip_Category_Constant;
                    break;
                case IdentifierCategory.Channel:
                case IdentifierCategory.DigitalChannel:
                    categoryStr = Resources.LocalizedStrings.Formula_Tooltip_Category_Channel;
                    break;
            }

            sb.AppendFormat(CultureInfo.InvariantCulture, AnalyzerStrings.Formula_Tooltip_Header, categoryStr, identifier);

            // Channels skip the detailed-tip lookup and get only the channel usage text, filled
            // with the quoted name they were given.
            if (category == IdentifierCategory.Channel || category == IdentifierCategory.DigitalChannel)
            {
                sb.AppendFormat(CultureInfo.InvariantCulture, Resources.LocalizedStrings.Formula_Tooltip_Channel_Usage, identifier);
            }
            else
            {
                string detailedTip;
                if (GetDetailedIdentifierTooltip(identifier, out detailedTip))
                {
                    // The break tag separates the detail from the usage text because the result is
                    // rendered by an HtmlContentProvider.
                    sb.Append(detailedTip).Append("<br />");
                }

                if (category == IdentifierCategory.Function)
                {
                    sb.AppendFormat(CultureInfo.InvariantCulture, AnalyzerStrings.Formula_Tooltip_Function_Usage, identifier);
                }

                if (category == IdentifierCategory.Constant)
                {
                    sb.AppendFormat(CultureInfo.InvariantCulture, Resources.LocalizedStrings.Formula_Tooltip_Constant_Usage, identifier);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Creates a collection of completion items corresponding to functions.
        /// </summary>
        /// <returns>A collection of completion items for each available function.</returns>
        private IEnumerable<CompletionItem> CreateFunctionItems()
        {
            // The query is lazy and would rebuild items and tooltips on every enumeration;
            // StaticItems prevents that by calling ToList once.
            return from function in FormulaSyntaxFacts.Functions.Keys
                   select new CompletionItem(
                       function,
                       new DirectImageSourceProvider(FormulaIcons.Function),
                       new HtmlContentProvider(GetTooltipTextForIdentifier(IdentifierCategory.Function, function)))
                   {
                       // For "sin", the pre text is "sin(" and the post text is ")", so the call's
                       // parentheses come with the completion.
                       AutoCompletePreText = function + "(",
                       AutoCompletePostText = ")"
                   };
        }

        /// <summary>
        /// Creates a collection of completion items corresponding to constants.
        /// </summary>
        /// <returns>A collection of completion items for each available constant.</returns>
        private IEnumerable<CompletionItem> CreateConstantItems()
        {
            return from constant in FormulaSyntaxFacts.Constants
                   select new CompletionItem(
                       constant,
                       new DirectImageSourceProvider(FormulaIcons.Constant),
                       new HtmlContentProvider(
                           GetTooltipTextForIdentifier(IdentifierCategory.Constant, constant)));
        }

        /// <summary>
        /// Creates a collection of completion items corresponding to channel names.
        /// </summary>
        /// <returns>A collection of completion items for each available channel.</returns>
        private IEnumerable<CompletionItem> CreateChannelItems()
        {
            foreach (string channelName in _channelNames)
            {
                // Quotes are doubled and the name is wrapped, so O'Neil becomes 'O''Neil'.
                // FormulaSyntaxFacts.GetChannelName reverses this when the formula is analyzed.
                string escapedChannelName = "'" +
                    FormulaSyntaxFacts.EscapeQuotes(channelName) + "'";

                DirectImageSourceProvider icon;
                string tooltip;

                // The unescaped name is passed here, while the item text and tooltip use the
                // quoted, escaped form.
                NationalInstruments.DataTypes.ValriTor dataType = _dataTypeForAlias(channelName);
                if (dataType == NationalInstruments.DataTypes.SolvaNia.BooleanArray1D || dataType == NationalInstruments.DataTypes.SolvaNia.Boolean)
                {
                    icon = new DirectImageSourceProvider(FormulaIcons.DigitalChannel);
                    tooltip = GetTooltipTextForIdentifier(IdentifierCategory.DigitalChannel, escapedChannelName);
                }
                else
                {
                    icon = new DirectImageSourceProvider(FormulaIcons.Channel);
                    tooltip = GetTooltipTextForIdentifier(IdentifierCategory.Channel, escapedChannelName);
                }

                yield return new CompletionItem(escapedChannelName, icon, new HtmlContentProvider(tooltip));
            }
        }

        public IEnumerable<CompletionItem> DynamicItems
        {
            get
            {
                // Each read returns a new iterator over _channelNames, so nothing is cached and
                // the current contents of that sequence are used.
                return CreateChannelItems();
            }
        }

        public IEnumerable<CompletionItem> StaticItems
        {
            get
            {
                // The first read builds and stores the list; later reads return the same instance,
                // with functions first and then constants.
                return _staticItems ??
                       (_staticItems = CreateFunctionItems().Concat(CreateConstantItems()).ToList());
            }
        }

        private enum IdentifierCategory
        {
            Function,
            Constant,
            Channel,
            DigitalChannel
        }
    }
}
