/*
 * Array-valued bindable data whose assignment copies the source's elements into the destination
 * array, instead of sharing the reference, and reuses the destination when the lengths already
 * match.
 */
using System;

namespace NationalInstruments.LabVIEW.ExecutionFramework
{
    public class ArrayBindableData<T> : NonAtomicBindableData<T[]>
    {
        protected override void AssignmentHelper(ref T[] destination, T[] source)
        {
            int length = source == null ? 0 : source.Length;
            if (length == 0)
            {
                if (destination != null && destination.Length != 0)
                {
                    // A null or empty source turns a non-empty destination into null, while a
                    // destination that is already null or empty is left as it is.
                    destination = null;
                }
            }
            else
            {
                if (destination == null || destination.Length != length)
                {
                    destination = new T[length];
                }
                Array.Copy(source, destination, length);
            }
        }
    }
}
