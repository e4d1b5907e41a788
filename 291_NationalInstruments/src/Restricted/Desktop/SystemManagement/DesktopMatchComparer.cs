using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Restricted.Desktop.SystemManagement
{
    internal class DesktopMatchComparer : HardwareMatchComparer
    {
        /// <summary>
        /// Generates the descendant compare results.
        /// </summary>
        /// <param name="a">Content from the new static physical model</param>
        /// <param name="b">Content from the prior static physical model</param>
        /// <returns>A <see cref="HardwareCompareResult{T}"/></returns>
        /// <remarks>
        /// Compares two system controllers by their desktop modules, since they can only have the desktop module as a subprocess.
        /// Ideally, we just iterate through the subprocesses of each to find a match, but we can't assume that both subprocesses are
        /// of the same kind, since there could be cases where the static model was changed.
        /// </remarks>
        protected override IEnumerable<HardwareCompareResult<ISystemModelContent>> GenerateDescendantCompareResults(ISystemModelContent a, ISystemModelContent b)
        {
            // Copied to a list so matched prior modules can be removed, keeping each prior module
            // paired at most once.
            var bChildren = GetDesktopModuleSubprocesses(b).ToList();
            foreach (var aChild in GetDesktopModuleSubprocesses(a))
            {
                // A new module takes the first exact match; failing that, the first partial one,
                // so list order decides between partials.
                var compareResult = GetExactMatchOrFirstPartialMatch(aChild, bChildren);
                if (compareResult != null)
                {
                    bChildren.Remove((IProcess)compareResult.SecondContent);
                    yield return compareResult;
                }
                else
                {
                    // No match means the module exists only in the new model.
                    yield return new HardwareCompareResult<ISystemModelContent>(aChild, null, HardwareMatchType.None);
                }
            }

            // Whatever was never matched exists only in the prior model.
            foreach (var bChild in bChildren)
            {
                yield return new HardwareCompareResult<ISystemModelContent>(null, bChild, HardwareMatchType.None);
            }
        }

        private IEnumerable<IProcess> GetDesktopModuleSubprocesses(ISystemModelContent parent)
        {
            // The cast assumes both controllers are processes; anything else throws here.
            return ((IProcess)parent).Subprocesses.OfKind<DesktopModuleKind>();
        }

        private HardwareCompareResult<ISystemModelContent> GetExactMatchOrFirstPartialMatch(IProcess aChild, IEnumerable<IProcess> bChildren)
        {
            var hardwareComparer = aChild.QueryService<IHardwareMatchComparer>().FirstOrDefault();
            // Without a comparer on the new module nothing can be matched, so it is reported as
            // unmatched.
            if (hardwareComparer == null)
            {
                return null;
            }

            HardwareCompareResult<ISystemModelContent> firstPartialMatch = null;
            foreach (var bChild in bChildren)
            {
                var result = hardwareComparer.Compare(aChild, bChild);
                // Exact wins immediately; later candidates are not compared at all.
                if (result.MatchType == HardwareMatchType.Exact)
                {
                    return result;
                }

                if (firstPartialMatch == null && result.MatchType == HardwareMatchType.Partial)
                {
                    firstPartialMatch = result;
                }
            }

            return firstPartialMatch;
        }
    }
}
