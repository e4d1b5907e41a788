/*
 * Builds a code generation recipe in unmanaged memory and checks that Recipe and ExampleCodeRecipe
 * read it back. It also checks that MxbFile writes and reads task files. NativeRecipe lays out
 * nested sequential structs whose pointer fields refer to other blocks it allocated, so the whole
 * graph stays valid only until Dispose frees every block; each recipe test therefore reads the
 * recipe inside a using block. MxbFileTests makes a fresh temporary folder in its constructor and
 * deletes it with its contents in Dispose, which xUnit calls after each test.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using NationalInstruments.MeasurementStudio.AssistantFramework;
using Xunit;

namespace NationalInstruments.MeasurementStudio.Tests
{
    /// <summary>
    /// A code generation recipe laid out in native memory the way the assistant hands it over.
    /// </summary>
    internal sealed class NativeRecipe : IDisposable
    {
        /// <summary>
        /// Sequential layout keeps field order, so the reader finds each field at the offset it
        /// expects; Recipe points to arrays of templates, outputs and inputs and holds their
        /// counts.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        struct Recipe { public uint Size; public IntPtr Templates, Outputs, Inputs; public uint TemplateCount, OutputCount, InputCount; }
        /// <summary>
        /// A template points to its library and name text, to a Value array and to a Link array,
        /// with the length of each array.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        struct Template { public uint Size; public IntPtr Library, Name, Values, Links; public uint NumValues, NumLinks; }
        /// <summary>
        /// FromTemplateIndex is a signed int, while Parameter.TemplateIndex is unsigned.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        struct Link { public uint Size; public IntPtr FromName; public int FromTemplateIndex; public IntPtr ToName; }
        [StructLayout(LayoutKind.Sequential)]
        struct Parameter { public uint Size; public IntPtr Name, LinkName; public uint TemplateIndex; }
        [StructLayout(LayoutKind.Sequential)]
        struct Value { public uint Size; public IntPtr Name, Data; }

        /// <summary>
        /// Every block handed out by Allocate and Text is recorded here so that Dispose can free
        /// them all; the pointers stored inside the structs point into these blocks.
        /// </summary>
        private readonly List<IntPtr> _allocations = new List<IntPtr>();

        /// <summary>
        /// Address of the single Recipe struct, usable only until Dispose.
        /// </summary>
        public IntPtr Pointer { get; private set; }

        /// <param name="values">Name and value pairs of the one template.</param>
        /// <param name="links">From name, from template index and to name of each link.</param>
        public NativeRecipe(string library, string templateName, object[][] values, object[][] links, string[][] inputs)
        {
            // Each values entry is {name, value}: the value is written as a native VARIANT into a
            // block of its own, and the Value struct keeps only pointers to the name text and to
            // that variant.
            var nativeValues = new Value[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                // 24 bytes is at least the size of a native VARIANT, which
                // GetNativeVariantForObject fills in place.
                IntPtr variant = Allocate(24);
                Marshal.GetNativeVariantForObject(values[i][1], variant);
                nativeValues[i] = new Value { Name = Text((string)values[i][0]), Data = variant };
            }
            // Each links entry is {from name, from template index, to name}; the unboxing cast
            // needs a boxed int, so an index given as a uint would throw InvalidCastException.
            var nativeLinks = new Link[links.Length];
            for (int i = 0; i < links.Length; i++)
            {
                nativeLinks[i] = new Link { FromName = Text((string)links[i][0]), FromTemplateIndex = (int)links[i][1], ToName = Text((string)links[i][2]) };
            }
            // The Value and Link arrays are copied to native memory before the template is built,
            // because the template stores only their addresses.
            var template = new Template
            {
                Library = Text(library), Name = Text(templateName),
                Values = Array(nativeValues), NumValues = (uint)values.Length,
                Links = Array(nativeLinks), NumLinks = (uint)links.Length
            };
            // Every input is tied to template 0, the only template the recipe has.
            var nativeInputs = new Parameter[inputs.Length];
            for (int i = 0; i < inputs.Length; i++)
            {
                nativeInputs[i] = new Parameter { Name = Text(inputs[i][0]), LinkName = Text(inputs[i][1]), TemplateIndex = 0 };
            }
            // Outputs gets an empty array, yet Allocate still returns a one-byte block for it, so
            // that pointer is not zero even with no items.
            var recipe = new Recipe
            {
                Templates = Array(new[] { template }), TemplateCount = 1,
                Outputs = Array(new Parameter[0]), OutputCount = 0,
                Inputs = Array(nativeInputs), InputCount = (uint)inputs.Length
            };
            Pointer = Array(new[] { recipe });
        }

        private IntPtr Allocate(int size)
        {
            // Math.Max turns a zero-byte request into one byte; for example, Array(new
            // Parameter[0]) asks for 0 bytes and gets 1.
            IntPtr memory = Marshal.AllocHGlobal(Math.Max(size, 1));
            _allocations.Add(memory);
            return memory;
        }

        private IntPtr Text(string text)
        {
            // StringToHGlobalUni makes a null-terminated UTF-16 copy, which is recorded for
            // freeing like any other block.
            IntPtr memory = Marshal.StringToHGlobalUni(text);
            _allocations.Add(memory);
            return memory;
        }

        private IntPtr Array<T>(T[] items) where T : struct
        {
            // Items are copied back to back at SizeOf(T) strides, so item i sits at memory + i *
            // size; false tells StructureToPtr not to free an old structure at that spot, since
            // the block is freshly allocated.
            int size = Marshal.SizeOf(typeof(T));
            IntPtr memory = Allocate(size * items.Length);
            for (int i = 0; i < items.Length; i++)
            {
                Marshal.StructureToPtr(items[i], memory + i * size, false);
            }
            return memory;
        }

        public void Dispose()
        {
            // Frees every recorded block, both the recipe and everything it points to, so Pointer
            // must not be read afterwards.
            _allocations.ForEach(Marshal.FreeHGlobal);
        }
    }

    public class RecipeTests
    {
        [Fact]
        public void TranslatesTheNativeRecipe()
        {
            using (var native = new NativeRecipe(@"C:\Tasks\acquire.mxb", "acquire voltage",
                new[] { new object[] { "rate", 1000u }, new object[] { "channel", "Dev1/ai0" } },
                new[] { new object[] { "taskOut", 0, "taskIn" } },
                new[] { new[] { "samples", "data" } }))
            {
                // Recipe reads the native graph through the pointer; the assertions compare each
                // field it read with the value written above.
                var recipe = new Recipe(native.Pointer);

                Template template = Assert.Single(recipe.Templates);
                Assert.Equal(@"C:\Tasks\acquire.mxb", template.Library);
                Assert.Equal("acquire voltage", template.Name);
                // An unsigned value comes through as an int.
                Assert.Equal(1000, template.Values[0].Value);
                Assert.Equal("Dev1/ai0", template.Values[1].Value);
                // A link is named by the parameter it feeds, and points at the output it comes from.
                TemplateLink link = Assert.Single(template.Links);
                Assert.Equal("taskIn", link.Name);
                Assert.Equal("taskOut", link.LinkName);
                // The link keeps template index 0 from its from-side, the template whose output it
                // comes from.
                Assert.Equal(0, link.LinkTemplateIndex);
                Parameter input = Assert.Single(recipe.InParameters);
                Assert.Equal("samples", input.Name);
                Assert.Equal("data", input.LinkName);
                Assert.Empty(recipe.OutParameters);
                // GetLibrary gives the same path as the Library of the single template.
                Assert.Equal(@"C:\Tasks\acquire.mxb", recipe.GetLibrary());
            }
        }

        [Fact]
        public void ExampleCodeInfoHoldsTheTemplateNameAsAnIdentifierAndItsValues()
        {
            using (var native = new NativeRecipe("lib.mxb", "continuous-acquire voltage",
                new[] { new object[] { "rate", 10.5 } }, new object[0][], new string[0][]))
            {
                var recipe = new ExampleCodeRecipe(native.Pointer);

                // The template name comes back with each word capitalized and the spaces and
                // hyphens dropped, so "continuous-acquire voltage" becomes
                // "ContinuousAcquireVoltage".
                Assert.Equal("ContinuousAcquireVoltage", recipe.GetTemplateName());
                IDictionary info = recipe.GetExampleCodeRecipeInfo();
                // The info dictionary holds that identifier under ExampleCodeTemplateNameKey, next
                // to each template value keyed by its own name.
                Assert.Equal("ContinuousAcquireVoltage", info[ExampleCodeRecipe.ExampleCodeTemplateNameKey]);
                Assert.Equal(10.5, info["rate"]);
            }
        }

        [Fact]
        public void RefusesAZeroPointer()
        {
            // A zero pointer is refused with ArgumentOutOfRangeException.
            Assert.Throws<ArgumentOutOfRangeException>(() => new Recipe(IntPtr.Zero));
        }
    }

    public class MxbFileTests : IDisposable
    {
        /// <summary>
        /// A GUID in the folder name gives each test instance a folder of its own.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "mxb" + Guid.NewGuid().ToString("N"));

        public MxbFileTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void AMaxTaskFileReadsBackItsTaskAndStyle()
        {
            string path = Path.Combine(_folder, "task" + MxbFile.DottedExtension);
            // The task name and style written here are what the read-back below must return.
            MxbFile.CreateNewMaxTaskFile("MyVoltageTask", TaskStyle.MeasurementStudio.DaqmxAssistantMax).WriteFile(path);

            MxbFile file = MxbFile.CreateFromFile(path);

            Assert.Equal(MxbType.Max, file.Type);
            Assert.Equal("MyVoltageTask", file.MaxTaskName);
            Assert.Equal(TaskStyle.MeasurementStudio.DaqmxAssistantMax, file.Style);
            // The file carries the comment lines from the string table.
            Assert.Contains("DO NOT MODIFY CONTENTS OF THIS FILE.", File.ReadAllText(path));
        }

        [Fact]
        public void AProjectTaskFileReadsBackItsBlob()
        {
            string path = Path.Combine(_folder, "project.mxb");
            MxbFile written = MxbFile.CreateNewProjectTaskFile(TaskStyle.MeasurementStudio.DaqmxAssistantBlob);
            // The byte 250 checks that values above 127 survive the write and the read.
            written.SetBlob(new byte[] { 1, 2, 3, 250 });
            written.WriteFile(path);

            MxbFile file = MxbFile.CreateFromFile(path);

            Assert.Equal(MxbType.Project, file.Type);
            Assert.Equal(new byte[] { 1, 2, 3, 250 }, file.GetBlob());
            Assert.Equal(TaskStyle.MeasurementStudio.DaqmxAssistantBlob, file.Style);
        }

        [Fact]
        public void AFileWithoutStyleOrDataIsCorrupt()
        {
            string noStyle = Path.Combine(_folder, "nostyle.mxb");
            // Hand-written XML: the first file has a data element but no style attribute, and the
            // second has a style but no data element; both must be refused.
            File.WriteAllText(noStyle, "<mxwTask version=\"1\"><data type=\"Max\" value=\"T\"/></mxwTask>");
            string noData = Path.Combine(_folder, "nodata.mxb");
            File.WriteAllText(noData, "<mxwTask version=\"1\" style=\"{4F4910A5-76B4-46AA-96E2-7741F5C54D92}\"/>");

            var error = Assert.Throws<ArgumentException>(() => MxbFile.CreateFromFile(noStyle));
            // Only the missing-style case checks the message text.
            Assert.Equal("The DAQmx Global Channel file did not open as planned.", error.Message);
            Assert.Throws<ArgumentException>(() => MxbFile.CreateFromFile(noData));
        }
    }
}
