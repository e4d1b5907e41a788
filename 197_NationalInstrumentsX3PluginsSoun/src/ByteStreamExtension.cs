/*
 * Builds a string from a byte array by widening each byte to one char, so byte values map
 * one-to-one onto characters.
 */
using System;

namespace NationalInstruments.X3.Plugins.SoundEditor
{
    public static class ByteStreamExtension
    {
        public static string AsString(this byte[] b)
        {
            char[] chars = new char[b.Length];
            for (int i = 0; i < chars.Length; i++)
            {
                chars[i] = (char)b[i];
            }
            return new String(chars);
        }
    }
}
