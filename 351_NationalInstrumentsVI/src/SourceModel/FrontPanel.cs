using HtmlAgilityPack;
using NationalInstruments.Compiler;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.Restricted.VI.Dfir;
using NationalInstruments.Restricted.VI.SourceModel;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using NationalInstruments.VI.Resources;
using CompileCancellationToken = NationalInstruments.Compiler.CompileCancellationToken;
using HtmlAttributeCollection = NationalInstruments.SourceModel.HtmlAttributeCollection;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// This class models the front panel of a VI.
    /// The front panel acts as the containment root for controls that the user can interact with, but it also exposes
    /// those controls so that they can be accessed.
    /// </summary>
    public abstract class FrontPanel : DataItemControlPanelModel, IProvideDiagramEvents, IQualifiedSource, IHtmlGeneratorProvider, IHtmlGenerationRoot, IXamlGenerationRoot
    {
        /// <summary>
        /// Backing symbol used in implementing the UpdatedRootPage property.
        /// </summary>
        public static readonly PropertySymbol UpdatedRootPageSymbol = ExposePropertySymbol<FrontPanel>("UpdatedRootPage", string.Empty);

        private string _sourcePanelHtml;
        internal abstract FrontPanelTargetImplementation TargetImplementation { get; }

        /// <summary>
        /// Static ctor
        /// </summary>
        static FrontPanel() 
        {
            // The panel's minimum width and height default to the guideline panel minimum, so a
            // new front panel never starts smaller than a guideline panel.
            var minFrontPanelSize = GuidelinePanelHelpers.DefaultPanelMinimumSize;
            VisualModel.MinWidthSymbol.OverrideMetadata(new SerializablePropertySymbolMetadata(minFrontPanelSize.Width), typeof(FrontPanel));
            VisualModel.MinHeightSymbol.OverrideMetadata(new SerializablePropertySymbolMetadata(minFrontPanelSize.Height), typeof(FrontPanel));
        }
        /// <summary>
        /// Wraps a control model found while walking the panel, with a flag for whether its element
        /// turned up in the edited HTML.
        /// </summary>
        private class ElementWithFlags
        {
            public IViewElement Element { get; set; }
            public bool Found { get; set; }
        }
        /// <summary>
        /// Gets or sets the transient serialized html of the panel.
        /// </summary>
        public string SourcePanelHtml
        {
            get => _sourcePanelHtml;
            set
            {
                // Only the stored value is guarded by the equality check; the change notification
                // below is raised on every assignment, even when the HTML is unchanged.
                if (value != SourcePanelHtml)
                {
                    _sourcePanelHtml = value;
                }
                OnSourcePanelHtmlPropertyChanged();
            }
        }

        /// <summary>
        /// Event raised when the source panel HTML attribute is changed.
        /// </summary>
        public event EventHandler SourcePanelHtmlPropertyChanged;

        /// <summary>
        /// Initializes a new instance of <see cref="FrontPanel"/>.
        /// </summary>
        protected FrontPanel()
        {
        }

        /// <summary>
        /// Initializes a new instance of <see cref="FrontPanel"/>.
        /// </summary>
        /// <param name="info">An <see cref="IElementCreateInfo"/> describing the purpose of the object creation.</param>
        protected override void Initialize(IElementCreateInfo info)
        {
            // The user doesn't see the front panel name so we aren't worried about the text.
            this.ToPanelControl().Name = "Panel";

            // The name is set before base initialization runs, so base initialization already sees
            // "Panel".
            base.Initialize(info);
        }

        /// <summary>
        /// Merges copied content (a merge script's text, as a copy of controls writes it) into this panel, in the open
        /// transaction, as <see cref="Diagram.Paste"/> merges into a diagram.
        /// </summary>
        /// <param name="serialized">The merge script's text.</param>
        /// <param name="host">The composition host the script's elements are parsed with.</param>
        /// <returns>The elements added.</returns>
        public IList<Element> Paste(string serialized, NationalInstruments.Composition.ICompositionHost host)
        {
            return new MergeScriptResolver(MergeScript.FromString(serialized, host), host).Merge(this).ElementsAdded;
        }

        /// <summary>
        /// GenerateNeededPanelIds assigns panel ids to content (of DOM elements) in the logical model. In this case it also generates
        /// it for FrontPanel.
        /// </summary>
        internal void GenerateNeededPanelIds()
        {
            // The panel's own identifier is registered first, so the panel itself gets an id as
            // well as the content it holds.
            this.PanelIdGenerator.CreateOrGetIdForContent(Identifier);

            // Walks the logical tree depth first with an explicit stack rather than recursion;
            // only Content children and components are visited, so other component kinds get no
            // id.
            Stack<Content> processStack = new Stack<Content>(Children.Select(child => child.LogicalModel).OfType<Content>());
            while (processStack.Count > 0)
            {
                var currentElement = processStack.Pop();
                PanelIdGenerator.CreateOrGetIdForContent(currentElement.Identifier);
                foreach (Content componentElement in currentElement.Components.OfType<Content>())
                {
                    processStack.Push(componentElement);
                }
            }
        }

        /// <summary>
        /// Called when [source panel HTML property changed].
        /// </summary>
        protected virtual void OnSourcePanelHtmlPropertyChanged()
        {
            if (SourcePanelHtmlPropertyChanged is not null)
            {
                SourcePanelHtmlPropertyChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets or sets the transient serialized html of the updated root page of the panel (a part of the Source Panel Html)
        /// </summary>
        public string UpdatedRootPage
        {
            get => ImmediateValueOrDefault<string>(UpdatedRootPageSymbol);
            set => SetOrReplaceImmediateValue(UpdatedRootPageSymbol, value);
        }

        /// <summary>
        /// Gets the binding keyword used by panel properties to access their static data.
        /// </summary>
        public virtual BindingKeyword PanelBindingKeyword => TargetImplementation.PanelBindingKeyword;

        /// <summary>
        /// The absolute name of the VI that owns this panel.
        /// </summary>
        internal QualifiedName VIName
        {
            [DebuggerHidden]
            get
            {
                // Throws rather than returning null, so this may only be read while the panel is
                // owned by a Definition.
                var vi = this.Owner as Definition;
                if (vi is null)
                {
                    throw new InvalidOperationException("Unable to access VI from the HtmlFrontPanel.");
                }
                return vi.AbsoluteName;
            }
        }

        /// <summary>
        /// The title of the VI that owns this panel.
        /// </summary>
        public string VITitle
        {
            [DebuggerHidden]
            get
            {
                var vi = this.Owner as Definition;
                if (vi is null)
                {
                    throw new InvalidOperationException("Unable to access VI from the HtmlFrontPanel.");
                }
                return vi.Title;
            }
        }

        /// <summary>
        /// Generates the HTML needed to display the panel (e.g. for panel preview).
        /// </summary>
        /// <param name="targetKind">The name of the relevant compile target.</param>
        /// <returns></returns>
        public string GenerateHtmlEditPanel(string targetKind) => TargetImplementation.GenerateHtmlEditPanel(targetKind);

        /// <summary>
        /// Generates HTML needed to run the panel.
        /// </summary>
        /// <param name="targetKind">The name of the relevant compile target.</param>
        public Task<string> GenerateHtmlRunPanelAsync(string targetKind) => TargetImplementation.GenerateHtmlRunPanelAsync(targetKind);

        /// <summary>
        /// Creates a compiled panel for use by this panel at runtime.
        /// </summary>
        /// <param name="semanticTargetInfo">The semantic analysis target info that includes semantic analysis target plugin.</param>
        /// <param name="dfirHasErrors">Whether there are errors in the dfir.</param>
        /// <param name="idGeneratorForRuntime">The id generator to inform the control panel runtime id that is the same as the AppId and UIModel one.</param>
        /// <param name="compileCancellationToken">CompileCancellationToken used to determine that we are still performing an up-to-date analysis/compile.</param>
        /// <returns>An <see cref="ICompiledPanel"/> instance that represents the compiled panel for this panel but usable at runtime. Null is also allowed and will cause a compile failure.</returns>
        public ICompiledPanel CreateCompiledPanel(ISemanticAnalysisTargetInfo semanticTargetInfo, bool dfirHasErrors, PanelIdGeneratorForRuntime idGeneratorForRuntime, CompileCancellationToken compileCancellationToken)
            => TargetImplementation.CreateCompiledPanel(semanticTargetInfo, dfirHasErrors, idGeneratorForRuntime, compileCancellationToken);

        /// <summary>
        /// Compiler internal method for transforming a ControlReference into appropriate dfir nodes.
        /// </summary>
        /// <param name="node">The ControlReference node to transform</param>
        /// <param name="terminalInfo">The plugin node terminal info</param>
        /// <param name="helper">The plugin dfir builder helper</param>
        /// <returns>A node created from the ControlReference node</returns>
        public NationalInstruments.Dfir.Node BuildControlReferenceDfirNode(StaticControlReference node, PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper) => TargetImplementation.BuildControlReferenceDfirNode(node, terminalInfo, helper);

        /// <summary>
        /// Compiler internal method for transforming a CreateControl node into appropriate dfir nodes.
        /// </summary>
        /// <param name="node">The Create Control node to transform</param>
        /// <param name="terminalInfo">The plugin node terminal info</param>
        /// <returns>A node created from the CreateControl node</returns>
        public NationalInstruments.Dfir.Node BuildCreateControlDfirNode(CreateControlNode node, PluginNodeTerminalInfo terminalInfo) => TargetImplementation.BuildCreateControlDfirNode(node, terminalInfo);

        /// <summary>
        /// Compiler internal method for transforming a DeleteControl node into appropriate dfir nodes.
        /// </summary>
        /// <param name="node">The Delete Control node to transform</param>
        /// <param name="terminalInfo">The plugin node terminal info</param>
        /// <returns>A node created from the DeleteControl node</returns>
        public NationalInstruments.Dfir.Node BuildDeleteControlDfirNode(DeleteControlNode node, PluginNodeTerminalInfo terminalInfo)
        {
            // Unlike the other dfir builders, this one does not defer to the target
            // implementation; every target gets the same .NET delete-control node.
            return DotNetDeleteControlNode.Create(null, terminalInfo.TerminalInfos);
        }

        /// <summary>
        /// The name of the DOM FrontPanel variable.
        /// </summary>
        public string FrontPanelXName => $"_frontPanel{Identifier.ToParsableString()}";

        /// <summary>
        /// Gets the XAML generation helper.
        /// </summary>
        /// <value>The XAML generation helper.</value>
        public override XamlGenerationHelper XamlGenerationHelper => TargetImplementation.XamlGenerationHelper;

        /// <summary>
        /// Gets the Html generation helper used to generate view elements.
        /// </summary>
        public virtual HtmlGenerator HtmlGenerator => TargetImplementation.HtmlGenerator;

        HtmlGenerator IHtmlGenerationRoot.CreateHtmlGenerator(UIModel uiModel, IHtmlGeneratorProvider htmlGeneratorProvider)
        => TargetImplementation.CreateHtmlGenerator(uiModel, htmlGeneratorProvider);

        XamlGenerationHelper IXamlGenerationRoot.CreateXamlGenerator(UIModel uiModel, IXamlGeneratorProvider xamlGeneratorProvider)
            => TargetImplementation.CreateXamlGenerator(uiModel, xamlGeneratorProvider);

        /// <inheritdoc/>
        public override string PaletteIdentifier => TargetImplementation.PaletteIdentifier;

        /// <inheritdoc/>
        public override IEnumerable<KeyValuePair<PropertySymbol, object>> AllSetPropertyValues => base.AllSetPropertyValues.Where(propertyPair => !propertyPair.Key.Equals(TransientNameSymbol));

        #region Event Handling
        /// <inheritdoc/>
        protected override IList<IDiagramEvent> SetupDiagramEvents()
        {
            // Base events are collected first, and the target implementation then adds to or edits
            // the same list before it is returned.
            var diagramEvents = base.SetupDiagramEvents();
            TargetImplementation.SetupDiagramEvents(diagramEvents);
            return diagramEvents;
        }

        /// <summary>
        /// This is the left most visible text in the Edit Events drop down.
        /// </summary>
        public string EventSourceName => LocalizedStrings.FrontPanelEventSourceName;

        /// <inheritdoc/>
        public bool CanDescendantsProvideDiagramEvents => TargetImplementation.CanDescendantsProvideDiagramEvents;

        /// <inheritdoc/>
        public bool IsDescendantEventSupported(IDiagramEvent diagramEvent) => TargetImplementation.IsDescendantEventSupported(diagramEvent);
        #endregion

        /// <inheritdoc/>
        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(FrontPanel))
            {
                return new QueryResult<T>(this as T);
            }
            // The panel is never searchable itself; it is only reported as the editor root. When
            // no searchable service is registered, a default one is made, so this query always
            // returns one.
            if (typeof(T) == typeof(ISearchable))
            {
                ISearchable searchable = base.QueryService<ISearchable>().FirstOrDefault();
                if (searchable is null)
                {
                    searchable = new DefaultSearchableService(this);
                }
                searchable.Searchable = false;
                searchable.EditorRootDisplayName = LocalizedStrings.PanelEditorRootName;
                searchable.IsRootElementForEditor = true;
                return new QueryResult<T>(searchable as T);
            }
            return base.QueryService<T>();
        }

        #region IQualifiedSource Methods

        /// <inheritdoc />
        IEnumerable<IDiagramEvent> IProvideDiagramEvents.DiagramEvents => DiagramEvents;

        /// <inheritdoc/>
        public virtual DependencyCollection Dependencies => DependencyCollection.Empty;
        #endregion

        /// <summary>
        /// Writes user-edited HTML back into the control models and stores the edited page as
        /// UpdatedRootPage. Elements are matched to models through their ni-control-id attribute.
        /// </summary>
        public void UpdateFromModifiedPage(HtmlDocument doc)
        {
            // A lookup table of associates a model with a boolean which indicates if the model was found in the html 
            Dictionary<string, ElementWithFlags> lookupTable = new Dictionary<string, ElementWithFlags>();
            // Anything the generator reserves is left alone; only leftover attributes, style
            // entries and classes are treated as user-defined and copied onto the control's HTML
            // behavior.
            void PersistUserDefinedAttributes(IViewElement element, HtmlNode child)
            {
                var controlModel = element as UIModel;
                var htmlGeneratorProvider = element.QueryService<IHtmlGeneratorProvider>().FirstOrDefault();

                if (controlModel is not null && htmlGeneratorProvider is not null)
                {
                    HtmlGenerationContext context = new(HtmlGenerationHints.DisableBindings, controlModel.GetRuntimeIdentifierProvider());
                    HashSet<string> reservedAttributeNames = new(context.GetGenerationHelper(controlModel).GetReservedHtmlAttributeNames(controlModel));
                    HtmlAttributeCollection userDefinedElementAttributes = new HtmlAttributeCollection();
                    HtmlAttributeCollection userDefinedStyleAttributes = new HtmlAttributeCollection();
                    List<string> userDefinedClasses = new List<string>();

                    foreach (HtmlAgilityPack.HtmlAttribute attribute in child.Attributes)
                    {
                        // The style attribute is split into separate entries, so each entry is
                        // checked against the reserved names by itself.
                        if (string.CompareOrdinal(attribute.Name, "style") == 0)
                        {
                            foreach (var styleAttribute in GetStyleAttributes(attribute.Value))
                            {
                                UpdateAttributeCollectionIfUserDefined(reservedAttributeNames, userDefinedStyleAttributes, styleAttribute.Key, styleAttribute.Value);
                            }
                        }
                        else if (string.CompareOrdinal(attribute.Name, "class") == 0)
                        {
                            if (!string.IsNullOrWhiteSpace(attribute.Value))
                            { 
                                userDefinedClasses.AddRange(HtmlStringUtilities.GetNormalizedClassAttributes(attribute.Value));
                            }
                        }
                        else if (!reservedAttributeNames.Contains(attribute.Name))
                        {
                            UpdateAttributeCollectionIfUserDefined(reservedAttributeNames, userDefinedElementAttributes, attribute.Name, attribute.Value);
                        }
                    }

                    UpdateHtmlBehaviorAttributes(controlModel, userDefinedElementAttributes, userDefinedStyleAttributes, userDefinedClasses);
                }
            }

            void UpdateAttributeCollectionIfUserDefined(HashSet<string> reservedAttributeNames, HtmlAttributeCollection userDefinedAttributes, string attributeName, string attributeValue)
            {
                if (!reservedAttributeNames.Contains(attributeName))
                {
                    userDefinedAttributes.Add(attributeName, attributeValue);
                }
            }

            // When any user-defined value remains, the behavior is replaced as a whole, with one
            // created first if the visual has none; when nothing remains, an existing behavior is
            // emptied, so attributes the user deleted are deleted from the model too.
            void UpdateHtmlBehaviorAttributes(UIModel controlModel, HtmlAttributeCollection userDefinedElementAttributes, HtmlAttributeCollection userDefinedStyleAttributes, IEnumerable<string> userDefinedClasses)
            {
                if (userDefinedElementAttributes.Any() || userDefinedStyleAttributes.Any() || userDefinedClasses.Any())
                {
                    IHtmlBehavior behavior = controlModel.QueryService<IHtmlBehavior>().FirstOrDefault();
                    if (behavior is null && controlModel is VisualModel visual)
                    {
                        behavior = HtmlBehavior.Create(ElementCreateInfo.ForNew);
                        visual.AddHtmlBehavior(behavior);
                    }

                    if (behavior is not null)
                    {
                        behavior.ElementAttributes = userDefinedElementAttributes;
                        behavior.StyleAttributes = userDefinedStyleAttributes;
                        behavior.ClassAttributes = userDefinedClasses;
                    }
                }
                else
                {
                    IHtmlBehavior behavior = controlModel.QueryService<IHtmlBehavior>().FirstOrDefault();
                    if (behavior is not null)
                    {
                        behavior.ElementAttributes.Clear();
                        behavior.StyleAttributes.Clear();
                        behavior.ClassAttributes = Enumerable.Empty<string>();
                    }
                }
            }

            static IEnumerable<KeyValuePair<string, string>> GetStyleAttributes(string styleAttribute)
            {
                // Entries that do not split into exactly one name and one value are dropped. For
                // example "color: red; ;url:a:b" gives only ("color","red"), because "url:a:b" has
                // three parts.
                var styles = styleAttribute.Split(';');

                foreach (var style in styles)
                {
                    var styleKeyValue = style.Split(':');
                    if (styleKeyValue.Length == 2)
                    {
                        yield return new KeyValuePair<string, string>(styleKeyValue[0].Trim(), styleKeyValue[1].Trim());
                    }
                }
            }

            // Runs after the model update and removes every element that matched a model from the
            // document, so the stored page holds only markup that is not regenerated from the
            // models.
            void RemoveModelsFromHtml(HtmlNode parent, HtmlNodeCollection childNodes)
            {
                // A list of html child nodes to remove from the parent
                var removalList = new List<HtmlNode>();

                if (childNodes is not null)
                {
                    // Iterate through all of the child nodes of childNodes and remove the ones that are to be removed
                    foreach (var child in childNodes)
                    {
                        var niControlAttribute = child.Attributes.FirstOrDefault(h => h.Name == "ni-control-id");
                        if (niControlAttribute is not null && !string.IsNullOrEmpty(niControlAttribute.Value) && lookupTable.ContainsKey(niControlAttribute.Value))
                        {
                            // A null entry in the lookup table stands for a DOM item created here;
                            // those nodes stay in the page.
                            if (lookupTable[niControlAttribute.Value] is null)
                            {
                                //This is a DOM item we created
                                continue;
                            }

                            // Add the child node to the removal list
                            removalList.Add(child);
                        }
                        // Removal is collected per parent and done after the loop, so the child
                        // collection is never changed while it is being iterated.
                        RemoveModelsFromHtml(child, child.ChildNodes);
                    }
                }

                // Remove all of the child nodes of childNodes that are on the removalList
                removalList.ForEach(n => parent.RemoveChild(n));
            }

            void UpdateModelsFromHtml(HtmlNodeCollection childNodes)
            {
                // Want to avoid changing the collection being iterated so remove will be from list outside the loop. This list will always have all nodes.
                var removalList = new List<HtmlNode>();

                // Iterate through all of the child nodes of childNodes
                foreach (var child in childNodes)
                {
                    var niControlAttribute = child.Attributes.FirstOrDefault(l => l.Name == "ni-control-id");

                    // Find the model from our lookup table based on the HTML elements "ni-control-id"
                    if (niControlAttribute is not null && !string.IsNullOrEmpty(niControlAttribute.Value) && lookupTable.ContainsKey(niControlAttribute.Value))
                    {
                        var modelWrapper = lookupTable[niControlAttribute.Value];

                        if (modelWrapper is null)
                        {
                            //This is a DOM item we created
                            continue;
                        }

                        modelWrapper.Found = true;

                        IViewElement model = modelWrapper.Element;
                        // Each matched control gets its own transaction, so one control's
                        // attribute update can be undone apart from the others.
                        using (IActiveTransaction transaction = TransactionManager.BeginTransaction("Set Attributes", TransactionPurpose.Semantic))
                        {
                            PersistUserDefinedAttributes(model, child);
                            transaction.Commit();
                        }
                    }
                    // else it could be a child node that wasn't part of the canvas and was created by the user
                    else if(niControlAttribute is not null && !string.IsNullOrEmpty(niControlAttribute.Value) && 
                        !lookupTable.ContainsKey(niControlAttribute.Value) && !DomModel.IsFrontPanelWrapperOrCanvas(child))
                    {
                        removalList.Add(child);
                    }

                    // Children are visited even when their parent is about to be removed, so
                    // matched descendants still update their models.
                    UpdateModelsFromHtml(child.ChildNodes);
                }

                // Remove all of the child nodes of childNodes that are on the removalList
                foreach (var node in removalList)
                { 
                    childNodes.Remove(node);
                }
            }

            void CreateModelLookupTable(IEnumerable<IViewElement> children)
            {
                foreach (var child in children)
                {
                    // Every child is cast to Content, so a child that is not Content throws here.
                    // Only labels and HTML-generating controls get entries, and only layout
                    // controls are searched further down.
                    var childContent = (Content)child;
                    var isHtmlVisual = child is LabelModel || child is IHtmlGeneratorProvider;
                    if (isHtmlVisual)
                    {
                        var elementWrapper = new ElementWithFlags();
                        elementWrapper.Element = child;

                        var id = HtmlRuntimeIdentifierHelpers.GetHtmlRuntimeIdentifier((UIModel)childContent);
                        // Dictionary.Add throws when two controls report the same runtime
                        // identifier.
                        lookupTable.Add(id, elementWrapper);
                    }

                    if (childContent is LayoutControlModel layout)
                    {
                        CreateModelLookupTable(layout.Children);
                    }
                }
            }

            string GenerateSource()
            {
                // The invariant culture keeps the saved page the same whatever the current culture
                // is.
                var sw = new StringWriter(CultureInfo.InvariantCulture);
                doc.Save(sw);
                sw.Flush();
                return sw.GetStringBuilder().ToString();
            }

            // The table must be complete before either pass runs, because both passes look every
            // element up in it.
            CreateModelLookupTable(this.Children);

            // Update models to match the HTML
            UpdateModelsFromHtml(doc.DocumentNode.ChildNodes);

            if (doc.DocumentNode is not null)
            {
                RemoveModelsFromHtml(doc.DocumentNode, doc.DocumentNode.ChildNodes);
            }
            var updatedRootPage = GenerateSource();

            if (!string.IsNullOrEmpty(updatedRootPage))
            {
                using (IActiveTransaction transaction = TransactionManager.BeginTransaction("Update root page", TransactionPurpose.Semantic))
                {
                    // Setting the value to empty first means assigning the new page always counts
                    // as a change, even when the text equals the stored value.
                    UpdatedRootPage = string.Empty;
                    UpdatedRootPage = updatedRootPage;
                    transaction.Commit();
                }
            }
        }
    }
}
