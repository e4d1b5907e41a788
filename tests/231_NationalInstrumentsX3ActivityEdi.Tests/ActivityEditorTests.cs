using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.GuidedHelpFramework.Model;
using NationalInstruments.GuidedHelpFramework.Model.Tests;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Aggregation;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.X3.ActivityEditor.Design.View;
using NationalInstruments.X3.Model;
using NationalInstruments.X3.Shared;
using Xunit;

namespace NationalInstruments.X3.ActivityEditor.Design.Tests
{
    // The activity editor as the host composes it: its document type and document over 061's guided help, in a project.
    public sealed class ActivityEditorTests : IDisposable
    {
        private readonly string _directory = Path.Combine(Path.GetTempPath(), "activities" + Guid.NewGuid().ToString("N"));
        private readonly ICompositionHost _host;

        static ActivityEditorTests()
        {
            X3Log.Initialize();
        }

        public ActivityEditorTests()
        {
            Directory.CreateDirectory(_directory);
            _host = CompositionHost.InitializeNewHost(null, new[] { new ComponentLocation(new ComponentLocationSettings(_directory, true, false)) });
            _host.AddToComposition(new AggregateCatalog(
                new AssemblyCatalog(typeof(GuidedHelp).Assembly),
                new TypeCatalog(typeof(SourceFile), typeof(SourceFileParser), typeof(Project), typeof(TargetEnvoy), typeof(SourceFileReference),
                    typeof(RootScope), typeof(DefaultTarget), typeof(DefaultTargetParser), typeof(AsyncTransactionAvoider), typeof(TheProduct),
                    typeof(ActivityDocumentType), typeof(ActivityDocument))));
        }

        public void Dispose()
        {
            _host.Dispose();
            try
            {
                Directory.Delete(_directory, true);
            }
            catch (IOException)
            {
            }
        }

        [Fact]
        public void AnActivityFileOpensInTheActivityDocumentAndItsEditor()
        {
            var documentType = _host.CompositionContainer.GetExportedValues<IDocumentType>().Single(type => type is ActivityDocumentType);
            var document = (ActivityDocument)documentType.CreateDocument();

            SourceFile projectFile = Project.CreateNewProject(_host, null);
            var project = (Project)projectFile.MainDefinition;
            SourceFileReference lesson;
            using (var transaction = projectFile.TransactionManager.BeginTransaction("add", TransactionPurpose.User))
            {
                lesson = project.AddNewSourceFileReference("NationalInstruments.GuidedHelpFramework.Model.GuidedHelp", new QualifiedName(ActivityDocument.DefaultDocumentName));
                transaction.Commit();
            }
            document.InitializeToEnvoy(lesson);

            Assert.Same(lesson.ReferencedFile.MainDefinition, document.Activity);
            Assert.IsType<GuidedHelpModel>(document.Activity.Children[0]);
            IDocumentEditControlInfo editor = document.CreatePrimaryEditControl();
            Assert.Same(document, editor.Document);

            // A file whose main definition is no activity is refused.
            SourceFileReference other;
            using (var transaction = projectFile.TransactionManager.BeginTransaction("add", TransactionPurpose.User))
            {
                other = project.AddNewSourceFileReference("DefaultTarget", new QualifiedName("Other.x3a"));
                transaction.Commit();
            }
            Assert.Throws<InvalidCastException>(() => ((ActivityDocument)documentType.CreateDocument()).InitializeToEnvoy(other));
        }

        // The navigation's slide box shows the view model's zero-based slide index one-based, and hands a typed number
        // back zero-based; text that is no number becomes -1, which moves to no slide.
        [Fact]
        public void TheSlideBoxOfTheNavigationCountsFromOne()
        {
            var converter = new IndexToStringConverter();
            Assert.Equal("1", converter.Convert(0, typeof(string), null, CultureInfo.InvariantCulture));
            Assert.Null(converter.Convert("0", typeof(string), null, CultureInfo.InvariantCulture));
            Assert.Equal(2, converter.ConvertBack("3", typeof(int), null, CultureInfo.InvariantCulture));
            Assert.Equal(-1, converter.ConvertBack("three", typeof(int), null, CultureInfo.InvariantCulture));
        }

        // The slides' javascript commands: programs open in the programming section (".ev3p" added where missing, empty
        // entries skipped, the first opened again last so that it ends in front), experiments in the data logger's; a
        // command with the wrong argument count does nothing; navigation and unknown commands are handed on.
        [Fact]
        public void TheSlidesCommandsOpenProgramsAndExperimentsAndNavigate()
        {
            (Application.Current ?? new Application()).MainWindow = new EditorPage();
            var api = new ActivityAPI();
            var opened = new List<string>();
            var handedOn = new List<string>();
            api.GuidedHelpStateChanged += (sender, e) => opened.Add(e.Section + ":" + e.Data);
            api.NavigateGuidedHelp += (sender, e) => handedOn.Add(e.Action + ":" + string.Join(",", e.Args ?? new List<string>()));
            api.GuidedHelpJavascript += (sender, e) => handedOn.Add(string.Join(",", e.Parameters));

            api.JavascriptFunction("OpenPrograms:Run;;Drive.ev3p;");
            api.JavascriptFunction("GoToExperiment:Light");
            api.JavascriptFunction("GoToProgram");
            api.JavascriptFunction("NavigateActivity-GoToNamedSlide:Intro");
            api.JavascriptFunction("ShowPaletteItem:Move");

            Assert.Equal(new[] { "Programming:Run.ev3p", "Programming:Drive.ev3p", "Programming:Run.ev3p", "Datalogger:Light" }, opened);
            Assert.Equal(new[] { "GoToNamedSlide:Intro", "ShowPaletteItem,Move" }, handedOn);
        }

        // A template's ratios are its parts' sizes on the large slide: rows and their gaps fill the content height, columns
        // and theirs the width (equal ratios aside), and every cell lies within them.
        [Fact]
        public void TheTemplatesRowsFillTheSlidesHeightAndTheirColumnsItsWidth()
        {
            Type[] types;
            try
            {
                types = typeof(ActivitySizingHelper).Assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                // The editor's rich text types name WPF types that the tests' stand-ins lack.
                types = e.Types;
            }

            foreach (Type type in types.Where(t => t != null && t.BaseType != null && t.BaseType.IsGenericType &&
                t.BaseType.GetGenericTypeDefinition() == typeof(TemplateLayoutControlType<>)))
            {
                var data = (TemplateGridLayoutData)type.BaseType.GetProperty("TemplateGridLayoutData", BindingFlags.NonPublic | BindingFlags.Instance)
                    .GetValue(Activator.CreateInstance(type));
                AssertFills(data.RowHeights, ActivitySizingHelper.LargeTemplateHeightMinusTitle, type.Name);
                AssertFills(data.ColumnWidths, ActivitySizingHelper.LargeTemplateWidth, type.Name);
                Assert.All(data.Cells, cell => Assert.True(cell.Row + cell.RowSpan <= data.RowHeights.Count && cell.Column + cell.ColumnSpan <= data.ColumnWidths.Count, type.Name));
            }
        }

        private static void AssertFills(List<double> ratios, double size, string template)
        {
            if (ratios.Distinct().Count() > 1)
            {
                Assert.True(ratios.Sum() + (ratios.Count - 1) * ActivitySizingHelper.SimpleControlSeperatorMargins == size, template);
            }
        }

        private sealed class EditorPage : Window, IHaveGlassSheet
        {
            public bool IsGlassShown => false;
        }
    }
}
