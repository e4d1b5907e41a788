using System.Collections;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Written new (no part held it; the numeric pointers and the graphs build their logical children with it): enumerates
    /// the items of several enumerators one after another. A null enumerator is skipped.
    /// </summary>
    internal sealed class MultiEnumerator : IEnumerator
    {
        private readonly IEnumerator[] _enumerators;
        private int _index;

        public MultiEnumerator(params IEnumerator[] enumerators)
        {
            _enumerators = enumerators ?? new IEnumerator[0];
        }

        public object Current
        {
            get { return _enumerators[_index].Current; }
        }

        public bool MoveNext()
        {
            for (; _index < _enumerators.Length; ++_index)
            {
                if (_enumerators[_index] != null && _enumerators[_index].MoveNext())
                {
                    return true;
                }
            }

            return false;
        }

        public void Reset()
        {
            foreach (var enumerator in _enumerators)
            {
                enumerator?.Reset();
            }

            _index = 0;
        }
    }
}
