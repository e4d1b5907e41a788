/*
 * An equatable graph edge that exposes only the node upstream of it.
 */
using System;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemManagement
{
    internal interface IGraphMatchingEdge<T> : IEquatable<IGraphMatchingEdge<T>> where T : class
    {
        IGraphMatchingNode<T> UpstreamNode { get; }
    }
}
