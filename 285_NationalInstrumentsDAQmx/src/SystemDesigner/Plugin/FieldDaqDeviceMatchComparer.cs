using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin
{
    /// <summary>
    /// Field DAQ device match comparer.
    /// </summary>
    public class FieldDaqDeviceMatchComparer : HardwareMatchComparer
    {
        /// <inheritdoc />
        protected override StringComparison StringSymbolComparison
        {
            // Symbol names are matched ignoring case, so the outcome does not depend on the
            // machine's locale.
            get
            {
                return StringComparison.OrdinalIgnoreCase;
            }
        }

        /// <inheritdoc />
        protected override IEnumerable<HardwareCompareResult<ISystemModelContent>> GenerateDescendantCompareResults(
            ISystemModelContent a,
            ISystemModelContent b)
        {
            var setA = a.GetFieldDAQBanks();
            var setB = b.GetFieldDAQBanks();

            // Zip pairs banks by position and stops at the shorter list, so extra banks on either
            // device get no compare result.
            return setA.Zip(setB, CompareContents);
        }
    }
}
