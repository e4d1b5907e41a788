/*
 * Pairs a pooled value with its allocator and a single LinkedListNode pointing back to the
 * wrapper, letting the pool move it on and off its free list without new nodes; Dispose returns it
 * to that allocator.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Core
{
    internal class PooledObject<T> : IPooledObject<T>, IDisposable where T : class
    {
        public PooledObject(T containedObject, IPooledAllocator<T> allocator)
        {
            Value = containedObject;
            Allocator = allocator;
            Node = new LinkedListNode<PooledObject<T>>(this);
        }

        public T Value { get; private set; }

        public IPooledAllocator<T> Allocator { get; private set; }

        public LinkedListNode<PooledObject<T>> Node { get; private set; }

        public void Dispose()
        {
            this.Allocator.Free(this);
        }
    }
}
