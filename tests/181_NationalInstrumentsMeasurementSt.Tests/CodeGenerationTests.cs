/*
 * Runs code templates through the ASP.NET page pipeline so they produce source text. TemplatePage
 * derives from RecipeSourceFile, whose construction reads recipe settings from the process-wide
 * HttpRuntime.Cache, so Fill must run before any page is created. On Render, the page runs a
 * callback that declares parameter names and types, processes the recipe, and writes the Run
 * signature, the declarations, the calls and the step signatures through a formatter. Generate
 * combines Fill, construction and ProcessRequest, and returns the text with "\n" line ends. The
 * tests cover the C#, Visual Basic and C++ output, numbered names for repeated steps, numbers
 * written with a point, and errors for unknown names or bad cache entries.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Web;
using System.Web.UI;
using Xunit;

namespace NationalInstruments.MeasurementStudio.AssistantFramework.CodeGeneration.Tests
{
    /// <summary>
    /// A code template as the generator runs it: a page deriving from RecipeSourceFile whose text is the generated
    /// source. It declares the types of its templates' parameters, processes the recipe and writes a method.
    /// </summary>
    internal sealed class TemplatePage : RecipeSourceFile
    {
        /// <summary>
        /// Called with the page's recipe so the formatter can take settings such as InsertTabs and
        /// TabSize from it.
        /// </summary>
        private readonly Func<Recipe, TemplateParameterFormatter> _formatter;
        /// <summary>
        /// Runs at the start of Render, before Recipe.Process, to add each template's parameter
        /// declarations.
        /// </summary>
        private readonly Action<Recipe> _declare;

        public TemplatePage(Func<Recipe, TemplateParameterFormatter> formatter, Action<Recipe> declare)
        {
            _formatter = formatter;
            _declare = declare;
        }

        /// <summary>
        /// The base obtains its formatter through this override, so the formatter is built from the
        /// recipe the page already holds.
        /// </summary>
        protected override TemplateParameterFormatter GetFormatter()
        {
            return _formatter(Recipe);
        }

        /// <summary>
        /// Output layout: one Run line, then every template's declarations, then every template's
        /// call at indent 1, then every template's signature with no indent. The tests' expected
        /// strings follow the same grouping.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            _declare(Recipe);
            Recipe.Process();
            // Namespace and ClassName come from the cache, giving
            // "Acquisition.VoltageTask.Run(...)"; the arguments are the recipe's own inputs and
            // outputs.
            writer.Write("{0}.{1}.Run({2})\n", Recipe.Namespace, Recipe.ClassName, Formatter.GenerateArguments(Recipe));
            foreach (Template template in Recipe.Templates)
            {
                // No "\n" is appended here, unlike the calls and signatures: the expected "  Task
                // task;\n" shows that declarations end their own lines. A template with nothing to
                // declare adds no text.
                writer.Write(Formatter.GenerateDeclarations(template, 1));
            }
            foreach (Template template in Recipe.Templates)
            {
                writer.Write(Formatter.GenerateCall(template, 1) + "\n");
            }
            foreach (Template template in Recipe.Templates)
            {
                writer.Write(Formatter.GenerateSignature(template) + "\n");
            }
        }

        /// <summary>Hands the page its recipe through the cache, as the host does, and renders it.</summary>
        public static string Generate(NativeRecipe native, Func<Recipe, TemplateParameterFormatter> formatter, Action<Recipe> declare, bool insertTabs = false)
        {
            // Fill has to come before the page is constructed, because construction reads the
            // cache.
            Fill(native.Pointer, insertTabs);
            var page = new TemplatePage(formatter, declare);
            var text = new StringWriter();
            // A made-up request for Task.aspx whose response writes into the StringWriter.
            // ProcessRequest runs the page lifecycle, including Render. An exception thrown inside
            // it reaches the caller wrapped in HttpUnhandledException, as the error test expects.
            page.ProcessRequest(new HttpContext(new HttpRequest("Task.aspx", "http://localhost/Task.aspx", string.Empty), new HttpResponse(text)));
            // Any Environment.NewLine in the output becomes "\n", so the expected strings match on
            // every platform.
            return text.ToString().Replace(Environment.NewLine, "\n");
        }

        /// <summary>
        /// Cache.Insert overwrites an existing key, so each call restores every entry a previous
        /// test removed or changed. The value types matter: TabSize must be a short and
        /// RuntimeVersion a string, or construction fails.
        /// </summary>
        public static void Fill(IntPtr recipe, bool insertTabs = false)
        {
            HttpRuntime.Cache.Insert("InputFilePath", "Acquire.cs");
            HttpRuntime.Cache.Insert("NamespaceName", "Acquisition");
            HttpRuntime.Cache.Insert("ClassName", "VoltageTask");
            HttpRuntime.Cache.Insert("FileName", "CSharp.aspx");
            // The recipe is passed by its native pointer, not as a managed object.
            HttpRuntime.Cache.Insert("Arguments", recipe);
            HttpRuntime.Cache.Insert("InsertTabs", insertTabs);
            // With InsertTabs false, a tab size of 2 gives the two-space indentation in the
            // expected output.
            HttpRuntime.Cache.Insert("TabSize", (short)2);
            HttpRuntime.Cache.Insert("IsEvalOrBeta", false);
            HttpRuntime.Cache.Insert("RuntimeVersion", "13.0");
            HttpRuntime.Cache.Insert("IsMaxTask", false);
            HttpRuntime.Cache.Insert("MaxTaskName", string.Empty);
            HttpRuntime.Cache.Insert("ExampleCodeRecipe", new Hashtable());
        }
    }

    // The pages share the process's cache, so they run one after another in this class.
    public class CodeGenerationTests
    {
        /// <summary>
        /// A task of two steps: "create task" makes the task from a rate and a channel, "read data" reads from that
        /// task into the recipe's output. The rate is the recipe's input.
        /// </summary>
        private static NativeRecipe TwoStepTask()
        {
            // Step 0 has two valued inputs. Step 1 links its "task handle" to the "task" of step
            // 0, which is why ReadData receives the task made by CreateTask. The rate becomes the
            // recipe's input and step 1's "data" its output.
            return new NativeRecipe()
                .AddTemplate("create task", new[] { new object[] { "sample rate", 1000.0 }, new object[] { "channel name", "Dev1/ai0" } }, new object[0][])
                .AddTemplate("read data", new object[0][], new[] { new object[] { "task", 0, "task handle" } })
                .AddInput("sample rate", "sample rate", 0)
                .AddOutput("data", "data", 1);
        }

        /// <summary>
        /// Step names with spaces are matched as run-together capitalized names: "create task" is
        /// found as CreateTask.
        /// </summary>
        private static void DeclareTwoStepTask(Recipe recipe)
        {
            recipe.AddOutputParameter("CreateTask", "Task", "task");
            recipe.AddInputParameter("CreateTask", "double", "sampleRate");
            recipe.AddInputParameter("CreateTask", "string", "channelName");
            recipe.AddInputParameter("ReadData", "Task", "taskHandle");
            recipe.AddOutputParameter("ReadData", "double[]", "data");
        }

        [Fact]
        public void ACSharpTemplateGeneratesTheMethodOfTheTask()
        {
            using (NativeRecipe native = TwoStepTask())
            {
                string code = TemplatePage.Generate(native, r => new CSharpTemplateParameterFormatter(r.InsertTabs, r.TabSize), DeclareTwoStepTask);

                // sampleRate and data appear in Run because they are the recipe's input and
                // output. task is declared locally because it only links two steps. channelName is
                // no recipe input, so its value "Dev1/ai0" is written inline.
                Assert.Equal(
                    "Acquisition.VoltageTask.Run(double sampleRate, out double[] data)\n" +
                    "  Task task;\n" +
                    "  CreateTask(out task, sampleRate, \"Dev1/ai0\");\n" +
                    "  ReadData(task, out data);\n" +
                    "CreateTask(out Task task, double sampleRate, string channelName)\n" +
                    "ReadData(Task taskHandle, out double[] data)\n",
                    code);
            }
        }

        [Fact]
        public void InputsAndOutputsClassesQualifyTheirNamesAndADifferentLinkTypeIsCast()
        {
            using (NativeRecipe native = TwoStepTask())
            {
                // InsertTabs true indents with a tab regardless of the tab size of 0.
                Func<Recipe, TemplateParameterFormatter> formatter = r => new CSharpTemplateParameterFormatter(true, 0) { InputsClassName = "Inputs", OutputsClassName = "Outputs" };
                string code = TemplatePage.Generate(native, formatter, recipe =>
                {
                    recipe.AddOutputParameter("CreateTask", "Task", "task");
                    recipe.AddInputParameter("CreateTask", "float", "sampleRate");
                    recipe.AddInputParameter("CreateTask", "string", "channelName");
                    // The link's target is declared object while its source is Task, so the call
                    // casts: "(object)task".
                    recipe.AddInputParameter("ReadData", "object", "taskHandle");
                    recipe.AddOutputParameter("ReadData", "double[]", "data");
                    // The rate's value in the task is the input's default.
                    Assert.Equal(1000.0, recipe.Inputs[0].GetDefaultParameterValue());
                }, insertTabs: true);

                // With an inputs class set, the input is capitalized and qualified as
                // Inputs.SampleRate; the output becomes Outputs.Data in the same way.
                Assert.Contains("\tCreateTask(out task, Inputs.SampleRate, \"Dev1/ai0\");\n", code);
                Assert.Contains("\tReadData((object)task, out Outputs.Data);\n", code);
            }
        }

        [Fact]
        public void AVisualBasicTemplateWritesArraysAfterTheNameAndControlCharactersInStrings()
        {
            // The three values cover a string with a control character, a string with backslashes,
            // and an unsigned integer.
            using (NativeRecipe native = new NativeRecipe()
                .AddTemplate("write log", new[] { new object[] { "line", "a\tb" }, new object[] { "path", "C:\\temp\\new" }, new object[] { "count", 3u } }, new object[0][])
                .AddOutput("samples", "samples", 0))
            {
                string code = TemplatePage.Generate(native, r => new VisualBasicTemplateParameterFormatter(r.InsertTabs, r.TabSize), recipe =>
                {
                    recipe.AddInputParameter("WriteLog", "String", "line");
                    recipe.AddInputParameter("WriteLog", "String", "path");
                    recipe.AddInputParameter("WriteLog", "Integer", "count");
                    recipe.AddOutputParameter("WriteLog", "Double()", "samples");
                });

                // The tab inside the string is written as ControlChars.Tab between quoted parts,
                // while the backslashes stay as they are. The array type goes after the name only
                // in the step signature ("samples() As Double"), not in Run. With no link between
                // steps there is no declaration line.
                Assert.Equal(
                    "Acquisition.VoltageTask.Run(ByRef samples As Double())\n" +
                    "  WriteLog(\"a\" & ControlChars.Tab & \"b\", \"C:\\temp\\new\", 3, samples)\n" +
                    "WriteLog(ByVal line As String, ByVal path As String, ByVal count As Integer, ByRef samples() As Double)\n",
                    code);
            }
        }

        [Fact]
        public void ACppTemplateWritesReferencesAndGenericTextStrings()
        {
            using (NativeRecipe native = TwoStepTask())
            {
                string code = TemplatePage.Generate(native, r => new CppTemplateParameterFormatter(r.InsertTabs, r.TabSize), recipe =>
                {
                    // A Pointer output is declared as "Task task = NULL;" and passed plainly.
                    // LPCTSTR wraps the literal in _T(...). ByReference and Reference give "Task&"
                    // and "double*&" in the signature.
                    recipe.AddOutputParameter("CreateTask", "Task", "task", VariableParameterFormat.Pointer);
                    recipe.AddInputParameter("CreateTask", "double", "sampleRate");
                    recipe.AddInputParameter("CreateTask", "LPCTSTR", "channelName");
                    recipe.AddInputParameter("ReadData", "Task", "taskHandle", LinkParameterFormat.ByReference);
                    recipe.AddOutputParameter("ReadData", "double*", "data", VariableParameterFormat.Reference);
                });

                Assert.Contains("  Task task = NULL;\n", code);
                Assert.Contains("  CreateTask(task, sampleRate, _T(\"Dev1/ai0\"));\n", code);
                Assert.Contains("ReadData (Task& taskHandle, double*& data)\n", code);
            }
        }

        [Fact]
        public void AStepUsedTwiceGetsItsParametersOnBothAndNumberedNames()
        {
            // "read data" and "read_data" both resolve to ReadData, and GetTemplate returns the
            // first. The one declaration still reaches both steps: the second step's variable is
            // numbered samples2 in declarations and calls, while each signature keeps samples.
            using (NativeRecipe native = new NativeRecipe()
                .AddTemplate("read data", new object[0][], new object[0][])
                .AddTemplate("read_data", new object[0][], new object[0][]))
            {
                string code = TemplatePage.Generate(native, r => new CSharpTemplateParameterFormatter(r.InsertTabs, r.TabSize), recipe =>
                {
                    Assert.True(recipe.ContainsTemplate("ReadData"));
                    recipe.AddOutputParameter("ReadData", "double[]", "samples");
                    Assert.Same(recipe.Templates[0], recipe.GetTemplate("ReadData"));
                });

                Assert.Equal(
                    "Acquisition.VoltageTask.Run()\n" +
                    "  double[] samples;\n" +
                    "  double[] samples2;\n" +
                    "  ReadData(out samples);\n" +
                    "  ReadData(out samples2);\n" +
                    "ReadData(out double[] samples)\n" +
                    "ReadData(out double[] samples)\n",
                    code);
            }
        }

        [Fact]
        public void ANumberedNameIsNotGivenAgainToAParameterOfThatName()
        {
            // The third step declares samples2 itself, the same name the second ReadData would be
            // numbered to.
            using (NativeRecipe native = new NativeRecipe()
                .AddTemplate("read data", new object[0][], new object[0][])
                .AddTemplate("read_data", new object[0][], new object[0][])
                .AddTemplate("read more", new object[0][], new object[0][]))
            {
                string code = TemplatePage.Generate(native, r => new CSharpTemplateParameterFormatter(r.InsertTabs, r.TabSize), recipe =>
                {
                    recipe.AddOutputParameter("ReadData", "double[]", "samples");
                    recipe.AddOutputParameter("ReadMore", "double[]", "samples2");
                });

                // samples2 and samples22 are declared one after the other, so the numbered name
                // and the declared name stay distinct.
                Assert.Contains("  double[] samples2;\n  double[] samples22;\n", code);
            }
        }

        [Fact]
        public void NumbersAreWrittenWithAPointOnACommaLocale()
        {
            // The culture is saved and set to de-DE, where the decimal separator is a comma;
            // finally restores it so later tests on this thread are not affected.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                // Each formatter writes 1.5 with a point under that culture, and 2.0 is written as
                // "2".
                Assert.Equal("1.5, 2", new CSharpTemplateParameterFormatter(false, 2).GenerateArray(new[] { 1.5, 2.0 }));
                Assert.Equal("1.5", new VisualBasicTemplateParameterFormatter(false, 2).FormatParameterValue(1.5));
                Assert.Contains("data[0] = 1.5;", new CppTemplateParameterFormatter(false, 2).GenerateArray("double", "data", new[] { 1.5 }, 0));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ATemplateNamingAnUnknownStepOrParameterFails()
        {
            using (NativeRecipe native = TwoStepTask())
            {
                // The page reports what the template did wrong as its request's unhandled error.
                var step = Assert.Throws<HttpUnhandledException>(() => TemplatePage.Generate(native, r => new CSharpTemplateParameterFormatter(false, 4),
                    recipe => recipe.AddOutputParameter("WriteData", "int", "count")));
                Assert.Equal("Template WriteData was not found.", step.InnerException.Message);

                // Here the step exists but the parameter name does not, which gives a different
                // message.
                var parameter = Assert.Throws<HttpUnhandledException>(() => TemplatePage.Generate(native, r => new CSharpTemplateParameterFormatter(false, 4),
                    recipe => recipe.AddInputParameter("CreateTask", "int", "bufferSize")));
                Assert.Equal("Parameter bufferSize was not found.", parameter.InnerException.Message);
            }
        }

        [Fact]
        public void APageRefusesAMissingOrWronglyTypedCacheEntry()
        {
            using (NativeRecipe native = TwoStepTask())
            {
                // Each case starts from a fresh Fill, because the previous case left one entry
                // missing or mistyped. Construction alone raises the error, with the key's name at
                // the end of the message.
                TemplatePage.Fill(native.Pointer);
                HttpRuntime.Cache.Remove("ClassName");
                var missing = Assert.Throws<InvalidOperationException>(() => new TemplatePage(null, null));
                Assert.Equal("The value must not be null.: ClassName", missing.Message);

                TemplatePage.Fill(native.Pointer);
                // An int is refused even though its value matches; only a short is accepted.
                HttpRuntime.Cache.Insert("TabSize", 2);
                var tabSize = Assert.Throws<InvalidOperationException>(() => new TemplatePage(null, null));
                Assert.Equal("The cached value has the wrong type.: TabSize", tabSize.Message);

                TemplatePage.Fill(native.Pointer);
                HttpRuntime.Cache.Insert("RuntimeVersion", 13.0);
                var version = Assert.Throws<InvalidOperationException>(() => new TemplatePage(null, null));
                Assert.Equal("The cached value has the wrong type.: RuntimeVersion", version.Message);
            }
        }

        [Fact]
        public void AFragmentReadsTheRecipeOfItsPageOnly()
        {
            using (NativeRecipe native = TwoStepTask())
            {
                // Fill runs first so the page can be constructed; null callbacks are enough
                // because nothing is rendered.
                TemplatePage.Fill(native.Pointer);
                var page = new TemplatePage(null, null);
                var fragment = new RecipeSourceFragment();
                page.Controls.Add(fragment);
                // A fragment finds its recipe through the page that holds it, so it returns that
                // page's own Recipe instance.
                Assert.Same(page.Recipe, fragment.Recipe);

                var other = new RecipeSourceFragment();
                // A plain Page is not a RecipeSourceFile, so reading Recipe throws instead of
                // returning null.
                new Page().Controls.Add(other);
                Assert.Equal("The page that holds this fragment is not a RecipeSourceFile.",
                    Assert.Throws<InvalidOperationException>(() => other.Recipe).Message);
            }
        }
    }
}
