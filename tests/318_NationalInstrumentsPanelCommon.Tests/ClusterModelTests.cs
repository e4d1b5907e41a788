/*
 * Drives a panel cluster through real source files, with each change made in a top-level user
 * transaction so that undo can be checked. CreateCluster gives the file, its definition and a
 * cluster already added. FieldNames reads a generated type's field names in order, so the tests
 * compare order as well as content. The two size-to-fit tests use ClusterTestDefinition, which
 * puts the cluster rule among its definition's rules.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.PanelCommon.Tests
{
    /// <summary>A definition of the tests that runs the cluster rule, as the program's definitions that hold panels do.</summary>
    public sealed class ClusterTestDefinition : Definition
    {
        /// <summary>
        /// Built with the definition itself as its owner; Components exposes it.
        /// </summary>
        private readonly OwnerComponentCollection _components;

        public ClusterTestDefinition()
        {
            _components = new OwnerComponentCollection(this);
        }

        public override IEnumerable<Element> Components => _components;

        /// <summary>
        /// The keyword and XML name identify this definition type, in the same XML namespace as
        /// PanelTestDefinition.
        /// </summary>
        public override BindingKeyword ModelDefinitionType => (BindingKeyword)"ClusterTestDefinition";

        public override XName XmlElementName => XName.Get("ClusterTestDefinition", PanelTestDefinition.Namespace);

        protected override void CreateBatchRules(ICollection<ModelBatchRule> rules)
        {
            // Only the cluster rule is added, and the base method is not called.
            rules.Add(new ClusterModelBatchRule());
        }
    }

    // The panel's cluster: its data type follows its fields (unique names, in their order, undoable), a cluster tied
    // to a control definition is that definition's typedef, pasted children go where the merge puts them, and its
    // minimum size follows its contents only while it does not arrange them.
    public class ClusterModelTests
    {
        /// <summary>
        /// The file has no composition host; the cluster is added in its own transaction, so later
        /// changes are separate undo steps after it.
        /// </summary>
        private static (SourceFile file, PanelTestDefinition definition, ClusterModel cluster) CreateCluster()
        {
            var definition = new PanelTestDefinition();
            var file = SourceFile.Create(null, definition);
            var cluster = new ClusterModel();
            file.TransactionManager.TransactTopLevel("Cluster", TransactionPurpose.User, () => definition.AddComponent(cluster));
            return (file, definition, cluster);
        }

        private static string[] FieldNames(ValriTor clusterType) => clusterType.GetFields().Select(field => field.GetName()).ToArray();

        [Fact]
        public void TheClustersTypeHasItsFieldsInTheirOrderWithUniqueNamesAndUndoRestoresTheOrder()
        {
            var (file, _, cluster) = CreateCluster();
            // Starts true, so the assertion shows that the duplicate add really returned false.
            bool duplicateAdded = true;
            file.TransactionManager.TransactTopLevel("Fields", TransactionPurpose.User, () =>
            {
                cluster.AddDataTypeElement(ClusterModel.CreateStaticDataTypeElement("x", PFTypes.Int32));
                cluster.AddDataTypeElement(ClusterModel.CreateStaticDataTypeElement("label", PFTypes.String));
                // A second "x" is refused even with another type; the first field keeps Int32, as
                // checked below.
                duplicateAdded = cluster.AddDataTypeElement(ClusterModel.CreateStaticDataTypeElement("x", PFTypes.Double));
            });
            Assert.False(duplicateAdded);
            var type = cluster.GenerateDataType();
            Assert.Equal(new[] { "x", "label" }, FieldNames(type));
            Assert.True(type.GetFields().First().GetDataType().Equals(PFTypes.Int32));

            bool movedLastDown = true;
            file.TransactionManager.TransactTopLevel("Move", TransactionPurpose.User, () =>
            {
                // x is first of two, so one move puts it last; the second move has nowhere to go,
                // returns false and leaves the order as it is.
                Assert.True(cluster.MoveDataTypeElementDown("x"));
                movedLastDown = cluster.MoveDataTypeElementDown("x");
            });
            Assert.False(movedLastDown);
            Assert.Equal(new[] { "label", "x" }, FieldNames(cluster.GenerateDataType()));

            // One undo reverses the whole Move transaction, both calls, giving x, label again.
            file.TransactionManager.Undo();
            Assert.Equal(new[] { "x", "label" }, FieldNames(cluster.GenerateDataType()));
        }

        [Fact]
        public void AClusterTiedToAControlDefinitionIsThatDefinitionsTypedef()
        {
            var (file, _, cluster) = CreateCluster();
            file.TransactionManager.TransactTopLevel("Field", TransactionPurpose.User,
                () => cluster.AddDataTypeElement(ClusterModel.CreateStaticDataTypeElement("x", PFTypes.Int32)));
            // Without a dependency the cluster's type is not a typedef.
            Assert.False(cluster.GenerateDataType().IsTypedef());

            // The third part names the control definition element; the typedef's name read back
            // below compares equal to one with just Shapes and Point.
            var definitionName = new QualifiedName("Shapes", "Point", TypeDefinitionSupport.ControlDefinitionElementName);
            file.TransactionManager.TransactTopLevel("Tie", TransactionPurpose.User,
                () => cluster.Dependencies.Add(cluster, new TypeDefinitionDependency(cluster, definitionName)));
            var type = cluster.GenerateDataType();
            Assert.True(type.IsTypedef());
            Assert.Equal(new QualifiedName("Shapes", "Point"), type.GetTypeDefinitionQualifiedName());
            // The typedef wraps the same one field the cluster had before it was tied.
            Assert.Equal(new[] { "x" }, FieldNames(type.GetUnderlyingType()));
        }

        private sealed class FirstPlaceIndexer : IMergeItemInsertionIndexer
        {
            /// <summary>
            /// Every pasted element is asked to go to index 0, whatever the owner.
            /// </summary>
            public int GetInsertIndex(Element newOwner, Element parsedElement) => 0;
        }

        [Fact]
        public void PastedControlsGoWhereTheMergePutsThemOrLast()
        {
            var (file, _, cluster) = CreateCluster();
            var first = new PanelTestControl();
            var last = new PanelTestControl();
            var pastedFirst = new PanelTestControl();
            file.TransactionManager.TransactTopLevel("Children", TransactionPurpose.User, () =>
            {
                cluster.AddChild(first);
                // A resolver with no indexer puts the merged control after the existing children.
                cluster.Merge(new MergeScriptResolver(), new Element[] { last });
                var result = cluster.Merge(new MergeScriptResolver { Indexer = new FirstPlaceIndexer() }, new Element[] { pastedFirst });
                Assert.Equal(new Element[] { pastedFirst }, result.ElementsAdded);
            });
            // pastedFirst, first, last: the indexed merge inserted at the front and the plain
            // merge appended.
            Assert.Equal(new IViewElement[] { pastedFirst, first, last }, cluster.ViewElements.ToArray());
            Assert.Same(cluster, pastedFirst.Owner);
        }

        [Fact]
        public void TheClustersMinimumSizeFollowsItsContentsOnlyWhileItDoesNotArrangeThem()
        {
            var (file, _, cluster) = CreateCluster();
            // The cluster offers exactly one minimum size behaviour, and it is bound to this
            // cluster.
            var minimumSize = cluster.QueryService<IControlContainerMinimumSizeBehavior>().Single();
            Assert.Same(cluster, minimumSize.ContainerModel);
            // A new cluster does not arrange its contents, so its minimum size grows with them.
            Assert.True(minimumSize.ShouldAdjustMinimumSizeToAccommodateContents());

            file.TransactionManager.TransactTopLevel("Arrange", TransactionPurpose.User, () => cluster.AutoArrange = ClusterAutoArrange.Vertical);
            Assert.False(minimumSize.ShouldAdjustMinimumSizeToAccommodateContents());
        }

        [Fact]
        public void AClusterSizedToFitTakesTheBoxOfItsControlsWithItsMarginsAndFrame()
        {
            // This definition makes the cluster rule run on each transaction below.
            var definition = new ClusterTestDefinition();
            var file = SourceFile.Create(null, definition);
            var cluster = new ClusterModel();
            var first = new PanelTestControl();
            var second = new PanelTestControl();
            // Set up as a panel is read (no rule runs): the rule would give the controls the cluster's font, which
            // needs WPF's fonts.
            using (file.TransactionManager.TransactionRecruiter.DisableTransactionRecording())
            {
                definition.AddComponent(cluster);
                cluster.Bounds = new SMRect(100, 100, 200, 200);
                cluster.AddChild(first);
                cluster.AddChild(second);
                first.Bounds = new SMRect(10, 20, 30, 40);
                second.Bounds = new SMRect(60, 50, 20, 20);
            }
            // What the fit adds to the controls' box: a margin on each side plus the frame offset.
            int horizontal = 2 * ClusterArrangeHelper.LeftMargin + ClusterArrangeHelper.WidthOffset;
            int vertical = 2 * ClusterArrangeHelper.TopMargin + ClusterArrangeHelper.HeightOffset;

            // The controls' box runs from (10, 20) to (80, 70): the cluster moves to it, less the margins, and takes
            // its size with the margins and the frame.
            file.TransactionManager.TransactTopLevel("Fit", TransactionPurpose.User, () => cluster.AutoArrange = ClusterAutoArrange.SizeToFit);
            // Child positions are relative to the cluster, so the box's left edge 10 lands at 110
            // on the panel before the margin is taken off; width 80 − 10 = 70, height 70 − 20 =
            // 50.
            Assert.Equal(new SMRect(100 + 10 - ClusterArrangeHelper.LeftMargin, 100 + 20 - ClusterArrangeHelper.TopMargin, 70 + horizontal, 50 + vertical), cluster.Bounds);

            // A control moved in a fitted cluster fits it again; undo puts both back.
            file.TransactionManager.TransactTopLevel("Move", TransactionPurpose.User, () => second.Left += 40);
            // second moves from 60 to 100 with width 20, so the box runs from 10 to 120 and is 110
            // wide.
            Assert.Equal(110 + horizontal, cluster.Width);
            file.TransactionManager.Undo();
            Assert.Equal(60f, second.Left);
            // With second back at 60, the box is 70 wide again.
            Assert.Equal(70 + horizontal, cluster.Width);
        }

        [Fact]
        public void AHiddenControlDoesNotStretchAClusterSizedToFit()
        {
            var definition = new ClusterTestDefinition();
            var file = SourceFile.Create(null, definition);
            var cluster = new ClusterModel();
            var hidden = new PanelTestControl();
            var shown = new PanelTestControl();
            using (file.TransactionManager.TransactionRecruiter.DisableTransactionRecording())
            {
                definition.AddComponent(cluster);
                cluster.Bounds = new SMRect(100, 100, 200, 200);
                cluster.AddChild(hidden);
                cluster.AddChild(shown);
                hidden.Bounds = new SMRect(150, 150, 30, 30);
                // Its box from (150, 150) to (180, 180) would push the fit far past the shown
                // control if it counted.
                hidden.Visible = false;
                shown.Bounds = new SMRect(10, 20, 30, 40);
            }

            file.TransactionManager.TransactTopLevel("Fit", TransactionPurpose.User, () => cluster.AutoArrange = ClusterAutoArrange.SizeToFit);
            // Only the shown control's 30 by 40 goes into the fitted size.
            Assert.Equal(30 + 2 * ClusterArrangeHelper.LeftMargin + ClusterArrangeHelper.WidthOffset, cluster.Width);
            Assert.Equal(40 + 2 * ClusterArrangeHelper.TopMargin + ClusterArrangeHelper.HeightOffset, cluster.Height);
        }
    }
}
