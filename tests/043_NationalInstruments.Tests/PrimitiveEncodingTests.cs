/*
 * Uses reflection to read the attributes that the VI compiler relies on in the X3 brick and NXT
 * primitive libraries. For the public static methods declared on each library, it checks that a
 * brick primitive has either an op code or a mnemonic but not both. It also checks that the op
 * code is defined, and that its written form is either one byte or a defined command byte followed
 * by a subcommand. A one-byte command that has subcommands needs a byte or sbyte parameter among
 * the first three. For the NXT library, it checks the property ids on the four property mnemonics
 * and the system-call ids on RxeSysCall primitives. Faults are collected into lists, so one run
 * reports every bad primitive at once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Rxe;
using Xunit;
using X3BrickPrimitives = NationalInstruments.X3.Runtime.PBrick.BrickPrimitives;
using NxtBrickPrimitives = NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Rxe.BrickPrimitives;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Tests
{
    // The runtime library's primitives are read by the VI compiler through their attributes: a brick
    // primitive's op code is written with 185's brick encoding, an NXT primitive names a system call or
    // the output and input properties it sets and gets, each of them one of 185's values.
    public class PrimitiveEncodingTests
    {
        /// <summary>
        /// DeclaredOnly leaves out inherited statics, so only the library's own primitives are
        /// checked.
        /// </summary>
        private static IEnumerable<MethodInfo> Primitives(Type library)
        {
            return library.GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly);
        }

        /// <summary>
        /// Returns null when the attribute is absent and throws if it appears more than once.
        /// Attributes inherited from base members are not read.
        /// </summary>
        private static T One<T>(ICustomAttributeProvider member) where T : Attribute
        {
            return (T)member.GetCustomAttributes(typeof(T), false).SingleOrDefault();
        }

        /// <summary>
        /// Returns exactly the bytes that WriteOpCode puts on the stream. A length of two means a
        /// command followed by its subcommand.
        /// </summary>
        private static byte[] Written(PBrickOpCode opCode)
        {
            using (var stream = new MemoryStream())
            {
                new BinaryWriter(stream).WriteOpCode(opCode);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Enum.IsDefined rejects a boxed int unless the enum's underlying type is int, so every
        /// check in this class passes its value as an int.
        /// </summary>
        private static bool IsDefined(int value)
        {
            return Enum.IsDefined(typeof(PBrickOpCode), value);
        }

        [Fact]
        public void EveryBrickPrimitiveWritesACommandOfTheBrickAndCarriesItsSubcommand()
        {
            var faults = new List<string>();
            foreach (var method in Primitives(typeof(X3BrickPrimitives)))
            {
                var opCode = One<PBrickOpCodeId>(method);
                var mnemonic = One<CustomTargetMnemonic>(method);
                // A primitive with both attributes is a fault. A primitive with neither has a null
                // opCode and is skipped below.
                if (opCode != null && mnemonic != null)
                {
                    faults.Add(method.Name + ": an op code and a mnemonic");
                }
                if (opCode == null)
                {
                    continue;
                }

                byte[] bytes = Written(opCode.Value);
                // A command byte has subcommands when some defined op code, shifted right by eight
                // bits, equals that byte.
                bool hasSubcommands = Enum.GetValues(typeof(PBrickOpCode)).Cast<int>().Any(v => v >> 8 == bytes[0]);
                // Only the first three parameters are searched for the byte or sbyte that carries
                // the subcommand.
                bool takesSubcommand = method.GetParameters().Take(3).Any(p => p.ParameterType == typeof(byte) || p.ParameterType == typeof(sbyte));
                // The checks are exclusive, so each method reports at most its first fault.
                if (!IsDefined((int)opCode.Value))
                {
                    faults.Add(method.Name + ": " + opCode.Value + " is no op code of the brick");
                }
                else if (bytes.Length == 2 && !IsDefined(bytes[0]))
                {
                    faults.Add(method.Name + ": subcommand of no command " + bytes[0].ToString("X2"));
                }
                else if (bytes.Length == 1 && hasSubcommands && !takesSubcommand)
                {
                    faults.Add(method.Name + ": " + opCode.Value + " needs a subcommand the primitive doesn't take");
                }
            }
            Assert.Empty(faults);

            // A subcommand goes out after its command, one group each: the UI writes, the draw commands, the
            // device commands of an input, the file commands, the communication gets.
            Assert.Equal(new byte[] { 0x82, 0x1B }, Written(One<PBrickOpCodeId>(typeof(X3BrickPrimitives).GetMethod("PBrickUILed")).Value));
            // Each expected array lists the command byte first and the subcommand second, as in
            // the first line of this group.
            Assert.Equal(new byte[] { 0x84, 0x12 }, Written(One<PBrickOpCodeId>(typeof(X3BrickPrimitives).GetMethod("PBrickUITopLine")).Value));
            Assert.Equal(new byte[] { 0x99, 0x1D }, Written(One<PBrickOpCodeId>(typeof(X3BrickPrimitives).GetMethod("PBrickInputReadySI")).Value));
            Assert.Equal(new byte[] { 0xC0, 0x01 }, Written(One<PBrickOpCodeId>(typeof(X3BrickPrimitives).GetMethod("PBrickOpenForRead")).Value));
            Assert.Equal(new byte[] { 0xD3, 0x01 }, Written(One<PBrickOpCodeId>(typeof(X3BrickPrimitives).GetMethod("PBrickGetConnection")).Value));
        }

        [Fact]
        public void NxtPropertyPrimitivesMarkEachPropertyWithAnIdOfTheirSide()
        {
            // The compiler reads a property id from every parameter after the port, of the outputs for
            // RxeSetOut and RxeGetOut and of the inputs for RxeSetIn and RxeGetIn.
            var sides = new Dictionary<string, Type>
            {
                { "RxeSetOut", typeof(RxeOutPropertyId) },
                { "RxeGetOut", typeof(RxeOutPropertyId) },
                { "RxeSetIn", typeof(RxeInPropertyId) },
                { "RxeGetIn", typeof(RxeInPropertyId) },
            };
            var faults = new List<string>();
            int checkedMethods = 0;
            // Methods whose mnemonic is not one of the four property mnemonics are skipped below.
            foreach (var method in Primitives(typeof(NxtBrickPrimitives)))
            {
                Type side;
                var mnemonic = One<CustomTargetMnemonic>(method);
                if (mnemonic == null || !sides.TryGetValue(mnemonic.Value, out side))
                {
                    continue;
                }
                checkedMethods++;
                var ids = new List<short>();
                // Skip(1) passes over the port, the first parameter.
                foreach (var parameter in method.GetParameters().Skip(1))
                {
                    // CustomAttributeData exposes the raw constructor argument along with its
                    // declared enum type, so that type can be compared with the side. The
                    // attribute instance must then report the same value as an Int16.
                    var data = CustomAttributeData.GetCustomAttributes(parameter).Where(a => a.AttributeType == typeof(RxePropertyId)).ToList();
                    // Having no id, several ids, or an id from the other side's enum is a fault.
                    // The continue keeps that parameter out of the duplicate check.
                    if (data.Count != 1 || data[0].ConstructorArguments[0].ArgumentType != side)
                    {
                        faults.Add(method.Name + "." + parameter.Name + ": no " + side.Name);
                        continue;
                    }
                    var id = One<RxePropertyId>(parameter);
                    Assert.Equal(Convert.ToInt16(data[0].ConstructorArguments[0].Value), id.Value);
                    ids.Add(id.Value);
                }
                if (ids.Distinct().Count() != ids.Count)
                {
                    faults.Add(method.Name + ": a property twice");
                }
            }
            Assert.Empty(faults);
            // This pins how many primitives use the four property mnemonics, so adding or removing
            // one must change this number.
            Assert.Equal(10, checkedMethods);

            var motor = typeof(NxtBrickPrimitives).GetMethod("NXTMotorProp").GetParameters();
            // In NXTMotorProp, the second and eighth parameters are expected to carry these output
            // ids.
            Assert.Equal((short)RxeOutPropertyId.TachLimit, One<RxePropertyId>(motor[1]).Value);
            Assert.Equal((short)RxeOutPropertyId.Flags, One<RxePropertyId>(motor[7]).Value);
        }

        [Fact]
        public void NxtSystemCallPrimitivesNameTheirSystemCall()
        {
            // The compiler reads the system call of every RxeSysCall primitive; the others are other
            // mnemonics and name none.
            var calls = new List<RxeSysCall>();
            foreach (var method in Primitives(typeof(NxtBrickPrimitives)))
            {
                var mnemonic = One<CustomTargetMnemonic>(method);
                var call = One<RxeSysCallId>(method);
                // This assertion throws before mnemonic.Value is read, so a missing mnemonic never
                // becomes a NullReferenceException.
                Assert.True(mnemonic != null, method.Name + " has no mnemonic");
                // A system-call id must be present exactly when the mnemonic is "RxeSysCall", in
                // either direction.
                Assert.Equal(mnemonic.Value == "RxeSysCall", call != null);
                if (call != null)
                {
                    Assert.True(Enum.IsDefined(typeof(RxeSysCall), call.Value), method.Name);
                    calls.Add(call.Value);
                }
            }
            // These two checks make sure the loop actually saw system-call primitives.
            Assert.Contains(RxeSysCall.FileOpenRead, calls);
            Assert.Contains(RxeSysCall.ComputeCalibValue, calls);
        }
    }
}
