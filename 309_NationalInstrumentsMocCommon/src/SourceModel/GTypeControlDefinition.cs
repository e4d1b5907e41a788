using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Describes a control created for a G type.
    /// </summary>
    public class GTypeControlDefinition : TypedControlDefinition, IExportsChangedDeferralApprover
    {
        /// <summary>
        /// The name of the element.
        /// </summary>
        public const string ElementName = "ControlDefinition";

        /// <summary>
        /// The ModelId of this MocModel.
        /// </summary>
        public const string MocIdentifier = "NationalInstruments.MocCommon.SourceModel.GTypeControlDefinition.Moc";

        /// <summary>
        /// Binding keyword for the model definition type of this model.
        /// </summary>
        public static readonly BindingKeyword ModelDefinitionTypeBindingKeyword =
            new BindingKeyword(ElementName, XmlNamespaces.MocCommon);

        /// <summary>
        /// Property symbol to access/modify the default direction <see cref="Directionality"/> of the control.
        /// </summary>
        public static readonly DynamicProperties.PropertySymbol DefaultDirectionPropertySymbol =
            Element.ExposeStaticProperty<GTypeControlDefinition>("DefaultDirection",
            owner => owner.DefaultDirection,
            (owner, value) => owner.DefaultDirection = (Directionality)value,
            PropertySerializers.DirectionalitySerializer,
            Directionality.Unset);

        /// <summary>
        /// Name of the DefaultDirection property.
        /// </summary>
        public const string DefaultDirectionPropertyName = "DefaultDirection";

        private Directionality _defaultDirection;

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, XmlNamespaces.MocCommon);
            }
        }

        /// <summary>
        /// Creates a new instance of <see cref="GTypeControlDefinition"/>.
        /// </summary>
        /// <remarks>This is invoked by serialization.</remarks>
        [XmlParserFactoryMethod(ElementName, XmlNamespaces.MocCommon)]
        [ExportDefinitionFactory(ElementName, XmlNamespaces.MocCommon)]
        [StaticBindingKeywords(MocIdentifier)]
        public static GTypeControlDefinition Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new GTypeControlDefinition();
            element.Initialize(elementCreateInfo);
            return element;
        }

        /// <inheritdoc />
        protected override void Initialize(IElementCreateInfo info)
        {
            _defaultDirection = Directionality.Unset;
            base.Initialize(info);

            // The panel size is reset to the default width and height for the resizable panel
            // after base initialization has created the control panel.
            ControlPanel.Width = GTypeControlDefinitionPanelModel.GetDefaultControlPanelWidth(ControlPanel.ResizablePanel);
            ControlPanel.Height = GTypeControlDefinitionPanelModel.GetDefaultControlPanelHeight(ControlPanel.ResizablePanel);

            // New documents take the HTML panel setting from the feature toggle; parsed documents
            // keep what was saved.
            if (!info.ForParse)
            {
                HtmlPanel = PanelCommonFeatureToggles.IsNativeHtmlPanelForNewDocumentsEnabled;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GTypeControlDefinition"/> class.
        /// </summary>
        protected GTypeControlDefinition()
        {
        }

        /// <summary>
        /// Direction that the control produces.
        /// </summary>
        public Directionality DefaultDirection
        {
            get
            {
                return _defaultDirection;
            }

            set
            {
                // Setting the same value does nothing: no transaction item and no push to the root
                // controls.
                if (_defaultDirection != value)
                {
                    var oldDefaultDirection = _defaultDirection;
                    _defaultDirection = value;
                    // The undo action writes the field directly, so undo and redo never run
                    // OnDefaultDirectionChanged or enlist a second transaction item.
                    TransactionRecruiter.EnlistPropertyItem(this, DefaultDirectionPropertyName, oldDefaultDirection, _defaultDirection, (d, _) => _defaultDirection = d, TransactionHints.Semantic);
                    OnDefaultDirectionChanged();
                }
            }
        }

        private void OnDefaultDirectionChanged()
        {
            // Every root control follows the definition's default direction whenever it changes.
            foreach (var rootElement in GetRootControls())
            {
                rootElement.SetDirectionality(DefaultDirection);
            }
        }

        /// <summary>
        /// Sets the default direction of the type definition if not already set.
        /// </summary>
        /// <param name="defaultDirection">The default direction to set if not already set.</param>
        public void SetDefaultDirectionIfNecessary(Directionality defaultDirection)
        {
            // None counts as "not set", so this never overwrites a direction that was already
            // chosen.
            if (DefaultDirection == Directionality.Unset)
            {
                DefaultDirection = defaultDirection;
            }
        }

        /// <inheritdoc />
        public override MergeScriptBuildResult CreateDefaultMergeScript()
        {
            return GetMergeScript(DefaultDirection);
        }

        /// <summary>
        /// Creates the control panel
        /// </summary>
        protected override ControlPanelModel CreateControlPanel(IElementCreateInfo info)
        {
            return GTypeControlDefinitionPanelModel.Create(info);
        }

        /// <summary>
        /// Create a merge script from the control definition
        /// </summary>
        protected override MergeScriptBuildResult CreateMergeScript(CreateControlDefinitionMergeScriptContext context)
        {
            // An invalid definition, including one whose root control is a G object, yields no
            // merge script at all.
            if (!IsValid)
            {
                return null;
            }

            UIModel controlModel;

            var typeDefinitionType = TypeDefinitionHelpers.GetDataTypeFromCacheOrCreate((TypeDefinition)TypeDefinition);

            var scriptedModel = TypeDefinition.CreateControlModelForMergeScript(typeDefinitionType, context.ForChecksum);
            // When only a checksum is wanted and the type definition scripts no control, the live
            // root control is hashed in place, so no scratch file is built and nothing is
            // reparented or prepared.
            if (context.ForChecksum && scriptedModel == null)
            {
                controlModel = GetRootControls().FirstOrDefault();
            }
            else
            {
                var scratchControlDefinition = CreateScratchControlDefinition();

                // Recording is switched off for everything done to the scratch copy, so building a
                // merge script never puts undo entries for throwaway elements into a transaction.
                using (scratchControlDefinition.TransactionRecruiter.DisableTransactionRecording())
                {
                    if (scriptedModel != null)
                    {
                        // This case handles the G Type definition scripted resources (e.g. control node)
                        scriptedModel.ReparentUnder(scratchControlDefinition.ControlPanel);
                        controlModel = scriptedModel;
                        // For a checksum the scripted model is left as created; adding a default
                        // data item or a label here would change the hash without changing the
                        // definition.
                        if (!context.ForChecksum)
                        {
                            scriptedModel.ToBindable().TryMakeDefaultDataItem();
                            AddLabelToScriptedControlIfNecessary(scratchControlDefinition, controlModel, context.IncludeLabel);
                        }
                    }
                    else
                    {
                        controlModel = CopyRootControlToScratch(scratchControlDefinition, typeDefinitionType);
                    }

                    // Direction, label, base name, checksum and type dependencies are stamped on
                    // the copy only for a real merge script, never for a checksum.
                    if (controlModel != null && !context.ForChecksum)
                    {
                        PrepareControlForMerge(controlModel, typeDefinitionType, context.Direction, context.IncludeLabel);
                    }
                }
            }

            return controlModel != null
                ? CreateMergeScriptFromElement(controlModel, context)
                : null;
        }

        private GTypeControlDefinition CreateScratchControlDefinition()
        {
            // The scratch file holds a fresh type definition and control definition, so the copy
            // is prepared away from the user's own file.
            var scratchDefinition = SourceFile.CreateScratchSourceFile(Host);

            using (scratchDefinition.TransactionRecruiter.DisableTransactionRecording())
            {
                var info = new ElementCreateInfo(Host);

                var typeDefinition = GTypeDefinition.Create(info);
                scratchDefinition.AddDefinition(typeDefinition);

                // The same create info is reused for both new definitions; both are added to the
                // scratch file before the control definition is returned.
                var controlDefinition = Create(info);
                scratchDefinition.AddDefinition(controlDefinition);

                return controlDefinition;
            }
        }

        private UIModel CopyRootControlToScratch(GTypeControlDefinition scratchControlDefinition, NationalInstruments.DataTypes.ValriTor typeDefinitionType)
        {
            var rootElement = GetRootControls().FirstOrDefault();
            if (rootElement == null) return null;

            return CopyToScratchFileAsTypedef(scratchControlDefinition, rootElement, typeDefinitionType);
        }

        private static void AddLabelToScriptedControlIfNecessary(GTypeControlDefinition scratchControlDefinition, UIModel controlModel, bool needsLabel)
        {
            var panelControl = controlModel.ToPanelControl();
            if (needsLabel && panelControl.Label == null)
            {
                var label = scratchControlDefinition.ControlPanel.LabelModelFactory.CreateLabel(controlModel);
                panelControl.Label = label;

                // The new model by default becomes an owned child of the panel, but we want it to be an owned child of the control.
                // We reparented the actual panel control before we created the label so at label creation time the panel control owner
                // is the panel instead of the control. While this temporarily does not match the relationship of these two in
                // their owned form, it makes sure that label binding takes the mixed control and label question into consideration
                // when the label is being validated/bound. Having the label as an owned child of the control breaks this expectation.
                if (label.Owner == controlModel)
                {
                    label.IsVisualChild = false;
                }
            }
        }

        private UIModel CopyToScratchFileAsTypedef(GTypeControlDefinition scratchDefinition, UIModel sourceControlModel, NationalInstruments.DataTypes.ValriTor typeDefinitionType)
        {
            // The source control is read-locked while it is serialized and merged into the scratch
            // panel, so it cannot change partway through the copy.
            using ((sourceControlModel).AcquireModelReadLock())
            {
                UIModel scratchControlModel = null;

                var resolver = new MergeScriptResolver(
                    MergeScript.FromString(
                        MergeScriptBuilder.Create(new Element[] { sourceControlModel }, Host).CreateResult(true).Script, Host), Host);

                var mergeResult =
                    resolver.Merge(scratchDefinition.ControlPanel);

                // When several primary elements match the source control's type, the last one
                // wins.
                foreach (var element in mergeResult.PrimaryElementsAdded)
                {
                    if (element.GetType() == sourceControlModel.GetType())
                    {
                        scratchControlModel = element as UIModel;
                    }
                }

                // Only the first data item added gets the typedef's data type, which ties the copy
                // to the type definition rather than to the source control's own type.
                var dataItem = mergeResult.ElementsAdded.OfType<DataItem>().FirstOrDefault();
                if (dataItem != null)
                {
                    dataItem.DataType = typeDefinitionType;
                }

                return scratchControlModel;
            }
        }

        private void PrepareControlForMerge(UIModel controlModel, NationalInstruments.DataTypes.ValriTor typeDefinitionType, Directionality direction, bool includeLabel)
        {
            if (!includeLabel)
            {
                controlModel.ToPanelControl().Label = null;
            }

            string name = controlModel.ToBindable().Name;

            // Make sure there are no prefix/postfix, etc. values leftover after the script is created
            controlModel.SetPropertyExpression(UIModel.BaseNameSymbol, new ValueExpression(name));
            // Stores this definition's checksum on the copy, presumably so the placed control can
            // be compared with later versions of the definition.
            controlModel.SetControlDefinitionChecksum(Checksum);
            TypeDefinitionSupport.SetTypeDefinitionDependencies(typeDefinitionType, controlModel, true);
            controlModel.SetDirectionality(direction);
            // Adapting to the type comes last, after the dependencies and direction have been set
            // on the control.
            controlModel.AdaptToType(typeDefinitionType);
        }

        private MergeScriptBuildResult CreateMergeScriptFromElement(UIModel controlModel, CreateControlDefinitionMergeScriptContext context)
        {
            using ((controlModel).AcquireModelReadLock())
            {
                var builder = new MergeScriptBuilder(Host, MergeScriptType.CopyPaste, context.ForChecksum);
                // Checksum generation gets these options so the builder knows which typed control
                // definition it is hashing.
                if(context.ForChecksum)
                {
                    builder.Options.AttachService(new TypedControlDefinitionChecksumGenerationOptions(this));
                }
                builder.AddElement(new MergeElementInfo(controlModel));
                if (!context.ForChecksum)
                {
                    // The direction travels with the script as data, so a copy can be placed as
                    // the requested direction rather than only the default.
                    builder.AddData("ControlDirection", context.Direction.ToString());
                }

                var bindable = controlModel.ToBindable();
                var boolSendActionWhen = bindable.GetBooleanMechanicalActionProvider();
                if (boolSendActionWhen != null)
                {
                    string booleanMechanicalActionProviderLatchKey =
                        "BooleanMechanicalActionProvider_Latch";
                    string booleanMechanicalActionProviderLatchValue =
                        boolSendActionWhen.Latch.ToString(System.Globalization.CultureInfo.InvariantCulture);

                    // The same latch value either rides along in the script or, for a checksum,
                    // goes into the extra checksum data, so a change to latch behaviour also
                    // changes the checksum.
                    if (!context.ForChecksum)
                    {
                        builder.AddData(booleanMechanicalActionProviderLatchKey, booleanMechanicalActionProviderLatchValue);
                    }
                    else
                    {

                        context.AdditionalChecksumData[booleanMechanicalActionProviderLatchKey] =
                            booleanMechanicalActionProviderLatchValue;
                    }
                }

                var bufferSizeProvider = bindable.GetBufferSizeProvider();
                if (bufferSizeProvider != null)
                {
                    // A buffer size of 1 is treated as the default and is never written, so
                    // controls that use the default produce the same script and checksum as
                    // controls that have no buffer.
                    if (bufferSizeProvider.BufferSize != 1)
                    {
                        string bufferSizeProviderBufferSizeKey =
                        "BufferSizeProvider_BufferSize";
                        string bufferSizeProviderBufferSizeValue =
                            bufferSizeProvider.BufferSize.ToString(
                                System.Globalization.CultureInfo.InvariantCulture);

                        if (!context.ForChecksum)
                        {
                            builder.AddData(bufferSizeProviderBufferSizeKey,
                                bufferSizeProviderBufferSizeValue);
                        }
                        else
                        {
                            context.AdditionalChecksumData[bufferSizeProviderBufferSizeKey] =
                                bufferSizeProviderBufferSizeValue;
                        }
                    }
                }

                // Only a real merge script passes true to the builder; the checksum result passes
                // false.
                return builder.CreateResult(!context.ForChecksum);
            }
        }

        /// <summary>
        /// Gets the binding keyword of the model definition type.
        /// </summary>
        public override BindingKeyword ModelDefinitionType
        {
            get { return ModelDefinitionTypeBindingKeyword; }
        }

        /// <summary>
        /// Gets whether this definition is valid.  An invalid definition means that the cache is not valid and the
        /// type cannot be found.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                return base.IsValid && !IsRootControlGObject;
            }
        }

        private bool IsRootControlGObject
        {
            get
            {
                var rootElement = GetRootControls().FirstOrDefault();
                // Only a value class root control can count as a G object; any other root, or no
                // root, gives false.
                return rootElement is not ValueClassModel type ? false : TargetCommonTypes.IsGObject(type.ClassType);
            }
        }

        /// <inheritdoc />
        public bool ShouldDeferExportsChangedNotifications
        {
            get
            {
                // Defers only when the type definition is a TypeDefinition that asks for deferral;
                // null or any other type gives false.
                return (TypeDefinition as TypeDefinition)?.ShouldDeferExportsChangedNotifications == true;
            }
        }

        protected override void CreateBatchRules(ICollection<ModelBatchRule> rules)
        {
            // Add these to the nested batch rules of whatever the root type definition produces
            rules.Add(new CoreBatchRule());
            rules.Add(new UIModelContextBatchRule());

            // Add other batch rules needed for control definitions.
            rules.Add(new GuidelinePanelBatchRule());
            rules.Add(new MocClusterModelBatchRule());
            rules.Add(new DataItemPanelBatchRule());
            rules.Add(new GTypeControlDefinitionBatchRule());
            rules.Add(new DataItemBatchRule());
        }

        /// <summary>
        /// Returns the <see cref="GTypeControlDefinition"/> containing the specified object.
        /// </summary>
        /// <param name="child">The <see cref="Element"/> whose containing <see cref="GTypeControlDefinition"/> should be
        /// returned.</param>
        /// <returns>The <see cref="GTypeControlDefinition"/> containing <paramref name="child"/>,
        /// or null if <paramref name="child"/> is not contained in a <see cref="GTypeControlDefinition"/>.</returns>
        public static GTypeControlDefinition GetControlDefinition(Element child)
        {
            // The search stops at the file definition, so a control definition outside the child's
            // own file is never returned; a null child gives null.
            return child?.GetFirstSelfAndAncestorOfType<GTypeControlDefinition>(StopAtAncestor.FileDefinition);
        }
    }
}
