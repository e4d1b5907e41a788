/*
 * Predicate delegate that decides whether a property node passes an instance-type check.
 */
using NationalInstruments.Dfir;

namespace NationalInstruments.NativeTarget.Compiler
{
    public delegate bool PropertyNodeInstanceTypeChecker(PropertyNode node);   
}
