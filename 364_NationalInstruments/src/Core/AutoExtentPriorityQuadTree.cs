/*
 * Keeps the tree's extent big enough for every inserted bounds. The first insert seeds the cover
 * from that item, and later out-of-range bounds are unioned into it. Each growth adds a margin
 * before setting Extent. An extent change that triggers OnExtentChanged resets the cover.
 */
namespace NationalInstruments.Core
{
    public class AutoExtentPriorityQuadTree<T>: PriorityQuadTree<T>
    {
        private SMRect _maxExtents;
        private bool _extentsEverSet;

        private void MaxExtentsChanged()
        {
            // A 100 by 50 cover is inflated by 20 and 10 before becoming the extent.
            _maxExtents = _maxExtents.Inflated(_maxExtents.Width * .2, _maxExtents.Height * .2);
            Extent = _maxExtents;
        }

        protected override void OnExtentChanged()
        {
            _extentsEverSet = true;
            _maxExtents = Extent;
        }

        public override void Insert(T item, SMRect bounds, double priority)
        {
            if (!_extentsEverSet)
            {
                _extentsEverSet = true;
                _maxExtents = bounds;
                MaxExtentsChanged();
            }
            else if (!_maxExtents.Contains(bounds))
            {
                Log.Assert(817520689, !double.IsInfinity(bounds.Width) && !double.IsInfinity(bounds.Height), "Virtual canvas assertion failure: invalid bounds.");
                _maxExtents.Union(bounds);
                MaxExtentsChanged();
            }
            base.Insert(item, bounds, priority);
        }
    }
}
