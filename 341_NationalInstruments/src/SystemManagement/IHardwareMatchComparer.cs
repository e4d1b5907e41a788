using System.Collections.Generic;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Compares discovered and diagram hardware for matching, registered per kind (written new: HardwareMatchComparer
    /// and the plug-ins' comparers implement it; the matchmaker queries it from the content).
    /// </summary>
    public interface IHardwareMatchComparer
    {
        HardwareCompareResult<ISystemModelContent> Compare(ISystemModelContent a, ISystemModelContent b);

        bool MeetsBasicMatchCriteria(ISystemModelContent a, ISystemModelContent b);

        ISet<DynamicPropertySymbol> GetRelevantSymbolsForMatching(ISystemModelContent content);

        int GetMatchHashCode(ISystemModelContent content);
    }
}
