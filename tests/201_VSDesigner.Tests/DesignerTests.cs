/*
 * Tests smaller designer pieces: property names shown through TypeDescriptor, comment output for
 * each project language, the license in force, the typed command-bar collection, and the exception
 * a string-table lookup gives. Labels and Settings are fixtures. The Localizable attributes on
 * Settings name a static property of Labels and a type to find it on, and the values the test
 * reads back come from those properties.
 */
using System;
using System.CodeDom;
using System.Collections;
using System.ComponentModel;
using NationalInstruments.VSDesigner.AddInFramework;
using NationalInstruments.VSDesigner.Attributes;
using NationalInstruments.VSDesigner.CodeGeneration;
using NationalInstruments.VSDesigner.ErrorHandling;
using NationalInstruments.VSDesigner.VS;
using Xunit;

namespace NationalInstruments.VSDesigner.Tests
{
    public static class Labels
    {
        /// <summary>
        /// Read by name through the Localizable attributes on Settings.Rate.
        /// </summary>
        public static string Rate { get { return "Sample rate"; } }
        public static string Timing { get { return "Timing"; } }
        public static string RateHelp { get { return "Samples per second."; } }
    }

    public class Settings : PropertyBrowserFriendlyObject
    {
        [FriendlyPropertyName("Channel name")]
        public string Channel { get; set; }

        [LocalizableFriendlyPropertyName("Rate", typeof(Labels))]
        [LocalizableCategory("Timing", typeof(Labels))]
        [LocalizableDescription("RateHelp", typeof(Labels))]
        public double Rate { get; set; }

        /// <summary>
        /// Has no naming attributes, so its display name stays "Count".
        /// </summary>
        public int Count { get; set; }
    }

    public class PropertyBrowserTests
    {
        [Fact]
        public void ThePropertyBrowserShowsFriendlyAndLocalizedNames()
        {
            // TypeDescriptor is the path a property grid takes, so this is what a user would see.
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(new Settings());

            Assert.Equal("Channel name", properties["Channel"].DisplayName);
            Assert.Equal("Sample rate", properties["Rate"].DisplayName);
            Assert.Equal("Timing", properties["Rate"].Category);
            Assert.Equal("Samples per second.", properties["Rate"].Description);
            Assert.Equal("Count", properties["Count"].DisplayName);

            var settings = new Settings();
            // A descriptor with a renamed display still writes through to the real property.
            TypeDescriptor.GetProperties(settings)["Count"].SetValue(settings, 3);
            Assert.Equal(3, settings.Count);
        }
    }

    public class CodeGenerationTests
    {
        private static string Comment(VsProject.ProjectType language)
        {
            return new SourceCodeGenerator(language, new System.CodeDom.Compiler.CodeGeneratorOptions())
                .GenerateStatementCode(new CodeCommentStatement("Evaluation copy"));
        }

        [Fact]
        public void TheNoticeBeforeGeneratedCodeIsACommentInEachLanguage()
        {
            Assert.Equal("// Evaluation copy", Comment(VsProject.ProjectType.CSharp).Trim());
            // Visual Basic comments start with an apostrophe; C++ uses // like C#.
            Assert.Equal("'Evaluation copy", Comment(VsProject.ProjectType.VisualBasic).Trim());
            Assert.Equal("// Evaluation copy", Comment(VsProject.ProjectType.CPP).Trim());
        }

        [Fact]
        public void AnUnknownLanguageIsRefused()
        {
            // Casting 7 gives a ProjectType the constructor refuses with MStudioException.
            Assert.Throws<MStudioException>(() => new SourceCodeGenerator((VsProject.ProjectType)7, null));
        }
    }

    public class LicenseManagerTests
    {
        [Fact]
        public void WithoutABoughtEditionTheEvaluationLicenseApplies()
        {
            // No bought edition is present when the tests run, so the license is the evaluation
            // one and none of the paid types.
            Assert.IsType<EvaluationLicense>(LicenseManager.License);
            Assert.False(LicenseManager.License is StandardLicense || LicenseManager.License is ProfessionalLicense
                || LicenseManager.License is EnterpriseLicense);
        }
    }

    public class CommandBarItemCollectionTests
    {
        [Fact]
        public void OnlyCommandBarItemsGoIntoTheCollection()
        {
            var first = new MStudioCommandBarItem();
            var second = new MStudioCommandBarItem();
            var items = new MStudioCommandBarItemCollection(new[] { first, second });
            IList list = items;

            // Through the non-generic IList, adding or assigning anything that is not an item
            // throws NotSupportedException.
            Assert.Throws<NotSupportedException>(() => list.Add("not an item"));
            Assert.Throws<NotSupportedException>(() => list[0] = 5);
            // Removing an item the collection does not hold changes nothing; removing first leaves
            // only second, which the copy constructor keeps.
            items.Remove(new MStudioCommandBarItem());
            items.Remove(first);

            Assert.Same(second, Assert.Single(new MStudioCommandBarItemCollection(items)));
        }
    }

    public class StringTableTests
    {
        [Fact]
        public void AMessageLookedUpInTheStringTableIsReportedAsAnUndefinedResource()
        {
            // The table's entries are not in the tree: a lookup, here for an exception's default details, takes the
            // table's own path for an undefined resource and still raises MStudioException.
            var undefined = Assert.Throws<MStudioException>(() => new MStudioException("Failed"));
            // The message is the resource key itself rather than any text.
            Assert.Equal("IDS_UNDEFINED_RESOURCE", undefined.Message);
        }
    }
}
