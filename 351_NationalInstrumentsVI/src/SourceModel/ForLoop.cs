using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a For Loop primitive in a <see cref="VirtualInstrument"/>.
    /// </summary>
    public class ForLoop : Loop
    {
        private const string ElementName = "ForLoop";
        /// <summary>
        /// This is set either by CreateMax for a new loop or by AddParsedComponent when loading,
        /// never by both.
        /// </summary>
        private LoopMax _loopMax;

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Creates a <see cref="ForLoop"/> instance from the provided parse information.
        /// </summary>
        /// <param name="elementCreateInfo">The parse information about the <see cref="ForLoop"/>.</param>
        /// <returns>A <see cref="ForLoop"/> instance.</returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static ForLoop Create(IElementCreateInfo elementCreateInfo)
        {
            var newForLoop = new ForLoop();
            newForLoop.Initialize(elementCreateInfo);
            return newForLoop;
        }

        /// <summary>
        /// Property symbol for the auto grow property
        /// </summary>
        public static readonly PropertySymbol AutoGrowPropertySymbol = ExposeAutoGrowProperty<ForLoop>(true);

        /// <summary>
        /// Constructs a new instance of <see cref="NationalInstruments.VI.SourceModel.ForLoop"/>.
        /// </summary>
        protected ForLoop()
        {
        }

        /// <summary>
        /// The outer border thickness for the ForLoop.
        /// </summary>
        public override SMThickness OuterBorderThickness => new SMThickness(2, 2, 6, 6);

        /// <inheritdoc />
        protected override void Initialize(IElementCreateInfo info)
        {
            // When parsing, the saved LoopMax comes back through AddParsedComponent, so one is
            // only created for new loops; this avoids a duplicate count terminal.
            if (!info.ForParse)
            {
                _loopMax = CreateMax();
                if (_loopMax != null)
                    AddComponent(_loopMax);
            }

            // The LoopMax is added before base initialization runs.
            base.Initialize(info);
        }

        /// <summary>
        /// Determines whether the Loop is an indexing and accumulating structure.
        /// </summary>
        /// <value><c>true</c> if the Loop is an indexing and accumulating structure; otherwise <c>false</c>.</value>
        public override bool IsIndexingAndAccumulatingStructure => true;

        /// <summary>
        /// Gets the <see cref="LoopMax"/> border node of the <see cref="ForLoop"/>.
        /// </summary>
        public LoopMax LoopMax => _loopMax;

        /// <inheritdoc />
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            if (visitor is IVirtualInstrumentVisitor viAdapter)
            {
                viAdapter.VisitForLoop(this);
                return;
            }

            base.AcceptVisitor(visitor);
        }

        /// <summary>
        /// Toggles the conditional terminal.
        /// </summary>
        public void ToggleConditionalTerminal()
        {
            // Removing sets LoopCondition to null; adding creates a new condition in the default
            // mode at the default location.
            if (HasConditionalTerminal)
                LoopCondition = null;
            else
            {
                LoopCondition = LoopCondition.Create(ElementCreateInfo.ForNew);
                LoopCondition.LoopConditionMode = DefaultMode;
                LoopCondition.MoveToDefaultLocation(this);
            }
        }

        /// <summary>
        /// Creates the loop max.
        /// </summary>
        protected virtual LoopMax CreateMax()
        {
            // The outer terminal is aliased on the loop and the first inner terminal on the nested
            // diagram, so the count is wired on both sides of the border.
            LoopMax max = LoopMax.Create(ElementCreateInfo.ForNew);
            AddTerminalAlias(max.PrimaryOuterTerminal);
            NestedDiagram.AddTerminalAlias(max.PrimaryInnerTerminals.FirstOrDefault());
            return max;
        }

        /// <summary>
        /// Tries to transfer to a sibling structure.
        /// </summary>
        /// <param name="destination">The destination.</param>
        protected override bool TryTransferToSiblingStructure(Structure destination)
        {
            // Only a WhileLoop destination is accepted; any other structure refuses the transfer.
            if (destination is WhileLoop)
                return true;
            return false;
        }

        /// <summary>
        /// Transfers the view element.
        /// </summary>
        protected override void TransferViewElement(IViewElement viewElement
            , Diagram endDiagram
            , ICollection<Mapping<WireableTerminal>> terminalMappings)
        {
            WhileLoop whileLoop = endDiagram.Owner as WhileLoop;
            // Elements that stay on the same diagram, are not built-in loop parts, or go to
            // something other than a WhileLoop take the base transfer path.
            if (OwningDiagram == endDiagram)
                base.TransferViewElement(viewElement, endDiagram, terminalMappings);
            else if (!(viewElement is IStructureBuiltIn) || (whileLoop == null))
                base.TransferViewElement(viewElement, endDiagram, terminalMappings);
            else
            {
                LoopIteration loopIteration = viewElement as LoopIteration;
                LoopCondition loopCondition = viewElement as LoopCondition;
                if (loopIteration != null)
                {
                    // An iteration terminal at its default spot is moved to the while loop's
                    // default spot; otherwise its exact bounds are kept. The old output is then
                    // mapped to the new one so wires are carried over.
                    if (loopIteration.TopLeft == LoopIteration.GetDefaultTopLeftLocation(loopIteration.Structure as Loop))
                        LoopIteration.MoveToDefaultLocation(whileLoop);
                    else
                        whileLoop.LoopIteration.Bounds = loopIteration.Bounds;
                    terminalMappings.Add(new Mapping<WireableTerminal>(loopIteration.OutputTerminal, whileLoop.LoopIteration.OutputTerminal));
                }
                else if (loopCondition != null)
                {
                    // The condition mode is copied before placement, so the while loop stops the
                    // way the for loop's conditional terminal did.
                    whileLoop.LoopCondition.LoopConditionMode = LoopCondition.LoopConditionMode;
                    if (loopCondition.TopLeft == LoopCondition.GetDefaultTopLeftLocation(loopCondition.Structure as Loop))
                        LoopCondition.MoveToDefaultLocation(whileLoop);
                    else
                        whileLoop.LoopCondition.Bounds = loopCondition.Bounds;
                    terminalMappings.Add(new Mapping<WireableTerminal>(loopCondition.InputTerminal, whileLoop.LoopCondition.InputTerminal));
                }
            }
        }

        /// <summary>
        /// Adds the parsed component.
        /// </summary>
        /// <param name="component">The component.</param>
        protected override void AddParsedComponent(Element component)
        {
            // A parsed LoopMax is docked as a border node and becomes the loop's count terminal;
            // every other component goes through the base handling.
            LoopMax loopMax = component as LoopMax;
            if (loopMax != null)
            {
                AddBorderNode(loopMax);
                _loopMax = loopMax;
            }
            else
                base.AddParsedComponent(component);
        }

        /// <summary>
        /// Gets the guide for the specified border node.
        /// </summary>
        /// <param name="borderNode">The border node.</param>
        /// <returns>The guide that identifies where a border node should move when, for example, <see cref="NationalInstruments.SourceModel.Node.EnsureView"/> is called.</returns>
        public override IBorderNodeGuide GetGuide(BorderNode borderNode)
        {
            IBorderNodeGuide guide = base.GetGuide(borderNode);
            bool useVerticalOffset = borderNode.Docking == BorderNodeDocking.Left || borderNode.Docking == BorderNodeDocking.Right;
            // Left and right docked border nodes may overflow the edge by 5 and top and bottom
            // ones by 3, which fits the 6-wide right and bottom border.
            guide.EdgeOverflow = useVerticalOffset ? 5 : 3;
            return guide;
        }

        /// <summary>
        /// Determines whether the <see cref="ForLoop"/> has a conditional terminal.
        /// </summary>
        public bool HasConditionalTerminal => LoopCondition != null;

        /// <summary>
        /// Converts this <see cref="ForLoop"/> to a <see cref="WhileLoop"/>.
        /// </summary>
        public WhileLoop ConvertToWhileLoop()
        {
            // The while loop is added only long enough to build a merge script from it, then
            // removed; Replace then rebuilds it from that script in place of this loop.
            WhileLoop whileLoop = WhileLoop.Create(ElementCreateInfo.ForNew);
            OwningDiagram.AddNode(whileLoop);
            MergeScript replacement = MergeScript.FromString(MergeScriptBuilder.Create(Enumerable.Repeat(whileLoop, 1), Host).ToString(), Host);
            OwningDiagram.RemoveNode(whileLoop);
            var result = Replace(replacement);
            return result.PrimaryElementsAdded.OfType<WhileLoop>().FirstOrDefault()
                ?? result.ElementsAdded.OfType<WhileLoop>().FirstOrDefault()
                ?? whileLoop;
        }

        /// <inheritdoc />
        public override MergeResult Replace(MergeScript replacement)
        {
            var result = base.Replace(replacement);
            // The added while loop is looked for first among the primary elements added, then
            // among all elements added.
            WhileLoop replacementWhileLoop = result.PrimaryElementsAdded.OfType<WhileLoop>().FirstOrDefault()
                ?? result.ElementsAdded.OfType<WhileLoop>().FirstOrDefault();
            if (replacementWhileLoop != null)
            {
                // A for loop without a conditional terminal gives the new while loop no condition
                // position to inherit, so its condition is put at the default location.
                if (!HasConditionalTerminal)
                    LoopCondition.MoveToDefaultLocation(replacementWhileLoop);
            }
            return result;
        }
    }
}
