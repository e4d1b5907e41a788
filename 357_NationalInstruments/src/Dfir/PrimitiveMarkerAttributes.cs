using System;

namespace NationalInstruments.Dfir
{
    // The marks the older generation's primitives (ReOrImToComplexPrimitive, ReOrImToPolarPrimitive,
    // TimestampToDateOrTimePrimitive) carry; no part declared them. Each holds what its users give it.

    /// <summary>Marks a primitive built into the compiler.</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class IntrinsicPrimitiveAttribute : Attribute
    {
    }

    /// <summary>Marks a primitive the diagram language itself offers.</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class IntrinsicLVPrimitiveAttribute : Attribute
    {
    }

    /// <summary>Marks a primitive that is one of the native interop's fundamental functions.</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class NativeInteropFundamentalFunctionAttribute : Attribute
    {
    }

    /// <summary>Marks a primitive the execution framework runs as one of its functions.</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class ExecutionFrameworkFunctionAttribute : Attribute
    {
    }

    /// <summary>Names the document path under which a factory method's node is written.</summary>
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    public sealed class XmlTerminalAttribute : Attribute
    {
        public XmlTerminalAttribute(string path)
        {
            Path = path;
        }

        public string Path { get; }
    }

    /// <summary>Names the document element (path and primitive id) a factory method reads its node from.</summary>
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    public sealed class XmlConstructorAttribute : Attribute
    {
        public XmlConstructorAttribute(string path)
        {
            Path = path;
        }

        public string Path { get; }
    }
}
