/*
 * Runs two wizards, AddTaskWizard and ProjectWizard, against hand-built IDE objects and checks
 * what each one does to them. IdeObject<T> uses a RealProxy to produce IDE interfaces such as
 * Project and ProjectItems; each one logs every call and answers through a replaceable delegate.
 * Host implements the service interfaces a wizard asks for, records each nested wizard launch
 * together with the dictionary keys set at that moment, and returns scripted launch results.
 * ClassLibrary and VCProject play the Visual C++ class-library loader and project helper. Run
 * hands the Host to a wizard and invokes its non-public Execute, after which the tests check
 * library selection, the added template and the nested launches.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using EnvDTE;
using NationalInstruments.MeasurementStudio.Interfaces80;
using NationalInstruments.MeasurementStudio.Interfaces86;
using NationalInstruments.MeasurementStudio.WizardFramework;
using Xunit;

namespace NationalInstruments.MeasurementStudio.Tools.VC.IIOAssistant.Tests
{
    /// <summary>
    /// An object of the IDE's (a project, its items): answers what <see cref="Answer"/> gives and records each call.
    /// </summary>
    internal sealed class IdeObject<T> : RealProxy where T : class
    {
        /// <summary>
        /// Each entry holds the called member's name and its arguments, in call order; property
        /// reads appear under their getter names, such as "get_ContainingProject".
        /// </summary>
        public readonly List<KeyValuePair<string, object[]>> Calls = new List<KeyValuePair<string, object[]>>();
        /// <summary>
        /// By default every call answers null; tests replace this delegate to return linked proxies
        /// for the members the wizard follows.
        /// </summary>
        public Func<string, object[], object> Answer = (name, args) => null;

        public IdeObject() : base(typeof(T)) { }

        public T Object
        {
            // Every member call on the returned proxy is routed to Invoke below.
            get { return (T)GetTransparentProxy(); }
        }

        public override IMessage Invoke(IMessage message)
        {
            IMethodCallMessage call = (IMethodCallMessage)message;
            Calls.Add(new KeyValuePair<string, object[]>(call.MethodName, call.Args));
            // The message carries no out arguments (null, count 0), so ref or out parameters of
            // the called member are not written back.
            return new ReturnMessage(Answer(call.MethodName, call.Args), null, 0, call.LogicalCallContext, call);
        }
    }

    /// <summary>
    /// The services that the IDE integration hands to a wizard.
    /// </summary>
    internal sealed class Host : IServiceProvider, IMsDirectories, IMsVCDirectories, IMsShell, IMsProjectHelper, IMsProduct
    {
        /// <summary>
        /// Lookup is by exact Type, and any type not registered here makes GetService return null.
        /// </summary>
        public readonly Dictionary<Type, object> Services = new Dictionary<Type, object>();
        public readonly GlobalDictionary Dictionary = new GlobalDictionary();
        public readonly List<Tuple<string, object[], string[]>> Launches = new List<Tuple<string, object[], string[]>>();
        public readonly Queue<wizardResult> LaunchResults = new Queue<wizardResult>();
        public Project InitializedWith;
        public object SpecificHelper;

        public Host()
        {
            // The Host itself answers for these five interfaces, so tests only register extra
            // services such as the class-library loader.
            foreach (Type service in new[] { typeof(IMsDirectories), typeof(IMsVCDirectories), typeof(IMsShell), typeof(IMsProjectHelper), typeof(IMsProduct) })
                Services[service] = this;
            // The global dictionary is a separate object, so tests can check that flags set during
            // a run are gone afterwards.
            Services[typeof(IMsGlobalDictionary)] = Dictionary;
        }

        public object GetService(Type serviceType)
        {
            object service;
            return Services.TryGetValue(serviceType, out service) ? service : null;
        }

        public string CommonDirectory { get; set; }
        public string VisualStudioEnvironmentDirectory { get; set; }
        public string VCProductDirectory { get; set; }
        public Project ActiveProject { get; set; }
        public System.Windows.Forms.IWin32Window VisualStudioWindow { get; set; }
        public string ProductName { get; set; }

        public wizardResult LaunchWizard(string wizardFile, ref object[] contextParameters)
        {
            // The keys are copied and sorted at launch time, so a test can see which flags were
            // set while a nested wizard ran even if they are removed later.
            Launches.Add(Tuple.Create(wizardFile, contextParameters, Dictionary.Keys.Cast<string>().OrderBy(k => k).ToArray()));
            // When no result is queued, a launch reports success.
            return LaunchResults.Count > 0 ? LaunchResults.Dequeue() : wizardResult.wizardResultSuccess;
        }

        public Project Project
        {
            // This returns whatever project the wizard passed to Initialize, or null if Initialize
            // was never called.
            get { return InitializedWith; }
        }

        public ProjectItem GetItem(string name)
        {
            // Item lookup always finds nothing.
            return null;
        }

        public void Initialize(Project project)
        {
            InitializedWith = project;
        }

        public object SpecificProjectHelper
        {
            // Tests set this to a VCProject for a Visual C++ project, or to a plain object to make
            // the wizard reject the project.
            get { return SpecificHelper; }
        }
    }

    /// <summary>
    /// All members that IMsGlobalDictionary needs come from Hashtable.
    /// </summary>
    internal sealed class GlobalDictionary : Hashtable, IMsGlobalDictionary
    {
    }

    /// <summary>
    /// Dependencies are the libraries given at construction; the test expects that selecting a
    /// library also selects what it depends on.
    /// </summary>
    internal sealed class ClassLibrary : IMsVCClassLibrary
    {
        public ClassLibrary(string name, params IMsVCClassLibrary[] dependencies)
        {
            Name = name;
            Dependencies = dependencies;
        }

        public string Name { get; private set; }
        public bool Selected { get; set; }
        public IEnumerable Dependencies { get; private set; }
    }

    /// <summary>
    /// One object plays both the class-library loader and the Visual C++ project helper, so a test
    /// can check that the loader was loaded with that same helper.
    /// </summary>
    internal sealed class VCProject : IMsVCClassLibraryLoader2008, IMsVCProjectHelper2008
    {
        public IMsVCProjectHelper2008 LoadedFrom;
        public IEnumerable UpdatedWith;

        public VCProject(params IMsVCClassLibrary[] libraries)
        {
            AllClassLibraries = libraries;
        }

        public IEnumerable AllClassLibraries { get; private set; }

        public void Load(IMsVCProjectHelper2008 projectHelper)
        {
            LoadedFrom = projectHelper;
        }

        public void Update(IEnumerable classLibraries, bool autoSetMultiByteCharacterSupport)
        {
            // Any call to this two-argument overload ends the run with this exception, so the
            // add-task test fails if the wizard sets the character set itself.
            throw new InvalidOperationException("The 2008 wizard leaves the character set to the host.");
        }

        public void Update(IEnumerable classLibraries)
        {
            // The one-argument overload only records the collection it was given.
            UpdatedWith = classLibraries;
        }
    }

    public class WizardTests
    {
        /// <summary>
        /// The wizard-type GUID that an add-item context carries as its first element; the
        /// project-wizard test parses it back from the second launch.
        /// </summary>
        private const string AddItemGuid = "{0F90E1D1-4999-11D1-B6D1-00A0C90F2744}";

        // The IDE runs a wizard through IDTWizard.Execute, which hands its services to the wizard and then calls this.
        private static wizardResult Run(DTWizard wizard, Host host, object[] contextParameters, object[] customParameters)
        {
            wizard.SetServiceProvider(host);
            // Execute is looked up by its exact non-public signature (object[], object[]); if it
            // cannot be found, GetMethod returns null and the Invoke below fails.
            MethodInfo execute = typeof(DTWizard).GetMethod("Execute", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(object[]), typeof(object[]) }, null);
            try
            {
                return (wizardResult)execute.Invoke(wizard, new object[] { contextParameters, customParameters });
            }
            catch (TargetInvocationException e)
            {
                // Rethrowing the inner exception lets Assert.Throws see the wizard's own exception
                // type, such as ServiceException, rather than the reflection wrapper.
                throw e.InnerException;
            }
        }

        [Fact]
        public void AddingATaskSelectsItsLibrariesAndAddsTheTaskTemplateToTheProject()
        {
            // Visa depends on Common and Analysis is unrelated, so selecting "Visa" should select
            // exactly those two.
            var common = new ClassLibrary("Common");
            var visa = new ClassLibrary("Visa", common);
            var analysis = new ClassLibrary("Analysis");
            var vcProject = new VCProject(common, visa, analysis);
            var project = new IdeObject<Project>();
            var items = new IdeObject<ProjectItems>();
            // The wizard reaches the project through ProjectItems.ContainingProject, which is the
            // only member answered here.
            items.Answer = (name, args) => name == "get_ContainingProject" ? project.Object : null;
            // VCProductDirectory is the root of the template path checked at the end, and
            // SpecificHelper lets the wizard treat the project as Visual C++.
            var host = new Host { VCProductDirectory = @"C:\VC\", SpecificHelper = vcProject };
            host.Services[typeof(IMsVCClassLibraryLoader2008)] = vcProject;

            // The context holds the add-item GUID, project name, ProjectItems, local directory,
            // requested item name and an empty string; the custom parameter names the task.
            var result = Run(new AddTaskWizard(), host,
                new object[] { AddItemGuid, "Bench", items.Object, @"C:\Bench", "Scope.txt", string.Empty },
                new object[] { "Visa" });

            Assert.Equal(wizardResult.wizardResultSuccess, result);
            Assert.Same(project.Object, host.InitializedWith);
            // The loader was loaded with the project helper, which here is the same VCProject
            // object.
            Assert.Same(vcProject, vcProject.LoadedFrom);
            Assert.True(visa.Selected);
            Assert.True(common.Selected);
            Assert.False(analysis.Selected);
            // Update receives the whole library list rather than only the selected libraries,
            // because the selection is carried by each library's Selected flag.
            Assert.Same(vcProject.AllClassLibraries, vcProject.UpdatedWith);
            var added = Assert.Single(items.Calls, c => c.Key == "AddFromTemplate");
            // The template path is VCProductDirectory + "VCWizards\CodeWiz\Measurement Studio\" +
            // task + "\Templates\1033\" + task + ".mxb", and the requested "Scope.txt" is added as
            // "Scope.mxb", with its extension replaced.
            Assert.Equal(new object[] { @"C:\VC\VCWizards\CodeWiz\Measurement Studio\VisaTask\Templates\1033\VisaTask.mxb", "Scope.mxb" }, added.Value);
        }

        [Fact]
        public void AddingATaskNeedsTheHostsClassLibrariesAndAVisualCppProject()
        {
            var items = new IdeObject<ProjectItems>();
            object[] context = { AddItemGuid, "Bench", items.Object, @"C:\Bench", "Scope", string.Empty };

            // A Visual C++ project but no loader service: the ServiceException must name the
            // loader interface.
            var host = new Host { SpecificHelper = new VCProject() };
            var missingLoader = Assert.Throws<ServiceException>(() => Run(new AddTaskWizard(), host, context, new object[] { "Visa" }));
            Assert.Contains(typeof(IMsVCClassLibraryLoader2008).ToString(), missingLoader.Message);

            // The loader is present but the project helper is a plain object: the ServiceException
            // must name the 2008 project-helper interface.
            host = new Host { SpecificHelper = new object() };
            host.Services[typeof(IMsVCClassLibraryLoader2008)] = new VCProject();
            var notVisualCpp = Assert.Throws<ServiceException>(() => Run(new AddTaskWizard(), host, context, new object[] { "Visa" }));
            Assert.Contains(typeof(IMsVCProjectHelper2008).ToString(), notVisualCpp.Message);

            // With no custom parameters there is no task name, and the wizard throws
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => Run(new AddTaskWizard(), new Host(), context, new object[0]));
            // The same ProjectItems proxy served all three failing runs, and none of them reached
            // AddFromTemplate.
            Assert.DoesNotContain(items.Calls, c => c.Key == "AddFromTemplate");
        }

        [Fact]
        public void ANewProjectIsMadeByTheProjectWizardAndThenGetsAVisaTask()
        {
            // The trailing separator matters because the wizard forms file paths by appending the
            // file name directly to CommonDirectory.
            string common = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(common);
            try
            {
                // The first wizard file only has to exist; Host.LaunchWizard never reads it, so it
                // can be empty.
                File.WriteAllText(common + "VisaProject.vsz", string.Empty);
                var items = new IdeObject<ProjectItems>();
                var project = new IdeObject<Project>();
                // The active project hands out the ProjectItems that the second, add-item launch
                // must carry.
                project.Answer = (name, args) => name == "get_ProjectItems" ? items.Object : null;
                var host = new Host { CommonDirectory = common, VCProductDirectory = @"C:\VC\", VisualStudioEnvironmentDirectory = @"C:\IDE\", ActiveProject = project.Object };
                object[] context = { "{42C1A1F8-4A6D-4D0B-9C57-5D55F1D1A2E3}", "Bench", @"C:\Bench", string.Empty, false, "Bench", false, "2.0" };

                // The first custom parameter is the project wizard file and the second is the task
                // wizard file.
                var result = Run(new ProjectWizard(), host, context, new object[] { "VisaProject.vsz", "VisaTask.vsz" });

                Assert.Equal(wizardResult.wizardResultSuccess, result);
                Assert.Equal(2, host.Launches.Count);
                Assert.Equal(common + "VisaProject.vsz", host.Launches[0].Item1);
                // The first launch receives the caller's context array itself, not a copy.
                Assert.Same(context, host.Launches[0].Item2);
                // While the project wizard runs, only the flag that hides the class-library dialog
                // is set.
                Assert.Equal(new[] { "VC_PROJECT_WIZARD_DONT_SHOW_CLASSLIBRARY_DIALOG" }, host.Launches[0].Item3);
                // The task wizard is resolved under VCProductDirectory plus "vcprojectitems", not
                // under CommonDirectory.
                Assert.Equal(@"C:\VC\vcprojectitems\VisaTask.vsz", host.Launches[1].Item1);
                Assert.Equal(new[] { "VC_DAQMX_PROJECT_WIZARD_AUTO_SET_MULTIBYTE_CHARACTER_SUPPORT" }, host.Launches[1].Item3);
                // The second launch's context must parse as an add-item context built from the new
                // project.
                var task = new AddItemWizardInfo(host.Launches[1].Item2);
                Assert.Equal(new Guid(AddItemGuid), task.WizardType);
                Assert.Equal("Bench", task.ProjectName);
                Assert.Same(items.Object, task.ProjectItems);
                Assert.Equal(@"C:\Bench", task.LocalDirectory);
                Assert.Equal("VisaTask.mxb", task.ItemName);
                // The installation directory comes from VisualStudioEnvironmentDirectory.
                Assert.Equal(@"C:\IDE\", task.InstallationDirectory);
                Assert.True(task.Silent);
                // Both flags are removed again once the run finishes.
                Assert.Empty(host.Dictionary);
            }
            finally
            {
                Directory.Delete(common, true);
            }
        }

        [Fact]
        public void TheProjectWizardStopsWhenTheFirstWizardIsMissingOrCancelled()
        {
            object[] context = { "{42C1A1F8-4A6D-4D0B-9C57-5D55F1D1A2E3}", "Bench", @"C:\Bench", string.Empty, false, "Bench", false, "2.0" };
            string nowhere = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            // This directory does not exist yet, so the first wizard file cannot be found.
            var host = new Host { CommonDirectory = nowhere, VCProductDirectory = nowhere };

            // The missing file is reported before anything is launched or any flag is set.
            var missing = Assert.Throws<MStudioException>(() => Run(new ProjectWizard(), host, context, new object[] { "VisaProject.vsz", "VisaTask.vsz" }));
            Assert.Equal("The wizard resource could not be found.", missing.Message);
            Assert.Empty(host.Launches);
            Assert.Empty(host.Dictionary);

            Directory.CreateDirectory(nowhere);
            try
            {
                File.WriteAllText(nowhere + "VisaProject.vsz", string.Empty);
                // Only the first launch gets a scripted result, which is cancel.
                host.LaunchResults.Enqueue(wizardResult.wizardResultCancel);

                var result = Run(new ProjectWizard(), host, context, new object[] { "VisaProject.vsz", "VisaTask.vsz" });

                Assert.Equal(wizardResult.wizardResultCancel, result);
                // After a cancel the task wizard is never launched, and the cancel result is
                // passed back to the caller.
                Assert.Single(host.Launches);
                // Flags are cleared on the cancel path as well.
                Assert.Empty(host.Dictionary);
            }
            finally
            {
                Directory.Delete(nowhere, true);
            }
        }
    }
}
