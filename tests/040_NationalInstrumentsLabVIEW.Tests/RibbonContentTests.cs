/*
 * Tests what the ribbon shows for a selection. TextBlockStyleContent and AnyElementShowHideContent
 * are MEF exports of style and show/hide content, and their attributes supply ModelType and
 * AdornedType metadata. XamlElementStyleInfo and ShowHideInfo report IsEmpty from the lists they
 * were given, read live at each call. A PropertyInfoAndModelValueEntry reports the shared creator
 * from PropertyIdentifierDataModel.GetCreator unless it has set a ModelCreator of its own.
 * LegendVisibilityEntry can set that creator and clear it again, which shows the fallback.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Windows.Controls;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Shell;
using Xunit;

namespace NationalInstruments.LabVIEW.Tests
{
    // Ribbon content as the control libraries export it: style info for one adorned type, show/hide info
    // for every element of a model type.
    [ExportProvideStyleRibbonContent(typeof(XamlElement), typeof(TextBlock))]
    public class TextBlockStyleContent : IProvideStyleRibbonContent
    {
        /// <summary>
        /// Each read builds new info holding one brush entry named "Text" and a true flag. Either
        /// of these alone keeps IsEmpty false.
        /// </summary>
        public XamlElementStyleInfo StyleInfo
        {
            get
            {
                return new XamlElementStyleInfo(
                    new[] { new StyleInfoBrushEntry(null, "Text") },
                    true,
                    new List<StyleInfoValueEntry>());
            }
        }
    }

    [ExportProvideShowHideRibbonContent(typeof(XamlElement))]
    public class AnyElementShowHideContent : IProvideShowHideRibbonContent
    {
        public ShowHideInfo ShowHideInfo
        {
            // The property list is empty but the label flag is true, so this info is not empty.
            get { return new ShowHideInfo(new List<PropertyInfoAndModelValueEntry>(), true); }
        }
    }

    // A show/hide entry with a data model of its own, as the control libraries write them.
    public class LegendVisibilityEntry : PropertyInfoAndModelValueEntry
    {
        /// <summary>
        /// The entry is built with no PropertyIdentifier, the name "Legend" and a Visibility value
        /// type, and it starts with the creator passed in.
        /// </summary>
        public LegendVisibilityEntry(PropertyIdentifierDataModelCreator creator)
            : base(null, "Legend", typeof(System.Windows.Visibility))
        {
            ModelCreator = creator;
        }

        /// <summary>
        /// Setting ModelCreator to null makes the entry report the shared creator again, as the
        /// test below checks.
        /// </summary>
        public void ResetCreator()
        {
            ModelCreator = null;
        }

        public class Creator : PropertyIdentifierDataModelCreator
        {
            /// <summary>
            /// The tests only compare this creator's identity and never call it, so it builds no
            /// model.
            /// </summary>
            protected override PropertyIdentifierDataModel ConstructDataModel(IEnumerable<XamlElement> models, PropertyIdentifier property, Type propertyType, bool startTransaction)
            {
                return null;
            }
        }
    }

    // What the ribbon shows for a selection: whether a style or show/hide info has anything to show,
    // and how the exported content is found and filtered.
    // (The entries are made without a PropertyIdentifier: its statics name WPF's Canvas, which the Mono
    // stand-ins don't hold, and no rule here reads it.)
    public class RibbonContentTests
    {
        [Fact]
        public void StyleInfoIsEmptyOnlyWithNoBrushesNoValuesAndNoFontInfo()
        {
            var brushes = new List<StyleInfoBrushEntry>();
            var values = new List<StyleInfoValueEntry>();

            // With both lists empty, the flag alone decides IsEmpty.
            Assert.True(new XamlElementStyleInfo(brushes, false, values).IsEmpty);
            Assert.False(new XamlElementStyleInfo(brushes, true, values).IsEmpty);

            var info = new XamlElementStyleInfo(brushes, false, values);
            values.Add(new StyleInfoValueEntry(null, "Opacity", typeof(double)));
            // The info keeps the list it was given, so an entry added after construction still
            // clears IsEmpty.
            Assert.False(info.IsEmpty);
        }

        [Fact]
        public void ShowHideInfoIsEmptyOnlyWithNoPropertiesAndNoLabelCheck()
        {
            var properties = new List<PropertyInfoAndModelValueEntry>();

            Assert.True(new ShowHideInfo(properties, false).IsEmpty);
            Assert.False(new ShowHideInfo(properties, true).IsEmpty);

            var info = new ShowHideInfo(properties, false);
            properties.Add(new PropertyInfoAndModelValueEntry(null, "Visible", typeof(System.Windows.Visibility)));
            // ShowHideInfo likewise reads its property list live, not a copy taken at
            // construction.
            Assert.False(info.IsEmpty);
        }

        [Fact]
        public void AnEntryEditsThroughItsOwnDataModelCreatorOrElseTheSharedOne()
        {
            var shared = PropertyIdentifierDataModel.GetCreator();
            // An entry that sets no creator of its own reports the shared one.
            Assert.Same(shared, new PropertyInfoAndModelValueEntry(null, "Visible", typeof(bool)).ModelCreator);

            var own = new LegendVisibilityEntry.Creator();
            var entry = new LegendVisibilityEntry(own);
            Assert.Same(own, entry.ModelCreator);

            entry.ResetCreator();
            Assert.Same(shared, entry.ModelCreator);
        }

        [Fact]
        public void ExportedRibbonContentIsFoundUnderItsContractWithItsModelAndAdornedTypes()
        {
            // The container holds only these two exports, so Single finds exactly one part per
            // contract; it would throw if there were none or several.
            using (var container = new CompositionContainer(new TypeCatalog(typeof(TextBlockStyleContent), typeof(AnyElementShowHideContent))))
            {
                var style = container.GetExports<IProvideStyleRibbonContent, IDictionary<string, object>>().Single();
                Assert.Equal(typeof(XamlElement), style.Metadata["ModelType"]);
                Assert.Equal(typeof(TextBlock), style.Metadata["AdornedType"]);
                Assert.False(style.Value.StyleInfo.IsEmpty);

                var showHide = container.GetExports<IProvideShowHideRibbonContent, IDictionary<string, object>>().Single();
                Assert.Equal(typeof(XamlElement), showHide.Metadata["ModelType"]);
                // The show/hide attribute names only a model type, yet the AdornedType key is
                // still present, with a null value; a missing key would make the indexer throw.
                Assert.Null(showHide.Metadata["AdornedType"]);
            }
        }
    }
}
