using System;
using System.Collections.Generic;

namespace NationalInstruments.Conversion.Classic
{
    /// <summary>
    /// Written new (declared nowhere in the tree; its callers are ProjectConverter, ProjectConversionSharedData and
    /// VirtualInstrument): a function whose result is computed once per argument and kept. Reading
    /// <c>memo[argument]</c> calls the function the first time and returns the kept result afterwards.
    /// </summary>
    /// <typeparam name="TArgument">The function's argument.</typeparam>
    /// <typeparam name="TResult">The function's result.</typeparam>
    public sealed class FunctionMemo<TArgument, TResult>
    {
        private readonly Func<TArgument, TResult> _function;
        private readonly Dictionary<TArgument, TResult> _results = new Dictionary<TArgument, TResult>();

        public FunctionMemo(Func<TArgument, TResult> function)
        {
            _function = function ?? throw new ArgumentNullException(nameof(function));
        }

        public TResult this[TArgument argument]
        {
            get
            {
                lock (_results)
                {
                    TResult result;
                    if (!_results.TryGetValue(argument, out result))
                    {
                        result = _function(argument);
                        _results.Add(argument, result);
                    }
                    return result;
                }
            }
        }
    }
}
