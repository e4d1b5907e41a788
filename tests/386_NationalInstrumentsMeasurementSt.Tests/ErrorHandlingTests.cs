/*
 * Checks error reporting, service lookup, Visual C++ class library selection and wizard context
 * parameters, using small fakes in place of the Visual Studio host. Host maps service types to
 * objects and returns null for any type not registered, so a test can leave a service out to drive
 * the missing-service path. ErrorService, ClassLibrary, ClassLibraryLoader and VCProject only
 * record what they are given, so each test arranges the fakes, makes one call and then inspects
 * what was recorded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using NationalInstruments.MeasurementStudio.Interfaces80;
using NationalInstruments.MeasurementStudio.Interfaces86;
using NationalInstruments.MeasurementStudio.WizardFramework;
using Xunit;

namespace NationalInstruments.MeasurementStudio.Tests
{
    /// <summary>
    /// The services that the Visual Studio integration hands to the tools, as a host would.
    /// </summary>
    internal sealed class Host : IServiceProvider
    {
        /// <summary>
        /// Tests fill this map before handing the host over; each key must be the interface type
        /// the code asks for, such as typeof(IMsError).
        /// </summary>
        public readonly Dictionary<Type, object> Services = new Dictionary<Type, object>();

        public object GetService(Type serviceType)
        {
            object service;
            // An unregistered type yields null rather than an exception.
            return Services.TryGetValue(serviceType, out service) ? service : null;
        }
    }

    internal sealed class ErrorService : IMsError
    {
        /// <summary>
        /// One entry per call, in call order, keeping the exception, suggestion and error type as
        /// they were passed.
        /// </summary>
        public readonly List<Tuple<Exception, string, ErrorType>> Reports = new List<Tuple<Exception, string, ErrorType>>();

        public void HandleException(Exception exception, string suggestion, ErrorType errorType)
        {
            Reports.Add(Tuple.Create(exception, suggestion, errorType));
        }
    }

    public class ErrorHandlingTests
    {
        [Fact]
        public void AnErrorGoesToTheHostsErrorService()
        {
            var host = new Host();
            var errors = new ErrorService();
            host.Services[typeof(IMsError)] = errors;
            // The exception carries its own suggestion and type; the assertions below show that
            // the handler reports the suggestion and type passed to it instead.
            var exception = new MStudioException("Lost the task.", "Open it again.", ErrorType.Warning);

            // The provider wraps the host, and the report is made before the provider is disposed
            // at the end of the block.
            using (var provider = new ServiceProvider(host))
            {
                ExceptionHandler.HandleException(provider, exception, "Retry.", ErrorType.Error);
            }

            var report = Assert.Single(errors.Reports);
            Assert.Same(exception, report.Item1);
            Assert.Equal("Retry.", report.Item2);
            Assert.Equal(ErrorType.Error, report.Item3);
        }

        [Fact]
        public void AMissingServiceThrowsAServiceExceptionThatNamesIt()
        {
            using (var provider = new ServiceProvider(new Host()))
            {
                // GetService throws for an absent service, while TryGetService returns null for
                // the same one.
                var error = Assert.Throws<ServiceException>(() => provider.GetService<IMsProduct>());

                Assert.Equal("Service " + typeof(IMsProduct) + " could not be found.", error.Message);
                Assert.Equal("Repair or reinstall Measurement Studio.", error.Suggestion);
                Assert.Equal(ErrorType.Unknown, error.ErrorType);
                Assert.Null(provider.TryGetService<IMsProduct>());
            }
        }

        [Fact]
        public void ADisposedProviderServesNothing()
        {
            var provider = new ServiceProvider(new Host());
            provider.Dispose();

            // Once the provider is disposed, lookups throw ObjectDisposedException.
            Assert.Throws<ObjectDisposedException>(() => provider.GetService(typeof(IMsError)));
        }

        [Fact]
        public void AnExceptionNeedsAKnownErrorTypeAndASuggestion()
        {
            // (ErrorType)99 lies outside the enumeration and is refused as out of range; an empty
            // suggestion and a null last argument are refused too.
            Assert.Throws<ArgumentOutOfRangeException>(() => new MStudioException("m", "s", (ErrorType)99));
            Assert.Throws<ArgumentException>(() => new MStudioException("m", string.Empty, ErrorType.Error));
            Assert.Throws<ArgumentNullException>(() => new MStudioException("m", "s", ErrorType.Error, null));
            Assert.Throws<ArgumentNullException>(() => new ServiceException(null, "s", ErrorType.Service));
        }
    }

    /// <summary>
    /// Selected records whether the helper chose this library, and Dependencies lists the libraries
    /// that must be chosen with it.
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

    internal sealed class ClassLibraryLoader : IMsVCClassLibraryLoader2008
    {
        /// <summary>
        /// Set by Load, so a test can check which project the loader was loaded from.
        /// </summary>
        public IMsVCProjectHelper2008 LoadedFrom;

        public ClassLibraryLoader(params IMsVCClassLibrary[] libraries)
        {
            AllClassLibraries = libraries;
        }

        public void Load(IMsVCProjectHelper2008 projectHelper)
        {
            LoadedFrom = projectHelper;
        }

        public IEnumerable AllClassLibraries { get; private set; }
    }

    internal sealed class VCProject : IMsVCProjectHelper2008
    {
        public IEnumerable UpdatedWith;
        public bool MultiByte;

        /// <summary>
        /// Both overloads only store their arguments, so UpdatedWith stays null until an Update
        /// call, and a test reads null as "project left alone".
        /// </summary>
        public void Update(IEnumerable classLibraries, bool autoSetMultiByteCharacterSupport)
        {
            UpdatedWith = classLibraries;
            MultiByte = autoSetMultiByteCharacterSupport;
        }

        public void Update(IEnumerable classLibraries)
        {
            UpdatedWith = classLibraries;
        }
    }

    public class WizardHelperTests
    {
        [Fact]
        public void RequiredComponentsAndTheirDependenciesAreSelectedAndTheProjectUpdated()
        {
            var common = new ClassLibrary("Common");
            // DAQmx depends on Common, so asking for DAQmx alone must select Common too, while
            // Analysis, which nothing asks for, stays unselected.
            var daqmx = new ClassLibrary("DAQmx", common);
            var analysis = new ClassLibrary("Analysis");
            var loader = new ClassLibraryLoader(common, daqmx, analysis);
            var host = new Host();
            host.Services[typeof(IMsVCClassLibraryLoader2008)] = loader;
            var project = new VCProject();

            WizardHelper.AddRequiredVCComponents(host, project, new[] { "DAQmx" }, true);

            Assert.Same(project, loader.LoadedFrom);
            Assert.True(daqmx.Selected);
            Assert.True(common.Selected);
            Assert.False(analysis.Selected);
            // The project is updated with the loader's whole list, not only the selected
            // libraries.
            Assert.Same(loader.AllClassLibraries, project.UpdatedWith);
            Assert.True(project.MultiByte);
        }

        [Fact]
        public void MissingComponentsAreListedAndTheProjectIsLeftAlone()
        {
            var host = new Host();
            host.Services[typeof(IMsVCClassLibraryLoader2008)] = new ClassLibraryLoader(new ClassLibrary("Common"));
            var project = new VCProject();

            // Vision and Motion are not among the loaded libraries; the exception names both and
            // leaves out Common, which was found.
            var error = Assert.Throws<MStudioException>(() =>
                WizardHelper.AddRequiredVCComponents(host, project, new[] { "Vision", "Common", "Motion" }, false));

            Assert.Contains("Vision", error.Message);
            Assert.Contains("Motion", error.Message);
            Assert.DoesNotContain("Common", error.Message);
            Assert.Null(project.UpdatedWith);
        }

        [Fact]
        public void WithoutTheLoaderServiceTheWizardAsksForARepair()
        {
            // A host without the loader service leads to a ServiceException of type Warning,
            // unlike the Unknown type that ServiceProvider.GetService reports.
            var error = Assert.Throws<ServiceException>(() =>
                WizardHelper.AddRequiredVCComponents(new Host(), new VCProject(), new[] { "Common" }, false));

            Assert.Equal(ErrorType.Warning, error.ErrorType);
            Assert.Equal(PublicResources.RepairOrReinstallMeasurementStudio, error.Suggestion);
        }
    }

    public class WizardInfoTests
    {
        [Fact]
        public void AddItemContextParametersRoundTrip()
        {
            var info = new AddItemWizardInfo(new object[] { "{2FDF78F5-E914-4A75-9570-B04EDF5BC237}", "Acquire", null, @"C:\Projects\Acquire", "Task1", string.Empty });

            // ToArray must give back an array that the constructor accepts, so the copy shows the
            // same values as the original.
            var copy = new AddItemWizardInfo(info.ToArray());

            Assert.Equal(new Guid("2FDF78F5-E914-4A75-9570-B04EDF5BC237"), copy.WizardType);
            Assert.Equal("Acquire", copy.ProjectName);
            Assert.Equal(@"C:\Projects\Acquire", copy.LocalDirectory);
            Assert.Equal("Task1", copy.ItemName);
            Assert.False(copy.Silent);
            // Arrays of the wrong length are refused: five entries for AddItemWizardInfo and seven
            // for ProjectWizardInfo.
            Assert.Throws<ArgumentException>(() => new AddItemWizardInfo(new object[5]));
            Assert.Throws<ArgumentException>(() => new ProjectWizardInfo(new object[7]));
        }
    }
}
