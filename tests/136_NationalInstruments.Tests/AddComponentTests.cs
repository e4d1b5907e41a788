/*
 * Tests how DAQ components are added to a project, using hand-made fakes in place of the IDE.
 * Ide<T> is a RealProxy whose transparent proxy acts as an IDE automation object: it answers
 * members from lambdas registered with On and records every call. GlobalDictionary and Services
 * give the code under test a global dictionary and a service provider. The tests drive MxbCreator
 * and WizardUtility through these fakes and check the resulting files, recorded calls and
 * dictionary state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using EnvDTE;
using EnvDTE80;
using NationalInstruments.MeasurementStudio.AssistantFramework;
using NationalInstruments.MeasurementStudio.Interfaces80;
using Xunit;

namespace NationalInstruments.MeasurementStudio.Tools.DotNET.DAQmx.Tests
{
    /// <summary>An object of the IDE's (the solution, a project, its items): answers what it is told and records each call.</summary>
    internal sealed class Ide<T> : RealProxy, IRemotingTypeInfo where T : class
    {
        /// <summary>
        /// Each call is recorded as the method name with its arguments in parentheses, turned to
        /// text by Convert.ToString. Property reads appear as, for example, "get_Name()".
        /// </summary>
        public readonly List<string> Calls = new List<string>();
        /// <summary>
        /// Answers are keyed by method name only, so all overloads of a name share one answer, and
        /// a later On for the same name replaces the earlier one.
        /// </summary>
        private readonly Dictionary<string, Func<object[], object>> _answers = new Dictionary<string, Func<object[], object>>();
        private readonly Type[] _also;

        /// <param name="also">The other interfaces the IDE's object answers to (as a solution is also a Solution2).</param>
        public Ide(params Type[] also) : base(typeof(T))
        {
            _also = also;
        }

        string IRemotingTypeInfo.TypeName { get; set; }

        /// <summary>
        /// Casting the proxy succeeds for T and for any interface in _also. For example, a solution
        /// built with typeof(Solution2) can be cast to Solution2.
        /// </summary>
        bool IRemotingTypeInfo.CanCastTo(Type fromType, object o)
        {
            return fromType.IsAssignableFrom(typeof(T)) || _also.Any(fromType.IsAssignableFrom);
        }

        /// <summary>
        /// Returns the same instance so that answers can be chained.
        /// </summary>
        public Ide<T> On(string member, Func<object[], object> answer)
        {
            _answers[member] = answer;
            return this;
        }

        public T Object
        {
            get { return (T)GetTransparentProxy(); }
        }

        public override IMessage Invoke(IMessage message)
        {
            IMethodCallMessage call = (IMethodCallMessage)message;
            Calls.Add(call.MethodName + "(" + string.Join(", ", call.Args.Select(a => Convert.ToString(a))) + ")");
            Func<object[], object> answer;
            // A member with no registered answer returns null, after the call has still been
            // recorded.
            object result = _answers.TryGetValue(call.MethodName, out answer) ? answer(call.Args) : null;
            // The result has no out arguments, which is why the out-argument array is null with a
            // count of 0, and it reuses the call's logical call context.
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }
    }

    /// <summary>
    /// Gets its storage from Hashtable, which lets the test check with Assert.Empty that the
    /// wizard's entry was removed.
    /// </summary>
    internal sealed class GlobalDictionary : Hashtable, IMsGlobalDictionary
    {
    }

    internal sealed class Services : IServiceProvider
    {
        /// <summary>
        /// GetService returns null for any type not in All. The tests leave entries out or remove
        /// them to make the code under test throw ServiceException.
        /// </summary>
        public readonly Dictionary<Type, object> All = new Dictionary<Type, object>();

        public object GetService(Type serviceType)
        {
            object service;
            return All.TryGetValue(serviceType, out service) ? service : null;
        }
    }

    /// <summary>
    /// Adding a DAQ component to a project: the page's choice becomes the .mxb file's contents, the choice is handed
    /// to the item template's wizard through the global dictionary, and the component's user file is nested under
    /// its .mxb file.
    /// </summary>
    public class AddComponentTests : IDisposable
    {
        /// <summary>
        /// The GUID makes the folder unique per test instance, and Dispose deletes it together with
        /// its contents.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "136tests-" + Guid.NewGuid().ToString("N"));

        public AddComponentTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// Writes the contents to a new .mxb file and parses it back, so generated text is checked
        /// by reading, not by string comparison.
        /// </summary>
        private MxbFile Read(string contents)
        {
            string path = Path.Combine(_folder, Guid.NewGuid().ToString("N") + ".mxb");
            File.WriteAllText(path, contents);
            return MxbFile.CreateFromFile(path);
        }

        [Fact]
        public void AReferenceToAMaxTaskNamesTheTaskInTheMxbFile()
        {
            string contents = MxbCreator.ReferenceToMaxTask.GetMxbContents(new Services(), DaqWizardType.AddItem, "Voltage Task");

            MxbFile file = Read(contents);
            Assert.Equal(MxbType.Max, file.Type);
            Assert.Equal("Voltage Task", file.MaxTaskName);
            Assert.Equal(TaskStyle.MeasurementStudio.DaqmxAssistantMax, file.Style);
            // An empty task name is rejected with ArgumentException.
            Assert.Throws<ArgumentException>(() => MxbCreator.ReferenceToMaxTask.GetMxbContents(new Services(), DaqWizardType.AddItem, ""));
        }

        [Fact]
        public void ACopyOfAnExistingMxbFileKeepsItsTask()
        {
            MxbFile original = MxbFile.CreateNewProjectTaskFile(TaskStyle.MeasurementStudio.DaqmxAssistantBlob);
            original.SetBlob(new byte[] { 1, 2, 3, 250 });
            string path = Path.Combine(_folder, "Acquisition.mxb");
            original.WriteFile(path);

            string contents = MxbCreator.CopyOfExistingMxb.GetMxbContents(new Services(), DaqWizardType.AddItem, path);

            // The copy must match the original's XML exactly, and its blob must read back byte for
            // byte.
            Assert.Equal(original.ToXmlString(), contents);
            Assert.Equal(new byte[] { 1, 2, 3, 250 }, Read(contents).GetBlob());
        }

        [Fact]
        public void ANewTaskNeedsTheShellToParentItsEditor()
        {
            // An empty Services has no shell service, so both creators that open an editor throw
            // ServiceException.
            Assert.Throws<ServiceException>(() => MxbCreator.NewProjectTask.GetMxbContents(new Services(), DaqWizardType.Project, string.Empty));
            Assert.Throws<ServiceException>(() => MxbCreator.NewMaxTask.GetMxbContents(new Services(), DaqWizardType.AddItem, string.Empty));
        }

        [Fact]
        public void TheAddItemWizardGetsTheChoiceAndAnMxbItemFromTheTemplate()
        {
            var services = new Services();
            var dictionary = new GlobalDictionary();
            services.All[typeof(IMsGlobalDictionary)] = dictionary;
            // The answer builds a fake template path from the requested template name and
            // language, so each recorded AddFromTemplate call shows what the wizard asked for,
            // such as "DaqComponent.zip" with "{CSharp}".
            var solution = new Ide<Solution>(typeof(Solution2)).On("GetProjectItemTemplate", a => @"C:\Templates\" + a[0] + "|" + a[1]);
            services.All[typeof(_DTE)] = new Ide<_DTE>().On("get_Solution", a => solution.Object).Object;
            var project = new Ide<Project>().On("get_Kind", a => "{CSharp}");
            var items = new Ide<ProjectItems>().On("get_ContainingProject", a => project.Object);
            var choice = new MxbCreationInfo(MxbCreator.ReferenceToMaxTask, "Voltage Task");

            // The asserted calls show that "Acquisition" gets ".mxb" added, while "Counter.mxb"
            // keeps its extension without doubling it.
            WizardUtility.RunAddDaqComponentWizard(services, items.Object, "Acquisition", choice);
            WizardUtility.RunAddDaqComponentWizard(services, items.Object, "Counter.mxb", choice);

            Assert.Equal(new[] { @"AddFromTemplate(C:\Templates\DaqComponent.zip|{CSharp}, Acquisition.mxb)",
                @"AddFromTemplate(C:\Templates\DaqComponent.zip|{CSharp}, Counter.mxb)" },
                items.Calls.Where(c => c.StartsWith("AddFromTemplate")));
            // The choice stays in the global dictionary after the wizard runs, so the item
            // template's wizard can read it.
            Assert.True(WizardUtility.IsComponentWizardInfoInGlobalDictionary(services));
            Assert.Same(choice, WizardUtility.GetComponentWizardInfoFromGlobalDictionary(services));

            WizardUtility.RemoveComponentWizardInfoFromGlobalDictionary(services);
            // A second removal does not throw, and the dictionary ends empty.
            WizardUtility.RemoveComponentWizardInfoFromGlobalDictionary(services);
            Assert.Null(WizardUtility.GetComponentWizardInfoFromGlobalDictionary(services));
            Assert.Empty(dictionary);
            services.All.Remove(typeof(_DTE));
            // Without the _DTE service the wizard cannot reach the solution and throws
            // ServiceException.
            Assert.Throws<ServiceException>(() => WizardUtility.RunAddDaqComponentWizard(services, items.Object, "A", choice));
        }

        [Fact]
        public void TheComponentsUserFileIsNestedUnderItsMxbFile()
        {
            var project = new Ide<Project>();
            var nestedItems = new Ide<ProjectItems>();
            var mxb = new Ide<ProjectItem>().On("get_ProjectItems", a => nestedItems.Object).On("get_ContainingProject", a => project.Object);
            // Item answers only "Acquisition.mxb" and throws for any other name, so the lookup for
            // the second file's .mxb fails.
            var collection = new Ide<ProjectItems>().On("Item", a =>
            {
                if ((string)a[0] != "Acquisition.mxb")
                    throw new ArgumentException("No item " + a[0]);
                return mxb.Object;
            });
            var user = new Ide<ProjectItem>().On("get_Name", a => "Acquisition.User.cs").On("get_Collection", a => collection.Object)
                .On("get_FileNames", a => @"C:\App\Acquisition.User.cs");
            var other = new Ide<ProjectItem>().On("get_Name", a => "Counter.User.vb").On("get_Collection", a => collection.Object);

            // A name with ".User." before the extension counts as a component file, while the
            // plain "Acquisition.cs" does not.
            Assert.True(WizardUtility.IsDaqComponentFile(user.Object));
            Assert.False(WizardUtility.IsDaqComponentFile(new Ide<ProjectItem>().On("get_Name", a => "Acquisition.cs").Object));

            WizardUtility.MakeDaqComponentFileDependentUponMxb(user.Object);
            // The test goes on after this call, so the failed .mxb lookup does not escape the
            // method, and the asserts below show that file is left in place.
            WizardUtility.MakeDaqComponentFileDependentUponMxb(other.Object);

            // The matched user file is removed, re-added from its path under the .mxb item's
            // nested items, and the project is saved exactly once.
            Assert.Contains("Remove()", user.Calls);
            Assert.Equal(new[] { @"AddFromFile(C:\App\Acquisition.User.cs)" }, nestedItems.Calls);
            Assert.Single(project.Calls, c => c.StartsWith("Save("));
            Assert.DoesNotContain("Remove()", other.Calls);
        }

        [Theory]
        [InlineData("CSharp", "Acquisition.cs")]
        [InlineData("VisualBasic", "Acquisition.vb")]
        public void TheComponentFileTakesTheProjectsLanguageExtension(string language, string fileName)
        {
            // The language comes in as text and is parsed to ProjectLanguage, and the result is
            // the base name with that language's extension.
            Assert.Equal(fileName, WizardUtility.GetFullFileName((ProjectLanguage)Enum.Parse(typeof(ProjectLanguage), language), "Acquisition"));
        }
    }
}
