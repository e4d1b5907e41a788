/*
 * Transacted property with fixed but adjustable bounds that clamp the value when it is read.
 * Because only reads are clamped, narrowing the range hides the stored value rather than altering
 * it. With 8 stored, setting Max to 5 makes it read 5, and raising Max back to 10 makes it read 8
 * again.
 */
using System;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Base.Core
{
    public class TransactedMinMaxProperty<T> : TransactedProperty<T>, ITransactedMinMaxProperty<T> where T : IComparable
    {
        private T _min;
        private T _max;
        
        public TransactedMinMaxProperty(Element element, String name, T min, T max, T defaultValue) : this(element, name, min, max, defaultValue, null, null)
        {
            
        }

        public TransactedMinMaxProperty(Element element, String name, T min, T max, T defaultValue, Action setterAction, Action undoRedoAction) 
            : base(element, name, defaultValue, setterAction, undoRedoAction)
        {
            // Construction checks min ≤ max and min ≤ default ≤ max through Log.Assert, each check
            // with its own numeric identifier.
            Log.Assert(795078155u, (min.CompareTo(max) <= 0), "Min must be less then or equal to Max");
            Log.Assert(3138455023u, (min.CompareTo(defaultValue) <= 0), "Default value must be greater or equal to then min");
            Log.Assert(154389359u, (defaultValue.CompareTo(max) <= 0), "Default value must be less then or equal to max");

            _min = min;
            _max = max;
        }

        public T Min
        {
            get { return _min; }
            set
            {
                // A new minimum must be strictly below the current maximum; an equal or larger
                // value is dropped without error. Bound changes are plain field writes that go
                // through no transaction and notify no observers.
                if(value.CompareTo(_max) < 0)
                    _min = value; // Set if less than max.
            }
        }
        
        public T Max
        {
            get { return _max; }
            set
            {
                // Likewise, a new maximum must be strictly above the current minimum.
                if(_min.CompareTo(value) < 0)
                    _max = value; // Set if greater than min.
            }
        }

        /// <summary>
        /// Applied on every read, with the upper bound tested first.
        /// </summary>
        protected override T ConstrainedGetValue(T newValue)
        {
            // This is a getter, so we need to return the value, with constrained applied.
            if(newValue.CompareTo(_max) > 0)
            {
                return _max;
            }
            if(newValue.CompareTo(_min) < 0)
            {
                return _min;
            }
            return newValue;
        }
    }
}
