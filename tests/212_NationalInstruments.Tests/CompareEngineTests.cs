/*
 * Tests the property comparison of definitions and two parts of the matching engine.
 * ComparedDefinition is a minimal definition with two exposed properties.
 * DefinitionPropertyCompareEngine compares two of them after each is placed in a source file of a
 * fresh composition host, and project information loaded from XML goes through the same path. Two
 * more tests drive CompareResultModified and MatchInfoManager directly, with wrappers that have no
 * host or file.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.Comparison.CompareEngine;
using NationalInstruments.Restricted.Comparison.CompareEngine.WrapperFactories;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using Xunit;

namespace NationalInstruments.Tests.Comparison
{
    /// <summary>A small definition to compare: a label and a count.</summary>
    public sealed class ComparedDefinition : Definition
    {
        /// <summary>
        /// ElementName doubles as the model definition type keyword below.
        /// </summary>
        public const string ElementName = "ComparedDefinition";
        public const string Namespace = "http://tests.example/Comparison";

        /// <summary>
        /// Each symbol pairs a getter and a setter with a serializer and a default; when the values
        /// of these exposed properties differ, the compare engine lists them by the names given
        /// here.
        /// </summary>
        public static readonly PropertySymbol LabelSymbol = ExposeStaticProperty<ComparedDefinition>(
            "Label", d => d.Label, (d, v) => d.Label = (string)v, PropertySerializers.StringSerializer, string.Empty);

        public static readonly PropertySymbol CountSymbol = ExposeStaticProperty<ComparedDefinition>(
            "Count", d => d.Count, (d, v) => d.Count = (int)v, PropertySerializers.IntegerSerializer, 0);

        public string Label { get; set; } = string.Empty;

        public int Count { get; set; }

        public override BindingKeyword ModelDefinitionType => (BindingKeyword)ElementName;

        public override XName XmlElementName => XName.Get(ElementName, Namespace);
    }

    public class CompareEngineTests
    {
        [Fact]
        public void TwoDefinitionsComparedThroughTheEngineListTheirChangedProperties()
        {
            // The catalog holds only the host type and the element and content wrapper factories.
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(ElementWrapperFactory), typeof(ContentWrapperFactory)));
            var source = new ComparedDefinition { Label = "Gain", Count = 2 };
            var target = new ComparedDefinition { Label = "Gain", Count = 3 };
            // Each definition gets its own source file in the host before it is wrapped.
            SourceFile.Create(host, source);
            SourceFile.Create(host, target);

            var result = DefinitionPropertyCompareEngine.CompareDefinition(
                DefinitionPropertyCompareEngine.BuildDefinitionWrapper(source),
                DefinitionPropertyCompareEngine.BuildDefinitionWrapper(target));

            // Label is equal on both sides, so only Count is listed, with the raw values 2 and 3
            // rather than text.
            var difference = Assert.Single(result.DifferenceDescriptions);
            Assert.Equal("Count", difference.PropertyName);
            Assert.Equal(2, difference.SourceValue);
            Assert.Equal(3, difference.TargetValue);
            var same = new ComparedDefinition { Label = "Gain", Count = 2 };
            SourceFile.Create(host, same);
            // For definitions with no differing property the engine returns null, not an empty
            // result.
            Assert.Null(DefinitionPropertyCompareEngine.CompareDefinition(
                DefinitionPropertyCompareEngine.BuildDefinitionWrapper(source),
                DefinitionPropertyCompareEngine.BuildDefinitionWrapper(same)));
        }

        [Fact]
        public void TwoProjectFilesLoadedForCompareListTheirInformationsDifferences()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(ElementWrapperFactory), typeof(ContentWrapperFactory), typeof(ProjectInformation)));
            // Builds a minimal project file whose only element, ProjectInformation, carries the
            // author, loads it without allowing mutations and returns its project information; the
            // author also names the file, as Ada.lvproject or Bob.lvproject.
            ProjectInformation Load(string author)
            {
                var xml = new XElement(XName.Get("SourceFile", Constants.Namespace),
                    new XElement(XName.Get("ProjectInformation", Constants.Namespace), new XAttribute("Author", author))).ToString();
                using (var stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(xml)))
                {
                    // Result blocks until the asynchronous load has finished.
                    var file = ProjectSourceFile.LoadProjectAndUserSettingsAsync(new ProjectLoadOptions(host, null, stream, author + ".lvproject") { AllowProjectMutations = false }).Result;
                    // The loaded file must be the one that its project refers back to.
                    Assert.Same(file, file.Project.ProjectSourceFile);
                    return file.Project.GetProjectInfo();
                }
            }

            var result = DefinitionPropertyCompareEngine.CompareDefinition(
                DefinitionPropertyCompareEngine.BuildDefinitionWrapper(Load("Ada")),
                DefinitionPropertyCompareEngine.BuildDefinitionWrapper(Load("Bob")));

            // The two files differ only in Author, so that is the single listed property.
            var difference = Assert.Single(result.DifferenceDescriptions);
            Assert.Equal("Author", difference.PropertyName);
            Assert.Equal("Ada", difference.SourceValue);
            Assert.Equal("Bob", difference.TargetValue);
        }

        [Fact]
        public void ResultsOfTwoPairsUnderOneOwnerPairShareOneParentResult()
        {
            // The owners are wrapped without a parent; the child wrappers below name them as
            // owners.
            var sourceOwner = new ElementWrapper(new ComparedDefinition(), null);
            var targetOwner = new ElementWrapper(new ComparedDefinition(), null);
            var results = new List<CompareResult>();
            // Two separate child pairs share the same owner wrappers, so the second call finds the
            // parent result that the first call created and adds to it.
            for (var i = 0; i < 2; i++)
            {
                CompareResultModified.GetOrCreateCompareResult(new ElementWrapper(new ComparedDefinition(), sourceOwner),
                    new ElementWrapper(new ComparedDefinition(), targetOwner), results, null);
            }

            // The list holds one parent result, which holds both child results.
            Assert.Equal(2, Assert.Single(results).ChildResults.Count());
        }

        [Fact]
        public void ASourceWithTwoEqualBestScoresStaysUnmatched()
        {
            // Three targets: two tie at the best score of 5 and one scores 3.
            var source = new ContentWrapper(new ComparedDefinition(), null);
            var targets = new[] { new ContentWrapper(new ComparedDefinition(), null), new ContentWrapper(new ComparedDefinition(), null), new ContentWrapper(new ComparedDefinition(), null) };
            var manager = new MatchInfoManager(new Dictionary<Content, ContentWrapper> { { source.Content, source } }, targets.ToDictionary(t => t.Content));
            manager.UpdateMatchScoreList(source, targets[0], 5);
            manager.UpdateMatchScoreList(source, targets[1], 5);
            manager.UpdateMatchScoreList(source, targets[2], 3);

            // With a tie for the best score the source is left unmatched, and the target scoring 3
            // is not taken in its place.
            manager.UpdateMatchingByScore();

            Assert.Null(manager.MatchResult.FindMatchedTarget(source));
        }
    }
}
