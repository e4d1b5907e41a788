/*
 * Transacted property whose bounds come from callbacks evaluated on every read, so the limits can
 * follow other model state. The clamp applies only when the value is read; the stored value is
 * never changed by it.
 */
using System;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Base.Core
{
    public class TransactedDynamicConstraintProperty<T> : TransactedProperty<T>, ITransactedMinMaxProperty<T> where T : IComparable
    {
        private readonly Func<T> _minFunc;
        private readonly Func<T> _maxFunc;

        public TransactedDynamicConstraintProperty(Element element, String name, Func<T> minFunc, Func<T> maxFunc, T defaultValue) 
            : base(element, name, defaultValue)
        {
            _minFunc = minFunc;
            _maxFunc = maxFunc;
        }

        public T Min 
        { 
            get { return _minFunc(); }
        }

        public T Max
        {
            get { return _maxFunc(); }
        }

        protected override T ConstrainedGetValue(T newValue)
        {
            // Both callbacks run on every read. Max is tested first, so with min 0 and max 10, a
            // stored 15 reads as 10 and a stored -3 reads as 0.
            var min = _minFunc();
            var max = _maxFunc();
            if(newValue.CompareTo(max) > 0)
            {
                return max;
            }
            if(newValue.CompareTo(min) < 0)
            {
                return  min;
            }
            return newValue;
        }

    }
}
