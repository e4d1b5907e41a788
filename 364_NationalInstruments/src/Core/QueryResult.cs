using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Core
{
    /// <summary>
    /// A query result optimized for holding a single value, a pair, a triple, or an enumerable of services.
    /// This result is efficient when getting a single result, or when querying from a pair,
    /// triple or an enumerable of services bounded in size.
    /// </summary>
    public struct QueryResult<T> : IEnumerable<T> where T : class
    {
        /// <summary>
        /// Only the first slot is typed. The other slots hold objects that Cast resolves to T when
        /// enumerated, either directly or through IQueryService.
        /// </summary>
        private readonly T _first;
        private readonly object _second;
        private readonly object _third;
        private readonly object _fourth;

        private readonly QueryResultEnumerator<T> _enumerator;

        private readonly IEnumerable<object> _theRest;

        private readonly bool _isWeighted;

        /// <summary>
        /// Creates a query result from a single object.
        /// </summary>
        /// <param name="first">Object to query.</param>
        public QueryResult(T first)
            : this(first, null, null, null, null, null, null)
        {
        }

        /// <summary>
        /// Creates a query result from an untyped enumerable, evaluating as services as they are
        /// returned.
        /// </summary>
        /// <param name="theRest">The services to be enumerated.</param>
        public QueryResult(IEnumerable<object> theRest)
            : this(default(T), null, null, null, null, null, theRest)
        {
            // A typed list is unpacked into the fixed slots, and _theRest is cleared so its items
            // are not enumerated a second time through the theRest state.
            IReadOnlyList<T> list = theRest as IReadOnlyList<T>;
            if (list != null)
            {
                _theRest = null;
                InitFromList(list, ref _first, out _second, out _third, out _fourth, out _enumerator, out _isWeighted);
            }
        }

        /// <summary>
        /// Creates a query result from a typed list.
        /// </summary>
        /// <param name="list"></param>
        public QueryResult(IReadOnlyList<T> list)
        {
            // A struct constructor must assign every field before it can call InitFromList with
            // ref or out arguments, so the whole value is zeroed first.
            this = new QueryResult<T>();
            _first = null;
            InitFromList(list, ref _first, out _second, out _third, out _fourth, out _enumerator, out _isWeighted);
        }

        /// <summary>
        /// Creates a query result taking the GetNext functionality, and a seed value for
        /// which to start with.
        /// </summary>
        /// <param name="seed">The state to provide to the enumerator.GetNext function given it needs to
        /// know a starting point.</param>
        /// <param name="enumerator">The enumeration behavior defining how the enumerable should move
        /// between values as well as initialize its state for how to compute the next result</param>
        public QueryResult(object seed, QueryResultEnumerator<T> enumerator)
            : this(default(T), null, null, null, seed, enumerator, null)
        {
        }

        /// <summary>
        /// Creates a query result from an IServiceAggregator. 
        /// Very efficient, this does not create a new list of services, it simply queries each 
        /// of its sub providers linearly, ignoring none, but skipping over any double entries.
        /// </summary>
        /// <param name="aggregator">Aggregator to query.</param>
        public QueryResult(IServiceAggregator aggregator)
            : this(default(T), null, null, null, aggregator, QueryServiceEnumerator.Instance, null)
        {
        }

        /// <summary>
        /// Creates a query result from an single value plus an IServiceAggregator.
        /// Very efficient, this does not create a new list of services, it simply queries each 
        /// of its sub providers linearly, ignoring none, but skipping over any double entries.
        /// </summary>
        /// <param name="aggregator">The aggregate to query.</param>
        public QueryResult(T first, IServiceAggregator aggregator)
            : this(first, null, null, null, aggregator, QueryServiceEnumerator.Instance, null)
        {
        }

        /// <summary>
        /// Creates a query result from at least one service, and an unbounded enumerable of services. 
        /// </summary>
        /// <param name="first">Service to query.</param>
        /// <param name="theRest">Enumerable of services.</param>
        public QueryResult(T first, IEnumerable<object> theRest)
            : this(first, null, null, null, null, null, theRest)
        {
            IReadOnlyList<T> list = theRest as IReadOnlyList<T>;
            if (list != null)
            {
                _theRest = null;
                InitFromList(list, ref _first, out _second, out _third, out _fourth, out _enumerator, out _isWeighted);
            }
        }

        /// <summary>
        /// Initializes a query result with two known services.
        /// </summary>
        /// <param name="first">The first service to query.</param>
        /// <param name="second">The second service to query</param>
        public static QueryResult<T> FromPair(T first, object second)
        {
            return new QueryResult<T>(first, second, null, null, null, null, null);
        }

        /// <summary>
        /// Initializes a query result with three known services.
        /// </summary>
        /// <param name="first">The first service to query.</param>
        /// <param name="second">The second service to query</param>
        /// <param name="third">The third service to query</param>
        public static QueryResult<T> FromTriple(T first, object second, object third)
        {
            return new QueryResult<T>(first, second, third, null, null, null, null);
        }

        /// <summary>
        /// Initializes a query result with four known services.
        /// </summary>
        /// <param name="first">The first service to query.</param>
        /// <param name="second">The second service to query</param>
        /// <param name="third">The third service to query</param>
        /// <param name="fourth">The fourth service to query</param>
        public static QueryResult<T> FromFour(T first, object second, object third, object fourth)
        {
            return new QueryResult<T>(first, second, third, fourth, null, null, null);
        }

        /// <summary>
        /// Initializes a query result with three known services plus an aggregated fourth service.
        /// </summary>
        /// <param name="first">The first service to query.</param>
        /// <param name="second">The second service to query</param>
        /// <param name="third">The third service to query</param>
        /// <param name="aggregator">An aggregator of services to query as the fourth</param>
        public static QueryResult<T> FromTriple(T first, object second, object third, IServiceAggregator aggregator)
        {
            return new QueryResult<T>(first, second, third, null, aggregator, QueryServiceEnumerator.Instance, null);
        }

        private QueryResult(
            T first,
            object second,
            object third,
            object fourth,
            object enumeratorSeed,
            QueryResultEnumerator<T> enumerator,
            IEnumerable<object> theRest)
        {
            // A fourth object and an enumerator seed share the _fourth slot below, so only one of
            // them can be kept.
            if (fourth != null && enumeratorSeed != null)
            {
                Log.ReportErrorInternal(2217622968, "Cannot have both an enumerator seed and a fourth object.");
            }

            _first = first;
            _second = second;
            _third = third;
            // When the enumerator is set, _fourth is its seed. Otherwise it is a plain fourth
            // service.
            _fourth = fourth ?? enumeratorSeed;
            _enumerator = enumerator;

            // Weighting depends only on T, so every result of a given T takes the sorted path in
            // MoveNext.
            _isWeighted = typeof(IWeightedService).IsAssignableFrom(typeof(T));

            // An empty collection is dropped so that an empty result keeps _theRest null, matching
            // the default value that AppendedWith compares against.
            ICollection list = theRest as ICollection;
            if (list != null && list.Count == 0)
            {
                _theRest = null;
            }
            else
            {
                _theRest = theRest;
            }
        }

        /// <summary>
        /// Determines if the query will return any results.
        /// </summary>
        /// <returns>True if the query will return at least one result, False otherwise.</returns>
        public bool Any()
        {
            // There is not necessarily an efficient way to tell that anything will be returned, which wouldn't go down the path of our enumertor
            return FirstOrDefault() != null;
        }

        /// <summary>
        /// Obtains the first result from the service query.
        /// </summary>
        /// <returns>The first query result, or throws if nothing is returned by the query.</returns>
        public T First()
        {
            // The enumerator never yields null, so null here means the query produced nothing.
            T first = FirstOrDefault();
            if (first == null)
            {
                throw new System.InvalidOperationException("Sequence contains no elements");
            }

            return first;
        }

        /// <summary>
        /// Obtains the first result from the service query.
        /// </summary>
        /// <returns>The first query result, if any, or null if nothing is returned by the query.</returns>
        public T FirstOrDefault()
        {
            QueryResult<T>.Enumerator enumerator = GetEnumerator();
            try
            {
                // The enumerator is a struct, so it is disposed explicitly rather than through a
                // foreach.
                return enumerator.MoveNext() ? enumerator.Current : default(T);
            }
            finally
            {
                enumerator.Dispose();
            }
        }

        private bool IsWeightedServiceResult => _isWeighted;

        private bool IsChainedServiceResult => typeof(IChainedService).IsAssignableFrom(typeof(T));

        /// <summary>
        /// Returns whether this QueryResult instance is equal to the specified object.
        /// </summary>
        /// <param name="obj">An object to compare with this instance.</param>
        /// <returns>Always false.</returns>
        public override bool Equals(object obj)
        {
            return false;
        }

        /// <summary>
        /// Returns the hash code for this query result
        /// </summary>
        /// <returns>A 32-bit signed integer hash code.</returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Gets the underlying enumerator for executing the searching functionality.
        /// </summary>
        /// <returns>A native enumerator over the result set.</returns>
        public QueryResult<T>.Enumerator GetEnumerator()
        {
            return new QueryResult<T>.Enumerator(this);
        }

        public static bool operator ==(QueryResult<T> lhs, QueryResult<T> rhs)
        {
            return false;
        }

        public static bool operator !=(QueryResult<T> lhs, QueryResult<T> rhs)
        {
            return false;
        }

        /// <summary>
        /// Returns A result with the next appended to the enumerator.
        /// This is an efficient method, only restricted in efficiency under the extreme
        /// case where both queries would be unbounded, in which case, we are forced to
        /// store a collection of references to the queries which will involve an allocation.
        /// In most scenarios however, this can replace the need to call the deep extensions
        /// like Concat or Append.
        /// </summary>
        /// <param name="next">The query to append</param>
        /// <returns>A value that contains all of the results of this query, followed by
        /// all of the results of the given query.</returns>
        public QueryResult<T> AppendedWith(QueryResult<T> next)
        {
            // Comparing against default detects an empty result without enumerating it. It is only
            // the fields that count, so a result whose slots all resolve to nothing is not treated
            // as empty here.
            if (ShallowEquals(default(QueryResult<T>)))
            {
                return next;
            }

            if (next.ShallowEquals(default(QueryResult<T>)))
            {
                return this;
            }

            // The remaining call will require some sort of allocation, so we might as well
            // treat it as a list of objects.
            IEnumerable<object> nextRest = _theRest != null ? _theRest.Concat(next) : next;
            // The seed argument is null because _fourth already carries this result's seed or
            // fourth service. The appended query is boxed into the rest sequence and is enumerated
            // last.
            return new QueryResult<T>(
                                      _first,
                                      _second,
                                      _third,
                                      _fourth,
                                      null,
                                      _enumerator,
                                      nextRest);
        }

        // The order of the arguemnts makes initializing more efficient than having a 
        // list in the constructor and populating the constant ones after the readonly ones
        // have been set.
        private static void InitFromList(IReadOnlyList<T> list, ref T first, out object second, out object third, out object fourth, out QueryResultEnumerator<T> enumerator, out bool isWeighted)
        {
            // Every slot is filled from the list in order. The first slot keeps a value the caller
            // already supplied, because it is passed by ref.
            enumerator = null;
            fourth = third = second = null;
            isWeighted = typeof(IWeightedService).IsAssignableFrom(typeof(T));
            int listCount = list.Count;
            if (0 == listCount)
            {
                return;
            }

            int i = 0;
            bool residual = false;
            for (; i < listCount; i++)
            {
                // A null item leaves its slot empty, so the next item takes that slot. For the
                // list [null, a] with no prior first, first ends as a.
                if (first == null)
                {
                    first = list[i];
                    continue;
                }

                if (second == null)
                {
                    second = list[i];
                    continue;
                }

                if (third == null)
                {
                    third = list[i];
                    // i is advanced past the item just stored in third, so residual is true only
                    // if items remain. With first already set, the list [a, b, c, d] gives
                    // second=a, third=b and i=2, leaving c and d as residual.
                    i++;
                    residual = (i < listCount);
                    break;
                }
            }

            if (residual)
            {
                // The remaining items go to the fourth slot and are walked by EnumerableEnumerator
                // once the fixed slots are exhausted.
                fourth = list.Skip(i);
                enumerator = QueryResult<T>.EnumerableEnumerator.Instance;
            }
        }

        private bool ShallowEquals(QueryResult<T> other)
        {
            return other._first == _first && other._second == _second
                && other._third == _third && other._fourth == _fourth
                && other._enumerator == _enumerator && other._theRest == _theRest;
        }

        /// <summary>
        /// A service that can answer QueryService&lt;T&gt; is asked first. The object is only cast
        /// directly when that query returns nothing.
        /// </summary>
        private static T Cast(object toTest)
        {
            if (toTest == null)
            {
                return null;
            }

            IQueryService queryFinder = toTest as IQueryService;
            if (queryFinder != null)
            {
                T queriedResult = queryFinder.QueryService<T>().FirstOrDefault();
                if (queriedResult != null)
                {
                    return queriedResult;
                }
            }

            return toTest as T;
        }

        IEnumerator<T> IEnumerable<T>.GetEnumerator()
        {
            return GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Provides enumeration capabilities natively on services.
        /// </summary>
        public struct Enumerator : System.Collections.Generic.IEnumerator<T>
        {
            private enum State
            {
                start = 0, first, second, third, getNext, theRest, weighted, chained, end
            }

            /// <summary>
            /// This sentinel marks a getNext state that is active but null. It keeps that case
            /// apart from null, which means the enumerator is finished.
            /// </summary>
            private static readonly object _emptyCurrent = new object();

            private readonly QueryResult<T> _result;
            private T _current;
            private State _state;
            /// <summary>
            /// The extra space is here because it holds the enumerator's running state between
            /// calls.
            /// </summary>
            private object _getNextCurrent; // stores moddable state for _enumerator, never to be used outside of this struct.
            private IEnumerator<T> _enumerator;

            internal Enumerator(QueryResult<T> result) : this()
            {
                _result = result;
                _current = null;
                _state = 0;
            }

            public void Dispose()
            {
            }

            /// <summary>
            /// Each step falls through to the next state whenever its slot resolves to null. One
            /// call therefore returns at the first non-null value or at the end.
            /// </summary>
            private void BumpState()
            {
                if (0 == _state)
                {
                    _state = QueryResult<T>.Enumerator.State.first;
                    _current = _result._first;
                    if (_current != null)
                    {
                        return;
                    }
                }

                if (_state == QueryResult<T>.Enumerator.State.first)
                {
                    _state = QueryResult<T>.Enumerator.State.second;
                    _current = QueryResult<T>.Cast(_result._second);
                    if (_current != null)
                    {
                        return;
                    }
                }

                if (_state == QueryResult<T>.Enumerator.State.second)
                {
                    _state = QueryResult<T>.Enumerator.State.third;
                    _current = QueryResult<T>.Cast(_result._third);
                    if (_current != null)
                    {
                        return;
                    }
                }

                if (_state == QueryResult<T>.Enumerator.State.third)
                {
                    _state = QueryResult<T>.Enumerator.State.getNext;
                    if (_result._enumerator != null)
                    {   
                        // The seed is copied so that Initialize can replace it without touching
                        // the stored result.
                        _getNextCurrent = _result._fourth;
                        _result._enumerator.Initialize(ref _getNextCurrent);
                        // A seed that initializes to null still has to reach GetNext, so it is
                        // replaced by the sentinel.
                        _getNextCurrent = _getNextCurrent ?? _emptyCurrent;
                    }
                    else
                    {
                        _current = QueryResult<T>.Cast(_result._fourth);
                        if (_current != null)
                        {
                            return;
                        }
                    }
                }
                
                // This step can return with _current null. MoveNext keeps calling BumpState until
                // a value appears or the state reaches end.
                if (_state == QueryResult<T>.Enumerator.State.getNext && _getNextCurrent != null)
                {
                    bool hadResult = _result._enumerator.GetNext(_getNextCurrent == _emptyCurrent ? null : _getNextCurrent, out _getNextCurrent, out _current);
                    // A false result from GetNext clears the state, so the next call falls through
                    // to the theRest state.
                    _getNextCurrent = hadResult ? _getNextCurrent ?? _emptyCurrent : null;
                    return;
                }

                if (_state == QueryResult<T>.Enumerator.State.getNext)
                {
                    _state = QueryResult<T>.Enumerator.State.theRest;
                    if (_result._theRest != null)
                    {
                        // Every item of the rest sequence is expanded through QueryService<T>, so
                        // one item can yield several results.
                        _enumerator = _result._theRest.SelectMany(item => item.QueryService<T>()).GetEnumerator();
                    }
                }

                if (_state == QueryResult<T>.Enumerator.State.theRest && _enumerator != null)
                {
                    if (_enumerator.MoveNext())
                    {
                        _current = QueryResult<T>.Cast(_enumerator.Current);
                    }
                    else
                    {
                        // Clearing the enumerator makes the next call fall through to the end
                        // state.
                        _enumerator = null;
                        _current = null;
                    }
                    return;
                }

                _current = null;
                _state = QueryResult<T>.Enumerator.State.end;
            }

            /// <summary>
            /// Moves the enumeration to its next value.
            /// </summary>
            /// <returns>true if the enumeration can be advanced over at least one more value, otherwise false.
            /// Note that if false is returned, the value of current is undefined.</returns>
            public bool MoveNext()
            {
                // Weighted and chained results are produced from a sorted snapshot, never from the
                // lazy states.
                if (State.weighted == _state || State.chained == _state || (0 == _state && _result.IsWeightedServiceResult))
                {
                    return MoveNextWeighted();
                }

                _current = null;
                // Null values are skipped. Only a non-null value or the end state stops the loop.
                while (_state != QueryResult<T>.Enumerator.State.end && _current == null)
                {
                    BumpState();
                }

                return _current != null;
            }

            /// <summary>
            /// Gets the current service in the enumeration.
            /// </summary>
            public T Current => _current;

            object IEnumerator.Current => _current;

            void IEnumerator.Reset()
            {
                Reset();
            }

            private bool MoveNextWeighted()
            {
                if (0 == _state)
                {
                    // Sorting needs every result, so the whole query is materialized on the first
                    // MoveNext.
                    var list = new List<T>();
                    _current = null;
                    while (_state != QueryResult<T>.Enumerator.State.end)
                    {
                        BumpState();
                        if (_current != null)
                        {
                            list.Add(_current);
                        }
                    }

                    // Reset also clears _enumerator, so it has to run before the sorted enumerator
                    // is assigned.
                    Reset();
                    // OrderBy is stable, so services with equal weights keep their query order.
                    _enumerator = list.OrderBy(service => ((IWeightedService)service).GetWeight<T>()).GetEnumerator();
                    _state = _result.IsChainedServiceResult ? QueryResult<T>.Enumerator.State.chained : QueryResult<T>.Enumerator.State.weighted;
                }

                if (_state == QueryResult<T>.Enumerator.State.chained)
                {
                    // The check runs before advancing. Enumeration stops right after the first
                    // service that reports itself handled, and later services are never returned.
                    if (_current is IChainedService chainedObject && chainedObject.GetHandled<T>())
                    {
                        return false;
                    }
                }

                if (_enumerator.MoveNext())
                {
                    _current = _enumerator.Current;
                    return true;
                }

                return false;
            }

            private void Reset()
            {
                _current = null;
                _state = QueryResult<T>.Enumerator.State.start;
                _enumerator = null;
            }
        }

        /// <summary>
        /// This adapts an IEnumerator&lt;T&gt; to the seed-and-state protocol. Initialize turns the
        /// seed into an enumerator, and that enumerator then serves as the state for every call.
        /// </summary>
        private abstract class EnumeratorEnumerator : QueryResultEnumerator<T>
        {
            protected abstract IEnumerator<T> GetEnumeratorFromSeed(object seed);

            public sealed override void Initialize(ref object seed)
            {
                seed = GetEnumeratorFromSeed(seed);
            }

            public sealed override bool GetNext(object state, out object nextState, out T nextResult)
            {
                IEnumerator<T> enumerator = (IEnumerator<T>)state;
                nextState = enumerator;
                nextResult = null;
                while (nextResult == null && enumerator.MoveNext())
                {
                    nextResult = enumerator.Current;
                }

                // Null items are skipped, so the enumeration stops only when the underlying
                // enumerator has no more items.
                return nextResult != null;
            }
        }

        private sealed class QueryServiceEnumerator : EnumeratorEnumerator
        {
            public static readonly QueryServiceEnumerator Instance = new QueryServiceEnumerator();

            protected override System.Collections.Generic.IEnumerator<T> GetEnumeratorFromSeed(object seed)
            {
                IQueryService queryEnumerable = (IQueryService)seed;
                // A null aggregator yields an empty enumeration instead of throwing.
                if (queryEnumerable == null)
                {
                    return EmptyEnumerator.Instance;
                }

                return queryEnumerable.QueryService<T>().GetEnumerator();
            }

            private class EmptyEnumerator : IEnumerator<T>
            {
                public static readonly EmptyEnumerator Instance = new EmptyEnumerator();

                public void Dispose()
                {
                }

                public bool MoveNext()
                {
                    return false;
                }

                public void Reset()
                {
                }

                /// <summary>
                /// MoveNext always returns false, so a correct caller never reads Current.
                /// </summary>
                public T Current => throw new System.InvalidOperationException("This enumerator is always empty.");

                object IEnumerator.Current => Current;
            }
        }

        private sealed class EnumerableEnumerator : EnumeratorEnumerator
        {
            public static readonly EnumerableEnumerator Instance = new EnumerableEnumerator();

            protected override System.Collections.Generic.IEnumerator<T> GetEnumeratorFromSeed(object seed)
            {
                return ((IEnumerable<T>)seed).GetEnumerator();
            }
        }
    }
}
