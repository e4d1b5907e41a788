using System.Collections.Generic;

// Written new: the project's targets as most callers ask for them, with no argument (212's compare project initialization,
// 258, 259/390 and 309 call it so): the targets that stand in no other target.
namespace NationalInstruments.SourceModel.Envoys
{
    public partial class Project
    {
        /// <summary>Gets the targets of the project that stand in no other target, in the order of its tree.</summary>
        /// <returns>The targets.</returns>
        public IList<ITargetScopeService> GetTargets()
        {
            return GetTargets(false);
        }
    }
}
