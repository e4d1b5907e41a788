/*
 * Loads activity XML through GuidedHelpHost and checks the resulting model. Covered are slide
 * properties, template parts, child slides and the media dictionary; what the parser drops,
 * replaces or rejects; copies of slides and of slide properties; inserts, moves and deletes under
 * undo and redo; change events raised on rollback; media naming; and number parsing under a
 * comma-decimal culture. Most tests share LoadLesson's two top-level slides, each with one child,
 * and make their edits through the host's committed transactions.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using NationalInstruments.GuidedHelpFramework.Interfaces;
using NationalInstruments.GuidedHelpFramework.Model.SimpleData;
using NationalInstruments.SourceModel.Modeling;
using Xunit;
using static NationalInstruments.GuidedHelpFramework.Model.Tests.GuidedHelpHost;

namespace NationalInstruments.GuidedHelpFramework.Model.Tests
{
    // The guided help's model as the editor and its view model use it: an activity read from its source file and
    // stepped through slide by slide, slides copied through the guided help's own XML, slides edited with undo, and
    // the changes reported to the view model's weak listeners.
    public sealed class GuidedHelpModelTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets a fresh host, which
        /// Dispose releases.
        /// </summary>
        private readonly GuidedHelpHost _host = new GuidedHelpHost();

        public void Dispose()
        {
            _host.Dispose();
        }

        private GuidedHelpModel LoadLesson()
        {
            // Intro uses HalfColumns with three parts, Small size, a slide-changed command and the
            // child Intro notes. Build uses Full with two parts, its next button disabled and the
            // child Build notes. The media dictionary maps robot.png to lessons/robot.png.
            return _host.LoadActivity(
                Slide("Intro", "HalfColumns", Title("Welcome") + Empty + Empty, "ActivitySize=\"Small\" OnSlideChanged=\"GoToProgram:Intro\"",
                    Slide("Intro notes", "Full", Title("For the teacher") + Empty, "ActivitySize=\"Skinny\"")) +
                Slide("Build", "Full", Title("Build the robot") + Empty, "NextButtonEnabled=\"False\"",
                    Slide("Build notes", "Full", Title("Check the wheels") + Empty)),
                "<MediaDictionary><Media Key=\"robot.png\" Value=\"lessons/robot.png\" /></MediaDictionary>");
        }

        [Fact]
        public void AnActivityIsReadFromItsSourceFileAndSteppedThroughSlideBySlide()
        {
            GuidedHelpModel model = LoadLesson();

            Assert.Equal("Intro,Build", Names(model.Slides));
            Slide intro = model.Slides[0];
            // ActivitySize Small reads as SmallHorizontal, and Skinny on the child reads as
            // SmallVertical.
            Assert.Equal(GuidedHelpSize.SmallHorizontal, intro.SlideProperties.GuidedHelpSize);
            Assert.Equal("GoToProgram:Intro", intro.SlideProperties.OnSlideChangedCommand);
            // Intro has no NextButtonEnabled attribute, so the default of true applies.
            Assert.True(intro.SlideProperties.NextButtonEnabled);
            Assert.Equal("HalfColumns", intro.TemplateData.UniqueID);
            Assert.Equal(new[] { "RichTextTitle", "Empty", "Empty" }, intro.TemplateData.TemplateParts.Select(part => part.UniqueID));
            Assert.Contains("Welcome", ((RichTextTitleSimpleData)intro.TemplateData.TemplateParts[0]).Text);

            Assert.Equal("Intro notes", Names(intro.ChildrenSlides));
            Assert.Equal(GuidedHelpSize.SmallVertical, intro.ChildrenSlides[0].SlideProperties.GuidedHelpSize);
            Slide build = model.Slides[1];
            Assert.False(build.SlideProperties.NextButtonEnabled);
            Assert.Equal("Build notes", Names(build.ChildrenSlides));

            Assert.True(model.MediaDictionary.FileKeyDictionary["robot.png"].IsDiskPath);
            Assert.Equal("lessons/robot.png", model.MediaDictionary.FileKeyDictionary["robot.png"].FilePath);
            // Loading on its own leaves the file clean.
            Assert.False(_host.File.TransactionManager.IsDirty);
        }

        [Fact]
        public void TheParserDropsWhatItCannotReadAndRefusesMalformedSlides()
        {
            // The first slide names a template that does not exist and has no content. The second
            // has an unknown part, an unparsable NextButtonEnabled and a Signature.
            GuidedHelpModel model = _host.LoadActivity(
                "<Slide SlideName=\"Unknown template\" TemplateID=\"NoSuchTemplate\" />" +
                Slide("Unknown part", "Full", Title("Kept") + "<SimpleData UniqueID=\"Gadget\" Version=\"7\"><Gear Teeth=\"12\" /></SimpleData>",
                    "NextButtonEnabled=\"maybe\" Signature=\"AAAA\""));

            // The slide with the unknown template is dropped, leaving one slide.
            Slide slide = model.Slides.Single();
            Assert.Equal("Unknown part", slide.SlideProperties.SlideName);
            // The unknown Gadget part is replaced by a RichText part, so the slide still has two
            // parts.
            Assert.Equal(new[] { "RichTextTitle", "RichText" }, slide.TemplateData.TemplateParts.Select(part => part.UniqueID));
            // "maybe" is not a boolean, so the default of true is kept.
            Assert.True(slide.SlideProperties.NextButtonEnabled);
            // The Signature attribute is not kept: the slide reads as unsigned and its Signature
            // is null.
            Assert.False(slide.SlideProperties.IsSigned);
            Assert.Null(slide.SlideProperties.Signature);

            // A SimpleData with no UniqueID makes the whole load throw ModelParserException
            // instead of being dropped.
            Assert.Throws<ModelParserException>(() => _host.LoadActivity(Slide("No id", "Full", "<SimpleData Version=\"0\" />")));
        }

        [Fact]
        public void ACopiedSlideIsWrittenAndReadBackThroughTheGuidedHelpsOwnXml()
        {
            GuidedHelpModel model = LoadLesson();

            // The copy at index 0 is a new Slide carrying Intro's properties, parts and child.
            Slide copy = model.CreateSlideCopy(null, 0);
            Slide intro = model.Slides[0];
            Assert.NotSame(intro, copy);
            Assert.Equal("Intro", copy.SlideProperties.SlideName);
            Assert.Equal(GuidedHelpSize.SmallHorizontal, copy.SlideProperties.GuidedHelpSize);
            Assert.Equal("GoToProgram:Intro", copy.SlideProperties.OnSlideChangedCommand);
            Assert.Equal(intro.TemplateData.TemplateParts.Select(part => part.UniqueID), copy.TemplateData.TemplateParts.Select(part => part.UniqueID));
            // The title part is read through its RichTextSimpleData base here, and the copy's text
            // must equal the original's exactly.
            Assert.Equal(((RichTextSimpleData)intro.TemplateData.TemplateParts[0]).Text, ((RichTextSimpleData)copy.TemplateData.TemplateParts[0]).Text);
            Assert.Equal("Intro notes", Names(copy.ChildrenSlides));
            Assert.Equal(GuidedHelpSize.SmallVertical, copy.ChildrenSlides[0].SlideProperties.GuidedHelpSize);

            // CreateCopy goes through the model's generator and parser, and the copy keeps Build's
            // name and disabled next button.
            SlideProperties properties = model.Slides[1].SlideProperties.CreateCopy(
                model.MEFAndSerializationHelper.GuidedHelpGenerator, model.MEFAndSerializationHelper.GuidedHelpParser);
            Assert.Equal("Build", properties.SlideName);
            Assert.False(properties.NextButtonEnabled);

            // Index 2 is past the two slides, so CreateSlideCopy returns null rather than
            // throwing.
            Assert.Null(model.CreateSlideCopy(null, 2));

            // Under a GuidedHelp root in the generator's schema, the GuidedHelpSize attribute is
            // read. Here Full is kept even though ActivitySize Small is also present.
            GuidedHelpModel saved = _host.Load("<GuidedHelp xmlns=\"" + GuidedHelpGenerator.SchemaUri + "\"><Slides>"
                + Slide("Saved", "Full", Title("Again") + Empty, "GuidedHelpSize=\"Full\" ActivitySize=\"Small\"") + "</Slides></GuidedHelp>").GuidedHelpModel;
            Assert.Equal(GuidedHelpSize.Full, saved.Slides.Single().SlideProperties.GuidedHelpSize);
        }

        [Fact]
        public void SlidesInsertedMovedAndDeletedAreUndoneAndRedoneInPlace()
        {
            GuidedHelpModel model = LoadLesson();
            // A copy of Build, renamed Test so that it can be told apart from the original.
            Slide added = model.CreateSlideCopy(null, 1);
            added.SlideProperties.SlideName = "Test";

            _host.Edit(() => model.InsertSlide(null, added, 0));
            Assert.Equal("Test,Intro,Build", Names(model.Slides));
            // Rolling back undoes the insert, and recommitting applies it again.
            _host.File.TransactionManager.RollbackLastCommittedUserTransaction();
            Assert.Equal("Intro,Build", Names(model.Slides));
            _host.File.TransactionManager.RecommitLastRolledBackTransaction();
            Assert.Equal("Test,Intro,Build", Names(model.Slides));

            _host.Edit(() => model.MoveSlideDown(null, 0));
            // Moving Test down from index 0 swaps it with Intro.
            Assert.Equal("Intro,Test,Build", Names(model.Slides));
            _host.Edit(() => model.MoveSlideUp(null, 0));
            // MoveSlideUp at index 0 leaves the order as it is, since the first slide cannot move
            // higher.
            Assert.Equal("Intro,Test,Build", Names(model.Slides));

            // Deleting index 1 removes Test.
            _host.Edit(() => model.DeleteSlide(null, 1));
            Assert.Equal("Intro,Build", Names(model.Slides));
            _host.File.TransactionManager.RollbackLastCommittedUserTransaction();
            Assert.Equal("Intro,Test,Build", Names(model.Slides));
            // After the delete is rolled back, the file is still dirty, with the insert and the
            // move still committed.
            Assert.True(_host.File.TransactionManager.IsDirty);
        }

        [Fact]
        public void AChangeToAnyLoadedSlideReachesTheModelsListeners()
        {
            GuidedHelpModel model = LoadLesson();
            var changes = new List<SlideModelChangedEventArgs>();
            model.SlideModelChanged += (sender, e) => changes.Add(e);

            // Build's child slide is used, so the event has to pass from the child up to its
            // parent.
            Slide notes = model.Slides[1].ChildrenSlides[0];
            SlideProperties renamed = notes.SlideProperties.CreateCopy(
                model.MEFAndSerializationHelper.GuidedHelpGenerator, model.MEFAndSerializationHelper.GuidedHelpParser);
            renamed.SlideName = "Wheel notes";
            // Replacing the properties in a committed transaction changes the name but raises no
            // SlideModelChanged.
            _host.Edit(() => model.ReplaceSlidePropertiesDataTransaction(notes, renamed));
            Assert.Equal("Wheel notes", notes.SlideProperties.SlideName);
            Assert.Empty(changes);

            // Only the rollback raises the event: a single ChildSlide change on the parent Build,
            // whose Args carry the child's own SlideProperties change.
            _host.File.TransactionManager.RollbackLastCommittedUserTransaction();
            Assert.Equal("Build notes", notes.SlideProperties.SlideName);
            SlideModelChangedEventArgs change = changes.Single();
            Assert.Same(model.Slides[1], change.Slide);
            Assert.Equal(SlideModelChangedType.ChildSlide, change.SlideModelDataChangedType);
            var childChange = (SlideModelChangedEventArgs)change.Args;
            Assert.Same(notes, childChange.Slide);
            Assert.Equal(SlideModelChangedType.SlideProperties, childChange.SlideModelDataChangedType);
        }

        [Fact]
        public void MediaIsKeptOnceUnderItsFirstNameAndAnotherFileOfTheSameNameIsRenamed()
        {
            GuidedHelpModel model = LoadLesson();
            MediaDictionary media = model.MediaDictionary;

            // The first wheel.png added keeps its name.
            Assert.Equal("wheel.png", media.AddFile("wheel.png", new byte[] { 1, 2, 3 }));
            // The same bytes under another name return the existing key wheel.png, so the content
            // is stored once.
            Assert.Equal("wheel.png", media.AddFile("copy of wheel.png", new byte[] { 1, 2, 3 }));
            // Different bytes under a name already taken get a number before the extension:
            // wheel1.png.
            Assert.Equal("wheel1.png", media.AddFile("wheel.png", new byte[] { 4 }));
            // robot.png is already taken by the lesson's disk path, so new bytes under that name
            // become robot1.png.
            Assert.Equal("robot1.png", media.AddFile("robot.png", new byte[] { 5 }));
            // A path that is already in the dictionary returns its existing key, robot.png,
            // whatever name is offered.
            Assert.Equal("robot.png", media.AddAgnosticizedPath("other.png", "lessons/robot.png"));
            Assert.Equal(new byte[] { 4 }, media.GetFileData("wheel1.png"));
            // robot.png is a disk path, so GetFileData has no bytes for it and returns null.
            Assert.Null(media.GetFileData("robot.png"));
            // A null name adds nothing and returns null.
            Assert.Null(media.AddFile(null, new byte[] { 6 }));
            Assert.False(media.ContainsKey(null));
        }

        [Fact]
        public void ARejectedSlideWithContentIsSkippedWholeAndTheSlidesAfterItAreKept()
        {
            // Unlike the earlier unknown-template slide, Lost carries parts. It is still dropped
            // without an exception, and parsing goes on to Kept.
            GuidedHelpModel model = _host.LoadActivity(Slide("Lost", "NoSuchTemplate", Title("Gone") + Empty) + Slide("Kept", "Full", Title("Here") + Empty));

            Assert.Equal("Kept", Names(model.Slides));
        }

        [Fact]
        public void RichTextSetWithoutADeclarationIsWrittenWhole()
        {
            GuidedHelpModel model = LoadLesson();
            ((RichTextSimpleData)model.Slides[0].TemplateData.TemplateParts[0]).Text =
                "<StackPanel xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" Tag=\"Hi\" />";

            // The text was set as bare XAML with no XML declaration, and the copy's text still
            // contains the StackPanel element.
            Assert.Contains("<StackPanel", ((RichTextSimpleData)model.CreateSlideCopy(null, 0).TemplateData.TemplateParts[0]).Text);
        }

        [Fact]
        public void APlainTableIsReadWithItsFractionalSizesOnAMachineWithACommaDecimalSeparator()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // de-DE uses a comma as its decimal separator, so parsing by the current culture would
            // misread 80.5 and 20.25.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                // ColumnWidths and RowHeights are space-separated lists written with a dot as the
                // decimal point.
                GuidedHelpModel model = _host.LoadActivity(Slide("Table", "Full", Title("Sizes")
                    + "<SimpleData UniqueID=\"PlainDataTable\" Version=\"0\"><DataTable ColumnWidths=\"80.5 40\" RowHeights=\"20.25\" /></SimpleData>"));

                // The table is part 1, after the title.
                var table = (PlainDataTableSimpleData)model.Slides[0].TemplateData.TemplateParts[1];
                Assert.Equal(new[] { 80.5, 40 }, table.ColumnWidths);
                Assert.Equal(new[] { 20.25 }, table.RowHeights);
            }
            finally
            {
                // Restoring the culture in finally keeps later tests on this thread from running
                // under de-DE.
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
