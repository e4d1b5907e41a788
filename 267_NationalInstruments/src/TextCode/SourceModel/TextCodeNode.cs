using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.FeatureToggles;
using NationalInstruments.PlatformFramework;
using NationalInstruments.Restricted.TextCode.SourceModel;
using NationalInstruments.Restricted.TextCode.SourceModel.Internal;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.Restricted.TextCode.Text;
using NationalInstruments.Search;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.TextCode.Dfir;
using NationalInstruments.TextCode.Resources;
using NationalInstruments.TextCode.Text;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Threading;
using static NationalInstruments.DynamicProperties.PropertySymbolServiceFactoryHelpers;
using static NationalInstruments.SourceModel.Element;

namespace NationalInstruments.TextCode.SourceModel
{
    /// <summary>
    /// Base class for textual code  node.  
    /// </summary>
    [InheritedExposePropertySymbolServiceFactories(typeof(TextCodeNode), typeof(SearchableSymbolService))]
    public abstract partial class TextCodeNode : NationalInstruments.SourceModel.Node,
        IDfirBuilderNodeProvider,
        ITextCodeNode,
        ITextCodeLanguageProvider,
        ITextCodeElement,
        IViewElementParent,
        ITextCodeContentDocumentProvider
    {
        /// <summary>
        /// Name of the document text property.
        /// </summary>
        public const string DocumentTextPropertyName = "DocumentText";
        private const float MinWidth = 100f;
        internal const string ErrorVariableName = "error";
        private TextCodeContentDocument _textCodeContentDocument;
        private IEnumerable<Element> _components;
        private ObservableCollection<string> _availableInputVars;
        private ObservableCollection<string> _availableOutputVars;
        private TextCodeMessageHandler _messageHandler;
        private uint _nextIdentifier;

        // Use static PropertySymbol instead of instance ones to prevent host/TextCodeNode.TextCodeContentDocument circular reference.
        /// <summary>
        /// Property symbol for the PropertySymbol
        /// </summary>
        public static readonly PropertySymbol DocumentTextPropertySymbol = ExposeStaticProperty(DocumentTextPropertyName, (TextCodeNode tcn) => tcn.TextCodeContentDocument.CurrentSnapshot.Text,
                                                                                                    (TextCodeNode tcn, object str) => tcn.TextCodeContentDocument.SetText((string)str ?? string.Empty),
                                                                                                        PropertySerializers.StringSerializer, string.Empty)
                                                                                                     .WithExportedService(new SearchableSymbolService(LocalizedStrings.TextCodeNode_SearchableContentName));

        /// <summary>
        /// Property symbol for the UserDefinedCollapsibleRegion.
        /// </summary>
        public static readonly PropertySymbol UserDefinedRegionsPropertySymbol = TextCodeNode.ExposeStaticProperty(
            "UserDefinedRegions",
            (TextCodeNode tcn) => tcn.TextCodeContentDocument.UserDefinedRegions,
            (TextCodeNode tcn, object regions) => tcn.TextCodeContentDocument.ParsedRegions = (IEnumerable<UserDefinedCollapsibleRegion>)regions,
            TextCodeSerializers.UserDefinedCollapsibleRegionSerializer);

        /// <summary>
        ///  Property symbol for the OutliningMode.
        /// </summary>
        public static readonly PropertySymbol OutliningModePropertySymbol = TextCodeNode.ExposeStaticProperty(
            "OutliningMode",
            (TextCodeNode tcn) => tcn.TextCodeContentDocument.OutliningMode,
            (TextCodeNode tcn, object value) => tcn.TextCodeContentDocument.OutliningMode = (OutliningMode?)value ?? OutliningMode.Automatic,
            TextCodeSerializers.CurrentOutliningModeSerializer,
            OutliningMode.Manual);

        /// <summary>
        /// Constructor for TextCodeNode
        /// </summary>
        protected TextCodeNode()
        {
        }

        /// <summary>
        /// Calls into derived class to create a dfir node for the text code node.
        /// </summary>
        /// <param name="variableInfo">The variable information of the node.</param>
        /// <param name="parser">The parser used for the node's code.</param>
        /// <returns>The dfir node.</returns>
        protected abstract NationalInstruments.Dfir.Node CreateDfirNode(IEnumerable<VariableInfo> variableInfo, TextCodeParser parser);

        /// <summary>
        /// Provides <see cref="ParsableNamespaceVersionCompatibility"/> information specific to <see cref="TextCodeNode"/> elements.
        /// Includes compatibility info for legacy namespaces that should be supported as <see cref="TextCodeNode"/> source elements are not strongly typed
        /// like most source elements and can not override the XmlNamespace to specify its own namespace or version under normal circumstances.
        /// </summary>
        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                foreach (var compat in base.ParsableNamespaceVersionCompatibility)
                {
                    yield return compat;
                }
                // The legacy editor namespace is still accepted at version zero, in addition to
                // whatever base already allows.
                yield return new ParsableNamespaceVersionCompatibility("http://www.vendor.example/TextCode.Editor", NamespaceSchema.VersionZero);
            }
        }

        /// <inheritdoc cref="Element.Init(IElementCreateInfo)" />
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);

            if (info.ForParse)
            {
                // The error terminals are laid out only after the whole node has been parsed. At
                // that point their final bounds and the node's bounds are known, so EnsureView can
                // resize the node or move the terminals.
                Action<Element, IElementServices> fixup = delegate (Element element, IElementServices services)
                {
                    Variables.OfType<ErrorTerminalVariable>().ForEach(v => v.EnsureView(EnsureViewHints.ResizeParentIfNeeded | EnsureViewHints.MoveTerminalIfNeeded));
                };
                info.FixupRegistrar.RegisterPostParseFixup(this, fixup);
            }

            // The default bounds are set before the error variables are created. Their creation
            // and layout then see the 200x100 size and not an empty rectangle.
            Bounds = defaultBounds;
            ErrorInVariable = CreateErrorVariableHelper(ErrorInVariableName, Direction.Input);
            ErrorOutVariable = CreateErrorVariableHelper(ErrorOutVariableName, Direction.Output);
        }

        private ErrorTerminalVariable CreateErrorVariableHelper(string name, Direction direction)
        {
            // A derived class may return null here to have no error terminal. Everything below
            // must then tolerate a null ErrorInVariable or ErrorOutVariable.
            ErrorTerminalVariable errorVariable = CreateErrorVariable();
            if (errorVariable != null)
            {
                // The variable is added as a component before its Name and Direction are set, so
                // those changes are applied to an owned element.
                AddComponent(errorVariable);
                errorVariable.Name = name;
                errorVariable.Direction = direction;
            }
            return errorVariable;
        }

        /// <inheritdoc />
        public override void ClearValue(PropertySymbol symbol)
        {
            switch (symbol.Name)
            {
                case "UserDefinedRegions":
                    // The user-defined regions live on the content document and not in the
                    // property store, so clearing them has to go through the document.
                    TextCodeContentDocument.ClearUserDefinedCollapsibleRegions();
                    break;
                default:
                    base.ClearValue(symbol);
                    break;
            }
        }

        /// <summary>
        /// Get the margin of the variable guide.
        /// </summary>
        public virtual SMThickness VariableGuideMargin
        {
            get
            {
                return new SMThickness(20f,
                            12f,
                            20f,
                            10f);
            }
        }

        /// <summary>
        /// Gets and sets a syntax language.
        /// </summary>
        internal ISyntaxLanguage SyntaxLanguage
        {
            get { return TextCodeContentDocument.Language; }
            set { TextCodeContentDocument.Language = value; }
        }

        #region Variables.
        /// <summary>
        /// Gets the <see cref="TerminalVariable"/>s of this <see cref="TextCodeNode"/>.
        /// </summary>
        public IEnumerable<TerminalVariable> TerminalVariables => Components.OfType<TerminalVariable>();

        /// <summary>
        /// Gets the <see cref="Variable"/>s of this <see cref="TextCodeNode"/>.
        /// </summary>
        public IEnumerable<Variable> Variables => Components.OfType<Variable>();

        /// <summary>
        /// Gets the ErrorInVariableName on this Text Code node
        /// </summary>
        public ErrorTerminalVariable ErrorInVariable { get; private set; }

        /// <summary>
        /// Gets the ErrorOutVariable on this Text Code node.
        /// </summary>
        public ErrorTerminalVariable ErrorOutVariable { get; private set; }

        /// <summary>
        /// Name for the error in variable. All Text Code node types must implement this and should use a unique name for each
        /// node type.
        /// </summary>
        protected virtual string ErrorInVariableName => ErrorVariableName;

        /// <summary>
        /// Name for the error out variable. All Text Code node types must implement this and should use a unique
        /// name for each node type.
        /// </summary>
        protected virtual string ErrorOutVariableName => ErrorVariableName;
        #endregion

        #region Layout Related
        /// <summary>
        /// The Direction of inputs. 
        /// </summary>
        public static readonly string TerminalDirectionInput = LocalizationHelpers.NotLocalized("input");
        /// <summary>
        /// The Direction of outputs.
        /// </summary>
        public static readonly string TerminalDirectionOutput = LocalizationHelpers.NotLocalized("output");
        /// <summary>
        /// The identifier of the error in terminal.
        /// </summary>
        public static readonly string ErrorInIdentifier = LocalizationHelpers.NotLocalized("Error In");
        /// <summary>
        /// The identifier of the error out terminal.
        /// </summary>
        public static readonly string ErrorOutIdentifier = LocalizationHelpers.NotLocalized("Error Out");
        /// <summary>
        /// Creates the next default identifier for each variable.  
        /// </summary>
        /// <remarks>Made available as a way to be overridden so that subclasses, like the <see cref="CSharpCodeNodeBase"/>, can use a different
        /// identifier type.</remarks>
        public virtual string NextTerminalIdentifier => FeatureToggles.RuntimeSerializationFeatureToggles.IsContentIdAsGuidEnabled
            ? ContentId.NewContentId().ToParsableString()
            : unchecked(++_nextIdentifier).ToString(CultureInfo.InvariantCulture);

        private TextCodeMessageHandler MessageHandler
        {
            get
            {
                if (_messageHandler == null && Host != null)
                {
                    _messageHandler = Host.GetSharedExportedValue<TextCodeMessageHandler>();
                }
                return _messageHandler;
            }
        }

        /// <summary>
        /// Gets the default bounds of the <see cref="TextCodeNode"/>.
        /// </summary>
        private static readonly SMRect defaultBounds = new SMRect(0, 0, 200, 100);

        /// <summary>
        /// Gets the bounds of the node including the variable bounds.
        /// </summary>
        public SMRect NodeWithVariablesBounds => InflateWithVariablesBounds(Bounds);

        /// <content>
        /// Gets the components of the TextCodeNode./>
        /// </content>
        public override IEnumerable<Element> Components => _components ?? (_components = new OwnerComponentCollection(this));

        /// <content>
        /// Gets the minimum size of the TextCodeNode./>
        /// </content>
        public override SMSize MinimumSize
        {
            get
            {
                // The 2f is a small gap kept below the error terminal, and it applies even when
                // there is no error variable. With the default margins of 12 and 10 and no error
                // variable, 12 + 10 + 2 = 24, which rounds up to a minimum height of 25.
                float localErrorHeight = (ErrorInVariable == null ? 2f : (ErrorInVariable.Height + 2f));
                float localMinHeight = ToGrid(VariableGuideMargin.Top + VariableGuideMargin.Bottom + localErrorHeight, toNextGrid: true);
                return new SMSize(MinWidth, localMinHeight);
            }
        }
        #endregion

        #region Element Related Methods

        /// <content>
        /// Returns the components of the TextCodeNode./>
        /// </content>
        public override IEnumerable<Element> ComponentsForGenerate(ElementGenerationOptions options)
        {
            // Error terminals are left out of the generated components, because Init always
            // recreates them.
            return Components.NotOfType<ErrorTerminalVariable, Element>();
        }

        /// <summary>
        /// This method is called when creating the documentation for a new <see cref="TextCodeNode"/>.  It will set the name appropriately.
        /// It does not actually implement the doc string.  
        /// </summary>
        /// <returns>A <see cref="Documentation"/> for the node.</returns>
        protected override IDocumentation CreateDocumentation()
        {
            Documentation docs = new Documentation();
            string newName = string.Format(CultureInfo.CurrentCulture,
                "{0} {1}", LanguageName, TextCodeStrings.Node);
            docs.Name = newName;
            docs.InstanceName = newName;
            return docs;
        }

        /// <content>
        /// Documentation Creation for terminals./>
        /// </content>
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            return terminal.Documentation;
        }

        /// <summary>
        /// See <see cref="Element.EnsureView"/>.
        /// </summary>
        public override void EnsureView(EnsureViewHints hints)
        {
            SMRect guideRect = GetGuideRect();

            // Inputs and outputs sit on opposite sides of the node, so overlap is resolved
            // separately for each side, within the vertical span of the guide.
            InputTerminals.OfType<TerminalVariable>().PreventVerticalOverlap(guideRect.Top, guideRect.Bottom);
            OutputTerminals.OfType<TerminalVariable>().PreventVerticalOverlap(guideRect.Top, guideRect.Bottom);

            // Overlap is resolved first so that each variable's EnsureView starts from positions
            // that don't collide. The node can still grow if a variable needs more room.
            Variables.ForEach(v => v.EnsureView(EnsureViewHints.ResizeParentIfNeeded | EnsureViewHints.MoveTerminalIfNeeded));
        }

        #region Variable Stuff

        /// <inheritdoc />
        protected override void OnComponentRemoved(Element component)
        {
            base.OnComponentRemoved(component);
            // Removing a terminal through the component collection also runs RemoveVariable, so
            // derived overrides see every removal, including ones that did not start with
            // RemoveVariable.
            if (component is TerminalVariable editorTerminal)
            {
                RemoveVariable(editorTerminal);
            }
        }

        /// <summary>
        /// Adjusts a message for use in a text code.  This will use <see cref="TextCodeNode.MessageHandler"/> if it
        /// is not null.  
        /// </summary>
        /// <param name="message">The <see cref="MessageCreator"/> to adjust.</param>
        /// <param name="subpartId">The subpart identifier for the message.</param>
        public override void ReportMessage(MessageCreator message, string subpartId)
        {
            MessageCreator newMessageCreator = null;
            if (MessageHandler != null)
            {
                newMessageCreator = MessageHandler.HandleMessage(message, subpartId);
            }
            // If a custom message handler changes the message, override the default message.
            if (newMessageCreator != null)
            {
                base.ReportMessage(newMessageCreator, subpartId);
            }
        }
        #endregion

        /// <summary>
        /// Language services are attached after base is so that more required services can be resolved.
        /// </summary>
        protected override void Attach(IElementServices contentServices)
        {
            // Base is attached first so that the Host and other services that the language
            // provider resolves are already in place.
            base.Attach(contentServices);
            AttachLanguageServices();
        }

        /// <summary>
        /// Overriden to cleanup language services.
        /// </summary>
        protected override void OnDetaching()
        {
            // Language services are released while the node is still attached, before base tears
            // its services down.
            DetachLanguageServices();
            base.OnDetaching();
        }

        /// <content>
        /// Overriden to maintain _nextIdentifier as a serial number of the appended node's identifier. (If identifier is GUID feature toggle enabled, we don't need this)
        /// </content>
        protected override void AddParsedComponent(Element component)
        {
            base.AddParsedComponent(component);
            // Numeric identifiers are only tracked when content IDs are not GUIDs. Raising
            // _nextIdentifier to the highest parsed index means the ++ in NextTerminalIdentifier
            // hands out an identifier larger than any loaded one. Identifiers that are not numeric
            // are skipped.
            if (!FeatureToggles.RuntimeSerializationFeatureToggles.IsContentIdAsGuidEnabled && component is Variable variable
                && uint.TryParse(variable.TerminalIdentifier, out uint variableIndex))
            {
                // This is an attempt to ensure that there are no ID collisions as new variables are added.
                _nextIdentifier = Math.Max(variableIndex, _nextIdentifier);
            }
        }

        /// <summary>
        /// The TextCodeNode needs to make room for its children when it is resized.
        /// </summary>
        /// <param name="item">The TransactionItem.</param>
        protected override void OnNestedPropertyTransacted(TransactionItem item)
        {
            base.OnNestedPropertyTransacted(item);

            BoundsChange<IViewElement> resize = item.GetAsResizeThatMakesSpace();
            if (resize.IsValid)
            {
                // The old bounds are inflated the same way as the current ones, so the
                // space-making comparison includes the terminals that stick out past the node's
                // edges.
                SMRect inflatedOldBounds = InflateWithVariablesBounds(resize.OldBounds);
                CoreBatchRule.MakeSpaceIfOverlapping(resize.TargetElement, inflatedOldBounds, NodeWithVariablesBounds,
                    item.ParentTransaction);
            }
        }

        /// <summary>
        /// The TextCodeNode needs to make room for its children when it is resized.
        /// </summary>
        /// <param name="item">The TransactionItem.</param>
        protected override void OnPropertyTransacted(TransactionItem item)
        {
            base.OnPropertyTransacted(item);

            // This runs at the immediate commit level, while the nested variant uses the default
            // level of GetAsResizeThatMakesSpace.
            BoundsChange<IViewElement> resize = item.GetAsResizeThatMakesSpace(CommitLevel.Immediate);
            if (resize.IsValid)
            {
                SMRect inflatedOldBounds = InflateWithVariablesBounds(resize.OldBounds);
                CoreBatchRule.MakeSpaceIfOverlapping(resize.TargetElement, inflatedOldBounds, NodeWithVariablesBounds,
                    item.ParentTransaction);
            }
        }

        /// <summary>
        /// Helper method for removing a <see cref="TerminalVariable"/> from the code node,
        /// since the TerminalVariable type is internal to the source model.  
        /// </summary>
        /// <param name="variable">The Variable to remove.</param>
        protected virtual void RemoveVariable(TerminalVariable variable)
        {
            if (variable != null)
            {
                RemoveComponent(variable);
            }
        }

        #region Guides
        /// <summary>
        /// Used by the UI to shape the variable rectangles.
        /// </summary>
        /// <param name="variable">The variable to get the guide for.</param>
        /// <remarks>UWP doesn't support RectangleGuide</remarks>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "This will change when the architecture of core part point guide stops being a bit hacky.")]
        public virtual RectangleBorderNodeGuide GetGuide(TerminalVariable variable)
        {
            bool isInput = variable.Direction == Direction.Input;
            // An input's guide is its right side and an output's guide is its left side, so each
            // variable slides along the inner edge of its own column.
            RectangleSides sides = isInput ? RectangleSides.Right : RectangleSides.Left;
            IEnumerable<SMRect> boundsOfOtherVariables = isInput
                ? InputTerminals.OfType<TerminalVariable>().Where(v => v != variable).Select(var => var.Bounds)
                : OutputTerminals.OfType<TerminalVariable>().Where(v => v != variable).Select(var => var.Bounds);
            // EdgeOverflow lets the variable stick out of the guide rectangle by its full width,
            // matching how InflateWithVariablesBounds places it outside the node.
            return new RectangleBorderNodeGuide(GetGuideRect(), sides, isInput ? BorderNodeDocking.Left : BorderNodeDocking.Right, default(SMThickness), boundsOfOtherVariables)
            {
                EdgeOverflow = variable.Width
            };
        }

        /// <summary>
        /// Snaps a value to the variable guide grid, either up to the next grid line or down to the previous one.
        /// </summary>
        /// <param name="value">The value to snap.</param>
        /// <param name="toNextGrid">Whether to snap to the next grid line.</param>
        /// <returns>The snapped value, or 0 for values that are not positive.</returns>
        public static float ToGrid(float value, bool toNextGrid)
        {
            // Get rid of reasons to go negative
            if (value <= 0)
            {
                // Zero or negative input always snaps to 0, so callers never get a negative size
                // or offset back from the grid.
                return 0;
            }
            const int variableGuideGrid = 5;
            float extra = toNextGrid ? 0.49f : -0.49f;
            // Adding 0.49 before rounding pushes any fractional grid position up to the next
            // multiple of 5, and subtracting 0.49 pulls it down. For example, 23 gives 23/5 = 4.6,
            // and 4.6 + 0.49 rounds to 5, so the result is 25. With -0.49 it rounds to 4, so the
            // result is 20. An exact multiple such as 20 stays 20 in either direction.
            return variableGuideGrid * (float)Math.Round((value / variableGuideGrid) + extra);
        }
        #endregion

        /// <summary>
        /// Given a terminal variable, make a corresponding variable info object.  This can be overridden to make
        /// a custom variable info.  
        /// </summary>
        /// <param name="variable">The <see cref="Variable"/> to make a variable info from.</param>
        /// <returns>A <see cref="VariableInfo"/> for a TerminalVariable.</returns>
        public virtual VariableInfo CreateVariableInfo(Variable variable)
        {
            return new VariableInfo(variable);
        }

        #region Language stuff
        /// <summary>
        /// Called to attach language related services.
        /// </summary>
        internal void AttachLanguageServices()
        {
            // Each attach creates a new syntax language. An undo manager is registered only if
            // that language does not already have one, so attaching twice never adds a second
            // manager.
            SyntaxLanguage = new TextCodeSyntaxLanguage(LanguageServiceProvider);
            // TextCodeUndoRedoManager should be registed after creating TextCodeSyntaxLanguage because
            // TextCodeUndoRedoManager needs regex state of TextCodeSyntaxLanguage.
            if (TextCodeContentDocument.Language.GetService<TextCodeUndoRedoManager>() == null)
            {
                TextCodeContentDocument.Language.RegisterService(
                    new TextCodeUndoRedoManager(this, this));
            }
        }

        /// <summary>
        /// Called to detach language related services.
        /// </summary>
        internal void DetachLanguageServices()
        {
            if (TextCodeContentDocument != null && TextCodeContentDocument.Language != null)
            {
                // Disconnect the TextCodeUndoRedoManager if the document owns it
                TextCodeUndoRedoManager undoManager = TextCodeContentDocument.Language.GetService<TextCodeUndoRedoManager>();
                if (undoManager != null)
                {
                    // The listener is removed before the service is unregistered, so the manager
                    // stops reacting to document changes before it is dropped.
                    undoManager.RemoveListener();
                    TextCodeContentDocument.Language.UnregisterService(undoManager);
                }
            }
        }
        #endregion

        internal SMRect GetGuideRect()
        {
            // The top of the guide area is rounded up to the grid. The bottom edge is found by
            // rounding the remaining height down. Together these keep the guide inside the
            // margins, so it never overlaps the error terminal. For example, a top margin of 12
            // and no error variable gives 15.
            float topUsed = ToGrid(VariableGuideMargin.Top + (ErrorInVariable == null ? 0 : ErrorTerminalVariable.ErrorVariableHeight), toNextGrid: true);
            // If the node is too short, the height can come out as 0, because ToGrid clamps values
            // that are not positive. It never comes out negative.
            float height = ToGrid(Height - topUsed - VariableGuideMargin.Bottom, toNextGrid: false);
            float left = VariableGuideMargin.Left;
            float width = Width - VariableGuideMargin.Left - VariableGuideMargin.Right;
            return new SMRect(left, topUsed, width, height);
        }

        private SMRect InflateWithVariablesBounds(SMRect bounds)
        {
            SMRect childrenBounds = bounds;
            foreach (Variable variable in Variables)
            {
                float left;
                if (variable.IsInput())
                {
                    // Input variables hang off the left edge. They start inside the left margin
                    // and extend outward by their own width. Output variables start inside the
                    // right margin.
                    left = childrenBounds.Left + VariableGuideMargin.Left - variable.Width;
                }
                else
                {
                    left = childrenBounds.Right - VariableGuideMargin.Right;
                }
                SMRect variableBounds = new SMRect(left, childrenBounds.Top + variable.Top, variable.Width, variable.Height);
                // Bounds are grown to cover every variable, with each variable's Top taken
                // relative to the node's top. With no variables, the bounds come back unchanged.
                bounds.Union(variableBounds);
            }
            return bounds;
        }

        /// <summary>
        /// Creates a terminal variable element.
        /// Allows for derived types to override when creating items and utilize functions.
        /// </summary>
        protected virtual TerminalVariable CreateTerminalVariable()
        {
            return TerminalVariable.CreateTerminalVariable(new ElementCreateInfo(Host));
        }

        /// <summary>
        /// Creates an error variable element.
        /// Allows for derived types to override when creating error variables and utilize functions.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "In 17.0.0 we cherry-picked in ActiveCfg refactoring code which changed the definition as where at 16.0.0 the 'DefaultTextCodeNode' that we pull this code from is in a different order.")]
        protected virtual ErrorTerminalVariable CreateErrorVariable()
        {
            return ErrorTerminalVariable.CreateErrorVariable(new ElementCreateInfo(Host));
        }

        /// <summary>
        /// Gets the <see cref="TextCodeParser"/> that will be used by the <see cref="TextCodeNode"/> to parse <see cref="TextCodeContentDocument"/>.
        /// </summary>
        /// <returns>Derived classes may override to customize parser.</returns>
        protected virtual TextCodeParser CreateParser()
        {
            return LanguageServiceProvider.CreateLanguageService<TextCodeParser>();
        }

        /// <summary>
        /// Looks up the default name given some direction
        /// </summary>
        /// <param name="direction">One of input or output.</param>
        /// <returns>A string representing the direction that is human readable and localized.</returns>
        private static string GetDirectionString(Direction direction)
        {
            switch (direction)
            {
                case Direction.Input:
                    return TerminalDirectionInput;
                case Direction.Output:
                    return TerminalDirectionOutput;
                default:
                    // Only Input and Output have default names. Any other direction is asserted
                    // and falls back to a generic localized string.
                    Log.Assert(0xC1F50367, false, "Unrecognized direction when giving default name");
                    return TextCodeStrings.TerminalDirection_Unrecognized;
            }
        }

        /// <summary>
        /// Gets the default variable name for this node given a direction.
        /// </summary>
        /// <param name="direction">One of <see cref="Direction.Input"/> or
        /// <see cref="Direction.Output"/></param>
        /// <returns><paramref name="direction"/>+"_1" if current number of terminals is 0 or there are no
        /// terminals that match the default variable name (or the variable name is empty),
        /// then increment until there is not already a terminal with that name.
        /// For example, if there are already terminals with default names of "input_1", "input_3" and
        /// "input_4", "input_2" will be returned</returns>
        protected virtual string GetDefaultVariableName(Direction direction)
        {
            int defaultNumber = 1;
            string defaultText = GetDirectionString(direction);
            string defaultName = defaultText + "_" + defaultNumber.ToString(CultureInfo.InvariantCulture);
            if (TerminalVariables != null && TerminalVariables.Any())
            {
                // Null or empty names are skipped. The search stops at the lowest free number, so
                // gaps are reused. For example, with "input_1" and "input_3" present, the result
                // is "input_2".
                List<string> existingTerminalNames = TerminalVariables.Select(s => s.Name).Where(name => !string.IsNullOrEmpty(name)).ToList();
                while (existingTerminalNames.Contains(defaultName))
                {
                    defaultNumber++;
                    defaultName = defaultText + "_" + defaultNumber.ToString(CultureInfo.InvariantCulture);
                }
            }
            return defaultName;
        }
        #endregion

        #region TextCodeContentDocumentProvider Implementation
        bool ITextCodeContentDocumentProvider.ReferencedFileLoaded => true;

        TextCodeParseData ITextCodeContentDocumentProvider.ParseData => TextCodeContentDocument.TextCodeParseData;

        void ITextCodeContentDocumentProvider.UpdateParseData(TextCodeParseData parseData)
        {
            OnParseDataUpdated();
        }

        /// <summary>
        /// The document is created lazily and thread-safely on first use, so the static property
        /// symbols can reach it during parse before Init has run.
        /// </summary>
        internal TextCodeContentDocument TextCodeContentDocument => LazyInitializer.EnsureInitialized(ref _textCodeContentDocument, () => new TextCodeContentDocument(this));

        TextCodeContentDocument ITextCodeContentDocumentProvider.TextCodeContentDocument => TextCodeContentDocument;
        #endregion

        #region ValidTextCodeNode Implementation

        /// <summary>
        /// called after ParseData is updated.
        /// </summary>
        public virtual void OnParseDataUpdated()
        {
        }

        #endregion

        #region ITextCodeNode Implementation
        #region IDfirBuilderNodeProvider Implementation.
        /// <summary>
        /// Builds the dfir node for this node.
        /// </summary>
        public NationalInstruments.Dfir.Node BuildDfirNode(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // A new parser is created for each build, and the variable infos are passed as a lazy
            // sequence that is evaluated when CreateDfirNode enumerates it.
            return CreateDfirNode(Variables.Select(variable => CreateVariableInfo(variable)), CreateParser());
        }
        #endregion

        /// <summary>
        /// Gets the language of the node's code (each kind of node gives its own, as a text-code definition does).
        /// </summary>
        public abstract TextCodeLanguage TextCodeLanguage { get; }

        /// <summary>
        /// Gets the language identifier of the node's code.
        /// </summary>
        public string LanguageIdentifier => TextCodeLanguage.LanguageIdentifier;

        /// <summary>
        /// Gets the language name of the node's code.
        /// </summary>
        public string LanguageName => TextCodeLanguage.LanguageName;

        private ILanguageServiceProvider _serviceProvider;
        /// <summary>
        /// Gets a <see cref="LanguageServiceProvider"/> that provides the language services for the current language.
        /// </summary>
        public virtual ILanguageServiceProvider LanguageServiceProvider => LazyInitializer.EnsureInitialized(ref _serviceProvider, () => new NationalInstruments.Restricted.TextCode.SourceModel.Internal.LanguageServiceProvider(TextCodeLanguage, Host, new ElementContextInformation(this)));

        /// <summary>
        /// Gets the <see cref="ITextCodeContent"/> used by the <see cref="TextCodeNode"/> to store the node's code.
        /// </summary>
        public virtual ITextCodeContent TextCodeContent => TextCodeContentDocument;

        /// <summary>
        /// The available input variables for the node.
        /// </summary>
        public ObservableCollection<string> AvailableInputVariables => _availableInputVars ?? (_availableInputVars = new ObservableCollection<string>());

        /// <summary>
        /// The available output variables for the node.
        /// </summary>
        public ObservableCollection<string> AvailableOutputVariables => _availableOutputVars ?? (_availableOutputVars = new ObservableCollection<string>());

        /// <summary>
        /// Adds a user variable with a specified direction to the node.
        /// </summary>
        /// <param name="name">The name of the variable.</param>
        /// <param name="direction">The direction of the variable.</param>
        /// <param name="dataType">The data type of the variable.</param>
        /// <returns>The variable that was added. Derived classes may override this to return a more specific <see cref="Variable"/> type.</returns>
        public virtual Variable AddVariable(string name, Direction direction, ValriTor dataType)
        {
            TerminalVariable newVariable = CreateTerminalVariable();
            // The variable is added before its properties are set. DataType, Direction and Name
            // then change on an element that already belongs to this node.
            AddComponent(newVariable);
            newVariable.DataType = dataType;
            newVariable.Direction = direction;
            newVariable.Name = string.IsNullOrEmpty(name) ? GetDefaultVariableName(direction) : name;
            // Inputs are placed at the left edge and outputs flush with the right edge.
            newVariable.Left = direction == Direction.Input ? 0f : Width - newVariable.Width;
            IEnumerable<Variable> terminals = Variables.Where(v => v.Direction == direction && v != newVariable);
            // The new variable is stacked below the lowest variable with the same direction,
            // rounded up to the grid. The first one of a direction goes at the top.
            newVariable.Top = terminals.Any() ? ToGrid(terminals.Max(v => v.Bounds.Bottom), true) : 0f;
            // The node only grows here and never shrinks, keeping the bottom margin below the new
            // variable.
            Height = Math.Max(Height, ToGrid(newVariable.Bounds.Bottom + VariableGuideMargin.Bottom, true));
            return newVariable;
        }

        /// <summary>
        /// Removes a user variable from the node.
        /// </summary>
        public void RemoveVariable(string name, Direction direction)
        {
            // Only the first variable that matches both the name and the direction is removed. If
            // none matches, RemoveVariable gets null and does nothing.
            TerminalVariable variable = TerminalVariables.FirstOrDefault(v => (v.Name == name) && (v.Direction == direction));
            RemoveVariable(variable);
        }

        #region Rename

        /// <summary>
        /// Renames the variable.
        /// </summary>
        public virtual void RenameVariable(Variable variable, string newName)
        {
            variable.Name = newName;
        }
        #endregion
        #endregion

        #region IViewElementParent Implementation

        /// <summary>
        /// Indicates whether the element is a text based document.
        /// </summary>
        public bool IsTextBasedDocument => false;

        /// <summary>
        /// Adds the child element.
        /// </summary>
        /// <param name="child">Child element.</param>
        public void AddChild(IViewElement child)
        {
            if (child is TerminalVariable terminal)
            {
                AddComponent(terminal);
            }
            else if (child is ErrorTerminalVariable)
            {
                throw new InvalidOperationException(TextCodeStrings.ErrorTerminalsCannotBeAddedMsg);
            }
        }

        /// <summary>
        /// Inserts a child element at a specified index.
        /// </summary>
        /// <param name="index">Specified index.</param>
        /// <param name="child">Child element.</param>
        public void InsertChild(int index, IViewElement child)
        {
            if (child is TerminalVariable terminal)
            {
                AddComponent(terminal);
            }
            else if (child is ErrorTerminalVariable)
            {
                throw new InvalidOperationException(TextCodeStrings.ErrorTerminalsCannotBeAddedMsg);
            }
        }

        /// <summary>
        /// Moves the child element to a specified index.
        /// </summary>
        /// <param name="index">Specified index.</param>
        /// <param name="child">Child element.</param>
        public void MoveChild(int index, IViewElement child)
        {
            if (child is TerminalVariable terminal)
            {
                // The index counts view elements only, so it is translated into a position in the
                // full component collection before the move.
                var typedIndex = (Components as IOwnerComponentCollection).GetTypedIndex<IViewElement>(index);
                MoveComponent(typedIndex, terminal);
            }
            else if (child is ErrorTerminalVariable)
            {
                throw new InvalidOperationException(TextCodeStrings.ErrorTerminalsCannotBeMovedMsg);
            }
        }

        /// <summary>
        /// Removes the child element.
        /// </summary>
        /// <param name="child">Child element.</param>
        public void RemoveChild(IViewElement child)
        {
            if (child is TerminalVariable terminal)
            {
                RemoveComponent(terminal);
            }
            else if (child is ErrorTerminalVariable)
            {
                throw new InvalidOperationException(TextCodeStrings.ErrorTerminalsCannotBeRemovedMsg);
            }
        }

        /// <summary>
        /// Gets the child elements.
        /// </summary>
        public IEnumerable<IViewElement> Children => Components.OfType<Variable>();
        #endregion

        #region ISearchable Implementation

        /// <summary>
        /// Derived types that allow replacing input text and displaying localized title
        /// should override this method.
        /// </summary>
        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(ISearchable))
            {
                var searchableService = base.QueryService<ISearchable>().FirstOrDefault();
                if (searchableService == null)
                {
                    searchableService = new DefaultSearchableService(this);
                }
                // Only ranges that are not empty can be replaced, so a zero-length match never
                // causes an insertion.
                searchableService.CanReplaceText = replaceInfo => replaceInfo.TextRange.StartOffset != replaceInfo.TextRange.EndOffset;
                searchableService.ReplaceFunction = replaceInfo =>
                {
                    // The match offsets are copied into a new TextRange and applied to the live
                    // document as a single Replace change.
                    TextRange textRange = new TextRange(replaceInfo.TextRange.StartOffset, replaceInfo.TextRange.EndOffset);
                    TextCodeContentDocument.ReplaceText(TextChangeTypes.Replace, textRange, replaceInfo.NewText);
                };
                // The search text is a snapshot taken when the query runs. Later edits are not
                // reflected in this property.
                SearchableProperty property = new SearchableProperty(TextCodeContentDocument.CurrentSnapshot.Text);
                property.FilterName = LocalizedStrings.TextCodeNode_SearchableContentName;
                property.AttachedSearchBaseName = "Text Code Search Plugin";
                // The text property is appended on every query for ISearchable. When base returns
                // an existing service, repeated queries add to its property list.
                searchableService.SearchableProperties = searchableService.SearchableProperties.Append(property);
                return new QueryResult<T>(searchableService as T);
            }
            return base.QueryService<T>();
        }
        #endregion
    }
}
