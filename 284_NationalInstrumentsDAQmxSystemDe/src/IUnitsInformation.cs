/*
 * Describes a unit by its symbol, localized name and the metric prefixes it accepts;
 * UnitsInformation holds these three values, set only in its constructor and returned unchanged by
 * its getters.
 */
using System.Collections.Generic;

namespace NationalInstruments.DAQmx.SystemDesigner.Controls.TableCommon
{
    internal interface IUnitsInformation
    {
        string UnitSymbol { get; }
        string LocalizedName { get; }
        IEnumerable<MetricPrefix> SupportedPrefixes { get; }
    }

    internal sealed class UnitsInformation : IUnitsInformation
    {
        private string unitSymbol;
        private string localizedName;
        private IEnumerable<MetricPrefix> supportedPrefixes;

        /// <summary>
        /// No argument is checked for null, and the prefix sequence is kept as the given reference
        /// rather than copied, so later changes to a mutable collection show through
        /// SupportedPrefixes.
        /// </summary>
        public UnitsInformation(string unitSymbol, string localizedName, IEnumerable<MetricPrefix> supportedPrefixes)
        {
            this.unitSymbol = unitSymbol;
            this.localizedName = localizedName;
            this.supportedPrefixes = supportedPrefixes;
        }

        public string UnitSymbol
        {
            get
            {
                return this.unitSymbol;
            }
        }

        public string LocalizedName
        {
            get
            {
                return this.localizedName;
            }
        }

        public IEnumerable<MetricPrefix> SupportedPrefixes
        {
            get
            {
                return this.supportedPrefixes;
            }
        }
    }
}
