/*
 * Runs the C wrapper generator over the CviSample types of this test assembly and checks the text
 * it writes. Each test builds a Generator on a fresh temporary folder, calls GenerateCode, and
 * reads back the header and the source joined into one string. Definition then cuts one function
 * out of that string, so assertions look only at its body. The generated files, the .fp panel file
 * and the returned report are matched against literal fragments that include the CRLF line ends
 * and tabs, so any change in layout breaks these tests.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using NationalInstruments.CVI;
using Xunit;

public class GeneratorTests : IDisposable
{
    /// <summary>
    /// A new GUID per instance keeps runs apart, since xUnit creates an instance for each test;
    /// Dispose deletes the folder with every generated file.
    /// </summary>
    private readonly string _folder = Path.Combine(Path.GetTempPath(), "cvi366-" + Guid.NewGuid().ToString("N"));
    private readonly StringCollection _assemblies = new StringCollection();
    private readonly StringCollection _modules = new StringCollection();
    /// <summary>
    /// The report returned by the latest GenerateCode call, read only by the first test.
    /// </summary>
    private string _report;

    public GeneratorTests()
    {
        Directory.CreateDirectory(_folder);
    }

    public void Dispose()
    {
        Directory.Delete(_folder, true);
    }

    private string Generate(StringCollection oldIdentifiers, StringCollection newIdentifiers)
    {
        // The panel file is read back from the same folder as sample.fp, beside these two paths.
        Generator generator = new Generator(Path.Combine(_folder, "sample.c"), Path.Combine(_folder, "sample.h"));
        // Counter is passed as the class to filter by, which the first test's comment ties to the
        // panels; both collections are filled with the referenced assemblies and their modules.
        _report = generator.GenerateCode(typeof(CviSample.Counter).Assembly, true, oldIdentifiers, newIdentifiers,
            typeof(CviSample.Counter), _assemblies, _modules);
        // Header first, then source, so any declaration appears before its definition in the
        // joined text.
        return File.ReadAllText(Path.Combine(_folder, "sample.h")) + File.ReadAllText(Path.Combine(_folder, "sample.c"));
    }

    // The definition of one generated C function, from its signature to its closing brace.
    private static string Definition(string code, string name)
    {
        // Searching from the first "__errChk(fCall)" passes over matching text that comes before
        // it, such as a prototype in the header; if that marker is absent the start index is -1
        // and IndexOf throws.
        int start = code.IndexOf("int CVIFUNC " + name + "(", code.IndexOf("__errChk(fCall)"));
        Assert.True(start >= 0, name);
        // The body ends at the first line that holds only a closing brace, and the brace itself is
        // left out; if no such line follows, the length is negative and Substring throws.
        return code.Substring(start, code.IndexOf("\r\n}\r\n", start) - start);
    }

    [Fact]
    public void GenerateCodeWritesTheWrapperAndThePanelsOfTheAssembly()
    {
        // Null rename lists keep every generated name.
        string code = Generate(null, null);

        Assert.Contains("typedef struct __CviSample_Counter * CviSample_Counter;", code);
        Assert.Contains("\tCviSample_Color_Green = 0x2,", code);
        Assert.Contains("typedef __int64 CviSample_Big;", code);
        Assert.Contains("int CVIFUNC CviSample_Counter__Create_1(\r\n\tCviSample_Counter * __instance,\r\n\tint start,", code);
        Assert.Contains("\"Add\", ", Definition(code, "CviSample_Counter_Add"));
        Assert.True(_assemblies.Contains("mscorlib"));
        // The two lists grow in step, one module entry for each assembly entry.
        Assert.Equal(_assemblies.Count, _modules.Count);

        // Only the filtered class and what derives from it get panels; the others keep their code.
        string panels = File.ReadAllText(Path.Combine(_folder, "sample.fp"));
        Assert.Contains("Function: CviSample Counter Add (CviSample_Counter_Add)", panels);
        Assert.Contains("    Input CviSample_Color color = CviSample_Color_Green", panels);
        // Point gets no panel, yet its field getter is still generated in the code, as the next
        // line checks.
        Assert.DoesNotContain("CviSample_Point__Get__X", panels);
        Assert.Contains("int CVIFUNC CviSample_Point__Get__X(", code);
        Assert.Contains("CviSample.Point\r\n", _report);
        // Big, a long-based enum, is listed under the 64-bit heading and is declared as a typedef
        // of __int64.
        Assert.Contains("64-bit enumerations defined as integer types with macros:\r\nCviSample.Big\r\n", _report);
    }

    [Fact]
    public void ParametersAreMarshalledByKind()
    {
        string code = Generate(null, null);

        // An enum goes in as a handle made by the enum's creation function.
        string add = Definition(code, "CviSample_Counter_Add");
        // Color is the second parameter of Add, so its handle fills slot 1; slot 0 holds amount.
        Assert.Contains("__errChk(CviSample_Color__Create(\r\n\t\t&color, \r\n\t\t&__colorHandle, ", add);
        Assert.Contains("__parameters[1] = &__colorHandle;", add);

        // An array goes in as a buffer and its lengths, and comes back the same way.
        string scale = Definition(code, "CviSample_Counter_Scale");
        // A double[] parameter becomes a pointer plus an ssize_t length.
        Assert.Contains("\tdouble * values,\r\n\tssize_t __valuesLength,", scale);
        Assert.Contains("__errChk(CDotNetCreateArray(\r\n\t\tCDOTNET_DOUBLE, \r\n\t\t1, ", scale);
        // The out int is passed by pointer with the REF flag added to its type.
        Assert.Contains("__parameterTypes[1] = CDOTNET_INT32 | CDOTNET_REF;\r\n\t__parameters[1] = count;", scale);
        Assert.Contains("CDotNetGetArrayElements(\r\n\t\t\t\t__returnValueArray, ", scale);
        // The returned array is disposed after its elements are copied out.
        Assert.Contains("_CDotNetGenDisposeArray(\r\n\t\t\t__returnValue, ", scale);

        // A string received by reference is cleared first and disposed again when the call fails.
        string invoke = Definition(code, "CviSample_Transform_Invoke");
        // This is the Invoke of the Transform delegate, whose ref string arrives as text.
        Assert.Contains("\tif (text)\r\n\t\t*text = 0;", invoke);
        Assert.Contains("if (__error < 0) {\r\n\t\t_CDotNetGenDisposeScalar(\r\n\t\t\ttext, ", invoke);

        // A generic parameter takes a value whose type is named at run time.
        string echo = Definition(code, "CviSample_Counter_Echo");
        // Echo<T> takes the type argument as a char * name, and both the value and the result as
        // void *.
        Assert.Contains("\tchar * T,\r\n\tvoid * value,\r\n\tvoid * __returnValue,", echo);
        Assert.Contains("__parameterTypeNames[0] = T;", echo);

        // A delegate is made from a callback whose typed prototype the header declares.
        Assert.Contains("typedef int (CVICALLBACK * CviSample_Transform__Callback_t)(\r\n\t\tint value,\r\n\t\tchar ** text,\r\n\t\tint * __returnValue,\r\n\t\tvoid * callbackData);", code);
        // The dispatcher casts the reserved pointer to the typed callback: the by-value int is
        // dereferenced and the ref string is passed on as char **.
        Assert.Contains("((CviSample_Transform__Callback_t)reserved)(\r\n\t\t*(int *)parameters[0], \r\n\t\t(char **)parameters[1], ", code);
    }

    [Fact]
    public void RenamedIdentifiersReplaceTheGeneratedNames()
    {
        // The two lists pair by position: each old name is replaced by the new name at the same
        // index.
        string code = Generate(new StringCollection { "CviSample_Counter_Add", "CviSample_Color_Blue" },
            new StringCollection { "Counter_Add", "Blue" });

        Assert.Contains("int CVIFUNC Counter_Add(", code);
        Assert.DoesNotContain("CviSample_Counter_Add(", code);
        // Blue is the last member of Color, so its line has no trailing comma; the value is
        // written in hex.
        Assert.Contains("\tBlue = 0x4\r\n", code);
    }

    [Fact]
    public void GetIdentifiersListsTheTreeInPreorderWithChildCounts()
    {
        StringCollection names = new StringCollection();
        ArrayList counts = new ArrayList();
        // Null file paths are accepted here, because only GenerateCode needs them.
        new Generator(null, null).GetIdentifiers(typeof(CviSample.Counter).Assembly, names, counts);

        int counter = names.IndexOf("CviSample_Counter");
        // The count stored at a type's position tells how many of the names after it are its
        // children; the constructors come first, and the second one gets the suffix _1.
        Assert.Equal(12, counts[counter]);
        Assert.Equal(new[] { "_Create", "_Create_1", "Add" }, new[] { names[counter + 1], names[counter + 2], names[counter + 3] });
        int color = names.IndexOf("CviSample_Color");
        // Enum members are listed with the type's prefix in their full names, unlike Counter's
        // children.
        Assert.Equal(3, counts[color]);
        Assert.Equal("CviSample_Color_Red", names[color + 1]);
    }

    [Fact]
    public void GenerateCodeNeedsTheFilePaths()
    {
        // GenerateCode rejects null file paths with an ApplicationException.
        Assert.Throws<ApplicationException>(() => new Generator(null, null).GenerateCode(
            typeof(CviSample.Counter).Assembly, false, null, null, null, null, null));
    }
}
