/*
 * Runs the interop generator end to end. Each test fills GenAssembly's parser with VI or class
 * descriptions, generates a client assembly into a per-test temporary folder, and then inspects
 * the result by reflection. One test compiles and runs a program against a generated client.
 * Another replaces the runtime's native function delegates with stubs so that class objects can be
 * marshalled without an engine. Unmanaged blocks made for those stubs are tracked and freed, and
 * the folder and its documentation files are removed, in Dispose.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Microsoft.CSharp;
using NationalInstruments.LabVIEW.Generator;
using NationalInstruments.LabVIEW.Interop;
using NationalInstruments.LabVIEW.VIParser;
using Xunit;

namespace NationalInstruments.LabVIEW.Generator.Tests
{
    /// <summary>
    /// Drives the generator as the build tool does: the VIs are described to GenAssembly's parser,
    /// then the interop client is generated into a folder. The clients are 32-bit images, the
    /// only kind Mono saves.
    /// </summary>
    public sealed class GenAssemblyTests : IDisposable
    {
        /// <summary>
        /// Short names for the directions, so the parallel terminal arrays stay readable.
        /// </summary>
        private const ExportParameterDirection In = ExportParameterDirection.DirectionIn;
        private const ExportParameterDirection Out = ExportParameterDirection.DirectionOut;
        /// <summary>
        /// A format string whose {0} is the cluster's name; the cluster has three elements: status,
        /// code and source.
        /// </summary>
        private const string ErrorCluster = "<Cluster><Name>{0}</Name><NumElts>3</NumElts><Boolean><Name>status</Name></Boolean>"
            + "<I32><Name>code</Name></I32><String><Name>source</Name></String></Cluster>";

        /// <summary>
        /// A unique folder name, so tests and runs never share generated files.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "gen304-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Every block from Alloc is recorded here and freed in Dispose.
        /// </summary>
        private readonly List<IntPtr> _blocks = new List<IntPtr>();

        public void Dispose()
        {
            foreach (IntPtr block in _blocks)
                Marshal.FreeHGlobal(block);
            // The documentation file is written to the folder + "\" + name, beside the folder off Windows.
            foreach (string doc in Directory.GetFiles(Path.GetDirectoryName(_dir), Path.GetFileName(_dir) + "*.xml"))
                File.Delete(doc);
            // A cleanup failure is swallowed, so it can't fail a test that has passed.
            try { Directory.Delete(_dir, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
        }

        private string Generate(string name, bool genLVClass, Action<VIParser.VIParser> describe, bool compatible = false)
        {
            Directory.CreateDirectory(_dir);
            // The generated types land in the namespace Demo, as the GetType calls in the tests
            // show.
            var generator = new GenAssembly(_dir, name, "Demo", name, null, compatible);
            // The description must be complete before generation starts, since generation reads
            // the parser's contents.
            describe(generator.Parser);
            generator.GenerateInteropAssembly("20.0", false, false, true, genLVClass, "1.0.0.0", true);
            // The generated client is the assembly name plus ".dll" in the folder.
            return Path.Combine(_dir, name + ".dll");
        }

        private static void DescribeAdd(VIParser.VIParser parser)
        {
            // The arrays run in parallel, one entry per terminal: names, directions, input
            // indices, output indices, type descriptors, then the VI's description. The first
            // entry is an unnamed Out terminal with no type; x and y are inputs 0 and 1; sum and
            // the error cluster are outputs 2 and 3.
            parser.SetVIInformation("", "Add.vi", "Add", new[] { "", "x", "y", "sum", "error out" },
                new[] { Out, In, In, Out, ExportParameterDirection.ErrorClusterOut },
                new[] { -1, 0, 1, -1, -1 }, new[] { -1, -1, -1, 2, 3 },
                new[] { null, "<DBL><Name>x</Name></DBL>", "<DBL><Name>y</Name></DBL>", "<DBL><Name>sum</Name></DBL>", string.Format(ErrorCluster, "error out") },
                "Adds x and y.");
        }

        [Fact]
        public void GeneratedClientCompilesAgainstTheInteropAssemblyAndStartsTheRuntime()
        {
            string client = Generate("AddLib", false, DescribeAdd);
            string interop = typeof(DataMarshal).Assembly.Location;
            // The interop assembly is copied beside User.exe, so the program can load it from its
            // own folder when run.
            File.Copy(interop, Path.Combine(_dir, Path.GetFileName(interop)));
            var options = new CompilerParameters(new[] { "System.dll", client, interop }, Path.Combine(_dir, "User.exe")) { GenerateExecutable = true };
            // Main returns 0 if Add succeeds, and 1 after writing the inner message if the
            // client's type initializer fails.
            CompilerResults results = new CSharpCodeProvider().CompileAssemblyFromSource(options,
                "class User { static int Main() { double sum; try { Demo.AddLib.Add(1.5, 2.0, out sum); return 0; }"
                + " catch (System.TypeInitializationException e) { System.Console.Write(e.InnerException.Message); return 1; } } }");

            // Warnings are allowed; any error fails the test.
            Assert.DoesNotContain(results.Errors.Cast<CompilerError>(), e => !e.IsWarning);
            // No run-time engine here: the client's first call starts it, and it refuses.
            bool mono = Type.GetType("Mono.Runtime") != null;
            // Under Mono the executable is run through the mono command with its path quoted;
            // otherwise it is started directly.
            var start = new ProcessStartInfo(mono ? "mono" : options.OutputAssembly, mono ? "\"" + options.OutputAssembly + "\"" : "")
            { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process user = Process.Start(start))
            {
                string output = user.StandardOutput.ReadToEnd();
                user.WaitForExit();
                // Exit code 1 and exactly the client's failed-initialization message prove that
                // the failure came from the generated client's start-up.
                Assert.Equal(1, user.ExitCode);
                Assert.Equal(Exceptionstrings.FailedinInitLVClient, output);
            }
            // The documentation is read by the same backslash path that it is written to, so the
            // same string finds it on every platform.
            string doc = File.ReadAllText(_dir + "\\AddLib.xml");
            // The member signature shows x and y as doubles and sum as an out double; the error
            // cluster out is no parameter.
            Assert.Contains("<member name=\"M:Demo.AddLib.Add(System.Double,System.Double,System.Double@)\">", doc);
            Assert.Contains("Adds x and y.", doc);
        }

        [Fact]
        public void ClassObjectsReadFromAVIAreBuiltThroughTheGeneratedConstructor()
        {
            string obj = "<Object><Name>shape</Name><Class>Shape.lvclass</Class></Object>";
            Type shapeType = Assembly.LoadFrom(Generate("ShapeLib", true, parser =>
            {
                // One class with one method, Area, whose terminals are an empty return, the shape
                // object in, and area out, as two-dimensional arrays with one row per method.
                parser.SetLVClassInformation("Shape.lvclass", "", new[] { "Area.vi" }, new[] { "Area" }, new[] { 3 },
                    new[,] { { "", "shape", "area" } }, new[,] { { Out, In, Out } }, new[,] { { -1, 0, -1 } }, new[,] { { -1, -1, 1 } },
                    new[,] { { "<Void/>", obj, "<DBL><Name>area</Name></DBL>" } }, new[] { false }, new[] { "Area of the shape." });
                parser.SetVIInformation("", "Make.vi", "MakeShape", new[] { "", "shape" }, new[] { Out, Out },
                    new[] { -1, -1 }, new[] { -1, 0 }, new[] { null, obj }, "Makes a shape.");
            })).GetType("Demo.Shape", true);
            // The runtime's class calls, as the engine answers them: the new object is cookie 7.
            IntPtr cookieSeen = IntPtr.Zero;
            // Each stub writes a distinct pointer value through its out pointer and returns 0,
            // which here stands for success.
            LVRuntime.GetClientLVContextFunc = (client, context) => { Marshal.WriteIntPtr(context, (IntPtr)1); return 0; };
            LVRuntime.GetClientCookieJarFunc = (client, jar) => { Marshal.WriteIntPtr(jar, (IntPtr)2); return 0; };
            LVRuntime.DSNewHClrFunc = size => Handle(size);
            LVRuntime.CopyDataTDRPtrFunc = (descriptor, source, destination) => 0;
            // The cookie 7 is written where the marshaller expects the new instance's index.
            LVRuntime.AddLVClassInstanceByValueFunc = (data, context, jar, addReference, index) => { Marshal.WriteIntPtr(index, (IntPtr)7); return 0; };
            LVRuntime.GetLVClassInstanceRefByCookieFunc = (context, jar, index, instance, addReference) =>
            {
                // The cookie handed back in is recorded, so the test can check that the object
                // kept it.
                cookieSeen = Marshal.ReadIntPtr(index);
                Marshal.WriteIntPtr(instance, (IntPtr)3);
                return 0;
            };
            IntPtr dataSpace = DataSpace();

            // Reads terminal 0 of the dataspace as a Shape; this runs through the context, jar,
            // handle, copy and add-instance stubs.
            LVClassRoot shape = DataMarshal.MarshalOutputLVClass(dataSpace, shapeType, 0, (IntPtr)1);
            // Passing the object back calls the by-cookie stub, which records the cookie the
            // object carries.
            DataMarshal.MarshalInputLVClass(dataSpace, shape, 0, (IntPtr)1);

            Assert.IsType(shapeType, shape);
            Assert.True(shape.IsValid());
            Assert.Equal((IntPtr)7, cookieSeen);
            // An object built through the generated two-pointer constructor with a zero first
            // argument is not valid.
            Assert.False(((LVClassRoot)Activator.CreateInstance(shapeType, IntPtr.Zero, (IntPtr)1)).IsValid());
        }

        [Fact]
        public void AnEmptyReturnDescriptionGivesAClassMethodNoReturnValue()
        {
            // The return terminal's type descriptor is an empty string rather than "<Void/>".
            Type shapeType = Assembly.LoadFrom(Generate("PlainShapeLib", true, parser => parser.SetLVClassInformation("Shape.lvclass", "",
                new[] { "Area.vi" }, new[] { "Area" }, new[] { 2 }, new[,] { { "", "area" } }, new[,] { { Out, Out } }, new[,] { { -1, -1 } },
                new[,] { { -1, 0 } }, new[,] { { "", "<DBL><Name>area</Name></DBL>" } }, new[] { false }, new[] { "" }))).GetType("Demo.Shape", true);

            Assert.Equal(typeof(void), shapeType.GetMethod("Area").ReturnType);
        }

        [Fact]
        public void AClassWhoseParentIsNotExportedEndsTheGenerationInsteadOfHangingIt()
        {
            // Generation runs on a task, so a hang is bounded: if Wait times out it returns false
            // without throwing, and Assert.Throws fails. A failure inside surfaces from Wait as an
            // AggregateException.
            Task generation = Task.Run(() => Generate("CircleLib", true, parser => parser.SetLVClassInformation("Circle.lvclass", "Shape.lvclass",
                new[] { "Radius.vi" }, new[] { "Radius" }, new[] { 2 }, new[,] { { "", "radius" } }, new[,] { { Out, Out } }, new[,] { { -1, -1 } },
                new[,] { { -1, 0 } }, new[,] { { "<Void/>", "<DBL><Name>radius</Name></DBL>" } }, new[] { false }, new[] { "" })));

            var failure = Assert.Throws<AggregateException>(() => generation.Wait(TimeSpan.FromMinutes(1)));
            Assert.IsType<KeyNotFoundException>(failure.InnerException);
        }

        [Fact]
        public void MethodSignatureFollowsTheDescribedTerminals()
        {
            // The cluster's second element has an empty name.
            string point = "<Cluster><Name>point</Name><NumElts>2</NumElts><I32><Name>x</Name></I32><String><Name></Name></String></Cluster>";
            // "Tools" is given as the library, and it becomes the class Demo.Tools. The two
            // terminals named count are an InOut I32 and an Out DBL.
            Type lib = Assembly.LoadFrom(Generate("MixLib", false, parser => parser.SetVIInformation("Tools", "Mix.vi", "Mix",
                new[] { "", "point", "mode", "count", "count", "error in", "error out" },
                new[] { Out, In, In, ExportParameterDirection.DirectionInOut, Out, ExportParameterDirection.ErrorClusterIn, ExportParameterDirection.ErrorClusterOut },
                new[] { -1, 0, 1, 2, -1, 3, -1 }, new[] { -1, -1, -1, 0, 1, -1, 2 },
                new[] { null, point, "<EW><Name>mode</Name><Choice>Fast</Choice><Choice></Choice></EW>", "<I32><Name>count</Name></I32>",
                    "<DBL><Name>count</Name></DBL>", string.Format(ErrorCluster, "error in"), string.Format(ErrorCluster, "error out") },
                "Mixes."))).GetType("Demo.Tools", true);

            ParameterInfo[] parameters = lib.GetMethod("Mix").GetParameters();

            // A library becomes its own class; a space is escaped by its code; the error cluster out is no
            // parameter (its error is raised).
            Assert.Equal(new[] { "point", "mode", "count", "count2", "error__32in" }, parameters.Select(p => p.Name));
            // The unnamed second element is named by its position: element2.
            Assert.Equal(new[] { "x", "element2" }, parameters[0].ParameterType.GetFields().Select(f => f.Name));
            // The empty enum choice gets a generated name, while Fast keeps its own.
            Assert.Equal(new[] { "Fast", "_EmptyText0" }, Enum.GetNames(parameters[1].ParameterType));
            // The InOut terminal becomes a by-reference int.
            Assert.Equal(typeof(int).MakeByRefType(), parameters[2].ParameterType);
            Assert.True(parameters[3].IsOut);
            Assert.Equal(typeof(double).MakeByRefType(), parameters[3].ParameterType);
            // The error cluster in becomes an ErrorCluster parameter, unlike the error cluster
            // out.
            Assert.Equal(typeof(ErrorCluster), parameters[4].ParameterType);
        }

        [Fact]
        public void ClusterElementsOfOneNameAreNumberedInTurn()
        {
            // Three elements all named x.
            string triple = "<Cluster><Name>triple</Name><NumElts>3</NumElts><I32><Name>x</Name></I32><DBL><Name>x</Name></DBL><U8><Name>x</Name></U8></Cluster>";
            Type lib = Assembly.LoadFrom(Generate("TripleLib", false, parser => parser.SetVIInformation("", "T.vi", "T", new[] { "", "triple" },
                new[] { Out, In }, new[] { -1, 0 }, new[] { -1, -1 }, new[] { null, triple }, ""))).GetType("Demo.TripleLib", true);

            // The first keeps the name; later ones take the count so far: x2, then x3.
            Assert.Equal(new[] { "x", "x2", "x3" }, lib.GetMethod("T").GetParameters()[0].ParameterType.GetFields().Select(f => f.Name));
        }

        [Fact]
        public void UnderTheCompatibilitySettingNamesAreCleanedAndATypeDefNamesOnlyItsOwnCluster()
        {
            string plain = "<Cluster><Name>plain</Name><NumElts>2</NumElts><DBL><Name>rate!!</Name></DBL><Cluster><Name>pt</Name><NumElts>1</NumElts>"
                + "<TypeDef>Point.ctl</TypeDef><TypeDefPath>Point.ctl</TypeDefPath><DBL><Name>v</Name></DBL></Cluster></Cluster>";
            // The final true turns the compatibility setting on.
            Type lib = Assembly.LoadFrom(Generate("OldLib", false, parser => parser.SetVIInformation("", "Old.vi", "Old", new[] { "", "plain" },
                new[] { Out, In }, new[] { -1, 0 }, new[] { -1, -1 }, new[] { null, plain }, ""), true)).GetType("Demo.OldLib", true);

            Type plainType = lib.GetMethod("Old").GetParameters()[0].ParameterType;
            // The top cluster is named by a counter rather than by its own name, plain.
            Assert.Equal("LVCluster_1", plainType.Name);
            // The characters "!!" are dropped from "rate!!".
            Assert.Equal(new[] { "rate", "pt" }, plainType.GetFields().Select(f => f.Name));
            // The inner cluster's type takes its name from its type definition, with the dot as an
            // underscore.
            Assert.Equal("Point_ctl", plainType.GetField("pt").FieldType.Name);
        }

        [Fact]
        public void TypesTheClientCannotCarryAreRefusedWithTheirMessage()
        {
            // An unrecognized type tag is refused during generation.
            var unknown = Assert.Throws<VIAssemblyException>(() => Generate("UnknownLib", false, parser => parser.SetVIInformation("", "U.vi", "U",
                new[] { "", "v" }, new[] { Out, In }, new[] { -1, 0 }, new[] { -1, -1 }, new[] { null, "<Mystery><Name>v</Name></Mystery>" }, "")));
            var extended = Assert.Throws<VIAssemblyException>(() => Generate("ExtLib", false, parser => parser.SetVIInformation("", "E.vi", "E",
                new[] { "", "w" }, new[] { Out, In }, new[] { -1, 0 }, new[] { -1, -1 }, new[] { null, "<EXTWaveform><Name>w</Name></EXTWaveform>" }, "")));

            // The message is checked by its start only, because the rest varies with the tag.
            Assert.StartsWith("Unknow DataType", unknown.Message);
            Assert.Equal("The data type is not supported by the .NET interop assembly.", extended.Message);
        }

        private IntPtr Alloc(int size)
        {
            IntPtr block = Marshal.AllocHGlobal(size);
            // AllocHGlobal does not zero memory, so a zero array is copied in; readers of the
            // block then find null pointers and zero flags.
            Marshal.Copy(new byte[size], 0, block, size);
            _blocks.Add(block);
            return block;
        }

        private IntPtr Handle(int size)
        {
            // A handle is a pointer-sized block holding a pointer to the data block of the given
            // size.
            IntPtr handle = Alloc(IntPtr.Size);
            Marshal.WriteIntPtr(handle, Alloc(size));
            return handle;
        }

        /// <summary>A dataspace of one terminal, as the runtime lays it out: descriptor table, then (data, flags).</summary>
        private IntPtr DataSpace()
        {
            IntPtr dataSpace = Alloc(Marshal.SizeOf(typeof(EntryPointDSRec)));
            IntPtr parameter = Alloc(2 * IntPtr.Size);
            // The first slot points to a zeroed pointer-sized block, the descriptor table.
            Marshal.WriteIntPtr(dataSpace, Alloc(IntPtr.Size));
            // The second slot, one pointer in, points to the terminal's pair of data and flags.
            Marshal.WriteIntPtr(dataSpace, IntPtr.Size, parameter);
            // The data slot points to a zeroed pointer-sized block; the flags stay zero.
            Marshal.WriteIntPtr(parameter, Alloc(IntPtr.Size));
            return dataSpace;
        }
    }
}
