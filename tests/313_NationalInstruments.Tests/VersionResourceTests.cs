using System;
using System.Reflection;
using System.Text;
using NationalInstruments.Dfir.Component;
using Xunit;

namespace NationalInstruments.NativeTarget.Compiler.Tests
{
    /// <summary>
    /// The version resource a built application carries (the application file builder writes it into the built file):
    /// the VERSIONINFO block as the native compiler's flattener lays it out.
    /// </summary>
    public class VersionResourceTests
    {
        [Fact]
        public void VersionInfoBlockHoldsItsLengthTheFixedInfoAndTheStringTable()
        {
            var info = new FileVersionInformation { FileVersion = new Version(1, 2, 3, 4), ProductName = "Sample" };
            var flattenerType = Assembly.Load("NationalInstruments.NativeTarget").GetType("NationalInstruments.NativeTarget.Compiler.FileVersionInformationFlattener");
            var fileType = Enum.ToObject(flattenerType.GetNestedType("FileType", BindingFlags.NonPublic), 1); // VFT_APP
            var flattener = Activator.CreateInstance(flattenerType, BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { info, fileType, (ushort)0x0409 }, null);
            var block = (byte[])flattenerType.GetMethod("FlattenVsVersionInfo", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(flattener, null);

            // Header: the whole block's length, the fixed info's 52 bytes, binary type, the key, padded to 4 bytes.
            Assert.Equal(block.Length, BitConverter.ToUInt16(block, 0));
            Assert.Equal(52, BitConverter.ToUInt16(block, 2));
            Assert.Equal(0, BitConverter.ToUInt16(block, 4));
            Assert.Equal("VS_VERSION_INFO\0", Encoding.Unicode.GetString(block, 6, 32));

            // The fixed info: its signature, the file and product versions packed in two halves each, the application file type.
            Assert.Equal(0xFEEF04BDu, BitConverter.ToUInt32(block, 40));
            Assert.Equal(0x00010002u, BitConverter.ToUInt32(block, 48));
            Assert.Equal(0x00030004u, BitConverter.ToUInt32(block, 52));
            Assert.Equal(0x00010002u, BitConverter.ToUInt32(block, 56));
            Assert.Equal(1u, BitConverter.ToUInt32(block, 76));

            // The string table is keyed by language and code page; empty values are left out, given ones are kept.
            var text = Encoding.Unicode.GetString(block, 92, block.Length - 92);
            Assert.Contains("040904b0", text);
            Assert.Contains("ProductName\0\0Sample\0", text);
            Assert.Contains("FileVersion\0\01.2.3.4\0", text);
            Assert.DoesNotContain("Comments", text);
        }
    }
}
