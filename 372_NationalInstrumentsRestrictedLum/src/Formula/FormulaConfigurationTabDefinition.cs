using System.Collections.Generic;
using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Core.Resources;

namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Formula
{
    /// <summary>
    /// Tab of formula configuration dialog that allow users to create / change formula and view syntax errors.
    /// </summary>
    public sealed class FormulaConfigurationTabDefinition : ChannelSpecConfigurationDialogTabDefinition
    {
        /// <summary>
        /// The single shared instance of this tab. The constructor is private, so no other instance
        /// can be created.
        /// </summary>
        public static FormulaConfigurationTabDefinition Instance { get; } = new FormulaConfigurationTabDefinition();
        // Using private constructor to prevent outsiders from instantiating more than one
        private FormulaConfigurationTabDefinition() { }


        ///<inheritdoc />
        public override string Name => LocalizedStrings.ConfigurationTabName;

        ///<inheritdoc />
        public override double MinHeight => 0;

        ///<inheritdoc />
        public override string GetWideColumnName(IReadOnlyCollection<IConfigurationDialogTarget> dialogTargets)
        {
            // The wide column is labelled with the tab name whatever targets are given.
            return LocalizedStrings.ConfigurationTabName;
        }
    }
}
