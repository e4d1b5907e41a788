namespace NationalInstruments.Compiler
{
    // Moved from the compiler (357_NationalInstruments/src/Compiler/CompilerEnumsAndDelegates.cs) into this assembly,
    // under its namespace: the platform framework's diagram parameters (IDiagramParameter) and function signature caches
    // name it, and the platform framework stands below the compiler.

    /// <summary>
    /// Whether a call must, should or may wire a parameter, and how it may be given.
    /// </summary>
    public enum ParameterCallUsage
    {
        None,
        Required,
        Optional,
        Recommended,
        DynamicDispatch,

        // Written new: the values 309's data items and function definitions name (how a parameter may be given in a
        // call, where it shows, and not yet known).
        FrontPanel,
        Unknown,
        UseWireOnly,
        AllowConstant,
        AllowResetValue,
        AllowStaticConstant,

        // Written new: the values the external code's parameters name (295: the default usage and the defaults of an
        // entry point's input and output, the directions a shared-library parameter may be called in, the access
        // a library parameter may be called with, the scalar in/out of a .NET parameter).
        Default,
        DefaultInput,
        DefaultOutput,
        In,
        Out,
        InOut,
        ReadOnly,
        Write,
        ReadWrite,
        RequiredReadOnly,
        Scalar_In,
        Scalar_Out,

        // Named by the component editor's exported functions (NationalInstruments.MocCommon.Components): the default
        // usage of a parameter (as Default), and a parameter passed by value, by reference, a string written out.
        Normal = Default,
        Value,
        Reference,
        StringOut,
        // Named by 238's multirate diagram (next free value, number not in the tree)
        CompileTimeData = 23,
        Argument = 24,
        ReturnValue = 25,
        SimData = 26,
    }
}
