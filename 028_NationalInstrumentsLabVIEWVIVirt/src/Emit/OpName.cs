using System;
using System.Linq;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.Emit
{
    /// <summary>
    /// Name of methods we will call to implement a node.
    /// </summary>
    public static class OpName
    {
        #region VirtualMachine methods

        /// <summary>
        /// Move one variable to another.
        /// </summary>
        public const string Move = "Move";
        #endregion

        #region Arithmetic Primitives
        /// <summary>
        /// Add.
        /// </summary>
        public const string Add = "Add";

        /// <summary>
        /// Subtract.
        /// </summary>
        public const string Subtract = "Subtract";

        /// <summary>
        /// Multiply.
        /// </summary>
        public const string Multiply = "Multiply";

        /// <summary>
        /// Divide.
        /// </summary>
        public const string Divide = "Divide";

        /// <summary>
        /// Divide.
        /// </summary>
        public const string Quotient = Divide;

        /// <summary>
        /// Modulo.
        /// </summary>
        public const string Modulo = "Modulo";

        /// <summary>
        /// Square root.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Sqrt", Justification = "TODO")]
        public const string Sqrt = "Sqrt";

        /// <summary>
        /// Absolute value.
        /// </summary>
        public const string AbsoluteValue = "AbsoluteValue";

        /// <summary>
        /// Floor.
        /// </summary>
        public const string Floor = "Floor";

        /// <summary>
        /// Ceiling.
        /// </summary>
        public const string Ceiling = "Ceiling";

        /// <summary>
        /// Round.
        /// </summary>
        public const string Round = "Round";

        /// <summary>
        /// Round down.
        /// </summary>
        public const string RoundDown = "RoundDown";

        /// <summary>
        /// Round up.
        /// </summary>
        public const string RoundUp = "RoundUp";

        /// <summary>
        /// Log.
        /// </summary>
        public const string Log = "Log";

        /// <summary>
        /// Ln.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Ln", Justification = "TODO")]
        public const string Ln = "Ln";

        /// <summary>
        /// Exponent.
        /// </summary>
        public const string Exponent = "Exponent";

        /// <summary>
        /// Wait for a number of milliseconds.
        /// </summary>
        public const string Wait = "WaitMilliseconds";
        #endregion

        #region Boolean operations
        /// <summary>
        /// Logical AND.
        /// </summary>
        public const string And = "And";

        /// <summary>
        /// Logical OR.
        /// </summary>
        public const string Or = "Or";

        /// <summary>
        /// Logical NOT.
        /// </summary>
        public const string Not = "Not";

        /// <summary>
        /// Logical XOR.
        /// </summary>
        public const string Xor = "Xor";
        #endregion

        #region Flow control

        /// <summary>
        /// Compare.
        /// </summary>
        public const string Compare = "Compare";

        /// <summary>
        /// Compare and jump.
        /// </summary>
        public const string CompareAndJump = "CompareAndJump";

        /// <summary>
        /// Test and jump.
        /// </summary>
        public const string TestAndJump = "TestAndJump";

        /// <summary>
        /// Jump.
        /// </summary>
        public const string Jump = "Jump";

        /// <summary>
        /// Call.
        /// </summary>
        public const string Call = "Call";

        /// <summary>
        /// Return.
        /// </summary>
        public const string Return = "Return";
        #endregion

        #region Arrays
        /// <summary>
        /// Index an element from an array.
        /// </summary>
        public const string ArrayIndex = "ArrayIndex";

        /// <summary>
        /// Initialize an array.
        /// </summary>
        public const string ArrayInit = "ArrayInit";

        /// <summary>
        /// Build array.
        /// </summary>
        public const string ArrayBuild = "ArrayBuild";

        /// <summary>
        /// array size.
        /// </summary>
        public const string ArraySize = "ArraySize";

        /// <summary>
        /// Return a subset of an array given indicies and a length.
        /// </summary>
        public const string ArraySubset = "ArraySubset";

        /// <summary>
        /// Resize an array.
        /// </summary>
        public const string ArrayResize = "ArrayResize";

        /// <summary>
        /// Replace the elements of the array with the given object, starting at the given zero-based index.
        /// </summary>
        public const string ArrayReplaceSubset = "ArrayReplaceSubset";

        /// <summary>
        /// Insert a subarray before the specified zero-based index. 
        /// </summary>
        public const string ArrayInsertElement = "ArrayInsertElement";

        /// <summary>
        /// Concatenate 2 arrays.
        /// </summary>
        public const string ArrayConcatenate = "ArrayConcatenate";
        #endregion

        #region Strings
        /// <summary>
        /// Substring some chunk out of a string given an index and number of characters.
        /// </summary>
        public const string StringSubset = "StringSubset";

        /// <summary>
        /// Concatenate 2 strings together.
        /// </summary>
        public const string StringConcatenate = "StringConcatenate";

        /// <summary>
        /// Create a string of arbitrary length from a numeric. 
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Num", Justification = "TODO")]
        public const string NumToString = "ToString";

        /// <summary>
        /// Convert a string into a set of bytes. The numer of bytes depends on the platform.
        /// </summary>
        public const string StringToByteArray = "StringToByteArray";

        /// <summary>
        /// Convert a string to a numeric.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Num", Justification = "TODO")]
        public const string StringToNum = "StringToNum";
        #endregion

        #region Clump operations

        /// <summary>
        /// Stops the clump and releases resources.
        /// </summary>
        public const string CodeEnd = "CodeEnd";

        /// <summary>
        /// Called by RxeStop to terminate the execution of the current thread.
        /// </summary>
        public const string RxeStop = "RxeStopProgram";
       
        #endregion

        #region Run-time engine

        /// <summary>
        /// Wait for the specified amount of time.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "RXE", Justification = "TODO")]
        public const string RXEWait = "Wait";

        /// <summary>
        /// RXE-SysCall node behavior implementation.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Rxe", Justification = "TODO")]
        public const string RxeSysCall = "RxeSysCall";

        /// <summary>
        /// Finish a clump immediately. This API is called by the Stop VI Request handler. It reponsible
        /// for terminating the execution of the current thread. It does not return to the environment it
        /// is called from.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Rxe", Justification = "TODO")]
        public const string RxeFinishClumpImmediate = "RxeFinishClumpImmediate";

        /// <summary>
        /// Sets the output terminal of RXE code.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Rxe", Justification = "TODO")]
        public const string RxeSetOut = "RxeSetOut";

        /// <summary>
        /// Gets the output terminal of RXE code.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Rxe", Justification = "TODO")]
        public const string RxeGetOut = "RxeGetOut";

        /// <summary>
        /// Writes a value to the input terminal of a clump.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Rxe", Justification = "TODO")]
        public const string RxeSetIn = "RxeSetIn";

        /// <summary>
        /// Reads the cached value of the input terminal of a clump.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Rxe", Justification = "TODO")]
        public const string RxeGetIn = "RxeGetIn";

        /// <summary>
        /// API which returns current tick count. This is used by RXE Get Tick node.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Rxe", Justification = "TODO")]
        public const string RxeGetTick = "RxeGetTick";
        #endregion

        #region Platform bound state

        /// <summary>
        /// Reads the underlying value of a platform bound read control into memory.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Pbr", Justification = "TODO")]
        public const string PbrInputRead = "PbrInputRead";

        /// <summary>
        /// Writes a memory value to the underlying value for a platform bound write control.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Pbr", Justification = "TODO")]
        public const string PbrUIWrite = "PbrUIWrite";

        /// <summary>
        /// Flushes the updated values for platform bound write controls to
        /// the front panel.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Pbr", Justification = "TODO")]
        public const string PbrUIFlush = "PbrUIFlush";

        /// <summary>
        /// Passes an indicator value to a node to express power consumption to the front panel.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Pbr", Justification = "TODO")]
        public const string PbrOutputPower = "PbrOutput_Power";

        /// <summary>
        /// Waits a specified amount of time based on an internal timer. Speicifed in milliseconds.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Pbr", Justification = "TODO")]
        public const string PbrTimerWait = "PbrTimerWait";

        /// <summary>
        /// Check to see if enough time has elapsed for a timer to run again.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Pbr", Justification = "TODO")]
        public const string PbrTimerReady = "PbrTimerReady";
        #endregion

        #region Platform bound object

        /// <summary>
        /// Triggers an object.
        /// </summary>
        public const string ObjectTrigger = "ObjectTrigger";

        /// <summary>
        /// Blocks on an object.
        /// </summary>
        public const string ObjectWait = "ObjectWait";
        #endregion

        #region Trigonometric VIs
        /// <summary>
        /// Sine method. 
        /// </summary>
        public const string Sine = "Sine";

        /// <summary>
        /// Cosine method.
        /// </summary>
        public const string Cosine = "Cosine";

        /// <summary>
        /// Tangent method.
        /// </summary>
        public const string Tangent = "Tangent";

        /// <summary>
        /// Inverse Cosine method.
        /// </summary>
        public const string InverseCosine = "InverseCosine";

        /// <summary>
        /// Inverse Sine method.
        /// </summary>
        public const string InverseSine = "InverseSine";

        /// <summary>
        /// Inverse Tangent method.
        /// </summary>
        public const string InverseTangent = "InverseTangent";
        #endregion // Trigonometric VIs
    }
}
