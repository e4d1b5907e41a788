using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using Microsoft.CSharp;
using NationalInstruments.RecipeProcessor;
using Xunit;

// The converter keeps its parser and tables in static fields: its tests run one at a time, in this one class.
public class RecipeProcessorTests
{
    private const string Arithmetic = @"using System;

namespace Library
{
    public class Arithmetic
    {
        public static void Add(double x, double y, out double sum)
        {
            sum = x + y;
        }

        /// Scales a value by a factor.
        [Inline]
        public static void Scale(double value, double factor, out double scaled)
        {
            factor = factor * value;
            scaled = factor;
        }
    }
}
";

    [Fact]
    public void RecipeBecomesARunMethodThatCallsAndInlinesItsSteps()
    {
        using (var recipe = new NativeRecipe())
        {
            string library = recipe.Library(Arithmetic);
            int add = recipe.Step(library, "add", new[] { ("Y", (object)2.0) });
            int scale = recipe.Step(library, "scale", new[] { ("factor", (object)3.0) }, ("value", "sum", add));
            recipe.Input("Start", "x", add);
            recipe.Output("result", "scaled", scale);

            CodeCompileUnit unit = new PublicProcessor().ProcessRecipe(recipe.Build(), 0, "Generated", "Recipe", "Run", null);

            CodeTypeDeclaration type = unit.Namespaces[0].Types[0];
            Assert.Equal(new[] { "Add", "Run" }, type.Members.Cast<CodeTypeMember>().Select(m => m.Name));
            CompilerResults compiled = new CSharpCodeProvider().CompileAssemblyFromDom(new CompilerParameters { GenerateInMemory = true }, unit);
            Assert.False(compiled.Errors.HasErrors, string.Join("\n", compiled.Errors.Cast<CompilerError>()));
            Type generated = compiled.CompiledAssembly.GetType("Generated.Recipe");
            object[] arguments = { 1.0, null };
            generated.GetMethod("Run").Invoke(Activator.CreateInstance(generated), arguments);
            Assert.Equal(9.0, arguments[1]);
        }
    }

    [Fact]
    public void LanguageKeepsItsOwnIfSectionOfTheLibrary()
    {
        const string source = @"public class Units
{
#if CVI
    public static void Convert(double value, out double converted) { converted = value * 2.0; }
#else
    public static void Convert(double value, out double converted) { converted = value * 3.0; }
#endif
}
";
        Assert.Equal(2.0, FactorOfConvert(source, 1));
        Assert.Equal(3.0, FactorOfConvert(source, 0));
        Assert.Equal(3.0, FactorOfConvert(source, 2));
    }

    private static object FactorOfConvert(string source, int language)
    {
        using (var recipe = new NativeRecipe())
        {
            int step = recipe.Step(recipe.Library(source), "convert", new[] { ("value", (object)1.0) });
            CodeCompileUnit unit = new PublicProcessor().ProcessRecipe(recipe.Build(), language, "Generated", "Recipe", "Run", null);
            var convert = (CodeMemberMethod)unit.Namespaces[0].Types[0].Members[0];
            var product = (CodeBinaryOperatorExpression)((CodeAssignStatement)convert.Statements[0]).Right;
            return ((CodePrimitiveExpression)product.Right).Value;
        }
    }

    public static class EnumNames
    {
        public static string Name(string enumType, int index)
        {
            return enumType + "_" + index;
        }
    }

    [Fact]
    public void EnumArgumentIsWrittenByTheEnumReplacer()
    {
        const string source = @"public class Scope
{
    enum Coupling { AC, DC }

    public static void Configure(Coupling coupling, int channel) { }
}
";
        using (var recipe = new NativeRecipe())
        {
            recipe.Step(recipe.Library(source), "configure", new[] { ("coupling", (object)1u), ("channel", (object)4u) });
            CodeCompileUnit unit = new PublicProcessor().ProcessRecipe(recipe.Build(), 1, "Generated", "Recipe", "Run", typeof(EnumNames));

            CodeTypeDeclaration type = unit.Namespaces[0].Types[0];
            var run = type.Members.OfType<CodeMemberMethod>().Single(m => m.Name == "Run");
            var call = (CodeMethodInvokeExpression)((CodeExpressionStatement)run.Statements[0]).Expression;
            Assert.Equal("Coupling_1", ((CodeSnippetExpression)call.Parameters[0]).Value);
            Assert.Equal(4, ((CodePrimitiveExpression)call.Parameters[1]).Value);
            Assert.Contains(type.Members.OfType<CodeTypeDeclaration>(), t => t.IsEnum && t.Name == "Coupling");
        }
    }

    // A library that can't be read comes back under the tree's RPPI_CircularDependency key (HookUpTemplates).
    [Theory]
    [InlineData("public class Math { public static void Add(int x) { } }", "add", true, "RPPI_CircularDependency")]
    [InlineData("public class Math { public static void Add(int x) { x = ; } }", "add", false, "RPPI_CircularDependency")]
    [InlineData("public class Math { public static void Add(int x) { } }\n#if VB\n", "add", false, "RPPI_CircularDependency")]
    [InlineData("public class Math { public static void Add(int x) { } }", "subtract", false, "couldnt find expected declarations")]
    [InlineData("public class Math { public static void Add(int x) { } }", "add", false, "RPPI_NoMatch")]
    public void BadLibraryOrRecipeThrowsRecipeProcessorException(string source, string step, bool removeLibrary, string message)
    {
        using (var recipe = new NativeRecipe())
        {
            string library = recipe.Library(source);
            if (removeLibrary)
                File.Delete(library);
            recipe.Step(library, step, new (string, object)[0]);
            var error = Assert.Throws<RecipeProcessorException>(() => new PublicProcessor().ProcessRecipe(recipe.Build(), 0, "Generated", "Recipe", "Run", null));
            Assert.Equal(message, error.Message);
        }
    }
}
