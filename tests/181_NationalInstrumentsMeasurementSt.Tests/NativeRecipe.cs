/*
 * Builds a recipe as a web of sequential native structs that point to each other through IntPtr
 * fields: a recipe holds arrays of templates, inputs and outputs, and each template holds arrays
 * of values and links. AddTemplate, AddInput and AddOutput marshal their strings and arrays at
 * once and keep only the managed struct copies. Pointer then writes those copies into native
 * arrays and the recipe itself. Every block passes through Allocate or Text into one list that
 * Dispose frees, so no pointer handed out is usable after Dispose.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace NationalInstruments.MeasurementStudio.AssistantFramework.CodeGeneration.Tests
{
    /// <summary>
    /// A code generation recipe laid out in native memory the way the assistant hands it over: templates with their
    /// values (VARIANTs) and links, and the recipe's inputs and outputs.
    /// </summary>
    internal sealed class NativeRecipe : IDisposable
    {
        /// <summary>
        /// Field order is the native layout, so reordering fields changes what the reader finds;
        /// note Outputs comes before Inputs here.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        struct Recipe { public uint Size; public IntPtr Templates, Outputs, Inputs; public uint TemplateCount, OutputCount, InputCount; }
        [StructLayout(LayoutKind.Sequential)]
        struct Template { public uint Size; public IntPtr Library, Name, Values, Links; public uint NumValues, NumLinks; }
        [StructLayout(LayoutKind.Sequential)]
        struct Link { public uint Size; public IntPtr FromName; public int FromTemplateIndex; public IntPtr ToName; }
        [StructLayout(LayoutKind.Sequential)]
        struct Parameter { public uint Size; public IntPtr Name, LinkName; public uint TemplateIndex; }
        [StructLayout(LayoutKind.Sequential)]
        struct Value { public uint Size; public IntPtr Name, Data; }

        /// <summary>
        /// Every block allocated by Allocate or Text is recorded here, in allocation order, for
        /// Dispose.
        /// </summary>
        private readonly List<IntPtr> _allocations = new List<IntPtr>();
        /// <summary>
        /// Template structs kept until Pointer lays them out; their Values and Links already point
        /// into native memory.
        /// </summary>
        private readonly List<Template> _templates = new List<Template>();
        private readonly List<Parameter> _inputs = new List<Parameter>();
        private readonly List<Parameter> _outputs = new List<Parameter>();

        /// <param name="values">Name and value pairs.</param>
        /// <param name="links">From name, from template index and to name of each link.</param>
        public NativeRecipe AddTemplate(string name, object[][] values, object[][] links)
        {
            // Each entry of values is a pair: element 0 must be a string name and element 1 any
            // object that marshals to a VARIANT.
            var nativeValues = new Value[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                // 24 bytes is the size of a VARIANT on 64-bit Windows (16 on 32-bit), so this
                // block fits either.
                IntPtr variant = Allocate(24);
                Marshal.GetNativeVariantForObject(values[i][1], variant);
                nativeValues[i] = new Value { Name = Text((string)values[i][0]), Data = variant };
            }
            var nativeLinks = new Link[links.Length];
            for (int i = 0; i < links.Length; i++)
            {
                // The middle element must be a boxed int, or the unboxing cast throws
                // InvalidCastException.
                nativeLinks[i] = new Link { FromName = Text((string)links[i][0]), FromTemplateIndex = (int)links[i][1], ToName = Text((string)links[i][2]) };
            }
            // Every template gets the same library text, "task.mxb"; only the name, values and
            // links differ.
            _templates.Add(new Template
            {
                Library = Text("task.mxb"), Name = Text(name),
                Values = Array(nativeValues), NumValues = (uint)values.Length,
                Links = Array(nativeLinks), NumLinks = (uint)links.Length
            });
            return this;
        }

        public NativeRecipe AddInput(string name, string linkName, uint templateIndex)
        {
            _inputs.Add(new Parameter { Name = Text(name), LinkName = Text(linkName), TemplateIndex = templateIndex });
            return this;
        }

        public NativeRecipe AddOutput(string name, string linkName, uint templateIndex)
        {
            _outputs.Add(new Parameter { Name = Text(name), LinkName = Text(linkName), TemplateIndex = templateIndex });
            return this;
        }

        /// <summary>The recipe structure, laid out when first asked for.</summary>
        public IntPtr Pointer
        {
            get
            {
                // Each read lays out fresh template, output and input arrays and a fresh
                // one-element recipe array, so templates added after a read appear only in later
                // reads; all of these copies stay allocated until Dispose.
                return Array(new[]
                {
                    new Recipe
                    {
                        Templates = Array(_templates.ToArray()), TemplateCount = (uint)_templates.Count,
                        Outputs = Array(_outputs.ToArray()), OutputCount = (uint)_outputs.Count,
                        Inputs = Array(_inputs.ToArray()), InputCount = (uint)_inputs.Count
                    }
                });
            }
        }

        private IntPtr Allocate(int size)
        {
            // The minimum of one byte means an empty values or links array still gets a real
            // block, which Dispose frees like any other.
            IntPtr memory = Marshal.AllocHGlobal(Math.Max(size, 1));
            _allocations.Add(memory);
            return memory;
        }

        private IntPtr Text(string text)
        {
            IntPtr memory = Marshal.StringToHGlobalUni(text);
            _allocations.Add(memory);
            return memory;
        }

        /// <summary>
        /// Lays items out back to back at a stride of Marshal.SizeOf(T), so element i starts at i
        /// times that size; for example the third Link starts at twice the size of one Link.
        /// </summary>
        private IntPtr Array<T>(T[] items) where T : struct
        {
            int size = Marshal.SizeOf(typeof(T));
            IntPtr memory = Allocate(size * items.Length);
            for (int i = 0; i < items.Length; i++)
            {
                // The target block is freshly allocated and holds no earlier structure, so there
                // is nothing to release first.
                Marshal.StructureToPtr(items[i], memory + i * size, false);
            }
            return memory;
        }

        public void Dispose()
        {
            _allocations.ForEach(Marshal.FreeHGlobal);
        }
    }
}
