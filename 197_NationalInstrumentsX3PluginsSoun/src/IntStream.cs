/*
 * Declares a seekable, length-bounded reader of optional unsigned 32-bit values.
 */
using System;

namespace NationalInstruments.X3.Plugins.SoundEditor
{
    public interface IntStream
    {
        int Length {get;}
        Nullable<UInt32> ReadNext();
        void seekTo(int loc);
    }
}
