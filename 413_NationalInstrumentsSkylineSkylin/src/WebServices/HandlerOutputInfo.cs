/*
 * Describes one handler output: its name, the index of the method parameter that holds its value
 * after the call, and a generator that serializes that value.
 */
using System;

namespace NationalInstruments.Skyline.SkylineUtilities.WebServices
{
    internal sealed class HandlerOutputInfo<TSerialized>
    {
        public HandlerOutputInfo(string name, int index, System.Func<object, TSerialized> generator)
        {
            Name = name;
            Index = index;
            Generator = generator;
        }

        public string Name { get; }

        public int Index { get; }

        public System.Func<object, TSerialized> Generator { get; }
    }
}
