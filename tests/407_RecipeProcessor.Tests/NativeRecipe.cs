/*
 * Callers add libraries, steps and input and output parameters, then call Build to get a pointer
 * to one header whose arrays hold the structs gathered so far. Steps refer to one another by the
 * index that Step returns. Every unmanaged block made here goes through Text or Alloc and is
 * tracked, and every library file is tracked as well. Dispose frees and deletes them all, so a
 * pointer from Build is valid only until then.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

// Lays a recipe out in unmanaged memory the way the native caller hands it to PublicProcessor.ProcessRecipe,
// and writes the template libraries it names to temporary files.
internal sealed class NativeRecipe : IDisposable
{
    /// <summary>
    /// Every block from Text, Alloc and Array, freed together in Dispose.
    /// </summary>
    private readonly List<IntPtr> blocks = new List<IntPtr>();
    private readonly List<string> files = new List<string>();
    private readonly List<RecipeConverter.NativeStep> steps = new List<RecipeConverter.NativeStep>();
    private readonly List<RecipeConverter.NativeRecipeParameter> inputs = new List<RecipeConverter.NativeRecipeParameter>();
    private readonly List<RecipeConverter.NativeRecipeParameter> outputs = new List<RecipeConverter.NativeRecipeParameter>();

    public string Library(string source)
    {
        // GetTempFileName creates an empty file, which is then overwritten with the library
        // source.
        string path = Path.GetTempFileName();
        File.WriteAllText(path, source);
        files.Add(path);
        return path;
    }

    public int Step(string library, string name, (string Name, object Value)[] arguments, params (string Name, string LinkedName, int Step)[] links)
    {
        var nativeArguments = new List<RecipeConverter.NativeArgument>();
        foreach (var argument in arguments)
        {
            // A block for the native variant that GetNativeVariantForObject fills from the
            // argument's value; its type follows the boxed value, such as double or uint.
            IntPtr variant = Alloc(24);
            Marshal.GetNativeVariantForObject(argument.Value, variant);
            nativeArguments.Add(new RecipeConverter.NativeArgument { NamePointer = Text(argument.Name), ValuePointer = variant });
        }
        var nativeLinks = new List<RecipeConverter.NativeLink>();
        // Each link names a parameter of this step, the name it links to, and the index of the
        // step that supplies it.
        foreach (var link in links)
            nativeLinks.Add(new RecipeConverter.NativeLink { NamePointer = Text(link.Name), LinkedNamePointer = Text(link.LinkedName), StepIndex = link.Step });
        steps.Add(new RecipeConverter.NativeStep
        {
            LibraryNamePointer = Text(library),
            NamePointer = Text(name),
            ArgumentsPointer = Array(nativeArguments),
            ArgumentCount = (uint)nativeArguments.Count,
            LinksPointer = Array(nativeLinks),
            LinkCount = (uint)nativeLinks.Count,
        });
        // The zero-based index of the new step: the first step is 0, the second 1, and so on.
        // Later links, Input and Output take this index.
        return steps.Count - 1;
    }

    public void Input(string name, string linkedName, int step)
    {
        inputs.Add(Parameter(name, linkedName, step));
    }

    public void Output(string name, string linkedName, int step)
    {
        outputs.Add(Parameter(name, linkedName, step));
    }

    /// <summary>
    /// The step, input and output lists are copied into fresh blocks on each call, so steps added
    /// after Build do not reach a header already built.
    /// </summary>
    public IntPtr Build()
    {
        return Array(new List<RecipeConverter.NativeRecipeHeader>
        {
            new RecipeConverter.NativeRecipeHeader
            {
                StepsPointer = Array(steps), StepCount = (uint)steps.Count,
                InputsPointer = Array(inputs), InputCount = (uint)inputs.Count,
                OutputsPointer = Array(outputs), OutputCount = (uint)outputs.Count,
            },
        });
    }

    public void Dispose()
    {
        // File.Delete does not throw for a file already removed, as happens when a test deletes a
        // library itself.
        blocks.ForEach(Marshal.FreeHGlobal);
        files.ForEach(File.Delete);
    }

    private RecipeConverter.NativeRecipeParameter Parameter(string name, string linkedName, int step)
    {
        // The step index is stored unsigned here, while NativeLink takes it as an int.
        return new RecipeConverter.NativeRecipeParameter { NamePointer = Text(name), LinkedNamePointer = Text(linkedName), StepIndex = (uint)step };
    }

    /// <summary>
    /// Copies the structs back to back. For example, 3 items of size 16 go at offsets 0, 16 and 32
    /// of a 48-byte block. An empty list still gets one element's worth of space, so the pointer is
    /// valid and the count fields say there is nothing.
    /// </summary>
    private IntPtr Array<T>(List<T> items) where T : struct
    {
        int size = Marshal.SizeOf(typeof(T));
        IntPtr block = Alloc(Math.Max(1, items.Count) * size);
        for (int i = 0; i < items.Count; i++)
            Marshal.StructureToPtr(items[i], block + i * size, false);
        return block;
    }

    private IntPtr Text(string text)
    {
        // Strings go out as null-terminated UTF-16.
        IntPtr block = Marshal.StringToHGlobalUni(text);
        blocks.Add(block);
        return block;
    }

    private IntPtr Alloc(int size)
    {
        IntPtr block = Marshal.AllocHGlobal(size);
        blocks.Add(block);
        return block;
    }
}
