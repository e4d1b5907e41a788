/*
 * Models a For Loop structure that carries a loop count terminal and an optional conditional
 * terminal. New loops get their count in Init through CreateCount, while parsed loops receive it
 * later through AddParsedComponent. Conversion to a While Loop serializes a fresh WhileLoop into a
 * merge script and passes it to Replace. Replace then positions the new loop's condition when this
 * loop had none, and TransferViewElement carries the iteration and condition terminals' placement
 * and wire mappings across.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Guides;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// ForLoop Vi Element for LabVIEW.
    /// </summary>    
    public class ForLoop : Loop
    {
        /// <summary>
        /// Name of the XML Element.
        /// </summary>
        public const string ElementName = "ForLoop";

        /// <summary>
        /// Loop Count instance.
        /// </summary>
        private LoopCount _count;

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            // The same name and namespace pair is registered on Create below, so saved ForLoop
            // elements are parsed back through that factory.
            get { return XName.Get(ElementName, XmlPersistenceUtilities.LVNamespace); }
        }

        /// <summary>
        /// XML parser factory method.
        /// </summary>
        /// <param name="elementCreateInfo"><see cref="IElementCreateInfo"/> containing information about how the VI Element is being created.</param>
        /// <returns>Created For Loop instance.</returns>
        [XmlParserFactoryMethod(ElementName, XmlPersistenceUtilities.LVNamespace)]
        public static ForLoop Create(IElementCreateInfo elementCreateInfo)
        {
            // Init must run right after construction, since for new (non-parse) elements it is
            // what adds the count terminal.
            ForLoop forLoop = new ForLoop();
            forLoop.Init(elementCreateInfo);
            return forLoop;
        }

        /// <summary>
        /// Initializes new instance of <see cref="ForLoop"/>.
        /// </summary>
        protected ForLoop()
            : base()
        {
        }

        /// <inheritdoc/>
        public override SMThickness OuterBorderThickness
        {
            // The last two sides get 4 more units than the first two, giving 2, 2, 6, 6.
            get { return new SMThickness(2, 2, 2 + 4, 2 + 4); }
        }

        /// <inheritdoc/>
        protected override void Init(IElementCreateInfo info)
        {
            // When parsing, the saved LoopCount arrives through AddParsedComponent, so none is
            // created here as well.
            if (!info.ForParse)
            {
                _count = CreateCount();
                // CreateCount is virtual; a null result from an override leaves the loop with no
                // count component.
                if (_count != null)
                {
                    AddComponent(_count);
                }
            }
            // The base initialization runs after the count has been added as a component.
            base.Init(info);
        }

        /// <inheritdoc />
        public override bool IsIndexingAndAccumulatingStructure
        {
            // Returns true for every ForLoop, regardless of its tunnels.
            get { return true; }
        }

        /// <summary>
        /// Gets the loop count terminal of this loop.
        /// </summary>
        public LoopCount Count
        {
            get
            {
                // Set either by Init for new loops or by AddParsedComponent for parsed ones; it
                // stays null until one of those runs.
                return _count;
            }
        }

        /// <summary>
        /// The Accept Visitor method.
        /// </summary>
        /// <param name="visitor">Visitor instance.</param>
		public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Only visitors that implement IVirtualInstrumentVisitor get the ForLoop-specific
            // callback; any other visitor gets only the base traversal.
            IVirtualInstrumentVisitor virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
            if (virtualInstrumentVisitor != null)
            {
                // BaseCalling decides whether base traversal runs before or after VisitForLoop;
                // with any other value the base is not visited at all.
                if (visitor.BaseCalling == ElementVisitorBaseCalling.BeforeVisitor)
                {
                    base.AcceptVisitor(visitor);
                }
                virtualInstrumentVisitor.VisitForLoop(this);
                if (visitor.BaseCalling == ElementVisitorBaseCalling.AfterVisitor)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>
        /// Removes the conditional terminal if present, otherwise adds one at its default location.
        /// </summary>
        public void ToggleConditionalTerminal()
        {
            // Removing is done by clearing Condition, which is all HasConditionalTerminal checks.
            if (HasConditionalTerminal)
            {
                this.Condition = null;
            }
            else
            {
                // A newly created condition gets DefaultMode and is then placed at the loop's
                // default condition location.
                this.Condition = LoopCondition.Create(ElementCreateInfo.ForNew);
                this.Condition.LoopConditionMode = DefaultMode;
                LoopCondition.MoveToDefaultLocation(this);
            }
        }  
    
        /// <summary>
        /// Creates LoopCount instance.
        /// </summary>
        /// <returns>Created LoopCount instance.</returns>
        protected virtual LoopCount CreateCount()
        {
            LoopCount count = LoopCount.Create(ElementCreateInfo.ForNew);
            // The outer terminal is aliased on the loop and the first inner terminal on the nested
            // diagram; FirstOrDefault passes null if there are no inner terminals.
            AddTerminalAlias(count.PrimaryOuterTerminal);
            NestedDiagram.AddTerminalAlias(count.PrimaryInnerTerminals.FirstOrDefault());
            return count;
        }

        /// <inheritdoc/>
        protected override bool TryTransferToSiblingStructure(Structure destination)
        {
            // Only a WhileLoop destination is accepted; every other structure type returns false.
            if (destination is WhileLoop)
                return true;
            return false;
        }

        /// <inheritdoc />
        protected override void TransferViewElement(
            IViewElement viewElement, Diagram endDiagram, ICollection<Mapping<WireableTerminal>> terminalMappings)
        {
            // destStructure is null whenever the end diagram is not owned by a WhileLoop.
            WhileLoop destStructure = endDiagram.Owner as WhileLoop;
            // Elements that stay on the loop's own outer diagram use the base transfer unchanged.
            if (this.Diagram == endDiagram)
            {
                base.TransferViewElement(viewElement, endDiagram, terminalMappings);
            }
            else if (!(viewElement is IStructureBuiltIn) || destStructure == null)
            {
                // Ordinary (non-built-in) elements, or any element moving to a non-WhileLoop, also
                // use the base transfer.
                base.TransferViewElement(viewElement, endDiagram, terminalMappings);
            }
            else
            {
                // Only the iteration and condition built-ins are handled; any other built-in
                // matches neither branch and gets no transfer or mapping.
                LoopIteration srcIteration = viewElement as LoopIteration;
                LoopCondition srcCondition = viewElement as LoopCondition;

                if (srcIteration != null)
                {
                    // A terminal sitting at its default spot is moved to the destination's own
                    // default spot; otherwise its exact bounds are copied.
                    if (srcIteration.TopLeft ==
                                   LoopIteration.GetDefaultTopLeftLocation(viewElement.Structure as Loop))
                        LoopIteration.MoveToDefaultLocation(destStructure);
                    else
                        destStructure.Iteration.Bounds = srcIteration.Bounds;

                    // Mapping the first node terminal of each lets wires on the source terminal be
                    // reconnected to the destination's.
                    terminalMappings.Add(new Mapping<WireableTerminal>(
                        srcIteration.NodeTerminals.ElementAt(0),
                        destStructure.Iteration.NodeTerminals.ElementAt(0)));
                }
                else if (srcCondition != null)
                {
                    // The mode is copied from this loop's Condition before the destination
                    // condition is positioned.
                    destStructure.Condition.LoopConditionMode = this.Condition.LoopConditionMode;
                    if (srcCondition.TopLeft ==
                                   LoopCondition.GetDefaultTopLeftLocation(viewElement.Structure as Loop))
                        LoopCondition.MoveToDefaultLocation(destStructure);
                    else
                        destStructure.Condition.Bounds = srcCondition.Bounds;  
        
                    terminalMappings.Add(new Mapping<WireableTerminal>(
                        srcCondition.NodeTerminals.ElementAt(0),
                        destStructure.Condition.NodeTerminals.ElementAt(0)));
                }
            }
        }
        
        /// <inheritdoc/>
        protected override void AddParsedComponent(Element component)
        {
            // A parsed LoopCount is attached as a border node and remembered as the count; all
            // other components go to the base.
            LoopCount loopCount = component as LoopCount;
            if (loopCount != null)
            {
                AddBorderNode(loopCount);
                this._count = loopCount;
            }
            else
            {
                base.AddParsedComponent(component);
            }
        }

        /// <inheritdoc />
        public override IBorderNodeGuide GetGuide(BorderNode borderNode)
        {
            // Top and left border nodes may overflow the edge by 5, right and bottom ones by 3.
            IBorderNodeGuide borderNodeGuide = base.GetGuide(borderNode);
            bool topOrLeft = borderNode.Docking == BorderNodeDocking.Top ||
                             borderNode.Docking == BorderNodeDocking.Left;
            borderNodeGuide.EdgeOverflow = topOrLeft ? 5 : 3;
            return borderNodeGuide;
        }

        /// <summary>
        /// Gets whether this loop has a conditional terminal.
        /// </summary>
        public bool HasConditionalTerminal
        {
            get
            {
                // A null Condition means the loop has no conditional terminal.
                return this.Condition != null;
            }
        }

        /// <summary>
        /// Converts a for loop into this loop into a while loop, the diagram, and all nested structures
        /// </summary>
        /// <returns>The newly created while loop.</returns>
        public WhileLoop ConvertToWhileLoop()
        {
            WhileLoop newWhileLoop = WhileLoop.Create(ElementCreateInfo.ForNew);

            // The new loop sits on the diagram only long enough to build a merge script from it,
            // and is then removed; Replace adds its copy, which is returned.
            this.Diagram.AddNode(newWhileLoop);
            // The loop is written to merge-script text and parsed back against this host, so
            // Replace receives an independent script.
            MergeScript script =
                MergeScript.FromString(MergeScriptBuilder.Create(Enumerable.Repeat(newWhileLoop, 1), this.Host).ToString(), this.Host);
            this.Diagram.RemoveNode(newWhileLoop);
            
            // Replace (overridden below) swaps this loop for the script's contents and then fixes
            // up the condition terminal.
            var result = Replace(script);
            
            // The added WhileLoop is preferred from the primary elements, then from all added
            // elements; newWhileLoop is only the last fallback, and it has already been removed
            // from the diagram.
            return result.PrimaryElementsAdded.OfType<WhileLoop>().FirstOrDefault()
                ?? result.ElementsAdded.OfType<WhileLoop>().FirstOrDefault()
                ?? newWhileLoop;
        }

        /// <inheritdoc />
        public override MergeResult Replace(MergeScript replacement)
        {
            // The base merge runs first, so the new structure is only found in its result.
            var result = base.Replace(replacement);

            WhileLoop newStructure =
                (result.PrimaryElementsAdded.OfType<WhileLoop>().FirstOrDefault()) ??
                (result.ElementsAdded.OfType<WhileLoop>().FirstOrDefault());

            // When this loop had no conditional terminal there was no source position to carry
            // over, so the new WhileLoop's condition is moved to its default spot.
            if(newStructure != null && !HasConditionalTerminal)
            {
                LoopCondition.MoveToDefaultLocation(newStructure);
            }
            // The base result is returned unchanged, so callers see the same added elements.
            return result;
        }     

        /// <summary>
        /// Exposes the AutoGrow property with the appropriate setup to default to true.
        /// </summary>
        public static readonly PropertySymbol AutoGrowPropertySymbol =
            Structure.ExposeAutoGrowProperty<ForLoop>(true);
    }
}
