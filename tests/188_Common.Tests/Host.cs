using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using EnvDTE;
using Microsoft.CSharp;
using Microsoft.VisualStudio.CommandBars;
using Microsoft.Win32;
using Moq;
using NationalInstruments.VSDesigner.AddInFramework;
using VSLangProj;
using Xunit;

// The IDE's automation object and the add-ins' event relay are one for the process: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NationalInstruments.DotNET.Common.Tests
{
    /// <summary>
    /// The class libraries installed on the machine: a folder of library files (.msl) and assemblies, registered where
    /// the integration looks for them. Each set gets names of its own; one set is registered at a time on the machine
    /// (the test runs of 188 and 274 go on side by side).
    /// </summary>
    public sealed class Libraries : IDisposable
    {
        private readonly FileStream _machineLock = Lock();
        private const string Key = @"SOFTWARE\National Instruments\Measurement Studio\Components\ClassLibraries\v4.0";
        private readonly string _subKey = "Tests" + Guid.NewGuid().ToString("N");
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "msl" + Guid.NewGuid().ToString("N"));
        public readonly string Id = "T" + Guid.NewGuid().ToString("N").Substring(0, 8);

        public Libraries()
        {
            Directory.CreateDirectory(Folder);
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Key + "\\" + _subKey))
            {
                key.SetValue("Path", Folder);
            }
        }

        public void Dispose()
        {
            Registry.LocalMachine.DeleteSubKeyTree(Key + "\\" + _subKey, false);
            Directory.Delete(Folder, true);
            _machineLock.Dispose();
        }

        private static FileStream Lock()
        {
            var file = new FileStream(Path.Combine(Path.GetTempPath(), "ClassLibrariesTests.lock"), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
            while (true)
            {
                try
                {
                    file.Lock(0, 1);
                    return file;
                }
                catch (IOException)
                {
                    System.Threading.Thread.Sleep(50);
                }
            }
        }

        /// <summary>
        /// Describes the library Id.name under the title Id/title. An installed library has its assembly beside the
        /// file: compiled with the given licensed types, else a placeholder file.
        /// </summary>
        public string Add(string name, string title, bool visible = true, bool byDefault = false, bool installed = true,
            string[] dependencies = null, string[] licensedTypes = null, string[] namespaces = null)
        {
            name = Id + "." + name;
            var xml = new StringBuilder("<DotNETComponent>");
            xml.AppendFormat("<Name>{0}</Name><Title>{1}/{2}</Title><Description>The {2} library.</Description>", name, Id, title);
            xml.AppendFormat("<Visible>{0}</Visible><SelectedByDefault>{1}</SelectedByDefault><Licensed>{2}</Licensed>",
                visible ? "true" : "false", byDefault ? "true" : "false", licensedTypes != null ? "true" : "false");
            xml.Append("<Dependencies>");
            foreach (string dependency in dependencies ?? new string[0])
                xml.AppendFormat("<DotNETAssembly><Name>{0}.{1}</Name></DotNETAssembly>", Id, dependency);
            xml.Append("</Dependencies><Namespaces>");
            foreach (string ns in namespaces ?? new string[0])
                xml.AppendFormat("<string>{0}</string>", ns);
            xml.Append("</Namespaces></DotNETComponent>");
            File.WriteAllText(Path.Combine(Folder, name + ".msl"), xml.ToString());

            string assembly = Path.Combine(Folder, name + ".dll");
            if (installed && licensedTypes != null)
                Compile(assembly, name, licensedTypes);
            else if (installed)
                File.WriteAllText(assembly, string.Empty);
            return assembly;
        }

        // An assembly whose types name a license provider, beside one type that doesn't.
        private static void Compile(string assembly, string name, string[] licensedTypes)
        {
            var source = new StringBuilder("using System.ComponentModel; namespace " + name + " { public class Plain : Component { } ");
            foreach (string type in licensedTypes)
                source.Append("[LicenseProvider(typeof(LicFileLicenseProvider))] public class " + type + " : Component { } ");
            source.Append("}");
            var parameters = new CompilerParameters(new[] { "System.dll" }, assembly);
            var results = new CSharpCodeProvider().CompileAssemblyFromSource(parameters, source.ToString());
            Assert.False(results.Errors.HasErrors, string.Join(Environment.NewLine, results.Errors.Cast<CompilerError>()));
        }
    }

    /// <summary>
    /// What the user does in the add-ins' windows.
    /// </summary>
    public static class User
    {
        // The user clicks a button, or a component's check box.
        public static void Click(Button button)
        {
            Raise(typeof(Control), button, "OnClick", EventArgs.Empty);
        }

        public static void Click(DotNETComponentView view, TreeNode node)
        {
            var before = new TreeViewCancelEventArgs(node, false, TreeViewAction.ByMouse);
            Raise(typeof(TreeView), view, "OnBeforeCheck", before);
            if (before.Cancel)
                return;
            node.Checked = !node.Checked;
            Raise(typeof(TreeView), view, "OnAfterCheck", new TreeViewEventArgs(node, TreeViewAction.ByMouse));
        }

        private static void Raise(Type type, Control control, string handler, EventArgs e)
        {
            type.GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
        }

        // The node of a component in the component view.
        public static TreeNode Node(DotNETComponentView view, string name)
        {
            return All(view.Nodes).Single(n => n.Tag is DotNETComponent && ((DotNETComponent)n.Tag).Name == name);
        }

        private static TreeNode[] All(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(All(n.Nodes))).ToArray();
        }
    }

    /// <summary>
    /// The IDE with a solution of one project: records the references and imports the add-ins add to the project and
    /// the files added to it. A window that is still open after a while (a message box an add-in shows on an error) is
    /// closed, so that the test goes on to fail rather than wait.
    /// </summary>
    public sealed class Ide : IDisposable
    {
        private readonly System.Windows.Forms.Timer _watchdog = new System.Windows.Forms.Timer { Interval = 15000 };
        public readonly Mock<DTE> Dte = new Mock<DTE> { DefaultValue = DefaultValue.Mock };
        public readonly Mock<Project> Project = new Mock<Project> { DefaultValue = DefaultValue.Mock };
        public readonly Mock<VSProject> VSProject = new Mock<VSProject> { DefaultValue = DefaultValue.Mock };
        public readonly Mock<ReferencesEvents> ReferencesEvents = new Mock<ReferencesEvents>();
        public readonly Mock<CommandBar> ToolsMenu = new Mock<CommandBar> { DefaultValue = DefaultValue.Mock };
        public readonly Dictionary<string, string> References = new Dictionary<string, string>();
        public readonly List<string> Imports = new List<string>();
        public readonly List<string> ProjectFiles = new List<string>();
        public readonly Dictionary<string, Mock<CommandBarControl>> Controls = new Dictionary<string, Mock<CommandBarControl>>();
        public readonly string Directory = Path.Combine(Path.GetTempPath(), "prj" + Guid.NewGuid().ToString("N"));

        public Ide(string kind)
        {
            System.IO.Directory.CreateDirectory(Directory);
            _watchdog.Tick += delegate
            {
                foreach (Form window in Application.OpenForms.Cast<Form>().ToList())
                    window.Close();
            };
            _watchdog.Start();
            Dte.Setup(d => d.ActiveSolutionProjects).Returns(() => new object[] { Project.Object });
            Dte.Setup(d => d.MainWindow.HWnd).Returns(IntPtr.Zero);
            Dte.Setup(d => d.Solution.GetEnumerator()).Returns(() => new[] { Project.Object }.GetEnumerator());
            Dte.Setup(d => d.Solution.Projects.GetEnumerator()).Returns(() => new[] { Project.Object }.GetEnumerator());
            var bars = new Mock<CommandBars>();
            bars.Setup(b => b["Tools"]).Returns(ToolsMenu.Object);
            Dte.Setup(d => d.CommandBars).Returns(bars.Object);
            Dte.Setup(d => d.Commands.AddNamedCommand(It.IsAny<AddIn>(), It.IsAny<string>(), It.IsAny<string>(), It.IsAny<string>(),
                    It.IsAny<bool>(), It.IsAny<int>(), ref It.Ref<object[]>.IsAny, It.IsAny<int>()))
                .Returns(new AddNamedCommand(AddCommand));

            var references = new Mock<References>();
            references.Setup(r => r.Find(It.IsAny<string>())).Returns<string>(n => References.ContainsKey(n) ? Reference(n) : null);
            references.Setup(r => r.Add(It.IsAny<string>())).Returns<string>(p =>
            {
                References[Path.GetFileNameWithoutExtension(p)] = p;
                return Reference(Path.GetFileNameWithoutExtension(p));
            });
            references.Setup(r => r.GetEnumerator()).Returns(() => References.Keys.ToList().Select(Reference).GetEnumerator());
            var imports = new Mock<Imports>();
            imports.Setup(i => i.Add(It.IsAny<string>())).Callback<string>(Imports.Add);
            imports.Setup(i => i.Remove(It.IsAny<object>())).Callback<object>(i => Imports.Remove((string)i));
            imports.Setup(i => i.GetEnumerator()).Returns(() => Imports.ToList().GetEnumerator());
            VSProject.Setup(v => v.References).Returns(references.Object);
            VSProject.Setup(v => v.Imports).Returns(imports.Object);
            VSProject.Setup(v => v.Events.ReferencesEvents).Returns(ReferencesEvents.Object);

            var items = new Mock<ProjectItems>();
            items.Setup(i => i.AddFromFile(It.IsAny<string>())).Callback<string>(ProjectFiles.Add);
            items.Setup(i => i.GetEnumerator()).Returns(() => ProjectFiles.Select(f => Mock.Of<ProjectItem>(i => i.Name == Path.GetFileName(f))).GetEnumerator());
            Project.Setup(p => p.Kind).Returns(kind);
            Project.Setup(p => p.Object).Returns(VSProject.Object);
            Project.Setup(p => p.FullName).Returns(Path.Combine(Directory, "App.proj"));
            Project.Setup(p => p.ProjectItems).Returns(items.Object);
        }

        private delegate Command AddNamedCommand(AddIn addIn, string name, string text, string tooltip, bool msoButton, int bitmap, ref object[] contextGuids, int status);

        // A named command, whose control on the Tools menu is enabled until the add-in says otherwise.
        private Command AddCommand(AddIn addIn, string name, string text, string tooltip, bool msoButton, int bitmap, ref object[] contextGuids, int status)
        {
            var control = new Mock<CommandBarControl>();
            control.SetupProperty(c => c.Enabled, true);
            Controls[name] = control;
            var command = new Mock<Command>();
            command.Setup(c => c.AddControl(ToolsMenu.Object, It.IsAny<int>())).Returns(control.Object);
            return command.Object;
        }

        public void Dispose()
        {
            _watchdog.Dispose();
            System.IO.Directory.Delete(Directory, true);
        }

        /// <summary>
        /// Connects an add-in as the IDE does at its start; it stays connected until disconnected.
        /// </summary>
        public T Connect<T>(T addIn) where T : MStudioAddIn
        {
            addIn.OnConnection(Dte.Object, Mock.Of<AddIn>());
            return addIn;
        }

        // A reference of the project; removing it takes it out of the project.
        public Reference Reference(string name)
        {
            var reference = new Mock<Reference>();
            reference.Setup(r => r.Name).Returns(name);
            reference.Setup(r => r.Path).Returns(() => References.ContainsKey(name) ? References[name] : Path.Combine(Directory, name + ".dll"));
            reference.Setup(r => r.Type).Returns(prjReferenceType.prjReferenceTypeAssembly);
            reference.Setup(r => r.Remove()).Callback(() => References.Remove(name));
            return reference.Object;
        }
    }
}
