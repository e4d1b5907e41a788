/*
 * The public types the generator and runtime tests wrap, chosen to cover enums, delegates with
 * ref, decimal and object parameters, a class with overloaded, static, generic, out and ref
 * members, an interface and a struct.
 */
using System;

// The types the generator tests wrap (the generator wraps every public type of this assembly).
namespace CviSample
{
    /// <summary>
    /// The values are distinct bits, so Red | Blue gives 5 and Add multiplies by 1, 2 or 4.
    /// </summary>
    public enum Color { Red = 1, Green = 2, Blue = 4 }

    /// <summary>
    /// Large needs more than 32 bits, which is why the generator reports Big as a 64-bit
    /// enumeration.
    /// </summary>
    public enum Big : long { Small = -1, Large = 0x100000000 }

    public delegate int Transform(int value, ref string text);

    public delegate Color Mix(Color color, decimal amount, object tag);

    public class Counter
    {
        public const int Limit = 10;
        public string Name;

        public Counter() { }
        public Counter(int start) { Value = start; }

        public int Value { get; set; }

        /// <summary>
        /// Worked example: Add(3) with the default Green raises Value by 3 * 2 = 6 and returns the
        /// new Value.
        /// </summary>
        public int Add(int amount, Color color = Color.Green) { return Value += amount * (int)color; }
        public double[] Scale(double[] values, out int count) { count = values.Length; return values; }
        public static string Join(string[,] parts) { return string.Concat(parts); }
        public T Echo<T>(T value) { return value; }
        public Color Paint(ref Color color) { return color; }
    }

    public interface IShape : IDisposable
    {
        double Area { get; }
    }

    public struct Point
    {
        public int X;
        public int Y;
    }
}
