/*
 * A graph node that wraps reference-typed content, lists its edges, compares itself with another
 * node and is equatable to other nodes.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemManagement
{
    internal interface IGraphMatchingNode<T> : IEquatable<IGraphMatchingNode<T>> where T : class
    {
        T Content { get; }
        IReadOnlyCollection<IGraphMatchingEdge<T>> Edges { get; }
        HardwareCompareResult<T> Compare(IGraphMatchingNode<T> other);
    }
}
