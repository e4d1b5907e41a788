/*
 * Defines two attribute classes that store nullability flags as bytes. NullableAttribute keeps an
 * array and NullableContextAttribute keeps a single byte. Each allows one use per target and is
 * not inherited.
 */
using System;

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.GenericParameter, AllowMultiple = false, Inherited = false)]
    internal sealed class NullableAttribute : Attribute
    {
        public readonly byte[] NullableFlags;

        /// <summary>
        /// Wraps the single flag in a one-element array, so readers always see NullableFlags as an
        /// array.
        /// </summary>
        public NullableAttribute(byte flag) => this.NullableFlags = new byte[1] { flag };
        public NullableAttribute(byte[] flags) => this.NullableFlags = flags;
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface | AttributeTargets.Delegate | AttributeTargets.Method, AllowMultiple = false, Inherited = false)]
    internal sealed class NullableContextAttribute : Attribute
    {
        public readonly byte Flag;

        public NullableContextAttribute(byte flag) => this.Flag = flag;
    }
}
