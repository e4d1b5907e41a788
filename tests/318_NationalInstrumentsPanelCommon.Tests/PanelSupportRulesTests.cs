/*
 * Tests the panel model's support pieces: the data template XAML set on an element, finding where
 * a layout system starts, the file mutation of the array index editor width, and the theme
 * dependency of a control that has a control design. CreatePanel makes a file with a
 * GuidelinePanelModel, either directly under the definition or under a given container. Each test
 * makes its changes in top-level transactions so that undo can be checked and the results read
 * afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataValues;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.PanelCommon.Tests
{
    /// <summary>A control of the tests that is drawn with a control design (theme).</summary>
    public sealed class DesignableTestControl : VisualModel, IControlDesignable
    {
        public override XName XmlElementName => XName.Get("DesignableTestControl", PanelTestDefinition.Namespace);

        /// <summary>
        /// ThemeDependency.SetDependency writes the design pair here, and the theme test expects it
        /// to hold the last pair set.
        /// </summary>
        public ControlDesignPair ControlDesignInfo { get; set; }
    }

    // Rules of the panel model's support pieces: the array template's XAML kept out of undo, where a layout system
    // begins, and the array index editor's width brought up to date.
    public class PanelSupportRulesTests
    {
        /// <summary>
        /// With above given, the container goes under the definition and the panel under the
        /// container, so there is a layout above the panel. Otherwise the panel sits directly under
        /// the definition.
        /// </summary>
        private static (SourceFile file, GuidelinePanelModel panel) CreatePanel(Element above = null)
        {
            var definition = new PanelTestDefinition();
            var file = SourceFile.Create(null, definition);
            var panel = GuidelinePanelModel.Create(ElementCreateInfo.ForNew);
            file.TransactionManager.TransactTopLevel("Panel", TransactionPurpose.User, () =>
            {
                if (above == null)
                {
                    definition.AddComponent(panel);
                }
                else
                {
                    definition.AddComponent(above);
                    above.AddComponent(panel);
                }
            });
            return (file, panel);
        }

        [Fact]
        public void AnArraysTemplateXamlStaysWhenTheChangeItWasMadeInIsUndone()
        {
            var (file, panel) = CreatePanel();
            var element = new PanelTestControl();
            // The control is added in its own transaction, so the undo below takes back only the
            // edit.
            file.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () => panel.AddComponent(element));

            // Width and XAML change in one transaction. After the undo the width is back but the
            // XAML is not, which shows the XAML is not recorded for undo.
            file.TransactionManager.TransactTopLevel("Edit", TransactionPurpose.User, () =>
            {
                element.Width = 120;
                DataTemplateSupport.SetDataTemplateXaml(element, "<DataTemplate />");
            });
            file.TransactionManager.Undo();

            Assert.NotEqual(120, element.Width);
            Assert.Equal("<DataTemplate />", DataTemplateSupport.GetDataTemplateXaml(element));

            file.TransactionManager.TransactTopLevel("Clear", TransactionPurpose.User, () => DataTemplateSupport.ClearDataTemplateXaml(element));
            // A cleared template reads as an empty string, not null.
            Assert.Equal(string.Empty, DataTemplateSupport.GetDataTemplateXaml(element));
        }

        [Fact]
        public void ALayoutSystemBeginsAtTheNearestContainerWithALayoutBelowThePanel()
        {
            // The container with a FixedTestLayout sits above the panel, so the assertions below
            // can show it is ignored.
            var (file, panel) = CreatePanel(new LayoutTestContainer(new FixedTestLayout()));
            var laidOut = new LayoutTestContainer(new FixedTestLayout());
            // inner has no layout of its own and is nested in laidOut, while plain has none and
            // sits directly on the panel.
            var inner = new LayoutTestContainer(null);
            var plain = new LayoutTestContainer(null);
            file.TransactionManager.TransactTopLevel("Containers", TransactionPurpose.User, () =>
            {
                panel.AddComponent(laidOut);
                laidOut.AddComponent(inner);
                panel.AddComponent(plain);
            });

            // laidOut is the nearest container with a layout below the panel, so it is a root, and
            // the out value gives its layout behavior.
            Assert.True(laidOut.IsLayoutSystemRoot(out var behavior));
            Assert.IsType<FixedTestLayout>(behavior);
            // Inside a laid-out container the nearest layout is its container's, which is the system's root.
            Assert.False(inner.IsLayoutSystemRoot());
            // The layout above the panel is not looked at.
            Assert.False(plain.IsLayoutSystemRoot(out behavior));
            Assert.Null(behavior);
        }

        [Fact]
        public void AnArrayIndexEditorGrowsByEightPixelsUpToTheLargestSizeAndANarrowOneTakesTheSmallestWidth()
        {
            // Only elements of this name and namespace are treated as array viewers by the
            // mutation.
            XName arrayViewer = XName.Get("ArrayViewer", "http://www.ni.com/PanelCommon");
            var root = new XElement("Panel",
                new XElement(arrayViewer, new XAttribute("IndexEditorWidth", "[double]30")),
                new XElement(arrayViewer, new XAttribute("IndexEditorWidth", "[double]60")),
                new XElement(arrayViewer, new XAttribute("IndexEditorWidth", "[double]9996")),
                new XElement(arrayViewer));

            // The call returns true here, where widths were rewritten, and added stays null
            // because the mutation adds no version entries.
            Assert.True(new ArrayIndexEditorWidthMutation().MutateForward(ref root, out IDictionary<string, System.Version> added));

            Assert.Null(added);
            // Worked values: 60 + 8 = 68. 9996 + 8 = 10004 is capped at 10000. 30 + 8 = 38 is
            // below the smallest width and is raised to 53. A viewer without the attribute stays
            // without it.
            Assert.Equal(new[] { "[double]53", "[double]68", "[double]10000", null },
                root.Elements().Select(element => (string)element.Attribute("IndexEditorWidth")));
            var withoutArrays = new XElement("Panel", new XElement(arrayViewer));
            // The only array viewer here has no width, so nothing changes and the call returns
            // false.
            Assert.False(new ArrayIndexEditorWidthMutation().MutateForward(ref withoutArrays, out _));
        }
    
        [Fact]
        public void AControlDependsOnOneThemeAtATimeAndAnEmptyNameOnlyDropsTheDependency()
        {
            var (file, panel) = CreatePanel();
            var control = new DesignableTestControl();
            var fuse = new ControlDesignPair("Fuse", "Dark");
            file.TransactionManager.TransactTopLevel("Theme", TransactionPurpose.User, () =>
            {
                panel.AddComponent(control);
                ThemeDependency.SetDependency(control, new QualifiedName("Themes", "Dark"), fuse);
                // Setting Light after Dark in the same transaction replaces the dependency rather
                // than adding a second one.
                ThemeDependency.SetDependency(control, new QualifiedName("Themes", "Light"), fuse);
            });

            var dependency = control.Dependencies.OfType<ThemeDependency>(control).Single();
            Assert.Equal(new QualifiedName("Themes", "Light"), dependency.Target);
            // The same dependency object is also stored as the control's value of
            // ThemeDependencySymbol.
            Assert.Same(dependency, control.GetPropertyValue(ThemeDependency.ThemeDependencySymbol));
            Assert.Same(fuse, control.ControlDesignInfo);

            var plain = new ControlDesignPair("Fuse", null);
            // An empty target name removes the dependency but still sets the new design pair.
            file.TransactionManager.TransactTopLevel("No theme", TransactionPurpose.User, () => ThemeDependency.SetDependency(control, QualifiedName.Empty, plain));
            Assert.Empty(control.Dependencies.OfType<ThemeDependency>(control));
            Assert.Same(plain, control.ControlDesignInfo);
        }
    }
}
