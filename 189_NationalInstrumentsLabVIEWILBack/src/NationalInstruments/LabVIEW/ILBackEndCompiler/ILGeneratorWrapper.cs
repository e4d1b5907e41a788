using NationalInstruments.Core;
using NationalInstruments.LabVIEW.CoreRuntime;
using NationalInstruments.LabVIEW.ExecutionFramework;
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;
using NationalInstruments.LabVIEW.ILBackEndCompiler.Model;
using NationalInstruments.LabVIEW.StringUtilities;
using NationalInstruments.SourceModel.DataTypes;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Threading;
using System.Windows;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler
{
    /// <summary>
    /// Wrapper on top of <see cref="System.Reflection.Emit.ILGenerator"/> that
    /// has additional operations needed for LabVIEW compiler.
    /// </summary>
    public class ILGeneratorWrapper
    {
        private readonly ILGenerator _generator;
        private readonly IXamlGenerator _xamlGenerator;
        private DataContextLoader _dataContextLoader;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="generator">IL generator.</param>
        /// <param name="xamlGenerator">IXamlGenerator, will be used to serialize UI objects.</param>
        internal ILGeneratorWrapper(ILGenerator generator, IXamlGenerator xamlGenerator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");

            _generator = generator;
            _xamlGenerator = xamlGenerator;
        }

        /// <summary>
        /// Set a context loader that will will tell me how to load data contexts, like the UI data context
        /// or vi data context.
        /// </summary>
        /// <param name="dataContextLoader"></param>
        internal void SetDataContextLoader(DataContextLoader dataContextLoader)
        {
            // Only one loader may be set. A second call asserts rather than replacing the first.
            LogicException.Assert(_dataContextLoader == null, "context loader can only be set once");
            _dataContextLoader = dataContextLoader;
        }

        /// <summary>
        /// Calls into the context loader to load whatever is needed on the stack.
        /// </summary>
        internal void LoadDataContextOntoStack()
        {
            // The loader must be set before any call that loads the data context.
            LogicException.Assert(_dataContextLoader != null, "context loader must be set");
            _dataContextLoader.LoadDataContextOntoStack(this);
        }

        /// <summary>
        /// Loads constant onto the stack. Constant is inferred from its type.
        /// </summary>
        /// <param name="value">Constant to load.</param>
        internal void LoadConstantOnTheStack(object value)
        {
            // A null value is typed as Object. It then reaches the final branch, which tries XAML
            // and otherwise loads the type's default.
            this.LoadConstantOnTheStack(value, value == null ? BuiltinDataType.Object : value.GetDataType());
        }

        /// <summary>
        /// Loads constant onto the stack.
        /// </summary>
        /// <param name="value">Constant to load.</param>
        /// <param name="dataType">Type the constant will be converted to after it is loaded.</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM005:BranchVariableMustBeInRangeOfCondition",
            Justification = "TODO")]
        internal void LoadConstantOnTheStack(object value, IDataType dataType)
        {
            Type valueType = dataType.CompiledType;
            // An enum is loaded as its underlying integer type, which is what the IL stack holds
            // for it.
            if (valueType.IsEnum)
            {
                valueType = Enum.GetUnderlyingType(valueType);
            }

            if (valueType == typeof(sbyte))
            {
                sbyte x = Convert.ToSByte(value, CultureInfo.InvariantCulture);
                // The byte cast keeps the two's-complement bits, and Ldc_I4_S sign-extends them
                // back. -5 is emitted as 251 and loads as -5.
                Emit(OpCodes.Ldc_I4_S, (byte)x);
            }
            else if (valueType == typeof(short))
            {
                short s = Convert.ToInt16(value, CultureInfo.InvariantCulture);
                if (s >= -1 && s <= 8)
                {
                    var opCodeMapping = new[] {
                                                  OpCodes.Ldc_I4_M1,
                                                  OpCodes.Ldc_I4_0,
                                                  OpCodes.Ldc_I4_1,
                                                  OpCodes.Ldc_I4_2,
                                                  OpCodes.Ldc_I4_3,
                                                  OpCodes.Ldc_I4_4,
                                                  OpCodes.Ldc_I4_5,
                                                  OpCodes.Ldc_I4_6,
                                                  OpCodes.Ldc_I4_7,
                                                  OpCodes.Ldc_I4_8
                                              };
                    // The table starts at -1, so the value is offset by one: -1 selects Ldc_I4_M1,
                    // 0 selects Ldc_I4_0, and 8 selects Ldc_I4_8.
                    Emit(opCodeMapping[s + 1]);
                }
                else if (s >= SByte.MinValue && s <= SByte.MaxValue)
                {
                    // Ldc_I4_S pushes 'byte' onto the stack
                    // and signextends it.
                    Emit(OpCodes.Ldc_I4_S, (byte)s);
                }
                else
                {
                    Emit(OpCodes.Ldc_I4, s);
                }
            }
            else if (valueType == typeof(int))
            {
                int i = Convert.ToInt32(value, CultureInfo.InvariantCulture);
                if (i >= -1 && i <= 8)
                {
                    var opCodeMapping = new[] {
                                                  OpCodes.Ldc_I4_M1,
                                                  OpCodes.Ldc_I4_0,
                                                  OpCodes.Ldc_I4_1,
                                                  OpCodes.Ldc_I4_2,
                                                  OpCodes.Ldc_I4_3,
                                                  OpCodes.Ldc_I4_4,
                                                  OpCodes.Ldc_I4_5,
                                                  OpCodes.Ldc_I4_6,
                                                  OpCodes.Ldc_I4_7,
                                                  OpCodes.Ldc_I4_8
                                              };
                    Emit(opCodeMapping[i + 1]);
                }
                else if (i >= SByte.MinValue && i <= SByte.MaxValue)
                {
                    // Ldc_I4_S pushes 'byte' onto the stack
                    // and signextends it.
                    Emit(OpCodes.Ldc_I4_S, (byte)i);
                }
                else
                {
                    Emit(OpCodes.Ldc_I4, i);
                }
            }
            else if (valueType == typeof(Int64))
            {
                Int64 i = Convert.ToInt64(value, CultureInfo.InvariantCulture);
                Emit(OpCodes.Ldc_I8, i);
            }
            else if (valueType == typeof(byte))
            {
                byte b = Convert.ToByte(value, CultureInfo.InvariantCulture);
                // Ldc_I4_S sign-extends its operand, so only 0..127 can use it. 200 would load as
                // -56, so larger bytes use the full Ldc_I4.
                if (b <= SByte.MaxValue)
                {
                    Emit(OpCodes.Ldc_I4_S, b);
                }
                else
                {
                    Emit(OpCodes.Ldc_I4, (int)b);
                }
            }
            else if (valueType == typeof(ushort))
            {
                ushort s = Convert.ToUInt16(value, CultureInfo.InvariantCulture);
                // The short reinterpretation is used only to test for the short-form opcodes.
                // Values 0..8 keep their value under the cast.
                var s2 = (short)s;
                if (s2 >= 0 && s2 <= 8)
                {
                    var opCodeMapping = new[] {
                                                  OpCodes.Ldc_I4_M1,
                                                  OpCodes.Ldc_I4_0,
                                                  OpCodes.Ldc_I4_1,
                                                  OpCodes.Ldc_I4_2,
                                                  OpCodes.Ldc_I4_3,
                                                  OpCodes.Ldc_I4_4,
                                                  OpCodes.Ldc_I4_5,
                                                  OpCodes.Ldc_I4_6,
                                                  OpCodes.Ldc_I4_7,
                                                  OpCodes.Ldc_I4_8
                                              };
                    Emit(opCodeMapping[s2 + 1]);
                }
                else if (s <= SByte.MaxValue)
                {
                    Emit(OpCodes.Ldc_I4_S, (byte)s);
                }
                else
                {
                    Emit(OpCodes.Ldc_I4, s);
                }
            }
            else if (valueType == typeof(uint))
            {
                uint i = Convert.ToUInt32(value, CultureInfo.InvariantCulture);
                // The int reinterpretation has the same 32 bits as the uint. 4294967295 becomes -1
                // and is emitted as Ldc_I4_M1, which pushes the identical bit pattern.
                var i2 = (int)i;
                if (i2 >= -1 && i2 <= 8)
                {
                    var opCodeMapping = new[] {
                                                  OpCodes.Ldc_I4_M1,
                                                  OpCodes.Ldc_I4_0,
                                                  OpCodes.Ldc_I4_1,
                                                  OpCodes.Ldc_I4_2,
                                                  OpCodes.Ldc_I4_3,
                                                  OpCodes.Ldc_I4_4,
                                                  OpCodes.Ldc_I4_5,
                                                  OpCodes.Ldc_I4_6,
                                                  OpCodes.Ldc_I4_7,
                                                  OpCodes.Ldc_I4_8
                                              };
                    Emit(opCodeMapping[i2 + 1]);
                }
                else if (i2 >= SByte.MinValue && i2 <= SByte.MaxValue)
                {
                    // Ldc_I4_S pushes 'byte' onto the stack
                    // and signextends it.
                    Emit(OpCodes.Ldc_I4_S, (byte)i);
                }
                else
                {
                    Emit(OpCodes.Ldc_I4, (int)i);
                }
            }
            else if (valueType == typeof(ulong))
            {
                var i = Convert.ToUInt64(value, CultureInfo.InvariantCulture);
                // The long cast keeps the 64-bit pattern. UInt64.MaxValue is loaded as Ldc_I8 -1.
                Emit(OpCodes.Ldc_I8, (Int64)i);
            }
            else if (valueType == typeof(float))
            {
                float x = Convert.ToSingle(value, CultureInfo.InvariantCulture);
                Emit(OpCodes.Ldc_R4, x);
            }
            else if (valueType == typeof(double))
            {
                double x = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                Emit(OpCodes.Ldc_R8, x);
            }
            else if (valueType == typeof(string))
            {
                string x = Convert.ToString(value, CultureInfo.InvariantCulture);
                Emit(OpCodes.Ldstr, x);
            }
            else if (valueType == typeof(char))
            {
                char c = Convert.ToChar(value, CultureInfo.InvariantCulture);
                // A char is pushed as its UTF-16 code unit in an int32.
                Emit(OpCodes.Ldc_I4, c);
            }
            else if (valueType == typeof(bool))
            {
                OpCode opcode = Convert.ToBoolean(value, CultureInfo.InvariantCulture) ? OpCodes.Ldc_I4_1 : OpCodes.Ldc_I4_0;
                Emit(opcode);
            }
            else if (valueType.IsArray)
            {
                // Arrays are rebuilt element by element in IL. The constant object itself is not
                // embedded in the emitted code.
                Array arr = value as Array;
                Type arrElementType = valueType.GetElementType();

                // allocate array
                if (arr.Rank == 1)
                {
                    LoadConstantOnTheStack(arr.Length);
                    Emit(OpCodes.Newarr, arrElementType);
                }
                else
                {
                    ConstructorInfo constructorInfo = GetArrayConstructor(valueType);
                    for (int i = 0; i < arr.Rank; i++)
                    {
                        LoadConstantOnTheStack(arr.GetLength(i));
                    }
                    // Multi-dimensional arrays have no Newarr. They are created through the array
                    // type's constructor, which takes one int length per dimension.
                    Emit(OpCodes.Newobj, constructorInfo);
                }

                // See if any elements need to be set (i.e. is the array the CLR
                // default where every value is the CLR default value?)
                bool isAllCLRDefault = true;
                // Fresh arrays are already zero-filled, so when every element equals its type's
                // default no store is emitted.
                var enumerator = arr.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    if (!IsCLRDefaultData(enumerator.Current, arrElementType))
                    {
                        isAllCLRDefault = false;
                        break;
                    }
                }

                // If not, set each value one by one.
                if (!isAllCLRDefault)
                {
                    MethodInfo methodSetElement = valueType.GetMethod("Set", BindingFlags.Instance | BindingFlags.Public);
                    LocalBuilder arrayLocal = DeclareLocal(valueType);
                    // Each store consumes the array reference, so the array is parked in a local
                    // and reloaded for every element and once more at the end.
                    StoreLocal(arrayLocal);

                    int[] index = new int[arr.Rank];
                    foreach (object element in arr)
                    {
                        // Default elements are skipped, but the index still advances below so it
                        // stays in step with the enumeration.
                        if (!IsCLRDefaultData(element, arrElementType))
                        {
                            LoadLocalByValue(arrayLocal);
                            foreach (int indexPart in index)
                            {
                                LoadConstantOnTheStack(indexPart);
                            }
                            LoadConstantOnTheStack(element);
                            if (arr.Rank == 1)
                            {
                                Emit(OpCodes.Stelem, arrElementType);
                            }
                            else
                            {
                                // Rank above 1 has no Stelem. The array's Set method takes the
                                // indices followed by the value.
                                EmitCall(methodSetElement);
                            }
                        }
                        IncrementMultiDimensionalIndex(index, arr);
                    }
                    LoadLocalByValue(arrayLocal);
                }
            }
            else
            {
                bool valueWasLoaded = false;

                // try to build an XAML representation of the constant
                var xamlText = _xamlGenerator != null ? _xamlGenerator.Generate(value, valueType) : null;
                if (!string.IsNullOrEmpty(xamlText))
                {
                    LoadConstantOnTheStack(xamlText);

                    // call back to a method, running on the UI thread, to instantiate the XAML
                    // from its textual description
                    MethodInfo xamlLoadInUIMethodInfo = typeof(ExecutionHelper).GetMethod("XamlLoadInUI");
                    EmitCall(xamlLoadInUIMethodInfo);

                    // the output of the loading call is an opaque object that represents the instantiated
                    // XAML object; we have to convert it into the expected type in the destination data type
                    ConvertStackValue(BuiltinDataType.Object, dataType);

                    valueWasLoaded = true;
                }

                if (!valueWasLoaded)
                {
                    // Without a XAML form, the constant's value is dropped and the type's default
                    // is loaded instead.
                    this.EmitLoadDefaultValue(dataType);
                }
            }
        }

        /// <summary>
        /// Determines whether data is the default value of its type in the CLR.
        /// </summary>
        /// <remarks>
        /// All CLR values that are value types are compared by
        /// <see cref="object.Equals(object, object)"/>
        /// with a default-constructed instance. For reference types
        /// the only default is null.
        /// </remarks>
        /// <typeparam name="T">Constant type.</typeparam>
        /// <param name="data">Constant value.</param>
        /// <param name="dataType">Type of the constant value.</param>
        /// <returns>true if data is the default for valueType in the CLR,
        /// otherwise false</returns>
        internal static bool IsCLRDefaultData<T>(T data, Type dataType)
        {
            // Value types are compared with a freshly constructed default instance, for example 0,
            // false or a zeroed struct. A boxed int 0 therefore counts as default for Int32.
            if (dataType.IsValueType)
                return object.Equals(data, (object)Activator.CreateInstance(dataType));
            else //It's a reference type, and the only default is null
                return data == null;
        }

        /// <summary>
        /// Increments <paramref name="index"/> to traverse the indices of <paramref name="array"/>.
        /// </summary>
        /// <param name="index">Array of integers.</param>
        /// <param name="array">Array to traverse.</param>
        private static void IncrementMultiDimensionalIndex(int[] index, Array array)
        {
            // Odometer-style step: the last dimension advances fastest, and a dimension that
            // reaches its length resets to 0 and carries into the one before it. This matches the
            // order in which foreach walks a multi-dimensional array, so the index always names
            // the element just visited. For lengths 2x3, [0,2] becomes [1,0]. After the last
            // element, every part wraps back to 0.
            for (int dim = index.Length; --dim >= 0 && (++index[dim] == array.GetLength(dim)); index[dim] = 0)
            {
                ;
            }
        }
        
        /// <summary>
        /// Generates a local variable that can be stored to or loaded on the stack.
        /// </summary>
        /// <param name="type">Type of local variable.</param>
        /// <returns><see cref="LocalBuilder" /> to access variable on the stack or
        /// to store variable to the stack.</returns>
        internal LocalBuilder DeclareLocal(Type type)
        {
            LocalBuilder local = _generator.DeclareLocal(type);
            return local;
        }

        /// <summary>
        /// Defines a label.
        /// </summary>
        /// <returns>Label.</returns>
        virtual internal Label DefineLabel()
        {
            Label label = _generator.DefineLabel();
            return label;
        }

        /// <summary>
        /// Stores a value from top of the evaluation stack into a local variable.
        /// </summary>
        /// <param name="local"><see cref="LocalBuilder"/> used to store local variable.</param>
        internal void StoreLocal(LocalBuilder local)
        {
            // Indices 0–3 have one-byte opcodes, and Stloc_S takes a one-byte index up to 255.
            // Anything above that needs the long form.
            if (local.LocalIndex < 4)
            {
                var opCodes = new[] { OpCodes.Stloc_0, OpCodes.Stloc_1, OpCodes.Stloc_2, OpCodes.Stloc_3 };
                Emit(opCodes[local.LocalIndex]);
            }
            else if (local.LocalIndex < 256)
            {
                Emit(OpCodes.Stloc_S, local);
            }
            else
            {
                Emit(OpCodes.Stloc, local);
            }
        }

        /// <summary>
        /// Loads a local onto the stack.
        /// </summary>
        /// <param name="local"><see cref="LocalBuilder"/> used to load local variable.</param>
        /// <param name="isByReference">True to load variable by reference.</param>
        internal void LoadLocal(LocalBuilder local, bool isByReference = false)
        {
            if (isByReference)
            {
                LoadLocalByReference(local);
            }
            else
            {
                LoadLocalByValue(local);
            }
        }

        /// <summary>
        /// Loads a reference to a local onto the stack.
        /// </summary>
        /// <param name="local"><see cref="LocalBuilder"/> used to load local variable.</param>
        internal void LoadLocalByReference(LocalBuilder local)
        {
            // Ldloca_S takes a one-byte index, so locals 256 and above need Ldloca.
            if (local.LocalIndex < 256)
            {
                Emit(OpCodes.Ldloca_S, local);
            }
            else
            {
                Emit(OpCodes.Ldloca, local);
            }
        }

        /// <summary>
        /// Loads a value of a local onto the stack.
        /// </summary>
        /// <param name="local">Local.</param>
        internal void LoadLocalByValue(LocalBuilder local)
        {
            // Same index ranges as StoreLocal: 0–3 short opcodes, then the one-byte _S form, then
            // the long form.
            if (local.LocalIndex < 4)
            {
                var opCodes = new[] { OpCodes.Ldloc_0, OpCodes.Ldloc_1, OpCodes.Ldloc_2, OpCodes.Ldloc_3 };
                Emit(opCodes[local.LocalIndex]);
            }
            else if (local.LocalIndex < 256)
            {
                Emit(OpCodes.Ldloc_S, local);
            }
            else
            {
                Emit(OpCodes.Ldloc, local);
            }
        }

        /// <summary>
        /// Converts type on stack to another type.
        /// </summary>
        /// <param name="typeOnStack">IDataType of data on the stack.</param>
        /// <param name="desiredType">IDataType that data on the stack will be converted to.</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "TODO")]
        internal void ConvertStackValue(IDataType typeOnStack, IDataType desiredType)
        {
             // Assignable types need no conversion, except when the target is Object: then value
             // types are boxed and null arrays are replaced.
             if (!desiredType.IsAssignableFrom(typeOnStack))
             {
                 if (typeOnStack.FullName == "System.Object")
                 {
                     if (desiredType.IsValueType)
                     {
                         // From Object, value types are unboxed. Reference types use Isinst, which
                         // yields null rather than throwing when the object is another type.
                         this.Emit(OpCodes.Unbox_Any, desiredType.CompiledType);
                     }
                     else
                     {
                         this.Emit(OpCodes.Isinst, desiredType.CompiledType);
                     }
                 }
                 else if (desiredType.IsArray)
                 {
                     this.GenConvertArray(typeOnStack, desiredType);
                 }
                 else if (typeOnStack.IsPrimitive && desiredType.IsPrimitive)
                 {
                     switch (desiredType.FullName)
                     {
                         case "System.Single":
                             if (NumericDataTypeHelper.IsUnsignedInteger(typeOnStack))
                             {
                                 // Conv_R_Un first reinterprets the integer on the stack as
                                 // unsigned. Without it, a uint of 4294967295 would convert as -1
                                 // and become -1.0.
                                 this.Emit(OpCodes.Conv_R_Un);
                             }
                             this.Emit(OpCodes.Conv_R4);
                             break;
                         case "System.Double":
                             if (NumericDataTypeHelper.IsUnsignedInteger(typeOnStack))
                             {
                                 this.Emit(OpCodes.Conv_R_Un);
                             }
                             this.Emit(OpCodes.Conv_R8);
                             break;
                         case "System.SByte":
                             {
                                 Label done = this.DefineLabel();

                                 if (typeOnStack == BuiltinDataType.Double || typeOnStack == BuiltinDataType.Single)
                                 {
                                     // For a float source, the range guard either jumps to done
                                     // with a saturated integer, or leaves a rounded double for
                                     // the Conv below.
                                     this.GenFloatToInt(typeOnStack, SByte.MinValue, SByte.MaxValue, done);
                                 }
                                 if (NumericDataTypeHelper.IsUnsignedInteger(typeOnStack))
                                 {
                                     this.Emit(OpCodes.Conv_U1);
                                 }
                                 else
                                 {
                                     this.Emit(OpCodes.Conv_I1);
                                 }

                                 this.MarkLabel(done);
                             }
                             break;
                         case "System.Int16":
                             {
                                 Label done = this.DefineLabel();

                                 if (typeOnStack == BuiltinDataType.Double || typeOnStack == BuiltinDataType.Single)
                                 {
                                     this.GenFloatToInt(typeOnStack, Int16.MinValue, Int16.MaxValue, done);
                                 }
                                 if (NumericDataTypeHelper.IsUnsignedInteger(typeOnStack))
                                 {
                                     this.Emit(OpCodes.Conv_U2);
                                 }
                                 else
                                 {
                                     this.Emit(OpCodes.Conv_I2);
                                 }

                                 this.MarkLabel(done);
                             }
                             break;
                         case "System.Boolean":
                         // Boolean shares the Int32 path, so a nonzero value of another type is
                         // not normalized to 1 here.
                         case "System.Int32":
                             {
                                 Label done = this.DefineLabel();

                                 if (typeOnStack == BuiltinDataType.Double || typeOnStack == BuiltinDataType.Single)
                                 {
                                     this.GenFloatToInt(typeOnStack, Int32.MinValue, Int32.MaxValue, done);
                                 }
                                 if (NumericDataTypeHelper.IsUnsignedInteger(typeOnStack))
                                 {
                                     this.Emit(OpCodes.Conv_U4);
                                 }
                                 else
                                 {
                                     this.Emit(OpCodes.Conv_I4);
                                 }
                                 this.MarkLabel(done);
                             }
                             break;
                         case "System.Int64":
                             {
                                 Label done = this.DefineLabel();

                                 if (typeOnStack == BuiltinDataType.Double || typeOnStack == BuiltinDataType.Single)
                                 {
                                     this.GenFloatToInt64(typeOnStack, done);
                                 }
                                 if (NumericDataTypeHelper.IsUnsignedInteger(typeOnStack))
                                 {
                                     this.Emit(OpCodes.Conv_U8);
                                 }
                                 else
                                 {
                                     this.Emit(OpCodes.Conv_I8);
                                 }
                                 this.MarkLabel(done);
                             }
                             break;
                         case "System.Byte":
                             {
                                 Label done = this.DefineLabel();

                                 if (typeOnStack == BuiltinDataType.Double || typeOnStack == BuiltinDataType.Single)
                                 {
                                     this.GenFloatToUInt(typeOnStack, Byte.MaxValue, done);
                                 }
                                 if (NumericDataTypeHelper.IsSignedInteger(typeOnStack))
                                 {
                                     this.Emit(OpCodes.Conv_I1);
                                 }
                                 else
                                 {
                                     this.Emit(OpCodes.Conv_U1);
                                 }
                                 this.MarkLabel(done);
                             }
                             break;
                         case "System.UInt16":
                         case "System.Char":
                             {
                                 Label done = this.DefineLabel();

                                 if (typeOnStack == BuiltinDataType.Double || typeOnStack == BuiltinDataType.Single)
                                 {
                                     this.GenFloatToUInt(typeOnStack, UInt16.MaxValue, done);
                                 }
                                 if (NumericDataTypeHelper.IsSignedInteger(typeOnStack))
                                 {
                                     this.Emit(OpCodes.Conv_I2);
                                 }
                                 else
                                 {
                                     this.Emit(OpCodes.Conv_U2);
                                 }
                                 this.MarkLabel(done);
                             }
                             break;
                         case "System.UInt32":
                             {
                                 Label done = this.DefineLabel();

                                 if (typeOnStack == BuiltinDataType.Double || typeOnStack == BuiltinDataType.Single)
                                 {
                                     this.GenFloatToUInt(typeOnStack, UInt32.MaxValue, done);
                                 }
                                 if (NumericDataTypeHelper.IsSignedInteger(typeOnStack))
                                 {
                                     this.Emit(OpCodes.Conv_I4);
                                 }
                                 else
                                 {
                                     this.Emit(OpCodes.Conv_U4);
                                 }
                                 this.MarkLabel(done);
                             }
                             break;
                         case "System.UInt64":
                             {
                                 Label done = this.DefineLabel();

                                 if (typeOnStack == BuiltinDataType.Double || typeOnStack == BuiltinDataType.Single)
                                 {
                                     this.GenFloatToUInt64(typeOnStack, done);
                                 }
                                 if (NumericDataTypeHelper.IsSignedInteger(typeOnStack))
                                 {
                                     this.Emit(OpCodes.Conv_I8);
                                 }
                                 else
                                 {
                                     this.Emit(OpCodes.Conv_U8);
                                 }
                                 this.MarkLabel(done);
                             }
                             break;
                         default:
                             // Only primitive targets listed above are handled, so any other
                             // primitive pair fails at compile time.
                             throw new ArgumentException("Unexpected conversion: " + typeOnStack.FullName + " to " + desiredType.FullName);
                     }
                 }
                 else
                 {
                     //if conversion wasn't built-in, try to find a conversion
                     MethodInfo conversion = ILGeneratorWrapper.FindConversionBetweenTypes(typeOnStack, desiredType);

                     if (conversion == null)
                     {
                         throw new ArgumentException("Unexpected conversion: " + typeOnStack.FullName + " to " + desiredType.FullName);
                     }

                     this.EmitCall(conversion);
                 }
             }
            else
            {
                if (desiredType.FullName == "System.Object")
                {
                    if (typeOnStack.IsValueType)
                    {
                        this.Emit(OpCodes.Box, typeOnStack.CompiledType);
                    }
                    else if (typeOnStack.IsArray)
                    {
                        // A null array wired to Object is replaced by an empty array of the same
                        // rank, so the receiver never sees null. A non-null array passes through
                        // unchanged.
                        Label skipAllocate = DefineLabel();
                        // if the array is not null, keep it
                        Emit(OpCodes.Dup);
                        Emit(OpCodes.Brtrue, skipAllocate);
                        // the array is null; replace it with an empty array of the same rank
                        Emit(OpCodes.Pop);

                        // Every dimension of the replacement array has length 0.
                        LocalStackObject loc = new LocalStackObject(typeOnStack);

                        int rank = typeOnStack.GetArrayRank();
                        var constzero = new ConstantStackObject(0);
                        var dimLengths = new ConstantStackObject[rank];
                        for (int i = 0; i < rank; i++)
                        {
                            dimLengths[i] = constzero;
                        }
                        this.EmitAllocateArray(loc, dimLengths);
                        
                        loc.LoadOnStack(this);
                        
                        MarkLabel(skipAllocate);
                    }
                }
            }
        }

        private void GenConvertArray(IDataType typeOnStack, IDataType desiredType)
        {
            // Only the element type may differ. The rank must already match.
            LogicException.Assert(desiredType.GetArrayRank() == typeOnStack.GetArrayRank(), "Cannot convert arrays of different rank.");

            IDataType fromElementType = typeOnStack.GetElementType();
            IDataType toElementType = desiredType.GetElementType();
            LocalStackObject sourceVar = new LocalStackObject(typeOnStack);
            LocalStackObject toVar = new LocalStackObject(desiredType);

            Label nullLabel = this.DefineLabel();
            Label doneLabel = this.DefineLabel();

            // store the on-stack value into a local
            sourceVar.StoreFromStack(this);

            // check to see if it's null
            sourceVar.LoadOnStack(this);
            this.Emit(OpCodes.Brfalse, nullLabel);

            // create the new array
            int rank = desiredType.GetArrayRank();
            LocalStackObject[] dimLengths = new LocalStackObject[rank];
            for (int i = 0; i < rank; i++)
            {
                dimLengths[i] = new LocalStackObject(BuiltinDataType.Int32);

                // get the dimension size of the input array and save it
                EmitGetLength(sourceVar, i, false);
                dimLengths[i].StoreFromStack(this);
            }
            // The destination has the same dimension lengths as the source.
            EmitAllocateArray(toVar, dimLengths);

            // copy each element by iterating over the source array and setting the
            // destination
            if (toElementType.IsSubclassOf(fromElementType) || (
                // not only does the type need to grow, but the floating point-ness has to stay the same
                (NumericDataTypeHelper.IsInteger(toElementType) || NumericDataTypeHelper.IsFloatingPoint(toElementType)) &&
                   NumericDataTypeHelper.IsFloatingPoint(toElementType) == NumericDataTypeHelper.IsFloatingPoint(fromElementType) &&
                   NumericDataTypeHelper.SizeOfNumericType(toElementType) >= NumericDataTypeHelper.SizeOfNumericType(fromElementType) &&
                   (NumericDataTypeHelper.IsUnsignedInteger(toElementType) == NumericDataTypeHelper.IsUnsignedInteger(fromElementType) ||
                    (NumericDataTypeHelper.IsUnsignedInteger(fromElementType) && NumericDataTypeHelper.SizeOfNumericType(toElementType) > NumericDataTypeHelper.SizeOfNumericType(fromElementType)))))
            {
                // do the fast copy
                MethodInfo methodArrayCopy = typeof(Array).GetMethod("Copy", new Type[] { typeof(Array), typeof(Array), typeof(int) });
                sourceVar.LoadOnStack(this);
                toVar.LoadOnStack(this);
                // The default label means no null check is emitted. The source was already tested
                // above.
                EmitArrayLength(sourceVar, new Label());
                EmitCall(methodArrayCopy);
            }
            else
            {
                // do the slow copy
                // begin loop
                Label[] loopBeginLabels;
                Label[] loopEndLabels;
                LocalStackObject[] loopCounts;
                EmitArrayLoopBegin(typeOnStack, out loopBeginLabels, out loopEndLabels, out loopCounts);
                {
                    // store value
                    toVar.LoadOnStack(this);
                    foreach (var loopCount in loopCounts)
                    {
                        loopCount.LoadOnStack(this);
                    }
                    EmitArrayLoadAndIndex(sourceVar, loopCounts);

                    // Each element goes through the same scalar conversion, including the float
                    // range guards.
                    ConvertStackValue(typeOnStack.GetElementType(), desiredType.GetElementType());

                    EmitArrayStore(toVar.GetStackType());
                }
                EmitArrayLoopEnd(typeOnStack, dimLengths, loopBeginLabels, loopEndLabels, loopCounts);
            }

            // load for-loop output onto the stack
            toVar.LoadOnStack(this);
            // Both branches leave exactly one array reference, so the stack depth matches at
            // doneLabel.
            Emit(OpCodes.Br_S, doneLabel);

            // a null input array converts to null
            this.MarkLabel(nullLabel);
            this.Emit(OpCodes.Ldnull);

            this.MarkLabel(doneLabel);
        }

        /// <summary>
        /// Ensures that value on the stack is in the range when it is of floating point type.
        /// </summary>
        /// <param name="typeOnStack">Type on the stack.</param>
        /// <param name="minValue">Minimum value.</param>
        /// <param name="maxValue">Maximum value.</param>
        /// <param name="done">Label specifing where to jump if it turns out that value is out of range.</param>
        private void GenFloatToInt(IDataType typeOnStack, int minValue, int maxValue, Label done)
        {
            LocalBuilder typeOnStackLocal = this.DeclareLocal(typeOnStack.CompiledType);
            Label nextBound = this.DefineLabel();
            Label inRange = this.DefineLabel();
            Label isNan = this.DefineLabel();
            this.StoreLocal(typeOnStackLocal);
            this.LoadLocalByValue(typeOnStackLocal);
            // The minimum bounds used here (SByte, Int16 and Int32 minimums) are powers of two, so
            // they are exact as floats. Bgt on a NaN is false, so NaN falls into this branch and
            // is separated out below.
            this.Emit(OpCodes.Ldc_R4, (float)minValue);
            this.EmitTypedOp(OpCodes.Bgt, nextBound, typeOnStack);
            this.LoadLocalByValue(typeOnStackLocal);
            this.EmitCall(typeOnStack.CompiledType.GetMethod("IsNaN", new[] { typeOnStack.CompiledType }));
            // NaN fails both ordered comparisons, so without this test it would load the minimum.
            // It is mapped to 0 instead.
            this.Emit(OpCodes.Brtrue, isNan);
            this.Emit(OpCodes.Ldc_I4, minValue);
            // The out-of-range paths jump straight to the caller's done label with an
            // already-integer value on the stack. This skips the caller's Conv_* opcode, which is
            // meant only for the rounded double that the in-range path leaves.
            this.Emit(OpCodes.Br, done);
            this.MarkLabel(isNan);
            this.Emit(OpCodes.Ldc_I4_0);
            this.Emit(OpCodes.Br, done);
            this.MarkLabel(nextBound);
            this.LoadLocalByValue(typeOnStackLocal);
            // The maximum is pushed as a double when a float cannot hold it exactly.
            // Int32.MaxValue (2147483647) rounds to 2147483648f, so comparing a double against the
            // float would let 2147483647.5 through as in range. A float on the stack is compared
            // as a float, because a float cannot reach between the two values anyway.
            if ((double)maxValue != (double)(float)maxValue && typeOnStack != BuiltinDataType.Single)
            {
                this.Emit(OpCodes.Ldc_R8, (double)maxValue);
            }
            else
            {
                this.Emit(OpCodes.Ldc_R4, (float)maxValue);
            }
            this.EmitTypedOp(OpCodes.Blt, inRange, typeOnStack);
            this.Emit(OpCodes.Ldc_I4, maxValue);
            this.Emit(OpCodes.Br, done);
            this.MarkLabel(inRange);
            this.LoadLocalByValue(typeOnStackLocal);
            // In range, the value is widened to double and rounded with Math.Round(double), which
            // rounds halves to even: 2.5 gives 2 and 3.5 gives 4. The caller's Conv_* then
            // truncates an already whole number.
            this.ConvertStackValue(typeOnStack, BuiltinDataType.Double); // move stack type closer to destination
            MethodInfo roundMethod = typeof(System.Math).GetMethod("Round", new[] { typeof(double) }); // stack type mimics round method
            this.EmitCall(roundMethod); // round call
        }

        /// <summary>
        /// Ensures that value on the stack is in the range when it is of floating point type.
        /// </summary>
        /// <param name="typeOnStack">Type on the stack.</param>
        /// <param name="maxValue">Maximum value.</param>
        /// <param name="done">Label specifing where to jump if it turns out that value is out of range.</param>
        private void GenFloatToUInt(IDataType typeOnStack, uint maxValue, Label done)
        {
            LocalBuilder typeOnStackLocal = this.DeclareLocal(typeOnStack.CompiledType);
            Label nextBound = this.DefineLabel();
            Label inRange = this.DefineLabel();
            this.StoreLocal(typeOnStackLocal);
            this.LoadLocalByValue(typeOnStackLocal);
            // Negative values and NaN both fail "> 0" and yield 0. An unsigned target needs no
            // separate NaN test.
            this.Emit(OpCodes.Ldc_R4, 0f);
            this.EmitTypedOp(OpCodes.Bgt, nextBound, typeOnStack);
            this.Emit(OpCodes.Ldc_I4_0);
            this.Emit(OpCodes.Br, done);
            this.MarkLabel(nextBound);
            this.LoadLocalByValue(typeOnStackLocal);
            if ((double)maxValue != (double)(float)maxValue && typeOnStack != BuiltinDataType.Single)
            {
                this.Emit(OpCodes.Ldc_R8, (double)maxValue);
            }
            else
            {
                this.Emit(OpCodes.Ldc_R4, (float)maxValue);
            }
            this.EmitTypedOp(OpCodes.Blt, inRange, typeOnStack);
            // The cast keeps the bit pattern. UInt32.MaxValue becomes -1, which holds the same 32
            // bits on the evaluation stack.
            this.Emit(OpCodes.Ldc_I4, (int)maxValue);
            this.Emit(OpCodes.Br, done);
            this.MarkLabel(inRange);
            this.LoadLocalByValue(typeOnStackLocal);
            this.ConvertStackValue(typeOnStack, BuiltinDataType.Double);
            MethodInfo roundMethod = typeof(System.Math).GetMethod("Round", new[] { typeof(double) });
            this.EmitCall(roundMethod);
        }

        /// <summary>
        /// Ensures that value on the stack is in the range when it is of floating point type.
        /// </summary>
        /// <param name="typeOnStack">Type on the stack.</param>
        /// <param name="done">Label specifing where to jump if it turns out that value is out of range.</param>
        private void GenFloatToInt64(IDataType typeOnStack, Label done)
        {
            const long minValue = Int64.MinValue;
            const long maxValue = Int64.MaxValue;
            LocalBuilder typeOnStackLocal = this.DeclareLocal(typeOnStack.CompiledType);
            Label nextBound = this.DefineLabel();
            Label inRange = this.DefineLabel();
            Label isNan = this.DefineLabel();
            this.StoreLocal(typeOnStackLocal);
            this.LoadLocalByValue(typeOnStackLocal);
            // Int64.MinValue is -2^63, which is exact as a float.
            this.Emit(OpCodes.Ldc_R4, (float)minValue);
            this.EmitTypedOp(OpCodes.Bgt, nextBound, typeOnStack);
            this.LoadLocalByValue(typeOnStackLocal);
            this.EmitCall(typeOnStack.CompiledType.GetMethod("IsNaN", new[] { typeOnStack.CompiledType }));
            this.Emit(OpCodes.Brtrue, isNan);
            this.Emit(OpCodes.Ldc_I8, minValue);
            this.Emit(OpCodes.Br, done);
            this.MarkLabel(isNan);
            this.Emit(OpCodes.Ldc_I8, 0L);
            this.Emit(OpCodes.Br, done);
            this.MarkLabel(nextBound);
            this.LoadLocalByValue(typeOnStackLocal);
            // This float equals 2^63 (9223372036854775808), one above Int64.MaxValue, which no
            // float can hold exactly. Any value at or above it saturates to Int64.MaxValue.
            this.Emit(OpCodes.Ldc_R4, 9.223372E+18f);
            this.EmitTypedOp(OpCodes.Blt, inRange, typeOnStack);
            this.Emit(OpCodes.Ldc_I8, maxValue);
            this.Emit(OpCodes.Br, done);
            this.MarkLabel(inRange);
            this.LoadLocalByValue(typeOnStackLocal);
            this.ConvertStackValue(typeOnStack, BuiltinDataType.Double);
            MethodInfo roundMethod = typeof(System.Math).GetMethod("Round", new[] { typeof(double) });
            this.EmitCall(roundMethod);
        }

        /// <summary>
        /// Ensures that value on the stack is in the range when it is of floating point type.
        /// </summary>
        /// <param name="typeOnStack">Type on the stack.</param>
        /// <param name="done">Label specifing where to jump if it turns out that value is out of range.</param>
        private void GenFloatToUInt64(IDataType typeOnStack, Label done)
        {
            const ulong maxValue = UInt64.MaxValue;
            LocalBuilder typeOnStackLocal = this.DeclareLocal(typeOnStack.CompiledType);
            Label nextBound = this.DefineLabel();
            Label inRange = this.DefineLabel();
            this.StoreLocal(typeOnStackLocal);
            this.LoadLocalByValue(typeOnStackLocal);
            this.Emit(OpCodes.Ldc_R4, 0f);
            this.EmitTypedOp(OpCodes.Bgt, nextBound, typeOnStack);
            // Negative values and NaN fail "> 0" and produce 0.
            this.Emit(OpCodes.Ldc_I8, 0L);
            this.Emit(OpCodes.Br, done);
            this.MarkLabel(nextBound);
            this.LoadLocalByValue(typeOnStackLocal);
            // This float equals 2^64, one above UInt64.MaxValue. Any value at or above it
            // saturates to UInt64.MaxValue.
            this.Emit(OpCodes.Ldc_R4, 1.8446744E+19f); 
            this.EmitTypedOp(OpCodes.Blt, inRange, typeOnStack);
            // unchecked keeps all 64 bits set, which is UInt64.MaxValue reinterpreted as a long
            // for Ldc_I8.
            this.Emit(OpCodes.Ldc_I8, unchecked((long)maxValue));
            this.Emit(OpCodes.Br, done);
            this.MarkLabel(inRange);
            this.LoadLocalByValue(typeOnStackLocal);
            this.ConvertStackValue(typeOnStack, BuiltinDataType.Double);
            MethodInfo roundMethod = typeof(System.Math).GetMethod("Round", new[] { typeof(double) });
            this.EmitCall(roundMethod);
        }

        /// <summary>
        /// Finds implicit conversion from source type (<paramref name="sourceType"/> to destination type
        /// <paramref name="destinationType"/>.
        /// </summary>
        /// <param name="sourceType">IDataType of value on the stack.</param>
        /// <param name="destinationType">Type to convert value on the stack to.</param>
        /// <returns>Conversion method.</returns>
        internal static MethodInfo FindConversionBetweenTypes(IDataType sourceType, IDataType destinationType)
        {
            // The implicit operator is searched first on the source type and then on the
            // destination type. Return and parameter types must match exactly, and the first match
            // wins.
            foreach (MethodInfo candidateConversionMethodInfo in sourceType.CompiledType.GetMethods())
            {
                if (
                    candidateConversionMethodInfo.Name == "op_Implicit" && candidateConversionMethodInfo.ReturnType == destinationType.CompiledType &&
                    candidateConversionMethodInfo.GetParameters().Length == 1 && candidateConversionMethodInfo.GetParameters()[0].ParameterType == sourceType.CompiledType
                   )
                {
                    return candidateConversionMethodInfo;
                }
            }
            foreach (MethodInfo candidateConversionMethodInfo in destinationType.CompiledType.GetMethods())
            {
                if (
                    candidateConversionMethodInfo.Name == "op_Implicit" && candidateConversionMethodInfo.ReturnType == destinationType.CompiledType &&
                    candidateConversionMethodInfo.GetParameters().Length == 1 && candidateConversionMethodInfo.GetParameters()[0].ParameterType == sourceType.CompiledType
                   )
                {
                    return candidateConversionMethodInfo;
                }
            }

            return null;
        }

        /// <summary>
        /// Emits code to get current run context.
        /// </summary>
        /// <returns><see cref="LocalStackObject"/> with current run context stored in it.</returns>
        internal LocalStackObject EmitGetCurrentRunContext()
        {
            var methodInfo = typeof(ExecutionContextManager).GetMethod("GetCurrentRunContext");
            var runContext = new LocalStackObject(BuiltinDataType.FromType(typeof(RunContext)));
            EmitCall(methodInfo);
            runContext.StoreFromStack(this);
            return runContext;
        }

        /// <summary>
        /// Emits code that checks whether VI is aborting and throws exception if it does.
        /// </summary>
        /// <param name="runContext">Run context.</param>
        internal void EmitAbortCheck(LocalStackObject runContext)
        {
            var methodInfo = typeof(RunContext).GetProperty("Aborting").GetGetMethod();
            var constructorInfo = typeof(AbortVIException).GetConstructor(new Type[] { });

            Label labelNotAborting = this.DefineLabel();

            runContext.LoadOnStack(this);
            EmitCall(methodInfo);
            // The run context's Aborting flag is polled, and when it is set the emitted code
            // throws AbortVIException.
            this.Emit(OpCodes.Brfalse_S, labelNotAborting);
            this.Emit(OpCodes.Newobj, constructorInfo);
            this.Emit(OpCodes.Throw);
            MarkLabel(labelNotAborting);
        }

        /// <summary>
        /// Writes line to the output window in Visual Studio.
        /// </summary>
        /// <param name="message">Message to write.</param>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "This may be used in the future")]
        internal void EmitDebugWriteLine(string message)
        {
            Verifier.VerifyArgumentIsNotNullOrEmpty(message, "message");

            var methodInfo = typeof(Debug).GetMethod(
                "WriteLine", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static,
                null, new Type[] { typeof(string) }, null
            );
            this.Emit(OpCodes.Ldstr, message);
            this.EmitCall(methodInfo);
        }

        /// <summary>
        /// Shows message box with message <paramref name="message"/>.
        /// </summary>
        /// <param name="message">String.</param>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "This may be used in the future")]
        internal void EmitMessageBox(string message)
        {
            Verifier.VerifyArgumentIsNotNullOrEmpty(message, "message");

            var methodInfo = typeof(MessageBox).GetMethod(
                "Show", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static,
                null, new Type[] { typeof(string) }, null
            );
            this.Emit(OpCodes.Ldstr, message);
            this.EmitCall(methodInfo);
            // MessageBox.Show returns a result, which is discarded to keep the stack balanced.
            this.Emit(OpCodes.Pop);
        }

        /// <summary>
        /// Waits specified number of milliseconds.
        /// </summary>
        /// <param name="milliSeconds">Delay time, in milliseconds.</param>
        internal void EmitWait(int milliSeconds)
        {
            var methodInfo = typeof(Thread).GetMethod(
                "Sleep", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static,
                null, new Type[] { typeof(int) }, null
            );
            // The wait is a blocking sleep of the calling thread.
            this.Emit(OpCodes.Ldc_I4, milliSeconds);
            this.EmitCall(methodInfo);
        }

        /// <summary>
        /// Compares two terminals.
        /// </summary>
        /// <param name="xTerm">X.</param>
        /// <param name="yTerm">Y.</param>
        /// <returns><see cref="LocalStackObject"/> that will contain the result of the comparison.
        /// Negative result means <paramref name="xTerm"/> precedes <paramref name="yTerm"/>, 0 means that
        /// they're equal and positive result means <paramref name="xTerm"/> follows
        /// <paramref name="yTerm"/>.</returns>
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "IComparable",
            Justification = "TODO")]
        internal LocalStackObject EmitCompare(IStackObject xTerm, IStackObject yTerm)
        {
            Type xTermType = xTerm.GetStackType().CompiledType;
            var result = new LocalStackObject(BuiltinDataType.Int32);

            // Strings are compared ordinally, by UTF-16 code units, so culture has no effect on
            // the order.
            if (xTermType.Equals(typeof(String)))
            {
                Type[] compareOrdinalParameterTypes = new[] { typeof(string), typeof(string) };
                MethodInfo compareOrdinalMethodInfo = xTermType.GetMethod("CompareOrdinal", compareOrdinalParameterTypes);
                xTerm.LoadOnStack(this);
                yTerm.LoadOnStack(this);
                EmitCall(compareOrdinalMethodInfo);
                result.StoreFromStack(this);
            }
            else
            {
                Type[] interfaceTypes = xTermType.GetInterfaces();

                // search for a generic interface
                Type icomparableType = interfaceTypes.FirstOrDefault(type => type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IComparable<>) && type.GetGenericArguments()[0] == xTermType);

                // if we didn't find one, search for non-generic interface
                if (icomparableType == null)
                {
                    icomparableType = xTermType.GetInterfaces().FirstOrDefault(type => type == typeof(IComparable));

                    // if we didn't find it, the type can't be compared
                    if (icomparableType == null)
                    {
                        throw new CompileException("Attempting to compare type " + xTermType.FullName + " that does not implement IComparable.");
                    }
                }
               
                MethodInfo compareToMethodInfo = GetInterfaceMethod(xTermType, icomparableType, "CompareTo");

                // the CompareTo method doesn't null-check when one of the objects is null
                // so we have to write the null checking code for reference types
                var label1 = this.DefineLabel();
                var label2 = this.DefineLabel();

                // For reference types the result starts at 0, and a null x skips CompareTo. x null
                // with y null gives 0, and x null with y non-null gives -1. A null y with non-null
                // x is left to CompareTo.
                if (!xTermType.IsValueType)
                {
                    this.Emit(OpCodes.Ldc_I4_0);
                    result.StoreFromStack(this);

                    xTerm.LoadOnStack(this);

                    this.Emit(OpCodes.Brfalse_S, label1);

                }

                // yTerm is passed as the CompareTo argument, with xTerm as the instance.
                EmitMethodCall(BuiltinMethodInfo.FromMethodInfo(compareToMethodInfo), null, new IStackObject[] { xTerm, yTerm }, false);
                result.StoreFromStack(this);

                if (!xTermType.IsValueType)
                {
                    this.Emit(OpCodes.Br_S, label2);
                    this.MarkLabel(label1);
                    yTerm.LoadOnStack(this);
                    this.Emit(OpCodes.Brfalse_S, label2);
                    this.Emit(OpCodes.Ldc_I4_M1);
                    result.StoreFromStack(this);
                    this.MarkLabel(label2);
                }
            }
            return result;
        }

        /// <summary>
        /// Emits code that loads data type dependent default value.
        /// </summary>
        /// <param name="type">Type.</param>
        internal void EmitLoadDefaultValue(IDataType type)
        {
            // Primitives load 0 converted to their own type, for example 0.0 for double and false
            // for bool.
            if (type.IsPrimitive)
            {
                LoadConstantOnTheStack(0, type);
            }
            else if (type == BuiltinDataType.String)
            {
                // Strings default to empty rather than null.
                LoadConstantOnTheStack(String.Empty);
            }
            else if (type.IsClass)
            {
                // other data types are mapped to some reference types
                // but these types are as close to immutable as possible
                Emit(OpCodes.Ldnull);
            }
            else
            {
                // Structs are zero-initialized in a fresh local with Initobj, then copied onto the
                // stack.
                Type tipeToCreate = type.CompiledType;
                LocalBuilder local = this.DeclareLocal(tipeToCreate);
                this.Emit(OpCodes.Ldloca, local);
                this.Emit(OpCodes.Initobj, tipeToCreate);
                this.Emit(OpCodes.Ldloc, local);
            }
        }

        /// <summary>
        /// Emits instruction to store datum loaded onto the stack by indirect load instruction.
        /// </summary>
        /// <param name="type">Type of data.</param>
        internal void EmitStoreIndirect(IDataType type)
        {
            Verifier.VerifyArgumentIsNotNull(type, "type");

            OpCode opCode;

            // Stores write only the low bits, so signed and unsigned types of one size share an
            // opcode. Boolean is stored as one byte.
            if (type == BuiltinDataType.SByte || type == BuiltinDataType.Byte || type == BuiltinDataType.Boolean)
            {
                opCode = OpCodes.Stind_I1;
            }
            else if (type == BuiltinDataType.Int16 || type == BuiltinDataType.UInt16)
            {
                opCode = OpCodes.Stind_I2;
            }
            else if (type == BuiltinDataType.Int32 || type == BuiltinDataType.UInt32)
            {
                opCode = OpCodes.Stind_I4;
            }
            else if (type == BuiltinDataType.Int64 || type == BuiltinDataType.UInt64)
            {
                opCode = OpCodes.Stind_I8;
            }
            else if (type == BuiltinDataType.Single)
            {
                opCode = OpCodes.Stind_R4;
            }
            else if (type == BuiltinDataType.Double)
            {
                opCode = OpCodes.Stind_R8;
            }
            else if (type.IsValueType)
            {
                this.Emit(OpCodes.Stobj, type.CompiledType);
                return;
            }
            else
            {
                opCode = OpCodes.Stind_Ref;
            }

            this.Emit(opCode);
        }

        /// <summary>
        /// Emits instruction to load datum referenced by pointer of <paramref name="type"/>.
        /// </summary>
        /// <param name="type">Type of data.</param>
        internal void EmitLoadIndirect(IDataType type)
        {
            Verifier.VerifyArgumentIsNotNull(type, "type");

            OpCode opCode;
            // Loads must extend to 32 bits, so signed types use sign-extending opcodes and
            // unsigned types use zero-extending ones. 64-bit values need no extension and share
            // Ldind_I8.
            if (type == BuiltinDataType.SByte || type == BuiltinDataType.Boolean)
            {
                opCode = OpCodes.Ldind_I1;
            }
            else if (type == BuiltinDataType.Int16)
            {
                opCode = OpCodes.Ldind_I2;
            }
            else if (type == BuiltinDataType.Int32)
            {
                opCode = OpCodes.Ldind_I4;
            }
            else if (type == BuiltinDataType.Int64 || type == BuiltinDataType.UInt64)
            {
                opCode = OpCodes.Ldind_I8;
            }
            else if (type == BuiltinDataType.Single)
            {
                opCode = OpCodes.Ldind_R4;
            }
            else if (type == BuiltinDataType.Double)
            {
                opCode = OpCodes.Ldind_R8;
            }
            else if (type == BuiltinDataType.Byte)
            {
                opCode = OpCodes.Ldind_U1;
            }
            else if (type == BuiltinDataType.UInt16)
            {
                opCode = OpCodes.Ldind_U2;
            }
            else if (type == BuiltinDataType.UInt32)
            {
                opCode = OpCodes.Ldind_U4;
            }
            else if (type.IsValueType)
            {
                this.Emit(OpCodes.Ldobj, type.CompiledType);
                return;
            }
            else
            {
                opCode = OpCodes.Ldind_Ref;
            }

            this.Emit(opCode);
        }

        /// <summary>
        /// Emits code that gets number of elements in array <paramref name="array"/>.
        /// </summary>
        /// <param name="array">Array.</param>
        /// <param name="nullArrayLabel">Label at which to jump to if it turns out that array is null.
        /// Null label won't be generated if it's invalid.</param>
        internal void EmitArrayLength(IStackObject array, Label nullArrayLabel = default(Label))
        {
            // A default Label means the caller wants no null check. Otherwise a null array jumps
            // away with nothing pushed.
            if (nullArrayLabel != new Label())
            {
                array.LoadOnStack(this);
                this.Emit(OpCodes.Brfalse, nullArrayLabel);
            }
            if (array.GetStackType().GetArrayRank() == 1)
            {
                array.LoadOnStack(this);
                // Ldlen yields a native unsigned int, which Conv_I4 narrows to the int32 used
                // everywhere else.
                Emit(OpCodes.Ldlen);
                Emit(OpCodes.Conv_I4);
            }
            else
            {
                array.LoadOnStack(this);
                // For rank above 1, Array.Length gives the total element count across all
                // dimensions.
                var lengthMethodInfo = typeof(Array).GetProperty("Length").GetGetMethod();
                this.EmitCall(lengthMethodInfo);
            }
        }

        /// <summary>
        /// Emits code that gets number of elements in dimension <paramref name="dimension"/> of array
        /// <paramref name="array"/>.
        /// </summary>
        /// <param name="array">Array.</param>
        /// <param name="dimension">Dimension.</param>
        /// <param name="checkForNull">True if code that check for null should be generated.</param>
        internal void EmitGetLength(IStackObject array, int dimension, bool checkForNull = false)
        {
            LogicException.Assert(dimension < array.GetStackType().GetArrayRank());

            Label doneLabel = new Label();

            // With the null check, a null array reports length 0 instead of throwing.
            if (checkForNull)
            {
                Label labelNotNull = this.DefineLabel();
                doneLabel = this.DefineLabel();

                array.LoadOnStack(this);
                Emit(OpCodes.Brtrue_S, labelNotNull);
                Emit(OpCodes.Ldc_I4_0);
                Emit(OpCodes.Br_S, doneLabel);

                MarkLabel(labelNotNull);
            }

            if (array.GetStackType().GetArrayRank() == 1)
            {
                EmitArrayLength(array, new Label());
            }
            else
            {
                MethodInfo methodGetLength = typeof(Array).GetMethod("GetLength", BindingFlags.Instance | BindingFlags.Public);
                array.LoadOnStack(this);
                this.LoadConstantOnTheStack(dimension);
                this.EmitCall(methodGetLength);
            }

            if (checkForNull)
            {
                MarkLabel(doneLabel);
            }
        }

        /// <summary>
        /// Emits code that allocates array on the stack.
        /// </summary>
        /// <param name="array">Var in which allocated array will be stored.</param>
        /// <param name="dimLengths">Array of dimensions.</param>
        internal void EmitAllocateArray(IStackObject array, params IStackObject[] dimLengths)
        {
            int rank = array.GetStackType().GetArrayRank();
            LogicException.Assert(rank == dimLengths.Length);
            if (rank == 1)
            {
                dimLengths[0].LoadOnStack(this);
                Emit(OpCodes.Newarr, array.GetStackType().GetElementType().CompiledType);
            }
            else
            {
                for (int i = 0; i < rank; i++)
                {
                    dimLengths[i].LoadOnStack(this);
                }

                Emit(OpCodes.Newobj, GetArrayConstructor(array.GetStackType().CompiledType));
            }
            array.StoreFromStack(this);
        }

        /// <summary>
        /// Emits code that clones an array.
        /// </summary>
        /// <param name="array">Array to clone.</param>
        internal void EmitArrayClone(IStackObject array)
        {
            MethodInfo methodInfo = array.GetStackType().CompiledType.GetMethod("Clone", BindingFlags.Instance | BindingFlags.Public);
            array.LoadOnStack(this);
            EmitCall(methodInfo);
            Emit(OpCodes.Castclass, array.GetStackType().CompiledType);
        }

        /// <summary>
        /// Emits code that loads element at specified index onto the stack. Optimized to use 
        /// ldelem where possible to avoid de-optimization.
        /// </summary>
        /// <param name="arrayType">IDataType of array.</param>
        internal void EmitArrayIndex(IDataType arrayType)
        {
            if (arrayType.GetArrayRank() == 1)
            {
                var elementType = arrayType.GetElementType();
                Type rType = elementType.CompiledType;

                // Typed Ldelem opcodes are used for primitives. Small unsigned types zero-extend
                // and signed types sign-extend. Int64 and UInt64 share Ldelem_I8 because no
                // widening is involved.
                switch (elementType.TypeCode)
                {
                    case TypeCode.SByte:
                        Emit(OpCodes.Ldelem_I1);
                        break;
                    case TypeCode.Byte: 
                        Emit(OpCodes.Ldelem_U1);
                        break;
                    case TypeCode.Int16: 
                        Emit(OpCodes.Ldelem_I2);
                        break;
                    case TypeCode.UInt16: 
                         Emit(OpCodes.Ldelem_U2);
                        break;
                    case TypeCode.Int32:
                        Emit(OpCodes.Ldelem_I4);
                        break;
                    case TypeCode.UInt32: 
                        Emit(OpCodes.Ldelem_U4);
                        break;
                    case TypeCode.Int64:
                    case TypeCode.UInt64:
                        Emit(OpCodes.Ldelem_I8);
                        break;
                    case TypeCode.Single:
                        Emit(OpCodes.Ldelem_R4);
                        break;
                    case TypeCode.Double:
                        Emit(OpCodes.Ldelem_R8);
                        break;
                    case TypeCode.Object:
                        if (rType == typeof(Object))
                        {
                            Emit(OpCodes.Ldelem_Ref);
                        }
                        else
                        {
                            Emit(OpCodes.Ldelem, rType);
                        }
                        break;
                    default:
                        // Enums, structs and specific reference types load with the type-token
                        // form of Ldelem.
                        Emit(OpCodes.Ldelem, rType);
                        break;
                }
            }
            else
            {
                MethodInfo methodGet = arrayType.CompiledType.GetMethod("Get", BindingFlags.Instance | BindingFlags.Public);
                EmitCall(methodGet);
            }
        }

        /// <summary>
        /// Emits code that loads element at specified index.
        /// </summary>
        /// <param name="array">Array.</param>
        /// <param name="indices">IStackObjects used to chose the element of Array to load.</param>
        internal void EmitArrayLoadAndIndex(IStackObject array, IEnumerable<IStackObject> indices)
        {
            array.LoadOnStack(this);
            foreach (var index in indices)
            {
                index.LoadOnStack(this);
            }
            EmitArrayIndex(array.GetStackType());
        }

        /// <summary>
        /// Emits code that stores value on the stack to an array at location
        /// stored on the stack.
        /// </summary>
        /// <param name="arrayType">IDataType of array </param>
        internal void EmitArrayStore(IDataType arrayType)
        {

            if (arrayType.GetArrayRank() == 1)
            {
                var elementType = arrayType.GetElementType();
                Type rType = elementType.CompiledType;
                // Element stores write only the low bits, so signed and unsigned types of one size
                // share an opcode.
                switch (elementType.TypeCode)
                {
                    case TypeCode.SByte:
                    case TypeCode.Byte:
                        Emit(OpCodes.Stelem_I1);
                        break;
                    case TypeCode.Int16:
                    case TypeCode.UInt16:
                        Emit(OpCodes.Stelem_I2);
                        break;
                    case TypeCode.Int32:
                    case TypeCode.UInt32:
                        Emit(OpCodes.Stelem_I4);
                        break;
                    case TypeCode.Int64:
                    case TypeCode.UInt64:
                        Emit(OpCodes.Stelem_I8);
                        break;
                    case TypeCode.Single:
                        Emit(OpCodes.Stelem_R4);
                        break;
                    case TypeCode.Double:
                        Emit(OpCodes.Stelem_R8);
                        break;
                    case TypeCode.Object:
                        if (rType == typeof(Object))
                        {
                            Emit(OpCodes.Stelem_Ref);
                        }
                        else
                        {
                            Emit(OpCodes.Stelem, rType);
                        }
                        break;
                    default:
                        Emit(OpCodes.Stelem, rType);
                        break;
                }
            }
            else
            {
                // Multi-dimensional arrays store through Set, with the indices and then the value
                // on the stack.
                MethodInfo methodSet = arrayType.CompiledType.GetMethod("Set", BindingFlags.Instance | BindingFlags.Public);
                EmitCall(methodSet);
            }
        }

        /// <summary>
        /// Emits code marking the beginning of the loop used to iterate over the array
        /// of type <paramref name="arrayType"/>.
        /// </summary>
        /// <param name="arrayType">Array type.</param>
        /// <param name="loopBeginLabels">Labels at which loops begin execution.</param>
        /// <param name="loopEndLabels">Labels at which loops end execution.</param>
        /// <param name="loopCounts">Loop counters represents as <see cref="IStackObject" />.</param>
        internal void EmitArrayLoopBegin(IDataType arrayType, out Label[] loopBeginLabels,
            out Label[] loopEndLabels, out LocalStackObject[] loopCounts)
        {
            int arrayRank = arrayType.GetArrayRank();

            loopBeginLabels = new Label[arrayRank];
            loopEndLabels = new Label[arrayRank];
            loopCounts = new LocalStackObject[arrayRank];
            // Loops nest in dimension order: dimension 0 is outermost and the last dimension is
            // innermost.
            for (int i = 0; i < arrayRank; i++)
            {
                loopEndLabels[i] = DefineLabel();
                loopBeginLabels[i] = DefineLabel();

                loopCounts[i] = new LocalStackObject(BuiltinDataType.Int32);
                
                Emit(OpCodes.Ldc_I4_0); // init loop count to 0
                loopCounts[i].StoreFromStack(this);
                // Control jumps to the test first, so a dimension of length 0 never runs the body.
                Emit(OpCodes.Br, loopEndLabels[i]); // jump to end of for-loop to test i < n

                MarkLabel(loopBeginLabels[i]); // mark start of for-loop body
            }
        }

        /// <summary>
        /// Emits code marking the end of the loop used to iterate over the array.
        /// </summary>
        /// <param name="arrayType">Array type.</param>
        /// <param name="dimLengths">Array of dimensions.</param>
        /// <param name="loopBeginLabels">Labels at which loops begin execution.</param>
        /// <param name="loopEndLabels">Labels at which loops end execution.</param>
        /// <param name="loopCounts">Loop counters represented as <see cref="IStackObject" />.</param>
        internal void EmitArrayLoopEnd(IDataType arrayType, IStackObject[] dimLengths, Label[] loopBeginLabels,
            Label[] loopEndLabels, LocalStackObject[] loopCounts)
        {
            EmitArrayLoopEnd(arrayType, dimLengths, loopBeginLabels, loopEndLabels, loopCounts, null);
        }

        /// <summary>
        /// Emits code marking the end of the loop used to iterate over the array.
        /// </summary>
        /// <param name="arrayType">Array type.</param>
        /// <param name="dimLengths">Array of dimensions.</param>
        /// <param name="loopBeginLabels">Labels at which loops begin execution.</param>
        /// <param name="loopEndLabels">Labels at which loops end execution.</param>
        /// <param name="loopCounts">Loop counters represented as <see cref="IStackObject" />.</param>
        /// <param name="doAtTheEnd">Action taken at the end of the loop.</param>
        internal void EmitArrayLoopEnd(IDataType arrayType, IStackObject[] dimLengths, Label[] loopBeginLabels,
            Label[] loopEndLabels, LocalStackObject[] loopCounts, Action<int> doAtTheEnd)
        {
            int arrayRank = arrayType.GetArrayRank();
            LogicException.Assert(dimLengths.Length == arrayRank);
            LogicException.Assert(loopBeginLabels.Length == arrayRank);
            LogicException.Assert(loopEndLabels.Length == arrayRank);
            LogicException.Assert(loopCounts.Length == arrayRank);

            // Loops are closed innermost first, the reverse of how they were opened. Each counter
            // is incremented, then tested against its own dimension length.
            for (int i = arrayRank - 1; i >= 0; i--)
            {
                // For-loop tail
                loopCounts[i].LoadOnStack(this);
                Emit(OpCodes.Ldc_I4_1);
                Emit(OpCodes.Add);
                loopCounts[i].StoreFromStack(this);

                MarkLabel(loopEndLabels[i]); // mark end of for-loop body

                loopCounts[i].LoadOnStack(this);
                dimLengths[i].LoadOnStack(this);

                EmitTypedOp(OpCodes.Blt, loopBeginLabels[i], BuiltinDataType.Int32);  // Compare i < n  and jump to top of loop

                if (doAtTheEnd != null)
                {
                    // The callback runs after loop i has finished, with i identifying the
                    // dimension just closed.
                    doAtTheEnd(i);
                }
            }
        }

        /// <summary>
        /// Gets constructor of the Array, given its type.
        /// </summary>
        /// <param name="arrayType">Type of array.</param>
        /// <returns>Constructor of the array.</returns>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        internal ConstructorInfo GetArrayConstructor(Type arrayType)
        {
            if (!arrayType.IsArray)
            {
                throw new ArgumentException("arrayType must be the type of an array.");
            }
            Type[] o = Enumerable.Repeat(typeof(int), arrayType.GetArrayRank()).ToArray();
            // The array type exposes a constructor with one int per dimension, for example (int,
            // int) for rank 2.
            ConstructorInfo constructor = arrayType.GetConstructor(o); // the number of parameters depends on the array rank
            return constructor;
        }

        /// <summary>
        /// Gets method of an interface that's implemented by a type.
        /// </summary>
        /// <param name="type">Type that implements the interface.</param>
        /// <param name="interfaceType">Type of the interface that contains <paramref name="methodName"/>.
        /// </param>
        /// <param name="methodName">Name of the interface method.</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        internal MethodInfo GetInterfaceMethod(Type type, Type interfaceType, string methodName)
        {
            InterfaceMapping map = type.GetInterfaceMap(interfaceType);
            for (int i = 0; i < map.TargetMethods.Length; i++)
            {
                MethodInfo targetMethod = map.TargetMethods[i];
                MethodInfo interfaceMethod = map.InterfaceMethods[i];
                if (interfaceMethod.Name == methodName)
                {
                    // if we map to explicit implementation, target is a private method
                    // use the interface method instead
                    if (targetMethod.IsPrivate)
                    {
                        return interfaceMethod;
                    }
                    else
                    {
                        return targetMethod;
                    }
                }
            }

            // Reached when the interface has no method of that name.
            throw new LogicException(methodName + " not found on " + type);
        }

        /// <summary>
        /// Emits IL instruction.
        /// </summary>
        /// <param name="opcode">Opcode.</param>
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "EmitTypedOp", Justification = "TODO")]
        virtual internal void Emit(OpCode opcode)
        {
            // Opcodes whose unsigned variant differs, such as comparisons and branches, are
            // rejected here. Such opcodes must go through EmitTypedOp so that the operand's
            // signedness picks the variant.
            if (opcode != opcode.GetUnsignedOpCodeIfNeeded(BuiltinDataType.UInt32))
            {
                throw new LogicException(opcode.Name + " should use EmitTypedOp because it is different for unsigned.");
            }
            this._generator.Emit(opcode);
        }
        
        /// <summary>
        /// Gets unsigned opcode if needed. Emits this unsigned opcode.
        /// </summary>
        /// <param name="opcode">Opcode.</param>
        /// <param name="operandType">Operand type.</param>
        virtual internal void EmitTypedOp(OpCode opcode, IDataType operandType)
        {
            this._generator.Emit(opcode.GetUnsignedOpCodeIfNeeded(operandType));
        }

        //these all call Emit on the generator
        //but they are virtual internal, so we can override them if we want 
        ///<inheritdoc cref="ILGenerator.Emit(OpCode, byte)"/>
        virtual internal void Emit(OpCode opcode, byte arg)
        {
            this._generator.Emit(opcode, arg);
        }
        ///<inheritdoc cref="ILGenerator.Emit(OpCode, sbyte)"/>
        virtual internal void Emit(OpCode opcode, sbyte arg)
        {
            this._generator.Emit(opcode, arg);
        }
        ///<inheritdoc cref="ILGenerator.Emit(OpCode, int)"/>
        virtual internal void Emit(OpCode opcode, Int32 arg)
        {
            this._generator.Emit(opcode, arg);
        }
        ///<inheritdoc cref="ILGenerator.Emit(OpCode, double)"/>
        virtual internal void Emit(OpCode opcode, double arg)
        {
            this._generator.Emit(opcode, arg);
        }
        ///<inheritdoc cref="ILGenerator.Emit(OpCode, float)"/>
        virtual internal void Emit(OpCode opcode, float arg)
        {
            this._generator.Emit(opcode, arg);
        }
        ///<inheritdoc cref="ILGenerator.Emit(OpCode, string)"/>
        virtual internal void Emit(OpCode opcode, string arg)
        {
            this._generator.Emit(opcode, arg);
        }
        ///<inheritdoc cref="ILGenerator.Emit(OpCode, long)"/>
        virtual internal void Emit(OpCode opcode, long arg)
        {
            this._generator.Emit(opcode, arg);
        }

        ///<inheritdoc cref="ILGenerator.Emit(OpCode, Label)"/>
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "EmitTypedOp",
            Justification = "TODO")]
        virtual internal void Emit(OpCode opcode, Label arg)
        {
            if (opcode != opcode.GetUnsignedOpCodeIfNeeded(BuiltinDataType.UInt32))
            {
                throw new LogicException(opcode.Name + " should use EmitTypedOp because it is different for unsigned.");
            }
            this._generator.Emit(opcode, arg);
        }

        /// <summary>
        /// Gets unsigned opcode if needed. Emits this unsigned opcode.
        /// </summary>
        /// <param name="opcode">Opcode.</param>
        /// <param name="arg">Label.</param>
        /// <param name="operandType">Operand type.</param>
        virtual internal void EmitTypedOp(OpCode opcode, Label arg, IDataType operandType)
        {
            this._generator.Emit(opcode.GetUnsignedOpCodeIfNeeded(operandType), arg);
        }

        ///<inheritdoc cref="ILGenerator.Emit(OpCode, MethodInfo)"/>
        virtual internal void EmitCall(MethodInfo arg)
        {
            Verifier.VerifyArgumentIsNotNull(arg, "arg");

            OpCode opcode;
            // Virtual methods on classes and interfaces use Callvirt, which also null-checks the
            // receiver. Everything else, including methods declared on value types, uses Call.
            if (arg.IsVirtual && (arg.DeclaringType.IsClass || arg.DeclaringType.IsInterface))
                opcode = OpCodes.Callvirt; else opcode = OpCodes.Call;
            this._generator.Emit(opcode, arg);
        }

        ///<inheritdoc cref="ILGenerator.Emit(OpCode, MethodInfo)"/>
        virtual internal void Emit(OpCode opcode, MethodInfo arg)
        {
            Verifier.VerifyArgumentIsNotNull(arg, "arg");
            // Calls must go through EmitCall so that Call or Callvirt is chosen consistently.
            Verifier.Verify(opcode, opcode != OpCodes.Call && opcode != OpCodes.Callvirt, 
                ExceptionGenerator.Argument, "opcode");
            this._generator.Emit(opcode, arg);
        }

        ///<inheritdoc cref="ILGenerator.Emit(OpCode, ConstructorInfo)"/>
        virtual internal void EmitCall(ConstructorInfo arg)
        {
            Verifier.VerifyArgumentIsNotNull(arg, "arg");

            // A ConstructorInfo with Call runs a constructor on an existing instance. New objects
            // go through Emit with Newobj instead.
            this._generator.Emit(OpCodes.Call, arg);
        }
        
        ///<inheritdoc cref="ILGenerator.Emit(OpCode, ConstructorInfo)"/>
        virtual internal void Emit(OpCode opcode, ConstructorInfo arg)
        {
            Verifier.VerifyArgumentIsNotNull(arg, "arg");
            Verifier.Verify(opcode, opcode != OpCodes.Call && opcode != OpCodes.Callvirt, 
                ExceptionGenerator.Argument, "opcode");
            this._generator.Emit(opcode, arg);
        }

        ///<inheritdoc cref="ILGenerator.Emit(OpCode, LocalBuilder)"/>
        virtual internal void Emit(OpCode opcode, LocalBuilder arg)
        {
            Verifier.VerifyArgumentIsNotNull(arg, "arg");

            this._generator.Emit(opcode, arg);
        }

        ///<inheritdoc cref="ILGenerator.Emit(OpCode, Type)"/>
        virtual internal void Emit(OpCode opcode, Type arg)
        {
            Verifier.VerifyArgumentIsNotNull(arg, "arg");

            this._generator.Emit(opcode, arg);
        }

        ///<inheritdoc cref="ILGenerator.Emit(OpCode, FieldInfo)"/>
        virtual internal void Emit(OpCode opcode, FieldBuilder arg)
        {
            Verifier.VerifyArgumentIsNotNull(arg, "arg");
			
            this._generator.Emit(opcode, arg as FieldInfo);
        }

        ///<inheritdoc cref="ILGenerator.MarkLabel(Label)"/>
        virtual internal void MarkLabel(Label arg)
        {
            this._generator.MarkLabel(arg);
        }

        ///<inheritdoc cref="ILGenerator.BeginExceptionBlock()"/>
        virtual internal void BeginExceptionBlock()
        {
            this._generator.BeginExceptionBlock();
        }

        ///<inheritdoc cref="ILGenerator.EndExceptionBlock()"/>
        virtual internal void EndExceptionBlock()
        {
            this._generator.EndExceptionBlock();
        }
        
        ///<inheritdoc cref="ILGenerator.BeginFinallyBlock()"/>
        virtual internal void BeginFinallyBlock()
        {
            this._generator.BeginFinallyBlock();
        }
        
        ///<inheritdoc cref="ILGenerator.BeginCatchBlock(Type)"/>
        virtual internal void BeginCatchBlock(Type exceptionType)
        {
            this._generator.BeginCatchBlock(exceptionType);
        }
        
        ///<inheritdoc cref="ILGenerator.EmitWriteLine(string)"/>
        virtual internal void EmitWriteLine(string s)
        {
            this._generator.EmitWriteLine(s);
        }
        
        /// <summary>
        /// Emits all the instructions necessary to make a method call.
        /// </summary>
        /// <param name="methodInfo">Method information.</param>
        /// <param name="returnValue">IStackObject return type.</param>
        /// <param name="terminals">Terminals to use as method call arguments.</param>
        /// <param name="loadDataContext">Whether or not to load the data context before calling the
        /// method.</param>
        internal void EmitMethodCall(IMethodInfo methodInfo, IStackObject returnValue, IEnumerable<IStackObject> terminals, bool loadDataContext)
        {
            Verifier.VerifyArgumentIsNotNull(methodInfo, "methodInfo");
            Verifier.VerifyArgumentIsNotNull(terminals, "terminals");

            EmitLoadParameters(methodInfo, terminals, loadDataContext);
            EmitCall((MethodInfo)methodInfo.CompiledMethod);

            // Void methods and calls with no result target leave nothing on the stack to store.
            if (returnValue != null && returnValue.GetStackType() != BuiltinDataType.Void)
            {
                var terminal = returnValue as Terminal;
                if (terminal != null)
                {
                    LogicException.Assert(terminal.OutputWire != null);
                }

                // The return value is converted to the result's type before it is stored.
                this.ConvertStackValue(methodInfo.ReturnType, returnValue.GetStackType());
                returnValue.StoreFromStack(this);
            }
        }

        /// <summary>
        /// Emits all the instructions necessary to make a constructor call.
        /// </summary>
        /// <param name="constructorInfo">Constructor information.</param>
        /// <param name="returnValue">IStackObject return type.</param>
        /// <param name="terminals">Terminals to use as constructor call arguments.</param>
        internal void EmitConstructorCall(IConstructorInfo constructorInfo, IStackObject returnValue, IEnumerable<IStackObject> terminals)
        {
            Verifier.VerifyArgumentIsNotNull(constructorInfo, "constructorInfo");
            Verifier.VerifyArgumentIsNotNull(terminals, "terminals");

            EmitLoadParameters(constructorInfo, terminals, false);
            this.Emit(OpCodes.Newobj, (ConstructorInfo)constructorInfo.CompiledMethod);

            if (returnValue != null && returnValue.GetStackType() != BuiltinDataType.Void)
            {
                var terminal = returnValue as Terminal;
                if (terminal != null)
                {
                    LogicException.Assert(terminal.OutputWire != null);
                }
                returnValue.StoreFromStack(this);
            }
        }

        private void EmitLoadParameters(IMethodBase methodInfo, IEnumerable<IStackObject> parameters, bool loadDataContext)
        {
            var methodParameters = methodInfo.GetParameters();
            var enumeratorParameters = parameters.GetEnumerator();
            var enumeratorMethodParameters = methodParameters.AsEnumerable().GetEnumerator();

            // For instance methods, the first terminal is the receiver. It is not matched against
            // a declared parameter.
            if (!(methodInfo.IsStatic || methodInfo.IsConstructor))
            {
                enumeratorParameters.MoveNext();
                
                if (enumeratorParameters.Current.GetStackType().IsValueType)
                {
                    // A value-type receiver of a virtual method declared on a reference type, such
                    // as Object.ToString, is boxed. Otherwise the struct's address is passed so
                    // that the callee acts on the stored value.
                    if (methodInfo.IsVirtual && !methodInfo.DeclaringType.IsValueType)
                    {
                        // If we are calling a virtual method, we have to load the value version of the value type and then box it.
                        // If we load the reference version it will not resolve virtual methods properly
                        parameters.First().LoadOnStack(this);
                        Emit(OpCodes.Box, parameters.First().GetStackType().CompiledType);
                    }
                    else
                    {
                        var term = enumeratorParameters.Current as Terminal;
                        if (term != null)
                        {
                            this.LoadByRefTerminal(term, 
                                parameters.First().GetStackType().MakeByRefDataType());
                        }
                        else
                        {
                            // otherwise, we load the reference version so static methods can operate on the original.
                            parameters.First().LoadReferenceOnStack(this);
                        }
                    }
                }
                else
                {
                    // Not value type
                    parameters.First().LoadOnStack(this);

                    // "Normalize" what's loaded onto the stack if it's a terminal
                    var term = parameters.First() as Terminal;
                    // The receiver is routed through its output wire and reloaded, so the object
                    // the method acts on is also what flows downstream.
                    if (term != null && term.OutputWire != null)
                    {
                        term.OutputWire.StoreFromStack(this);
                        term.OutputWire.LoadValueOrReference(this, false);
                    }
                }
            }
            if (loadDataContext)
            {
                LoadDataContextOntoStack();
                // The data context fills the first declared parameter, so that parameter is
                // skipped when matching terminals.
                enumeratorMethodParameters.MoveNext();
            }
            // Matching stops at whichever sequence ends first, terminals or declared parameters.
            while (enumeratorParameters.MoveNext() && enumeratorMethodParameters.MoveNext())
            {
                var methodParameterInfo = enumeratorMethodParameters.Current;
                var terminal = enumeratorParameters.Current as Terminal;
                if (terminal != null)
                {
                    if (terminal.Name == "$$RETURN$$")
                    {
                        throw new ArgumentException("Should not have return terminals in the list of parameter terminals.", "parameters");
                    }

                    // Reference types also count as by-reference here, so they keep their object
                    // identity through the output wire.
                    bool isByReference = !methodParameterInfo.ParameterType.IsValueType ||
                        methodParameterInfo.ParameterType.IsByRef;

                    if (terminal.IsInputWired)
                    {
                        if (isByReference)
                        {
                            LoadByRefTerminal(terminal, methodParameterInfo.ParameterType);
                        }
                        else
                        {
                            terminal.InputWire.LoadOnStack(this);
                            this.ConvertStackValue(terminal.InputWire.InputTerminal.TerminalType,
                                methodParameterInfo.ParameterType);
                        }
                    }
                    else
                    {
                        // An unwired input passed by value gets the parameter's declared default,
                        // or else the type's default.
                        if (terminal.Direction == TerminalDirection.Input &&
                            !methodParameterInfo.ParameterType.IsByRef)
                        {
                            LoadParameterDefault(methodParameterInfo, methodParameterInfo.ParameterType);
                        }
                        else
                        {
                            // Initialize reference parameters to determine if it is used as uninitialized output.
                            if (!methodParameterInfo.IsOut)
                            {
                                LoadParameterDefault(methodParameterInfo, terminal.TerminalType);
                                terminal.OutputWire.StoreFromStack(this);
                            }
                            // By-ref parameters receive the output wire's address, so the callee's
                            // writes reach downstream code.
                            terminal.OutputWire.LoadValueOrReference(this,
                                methodParameterInfo.ParameterType.IsByRef);
                        }
                    }
                }
                else if (methodParameterInfo.ParameterType.IsByRef)
                {
                    enumeratorParameters.Current.LoadReferenceOnStack(this);
                }
                else
                {
                    enumeratorParameters.Current.LoadOnStack(this);
                    this.ConvertStackValue(enumeratorParameters.Current.GetStackType(), methodParameterInfo.ParameterType);
                }
            }
        }

        private void LoadParameterDefault(IParameterInfo parameterInfo, IDataType desiredType)
        {
            var defaultValue = parameterInfo.DefaultValue;
            // Reflection reports DBNull or Type.Missing for parameters without a declared default,
            // so those fall back to the type default.
            if (defaultValue != null &&
                defaultValue != DBNull.Value &&
                defaultValue != Type.Missing)
            {
                LoadConstantOnTheStack(parameterInfo.DefaultValue, desiredType);
            }
            else
            {
                this.EmitLoadDefaultValue(desiredType);
            }
        }

        private void LoadByRefTerminal(Terminal terminal, IDataType parameterType)
        {
            // For a ref parameter, the conversion targets the referenced element type, not the
            // by-ref type.
            IDataType variableType = parameterType.IsByRef ? parameterType.GetElementType() : parameterType;
            terminal.InputWire.LoadOnStack(this);
            this.ConvertStackValue(terminal.InputWire.InputTerminal.TerminalType, variableType);
            if (terminal.OutputWire != null)
            {
                // Going through the output wire makes any write by the callee visible to the
                // wire's consumers.
                terminal.OutputWire.StoreFromStack(this);
                terminal.OutputWire.LoadValueOrReference(this, parameterType.IsByRef);
            }
            else if (parameterType.IsByRef)
            {
                // With no output wire, a scratch local supplies an address to pass, and the
                // callee's writes to it are discarded.
                var temp = this.DeclareLocal(variableType.CompiledType);
                this.StoreLocal(temp);
                LoadLocalByReference(temp);
            }
        }

        internal void EnforceRangeIfFloatingPoint(IDataType inputType)
        {
            if (inputType == BuiltinDataType.Double)
            {
                // Conv_R8 and Conv_R4 narrow any extra internal precision on the stack to the
                // declared floating-point width.
                this.Emit(OpCodes.Conv_R8);
            }
            else if (inputType == BuiltinDataType.Single)
            {
                this.Emit(OpCodes.Conv_R4);
            }

        }

    }
}
