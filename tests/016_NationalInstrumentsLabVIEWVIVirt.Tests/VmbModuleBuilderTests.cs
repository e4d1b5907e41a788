/*
 * Builds small Vivm modules and sections with the emit builders and reads their bytes back field
 * by field. The tests check the header, the type dictionary, the VI and subclump sections, the
 * variable-length length tags, and the layout of globals. Sections appear in the module in the
 * order they were defined, and each starts with a length tag that counts the bytes after it.
 */
using System.IO;
using System.Text;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Emit.Vivm;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Vivm;
using Xunit;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Emit.Tests
{
    /// <summary>
    /// A Vivm module as the code generator emits it: types, globals, VI and subclump sections, read back
    /// with the runtime's own reader.
    /// </summary>
    public class VmbModuleBuilderTests
    {
        /// <summary>
        /// Reads one variable-length unsigned value with the runtime's reader extension and narrows
        /// it to int for comparison.
        /// </summary>
        private static int Vbw(BinaryReader reader)
        {
            return (int)reader.ReadVbwUInt32();
        }

        /// <summary>
        /// Serializes a single section, length tag included, into a fresh buffer.
        /// </summary>
        private static byte[] Written(VmbClumpBuilder section)
        {
            using (var stream = new MemoryStream())
            {
                section.Write(new BinaryWriter(stream));
                return stream.ToArray();
            }
        }

        [Fact]
        public void ModuleHoldsHeaderTypeSectionAndClumpSectionsInDefinitionOrder()
        {
            var module = new VmbModuleBuilder();
            TypeRef int32 = module.DefineType(new VmbTypeBuilder(TypePrim.Int32));
            TypeRef float64 = module.DefineType(new VmbTypeBuilder(TypePrim.Float64));
            VmbArg global = module.DefineGlobal(int32);
            module.DefineGlobal(float64);

            VmbVIBuilder top = module.DefineTopVI(int32);
            top.WriteInstruction(OpCode.opAddInt32, global, new VmbArg(40), global);
            VmbVIBuilder sub = module.DefineVI(float64, int32);
            VmbSubClumpBuilder clump = module.DefineSubClump(2, sub);
            clump.WriteOpCode(OpCode.opMoveInt32);

            var reader = new BinaryReader(new MemoryStream(module.ToArray()));
            // The module's length tag counts every byte after itself; in this small module the tag
            // takes one byte.
            Assert.Equal(reader.BaseStream.Length - 1, Vbw(reader));
            Assert.Equal(1, reader.ReadByte());                 // version
            Assert.Equal(1, Vbw(reader));                       // flags
            Assert.Equal(3, Vbw(reader));                       // clump sections
            Assert.Equal(12, Vbw(reader));                      // global buffer: Int32 + Float64

            // The type section's content is the section byte, a count byte and three type bytes,
            // five in all. Void comes first even though only Int32 and Float64 were defined.
            Assert.Equal(5, Vbw(reader));
            Assert.Equal((byte)ModuleSection.TypeDicionarySection, reader.ReadByte());
            Assert.Equal(3, Vbw(reader));
            Assert.Equal(new byte[] { (byte)TypePrim.Void, (byte)TypePrim.Int32, (byte)TypePrim.Float64 }, reader.ReadBytes(3));

            // Top VI: no trigger, void parameters, Int32 locals, then its code.
            byte[] topCode = { (byte)OpCode.opAddInt32, 0x40, 0x80, 40, 0x40 };
            // The section length is four fixed bytes plus the code length.
            Assert.Equal(4 + topCode.Length, Vbw(reader));
            Assert.Equal(new byte[] { (byte)ModuleSection.TopVISection, 0, 0, 1 }, reader.ReadBytes(4));
            Assert.Equal(topCode, reader.ReadBytes(topCode.Length));

            Assert.Equal(4, Vbw(reader));
            Assert.Equal(new byte[] { (byte)ModuleSection.VISection, 1, 1, 2 }, reader.ReadBytes(4));

            // The subclump names the VI that owns it by that VI's section index.
            Assert.Equal(3, sub.SectionIndex);
            Assert.Equal(4, Vbw(reader));
            Assert.Equal(new byte[] { (byte)ModuleSection.SubClump, 2, 3, (byte)OpCode.opMoveInt32 }, reader.ReadBytes(4));
            // Nothing follows the last section.
            Assert.Equal(reader.BaseStream.Length, reader.BaseStream.Position);
        }

        [Fact]
        public void SectionLengthTagsMeasureExactlyTheContentsWritten()
        {
            var module = new VmbModuleBuilder();
            VmbVIBuilder vi = module.DefineVI(module.VoidType, module.VoidType);
            vi.Write(new byte[200]);
            VmbExternBuilder external = module.DefineExternVI(module.VoidType, module.VoidType, "Motor Ünit");
            external.Write(new byte[3]);

            // The subclump is defined inside the loop, so it also becomes part of the module
            // written below.
            foreach (VmbClumpBuilder section in new VmbClumpBuilder[] { vi, external, module.DefineSubClump(0, vi) })
            {
                byte[] bytes = Written(section);
                var reader = new BinaryReader(new MemoryStream(bytes));
                int contentLength = Vbw(reader);
                // The tag measures exactly the bytes after it, while Length also covers the tag
                // itself.
                Assert.Equal(bytes.Length - reader.BaseStream.Position, contentLength);
                Assert.Equal(bytes.Length, section.Length);
            }

            // A 200-byte VI needs a two-byte length tag, and the module length still covers everything.
            Assert.Equal(0x80, Written(vi)[0]);
            byte[] image = module.ToArray();
            var moduleReader = new BinaryReader(new MemoryStream(image));
            // 218 is the length the module's own tag reports; the tag plus that count must reach
            // the end of the image.
            Assert.Equal(218, Vbw(moduleReader));
            Assert.Equal(image.Length, moduleReader.BaseStream.Position + 218);

            // The extern's exported name closes its section.
            byte[] externBytes = Written(external);
            // Ü takes two bytes in UTF-8, so the name occupies 11 bytes for its 10 characters.
            byte[] name = Encoding.UTF8.GetBytes("Motor Ünit");
            Assert.Equal(0x85, externBytes[externBytes.Length - name.Length - 2]);
            Assert.Equal(name, new BinaryReader(new MemoryStream(externBytes, externBytes.Length - name.Length, name.Length)).ReadBytes(name.Length));
        }

        [Fact]
        public void GlobalsArePackedByTheTopSizeOfTheirType()
        {
            var module = new VmbModuleBuilder();
            var offsets = new[]
            {
                module.DefineGlobal(new VmbTypeBuilder(TypePrim.Int8)),
                module.DefineGlobal(new VmbTypeBuilder(TypePrim.Int32)),
                module.DefineGlobal(module.DefineType(new VmbTypeBuilder(TypePrim.Float64))),
                module.DefineGlobal(new VmbTypeBuilder(TypePrim.ArrayPrefix)),
                module.DefineGlobal(new VmbTypeBuilder(TypePrim.Void)),
                module.DefineGlobal(new VmbTypeBuilder(TypePrim.Float32)),
                module.DefineGlobal(new VmbTypeBuilder(TypePrim.Int16)),
            };
            // Each offset is the previous one plus the size of the previous type, with no
            // alignment. The sizes are Int8 1, Int32 4, Float64 8, the array prefix 4, Void 0 and
            // Float32 4, so Int32 sits at offset 1 and Void shares offset 17 with Float32.
            Assert.Equal(new[] { 0, 1, 5, 13, 17, 17, 21 }, System.Array.ConvertAll(offsets, arg => arg.IntegerValue));
            Assert.All(offsets, arg => Assert.Equal(ArgType.GlobalOffset, arg.ArgType));

            var reader = new BinaryReader(new MemoryStream(module.ToArray()));
            // Skips the module length, version, flags and clump count, each a single byte in this
            // module with no clump sections. Int16's 2 bytes end the buffer at 23.
            reader.ReadBytes(4);
            Assert.Equal(23, Vbw(reader));
        }
    }
}
