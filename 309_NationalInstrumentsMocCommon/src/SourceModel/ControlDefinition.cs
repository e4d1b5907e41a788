using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Provides a reusable theming control definition. This is similar to UserControl.
    /// </summary>
    public class ControlDefinition : ControlDefinitionBase, IExportsChangedDeferralApprover
    {
        private Directionality _defaultDirection;

        /// <summary>
        /// The name of the element.
        /// </summary>
        public const string ElementName = "ControlDefinition";

        /// <summary>
        /// The element name.
        /// </summary>
        /// <nodoc />
        public override XName XmlElementName => XName.Get(ElementName, "http://www.vendor.example/MocCommon");

        /// <summary>
        /// The Definition type.
        /// </summary>
        public const string ModelDefinitionTypeString = "NationalInstruments.PanelCommon.SourceModel.ControlDefinition";

        #region Factory Method & Initialization

        /// <summary>
        /// Used by the decoder to create ControlDefinitions.
        /// </summary>
        /// <param name="elementCreateInfo">Contains basic element creation information.</param>
        /// <returns>The created control.</returns>
        [ExportDefinitionFactory(ModelDefinitionTypeString)]
        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/MocCommon")]
        public static ControlDefinition Create(IElementCreateInfo elementCreateInfo)
        {
            var elem = new ControlDefinition();
            elem.Init(elementCreateInfo);
            return elem;
        }

        /// <summary>
        /// This is called by the pipeline in order to do initialization on the
        /// element after the constructor. The default implementation is to just
        /// call the protected non-virtual version.
        /// </summary>
        /// <param name="info">The create info.</param>
        protected override void Init(IElementCreateInfo info)
        {
            // Set before base initialization, so the field already holds Default while the base
            // class initializes.
            _defaultDirection = Directionality.Unset;
            base.Init(info);

            // The panel size is set after base initialization, because the control panel only
            // exists once the base has created it.
            ControlPanel.Width = ControlDefinitionPanel.GetDefaultControlPanelWidth(ControlPanel.ResizablePanel);
            ControlPanel.Height = ControlDefinitionPanel.GetDefaultControlPanelHeight(ControlPanel.ResizablePanel);
        }
        #endregion

        #region Constructor
        /// <summary>
        /// This is called by the deserializer. Use a create method to create a valid instance for use.
        /// </summary>
        /// <see cref="Create(NationalInstruments.SourceModel.IElementCreateInfo)"/>
        protected ControlDefinition()
        {
        }
        #endregion

        #region Static Properties

        /// <summary>
        /// The static ControlDefinition DefaultDirection PropertySymbol.
        /// </summary>
        public static readonly PropertySymbol DefaultDirectionPropertySymbol = ExposeStaticProperty(
            DefaultDirectionPropertyName,
            (ControlDefinition owner) => (object)owner.DefaultDirection,
            (owner, value) => owner.DefaultDirection = (Directionality)value,
            PropertySerializers.DirectionalitySerializer,
            Directionality.Unset);

        /// <summary>
        /// The name of the DefaultDirection property.
        /// </summary>
        public const string DefaultDirectionPropertyName = "DefaultDirection";

        #endregion

        #region Model Definition Properties

        /// <summary>
        /// Specifies the default direction in which to layout the items.
        /// </summary>
        public Directionality DefaultDirection
        {
            get
            {
                return _defaultDirection;
            }
            set
            {
                // Setting the same value does nothing, so no transaction entry or root-control
                // update happens.
                if (_defaultDirection != value)
                {
                    var oldValue = _defaultDirection;
                    _defaultDirection = value;
                    // The undo callback only restores the field; it does not call
                    // OnDefaultDirectionChanged, so root controls are not re-directed on undo.
                    this.TransactionRecruiter.EnlistPropertyItem(
                        this,
                        DefaultDirectionPropertyName,
                        oldValue,
                        _defaultDirection,
                        (d, reason) => _defaultDirection = d,
                        TransactionHints.Semantic);

                    // Every root control takes the new direction, so changing the default rewrites
                    // the direction of controls already placed in this definition.
                    OnDefaultDirectionChanged();
                }
            }
        }
        #endregion

        #region Property Change Handlers

        private void OnDefaultDirectionChanged()
        {
            foreach (var rootControl in GetRootControls())
            {
                rootControl.SetDirectionality(DefaultDirection);
            }
        }
        #endregion

        /// <summary>
        /// Updates the DefaultDirection to the passed value if it is not currently assigned.
        /// </summary>
        /// <param name="defaultDirection">The <see cref="Directionality"/> to assign.</param>
        /// <remarks>
        /// The dialog intentionally doesn't specify the DefaultDirection if the user doesn't set it,
        /// so it assigns it under-the-hood. If for some reason the user wants to create a control
        /// definition with the default value (Unspecified), they can change the value later.
        /// </remarks>
        public void SetDefaultDirectionIfNecessary(Directionality defaultDirection)
        {
            // Only a still-Default direction is replaced; any explicit value, set earlier, is
            // kept.
            if (DefaultDirection == Directionality.Unset)
            {
                DefaultDirection = defaultDirection;
            }
        }

        /// <summary>
        /// Gets the default merge script for control definition. This is used to deploy children of the control definition when the
        /// control reference is being deployed.
        /// </summary>
        /// <returns>An instance of <see cref="MergeScriptBuildResult"/>, otherwise null if things cannot be merged.</returns>
        public MergeScriptBuildResult GetDefaultMergeScript()
        {
            return GetMergeScript(DefaultDirection);
        }

        /// <summary>
        /// Creates the control model's control panel.
        /// </summary>
        protected override ControlPanelModel CreateControlPanel(IElementCreateInfo info)
        {
            return ControlDefinitionPanel.Create(info);
        }

        /// <summary>
        /// Helper function used to create a merge script.
        /// </summary>
        /// <returns>Merge script with either data or events node depending on whether or not input ports are present.</returns>
        protected override MergeScriptBuildResult CreateMergeScript(CreateControlDefinitionMergeScriptContext context)
        {
            // An invalid definition yields no merge script instead of a partial one.
            if (!IsValid)
            {
                return null;
            }

            UIModel generatedControl;
            var typeDefinitionType = TypeDefinitionHelpers.GetDataTypeFromCacheOrCreate((TypeDefinition)TypeDefinition);
            // Passing the checksum flag lets the type definition build its model differently for
            // checksum use.
            var scriptedUIModel = TypeDefinition.CreateControlModelForMergeScript(typeDefinitionType, context.ForChecksum);
            // For a checksum with no scripted model, the live root control is used directly and
            // nothing is copied or modified, so the checksum reflects the definition as it stands.
            if (context.ForChecksum && scriptedUIModel == null)
            {
                generatedControl = GetRootControls().FirstOrDefault();
            }
            else
            {
                // The scripted or copied control is reparented into a throwaway file so the live
                // definition's panel is never changed by the merge preparation.
                var scratchControlDefinition = CreateScratchControlDefinition();

                // Edits to the scratch copy are not recorded, so building a merge script adds no
                // undo entries.
                using (scratchControlDefinition.TransactionRecruiter.DisableTransactionRecording())
                {
                    if (scriptedUIModel != null)
                    {
                        scriptedUIModel.ReparentUnder(scratchControlDefinition.ControlPanel);
                        generatedControl = scriptedUIModel;
                        // Checksum scripts skip the default data item and label, so they do not
                        // depend on per-placement choices.
                        if (!context.ForChecksum)
                        {
                            scriptedUIModel.ToBindable().TryMakeDefaultDataItem();
                            AddLabelToScriptedControlIfNecessary(scratchControlDefinition, scriptedUIModel, context.IncludeLabel);
                        }
                    }
                    else
                    {
                        generatedControl = CopyRootControlToScratch(scratchControlDefinition, typeDefinitionType);
                    }

                    // Preparing the copy stamps it with this definition's checksum, type
                    // dependencies, direction and type; checksum scripts skip this because the
                    // checksum is what is being computed.
                    if (generatedControl != null && !context.ForChecksum)
                    {
                        PrepareControlForMerge(generatedControl, typeDefinitionType, context.Direction, context.IncludeLabel);
                    }
                }
            }

            // Returns null when there is no scripted model and no root control, so callers must
            // handle a missing merge script.
            return generatedControl == null ? null : CreateMergeScriptFromElement(generatedControl, context);
        }

        #region Merge Helpers

        private ControlDefinition CreateScratchControlDefinition()
        {
            // Recording is disabled while the scratch file is filled in, so building it leaves no
            // undo history.
            var scratchSourceFile = SourceFile.CreateScratchSourceFile(Host);
            using (scratchSourceFile.TransactionRecruiter.DisableTransactionRecording())
            {
                var eci = new ElementCreateInfo(Host);
                // A type definition is added to the scratch file before the control definition is
                // created with the same create info.
                var def = GTypeDefinition.Create(eci);

                scratchSourceFile.AddDefinition(def);

                var controlDefinition = Create(eci);

                scratchSourceFile.AddDefinition(controlDefinition);

                return controlDefinition;
            }
        }

        private UIModel CopyRootControlToScratch(ControlDefinition scratchControlDefinition, ValriTor typeDefinitionType)
        {
            var control = GetRootControls().FirstOrDefault();
            return control == null ? null : this.CopyToScratchFileAsTypeDef(scratchControlDefinition, control, typeDefinitionType);
        }

        private static void AddLabelToScriptedControlIfNecessary(ControlDefinition scratchControlDefinition, UIModel controlModel, bool needsLabel)
        {
            var pc = controlModel.ToPanelControl();

            if (needsLabel && pc.Label == null)
            {
                var label = scratchControlDefinition.ControlPanel.LabelModelFactory.CreateLabel(controlModel);
                pc.Label = label;

                // HACK - we have to do this the first time we create a label for a control
                if (label.Owner == controlModel)
                {
                    // we need to make the label an explicit child otherwise we will lose it during the merge
                    // and we don't ever need this label to be implicit
                    label.IsVisualChild = false;
                }
            }
        }

        private UIModel CopyToScratchFileAsTypeDef(ControlDefinition scratchDefinition, UIModel sourceControlModel, ValriTor typeDefinitionType)
        {
            using (sourceControlModel.AcquireModelReadLock())
            {
                UIModel destinationRootElement = null;
                // The source control is round-tripped through a merge script into the scratch
                // panel, giving an independent copy rather than a shared instance.
                var mergeScriptResolver = new MergeScriptResolver(MergeScript.FromString(MergeScriptBuilder.Create(new[] { sourceControlModel }, Host).CreateResult(true).Script, Host), Host);
                var mergeResult = mergeScriptResolver.Merge(scratchDefinition.ControlPanel);
                foreach (var element in mergeResult.PrimaryElementsAdded)
                {
                    // The added element with exactly the source's runtime type is taken as the
                    // copied root; if several match, the last one wins, and if none match, null is
                    // returned.
                    if (element.GetType() == sourceControlModel.GetType())
                    {
                        destinationRootElement = element as UIModel;
                    }
                }

                var dataItem = mergeResult.ElementsAdded.OfType<DataItem>().FirstOrDefault();

                // The copied data item is retyped to the type definition's type, so the copy
                // follows the definition's type rather than the source's data type.
                if (dataItem != null)
                {
                    dataItem.DataType = typeDefinitionType;
                }

                return destinationRootElement;
            }
        }

        private void PrepareControlForMerge(NationalInstruments.SourceModel.UIModel controlModel, ValriTor typeDefinitionType, Directionality direction, bool includeLabel)
        {
            if (!includeLabel)
            {
                RemoveLabelFromControl(controlModel);
            }

            controlModel.SetControlDefinitionChecksum(Checksum);
            controlModel.SetTypeDefinitionDependencies(typeDefinitionType, true);
            controlModel.SetDirectionality(direction);
            controlModel.AdaptToType(typeDefinitionType);
        }

        private static void RemoveLabelFromControl(UIModel controlModel)
        {
            // The name is read before the label is removed and then written as an explicit base
            // name, so the control keeps its scripted name without a label.
            var scriptedName = controlModel.ToPanelControl().Name;
            controlModel.ToPanelControl().Label = null;
            controlModel.SetPropertyExpression(
                UIModel.BaseNameSymbol,
                new ValueExpression(scriptedName));
        }

        private MergeScriptBuildResult CreateMergeScriptFromElement(UIModel controlModel, CreateControlDefinitionMergeScriptContext context)
        {
            using (controlModel.AcquireModelReadLock())
            {
                var scriptBuilder = new MergeScriptBuilder(Host, MergeScriptType.StandardLibraryScript, context.ForChecksum);

                // The checksum options service is attached only for checksum scripts, before any
                // element is added, so the builder sees it for every element.
                if (context.ForChecksum)
                {
                    scriptBuilder.Options.AttachService(new ControlDefinitionChecksumGenerationOptions(this));
                }

                scriptBuilder.AddElement(new MergeElementInfo(controlModel));

                // Direction is recorded only in deployable scripts; leaving it out of the checksum
                // keeps the checksum the same whatever direction a copy is placed with.
                if (!context.ForChecksum)
                {
                    scriptBuilder.AddData("ControlDirection", context.Direction.ToString(CultureInfo.InvariantCulture));
                }

                var bindable = controlModel.ToBindable();

                var mechanicalAction = bindable.GetBooleanMechanicalActionProvider();
                if (mechanicalAction != null)
                {
                    const string mechanicalActionKey = "BooleanMechanicalActionProvider_Latch";
                    var latch = mechanicalAction.Latch.ToString(CultureInfo.InvariantCulture);
                    // For a checksum the value goes into the side table instead of the script, so
                    // the script itself stays free of per-instance data while the checksum still
                    // covers it.
                    if (context.ForChecksum)
                    {
                        context.AdditionalChecksumData[mechanicalActionKey] = latch;
                    }
                    else
                    {
                        scriptBuilder.AddData(mechanicalActionKey, latch);
                    }
                }

                var bufferSizeProvider = bindable.GetBufferSizeProvider();
                // A buffer size of 1 is left out of both the script and the checksum data, so only
                // non-1 sizes can change either.
                if (bufferSizeProvider != null && bufferSizeProvider.BufferSize != 1)
                {
                    const string bufferSizeKey = "BufferSizeProvider_BufferSize";
                    var bufferSize = bufferSizeProvider.BufferSize.ToString(CultureInfo.InvariantCulture);
                    if (context.ForChecksum)
                    {
                        context.AdditionalChecksumData[bufferSizeKey] = bufferSize;
                    }
                    else
                    {
                        scriptBuilder.AddData(bufferSizeKey, bufferSize);
                    }
                }

                return scriptBuilder.CreateResult(!context.ForChecksum);
            }
        }

        #endregion

        #region Model Batch Updates
        /// <summary>
        /// The static element type, used by persistence and migration.
        /// </summary>
        public override BindingKeyword ModelDefinitionType => ModelDefinitionTypeString;

        /// <summary>
        /// Whether the exports changed notification from this <see cref="ControlDefinition"/> should be deferred. In the
        /// case of ControlDefinitions coming out of LabView, we want to defer such notifications, since they might change
        /// during the import process and would cause dependents on this ControlDefinition to get temporary bad values.
        /// </summary>
        public bool ShouldDeferExportsChangedNotifications =>
            (TypeDefinition as TypeDefinition)?.ShouldDeferExportsChangedNotifications ?? false;

        /// <summary>
        /// CreateBatchRules adds batch rules to the collection.
        /// Derived types must call the base.
        /// </summary>
        /// <param name="rules">rules</param>
        protected override void CreateBatchRules(ICollection<ModelBatchRule> rules)
        {
            // Rules are added in a fixed order; keep this order when inserting new rules.
            rules.Add(new CoreBatchRule());
            rules.Add(new UIModelContextBatchRule());
            rules.Add(new GuidelinePanelBatchRule());
            rules.Add(new MocClusterModelBatchRule());
            rules.Add(new DataItemPanelBatchRule());
            rules.Add(new ControlDefinitionBatchRule());
            rules.Add(new DataItemBatchRule());
        }

        /// <summary>
        /// Uses static model containment to lookup the ancestor of a given child.
        /// </summary>
        /// <returns> ControlDefinition owner</returns>
        public static ControlDefinition GetControlDefinition(Element child)
        {
            // A null child yields null instead of throwing.
            if (child == null)
            {
                return null;
            }

            // nested child definitions return null.
            return child.GetFirstSelfAndAncestorOfType<ControlDefinition>(StopAtAncestor.BoundaryObject);
        }

        #endregion
    }
}
