/*
 * Models a WPF framework element placed on a front panel and links it to "buddy" elements such as
 * its label. Buddies are held in a map keyed by buddy type, plus an owner reference, both rebuilt
 * from persisted buddy-reference properties by SetupLabels after load. Each read of Properties
 * rebuilds an animations container from Storyboard resources, and deletion removes data items that
 * were bound only to this element. As a merge source, it emits parameters and property fusions so
 * a copied control, its label, its default data item, its animations and its events are renamed
 * together; ProcessItem then rebinds or clears bindings on the merged copy. Selection, resizing,
 * dropping and placement behave differently inside a grouper, for Canvas elements and under a
 * DataTemplateProxy parent.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.LabVIEW.CoreRuntime;
using NationalInstruments.LabVIEW.Design;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.LabVIEW.FrontPanelRuntime;
using NationalInstruments.LabVIEW.VI.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Naming;
using NationalInstruments.SourceModel.PropertyEditing;
using NationalInstruments.SourceModel.Shell;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
namespace NationalInstruments.LabVIEW.VI.SourceModel
{

    /// <summary>
    /// Design-time model for front panel elements; the many interfaces are all served by the buddy
    /// map and the owner reference below, the merge members and a set of virtual defaults that
    /// subclasses override.
    /// </summary>
    [ExportXamlElement("System.Windows.FrameworkElement")]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "TODO")]
    public class FrontPanelModelElement : FrameworkElementModel, IBuddyElement, IMergeSource, ITextEditable,
                                          IDesignerFrontPanelControl, IPathHelper, IDropObject, IConditionalPropertyEdit, IPlacementNotify,
                                          IResizableItem
    {
        /// <summary>
        /// Buddy type key for an element's label; it is the key used in the buddy map and the
        /// prefix of the merged "BuddyReferences" value ("Label,&lt;param&gt;").
        /// </summary>
        public static readonly string LabelBuddy = "Label";
        /// <summary>
        /// Buddy type key to buddy element; null means not yet built. Both SetupLabels overloads
        /// run only while this is null, so once built (even empty) it is not rebuilt;
        /// AddBuddyElement creates it on demand.
        /// </summary>
        private Dictionary<string, Element> _buddyReferenceList;

        /// <summary>
        /// Construct a default element.
        /// </summary>
        public FrontPanelModelElement()
        {
            // OnAncestorDeleting below repeats the OnDeleting binding cleanup for the case where a
            // containing element, not this one, is deleted.
            RequiresAncestorDeleting = true;
        }

        protected override void FinishInitializing()
        {
            base.FinishInitializing();
        }

        /// <summary>
        /// Normally, when any element is first attached to a model it will attach itself to the document
        /// manager, so that edits are reflected in the document, and then initialize itself.  But sometimes
        /// document manager is not available, and so we need to check that here and do the appropriate
        /// intialization.
        /// </summary>
        /// <param name="oldState">The old state of the model.</param>
        protected override void OnFirstAttach(ContentState oldState)
        {
            base.OnFirstAttach(oldState);

            // Skins are set up only when the element belongs to a file with an envoy; the bound
            // document is cast with "as", so SetupSkins may receive a null skin updater when that
            // document is not an ISkinUpdater.
            if (File != null && File.Envoy != null)
            {
                IDocumentManager documentManager = Host.GetExportedValue<IDocumentManager>();
                ISkinUpdater skinUpdater = documentManager.GetAlreadyBoundDocument(File.Envoy) as ISkinUpdater;
                SkinHelpers.SetupSkins(skinUpdater, this);
            }
        }

        /// <summary>
        /// Called when the element is deleted.
        /// </summary>
        protected override void OnDeleting()
        {
            // Data items are collected into a list before ClearBindings, because afterwards the
            // binding manager no longer reports them; only those left with no dependency-property
            // bindings are deleted, so a data item shared with another element survives.
            var virtualInstrument = VirtualInstrument.GetVirtualInstrument(this);
            if (virtualInstrument != null)
            {
                // Clear all bound data items that are not bound to something else
                List<DataItem> boundDataItems =
                    virtualInstrument.BindingManager.GetBoundProperties(this)
                        .Select(binding => binding.DataItem)
                        .ToList();
                virtualInstrument.BindingManager.ClearBindings(this);
                boundDataItems.Where(dataItem => !dataItem.DPBindings().Any())
                    .ForEach(d => ((Element)d).Delete());
            }

            base.OnDeleting();
        }

        /// <summary>
        /// When an ancestor is being deleted, this method allows the element to react
        /// before actual deletion occurs.
        /// </summary>
        /// <param name="ancestor">The ancestor being deleted.</param>
        protected override void OnAncestorDeleting(Element ancestor)
        {
            // Same cleanup as OnDeleting: collect this element's bound data items, clear its
            // bindings, then delete the items nothing else binds to.
            var virtualInstrument = VirtualInstrument.GetVirtualInstrument(this);
            if (virtualInstrument != null)
            {
                // Clear all bound data items that are not bound to something else
                List<DataItem> boundDataItems =
                    virtualInstrument.BindingManager.GetBoundProperties(this)
                        .Select(binding => binding.DataItem)
                        .ToList();
                virtualInstrument.BindingManager.ClearBindings(this);
                boundDataItems.Where(dataItem => !dataItem.DPBindings().Any())
                    .ForEach(d => ((Element)d).Delete());
            }

            base.OnAncestorDeleting(ancestor);
        }

        /// <summary>
        /// Load hook that receives every front panel element by name; the base version only
        /// resolves buddies and the owner from that map.
        /// </summary>
        public virtual void OnFrontPanelLoaded(Dictionary<string, FrontPanelModelElement> namesToElements)
        {
            SetupLabels(namesToElements);
        }

        /// <summary>
        /// Resolves persisted buddy names by direct lookup in the name map; it does nothing without
        /// a parent or when the buddy map already exists. Example: references {"Label": "Numeric
        /// Label"} with "Numeric Label" in the map and unowned gives a map entry Label -&gt; that
        /// element.
        /// </summary>
        public void SetupLabels(Dictionary<string, FrontPanelModelElement> namesToElements)
        {
            if (Parent != null && _buddyReferenceList == null)
            {
                _buddyReferenceList = new Dictionary<string, Element>();
                BuddyReferenceDictionaryWrapper buddyReferences = BuddyReferencePropertiesWrapper.GetBuddyReferences(this);
                if (buddyReferences != null)
                {
                    FrontPanelModelElement buddyInstance;
                    foreach (var buddyReference in buddyReferences.WrappedDictionary)
                    {
                        // A name missing from the map, or one that resolves to this element
                        // itself, is skipped.
                        if (namesToElements.TryGetValue(buddyReference.Value,
                            out buddyInstance) && buddyInstance != this)
                        {
                            // A buddy already owned by a different element is not claimed, so two
                            // controls cannot share one label.
                            if (buddyInstance._owner == null || buddyInstance._owner == this)
                            {
                                _buddyReferenceList.Add(buddyReference.Key, buddyInstance);
                            }
                        }
                    }
                }

                // The owner is assigned only when the persisted owner name resolves; otherwise any
                // earlier _owner value stays.
                string buddyOwner = BuddyReferencePropertiesWrapper.GetBuddyOwner(this);
                FrontPanelModelElement buddyOwnerInstance;
                if (buddyOwner != null && namesToElements.TryGetValue(buddyOwner, out buddyOwnerInstance))
                {
                    _owner = buddyOwnerInstance;
                }
            }
        }

        /// <summary>
        /// Set up labels within element.
        /// </summary>
        public void SetupLabels()
        {
            // Overload for when no name map is available: each persisted buddy name is matched by
            // scanning the parent's qualified children, costing references times children
            // comparisons. The owner is matched by XamlName among the siblings, not by qualified
            // name.
            if (Parent != null && _buddyReferenceList == null)
            {
                BuddyReferenceDictionaryWrapper buddyReferences = BuddyReferencePropertiesWrapper.GetBuddyReferences(this);
                // The map is created even when no references are stored, so later calls return
                // immediately.
                _buddyReferenceList = new Dictionary<string, Element>();
                if (buddyReferences != null)
                {
                    foreach (var buddyReference in buddyReferences.WrappedDictionary)
                    {
                        foreach (var element in Parent.Children.Where(c => c is IQualifiedObject)
                            .Select(c => (IQualifiedObject)c))
                        {
                            if (element.Name != null && element.Name.ToString() ==
                                buddyReference.Value
                                && element != this)
                            {
                                // A match that is not a FrontPanelModelElement, or that is owned
                                // by another element, is passed over and the scan continues with
                                // the next sibling.
                                var buddyInstance = element as FrontPanelModelElement;
                                if (buddyInstance != null)
                                {
                                    if (buddyInstance._owner == null || buddyInstance._owner == this)
                                    {
                                        // The break keeps only the first acceptable sibling for
                                        // this buddy type.
                                        _buddyReferenceList.Add(buddyReference.Key, (Element)element);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                string owner = BuddyReferencePropertiesWrapper.GetBuddyOwner(this);
                if (Parent != null && owner != null)
                {
                    // The owner is found by XamlName; if several siblings share it, the first one
                    // wins.
                    IEnumerable<XamlElement> buddyOwner = Parent.Children.OfType<XamlElement>().Where(c => c.XamlName == owner);
                    if (buddyOwner.Any())
                    {
                        _owner = buddyOwner.FirstOrDefault();
                    }
                }
            }
        }

        /// <summary>
        /// Copies the trigger type and property trigger from the first hidden RunAnimation event
        /// whose animation name matches; without a match the animation keeps its default trigger.
        /// EventData must be a string or null, or the cast throws.
        /// </summary>
        private void UpdateTrigger(GenericAnimation animation)
        {
            var events = (EventContainer)GetValueProperty(new PropertyIdentifier("Events", typeof(EventProperties)));
            if (events != null && events.Events.Count > 0)
            {
                foreach (EventInfo eventInfo in events.Events)
                {
                    if (eventInfo.HiddenEvent
                        && eventInfo.EventActionType == EventInfoActionType.RunAnimation
                        && eventInfo.EventAnimationActionInfo.AnimationName == animation.Name)
                    {
                        animation.Trigger = eventInfo.EventType;
                        animation.PropertyTrigger = (string)eventInfo.EventData;
                        break;
                    }
                }
            }
        }
 
        /// <summary>
        /// Returns the base property list without the Properties override, which rebuilds
        /// animations and may write the Animations property.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        public IEnumerable<PropertyEntry> GetPropertiesNoAnimations()
        {
            return base.Properties;
        }

        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        public override IEnumerable<PropertyEntry> Properties
        {
            get
            {
                // Inside a DataTemplate the editor hides animations, events and the default
                // data-bound property. Parent must be a XamlElement here, or the cast throws.
                if (Parent != null && ((XamlElement)Parent).ReflectedType == typeof(System.Windows.DataTemplate))
                {
                    DependencyPropertyInfo defaultProperty;
                    // With no default dependency property the name is null, and the name filter
                    // below then excludes only entries whose name is null.
                    string defaultPropertyName = DataItemHelpers.TryGetDefaultDependencyProperty(this, out defaultProperty)
                        ? defaultProperty.PropertyName.Name
                        : null;
                    List<PropertyEntry> list = new List<PropertyEntry>();
                    list.AddRange(base.Properties.Where(p => p.PropertyType != typeof(AnimationsContainer) &&
                                              p.PropertyType != typeof(EventContainer) &&
                                              p.PropertyName != defaultPropertyName));
                    return list;
                }

                // Outside a DataTemplate every read rebuilds the Animations value from Storyboard
                // resources, so reading Properties can change the element.
                PropertyIdentifier propertyId = new PropertyIdentifier("Animations", typeof(AnimationProperties));
                AnimationsContainer animationsContainer = null;
                if (IsValuePropertySet(propertyId))
                {
                    animationsContainer = GetValueProperty(propertyId) as AnimationsContainer;
                }

                // A fresh container is stored only if storyboards are found; otherwise it is
                // discarded.
                if (animationsContainer == null)
                {
                    animationsContainer = new AnimationsContainer();
                }

                var resources = (DictionaryModelElement)GetReferenceProperty(new PropertyIdentifier("Resources"));

                // Loop through the content and look for storyboards that might be animations
                if (resources != null && !resources.IsPureModel)
                {
                    foreach (object key in resources.Keys)
                    {
                        object val;
                        // The return value is ignored; a failed lookup leaves val null, which is
                        // not a Storyboard and is skipped.
                        resources.TryGetObjectValue(key, out val);
                        if (val is Storyboard)
                        {
                            var animation = new GenericAnimation();
                            animation.Storyboard = val as Storyboard;
                            // Storyboard resource keys must be strings, or this cast throws.
                            animation.Name = (string)key;

                            // Update the trigger info
                            UpdateTrigger(animation);

                            
                            // An existing entry with the same name is replaced, carrying over its
                            // expanded state and scroll offset. Replaced and new entries are
                            // appended, so with [A, B] stored and storyboards enumerated B then A,
                            // the result is [B, A]; entries with no matching storyboard stay at
                            // the front.
                            GenericAnimation found = animationsContainer.Animations.Find(a => a.Name == animation.Name);

                            //preserve the IsExpanded property
                            if(found != null)
                            {
                                animation.IsExpanded = found.IsExpanded;
                                animation.ScrollOffset = found.ScrollOffset;
                                animationsContainer.Animations.Remove(found);
                            }

                            animationsContainer.Animations.Add(animation);
                        }
                    }

                    // Written back only when at least one animation exists, so an element without
                    // storyboards keeps its Animations property unset.
                    if (animationsContainer.Animations.Count > 0)
                    {
                        SetValueProperty(propertyId, animationsContainer, false);
                    }
                }
                else
                {
                    animationsContainer.Animations.Clear();
                }

                return base.Properties;
            }
        }

        /// <summary>
        /// Returns a new list, empty when the buddy map has not been built, so callers cannot
        /// change the map through it.
        /// </summary>
        public ICollection<Element> GetBuddyElementList()
        {
            var buddyList = new List<Element>();
            if (_buddyReferenceList != null)
            {
                foreach (var buddyElement in _buddyReferenceList.Values)
                {
                    buddyList.Add(buddyElement);
                }
            }
            return buddyList;
        }

        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "1#",
            Justification = "TODO")]
        public void AddBuddyElement(Element element, string type)
        {
            // Writes the buddy's qualified name into the persisted references under this type,
            // overwriting any earlier value, then adds it to the in-memory map. The element must
            // be an IQualifiedObject. The map uses Add, so a second call for the same type throws
            // ArgumentException after the persisted entry has already been replaced.
            BuddyReferenceDictionaryWrapper buddyReferences = BuddyReferencePropertiesWrapper.GetBuddyReferences(this);
            if (buddyReferences == null)
            {
                buddyReferences = new BuddyReferenceDictionaryWrapper();
            }
            buddyReferences.WrappedDictionary[type] = ((IQualifiedObject)element).Name.ToString();
            BuddyReferencePropertiesWrapper.SetBuddyReferences(this, buddyReferences);
            if (_buddyReferenceList == null)
            {
                _buddyReferenceList = new Dictionary<string, Element>();
            }
            _buddyReferenceList.Add(type, element);
        }

        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#",
            Justification = "TODO")]
        public bool HasBuddy(string type)
        {
            // False while the buddy map is unbuilt, even if persisted references exist.
            return _buddyReferenceList != null && _buddyReferenceList.ContainsKey(type);
        }

        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#",
            Justification = "TODO")]
        public Element GetBuddyElement(string type)
        {
            // Null both when the map is unbuilt and when the type has no buddy.
            if (_buddyReferenceList != null && _buddyReferenceList.ContainsKey(type))
            {
                return _buddyReferenceList[type];
            }
            return null;
        }

        public bool RemoveBuddy(string type)
        {
            // Removes the buddy only from the in-memory map, not from the persisted references;
            // the removal, with key and old value, is enlisted in the current transaction. Returns
            // false when the map is unbuilt or the type is absent.
            if (_buddyReferenceList != null)
            {
                bool gotRemoved = false;
                if (_buddyReferenceList.ContainsKey(type))
                {
                    object removedValue = _buddyReferenceList[type];
                    gotRemoved = _buddyReferenceList.Remove(type);
                    TransactionRecruiter.EnlistDictionaryItem(
                        this,
                        _buddyReferenceList,
                        DictionaryChangeTypes.KeyRemoved,
                        removedValue,
                        null,
                        type,
                        TransactionHints.DeferActivation);
                }
                return gotRemoved;
            }
            return false;
        }

        public Element GetOwnerElement()
        {
            // Set by SetupLabels or SetOwnerElement; null for an element that is not itself a
            // buddy.
            return _owner;
        }

        public void SetOwnerElement(Element owner)
        {
            // Persists the owner's XamlName, the key the parameterless SetupLabels matches on. The
            // owner must be a non-null XamlElement or this line throws.
            BuddyReferencePropertiesWrapper.SetBuddyOwner(this, ((XamlElement)owner).XamlName);
            _owner = owner;
        }

        public bool GetBuddyElementVisible()
        {
            return BuddyReferencePropertiesWrapper.GetBuddyVisible(this);
        }

        public void SetBuddyElementVisible(bool visible)
        {
            BuddyReferencePropertiesWrapper.SetBuddyVisible(this, visible);
            // Besides storing the flag, the element is shown or collapsed; Collapsed also removes
            // it from layout.
            SetValueProperty(new PropertyIdentifier("Visibility"), visible ? Visibility.Visible : Visibility.Collapsed);
        }

        public bool GetBuddyElementLocked()
        {
            return BuddyReferencePropertiesWrapper.GetBuddyLocked(this);
        }

        public void SetBuddyElementLocked(bool locked)
        {
            BuddyReferencePropertiesWrapper.SetBuddyLocked(this, locked);
        }

        public Point GetBuddyElementOffset()
        {
            return BuddyReferencePropertiesWrapper.GetBuddyOffset(this);
        }

        public void SetBuddyElementOffset(Point offset)
        {
            BuddyReferencePropertiesWrapper.SetBuddyOffset(this, offset);
        }

        /// <summary>
        /// The element this one is a buddy of, such as a label's control. A non-null owner makes
        /// AddFusedParameters return at once and makes ShouldPropertyEdit check whether the owner
        /// is selected.
        /// </summary>
        private Element _owner;

        #region IMergeSource Members
        /// <summary>
        /// Gets items that should be added to the current merge selection.
        /// This is used to select dependent parts that do not get included
        /// as rules in the builder.
        /// </summary>
        public virtual IEnumerable<Element> ItemsToAddToSelection
        {
            get
            {
                // The label is added so merge selections take it along with its control; the buddy
                // must be a XamlElement or the cast throws.
                XamlElement label = (XamlElement)GetBuddyElement(LabelBuddy);
                if (label != null)
                {
                    return new List<Element>() { label };
                }
                return Enumerable.Empty<Element>();
            }
        }

        /// <summary>
        /// This method should add any model elements that were not part of the 
        /// builder and which should be set into the parameter list when fused
        /// as well as merge rules for setting XAML properties which corroborate
        /// with the parameter list.
        /// </summary>
        /// <param name="builder">The merge script builder to add additional parameter and merge rules.</param>
        public virtual void AddFusedParameters(MergeScriptBuilder builder)
        {
            // A buddy (for example a label) does not parameterize itself; its owner does it below,
            // so each label is handled once.
            if (GetOwnerElement() != null)
            {
                return;
            }
            string nameParam = MergeScriptBuilder.CreateParameterReplacementFromString(Name.ToString());
            string xNameParam = MergeScriptBuilder.CreateParameterReplacementFromString(XamlName);
            // An x:Name separate from the qualified name gets its own parameter. Example: Name
            // "Numeric 2" with XamlName "numeric2" adds both; if both are "Numeric 2", only the
            // Name parameter is used everywhere.
            bool hasXName = this.Name.ToString() != this.XamlName;
            // An element without a qualified name or XamlName gets no rename parameters; only its
            // animations and events are parameterized at the end.
            if (this.Name != QualifiedName.Empty &&
                !string.IsNullOrEmpty(XamlName))
            {
                // The default data item's name is fused to the same parameter as the control, so
                // the copy's terminal is renamed with it; its current value is carried as a
                // string.
                DataItem dataItem = DataItemHelpers.GetDefaultPropertyDataItem(this);
                if (dataItem != null)
                {
                    builder.PropertyContext.PropertyFusions.Add(new PropertyFusion()
                    {
                        Element = dataItem,
                        PropertyName = "Name",
                        PropertyValue = nameParam
                    });
                    if (dataItem.CurrentValue != null)
                    {
                        builder.PropertyContext.PropertyFusions.Add(new PropertyFusion()
                        {
                            Element = dataItem,
                            PropertyName = "CurrentValue",
                            PropertyValue = dataItem.CurrentValue.ToString()
                        });
                    }
                }
                // The base name is the name without trailing digits: "Numeric 12" gives "Numeric "
                // (trailing space kept), and "Boolean" is unchanged.
                char[] digitTrimChars = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
                string baseName = Name.ToString().TrimEnd(digitTrimChars);
                builder.AddParameter(Name.ToString(), "Type=Name;BaseName=" + MergeScriptBuilder.EscapeParameterDataString(baseName));
                if (hasXName)
                {
                    string xNameBaseName = XamlName.TrimEnd(digitTrimChars);
                    builder.AddParameter(XamlName, "Type=xName;BaseName=" + MergeScriptBuilder.EscapeParameterDataString(xNameBaseName));
                }
                builder.PropertyContext.PropertyFusions.Add(new PropertyFusion()
                {
                    Element = this,
                    PropertyName = "Name",
                    PropertyValue = nameParam
                });
                if (hasXName)
                {
                    builder.PropertyContext.PropertyFusions.Add(new PropertyFusion()
                    {
                        Element = this,
                        PropertyName = "xName",
                        PropertyValue = xNameParam
                    });
                }
                // Make sure there's a default terminal to apply any binding to
                if (DataItemHelpers.GetDefaultPropertyDataItem(this) != null)
                {
                    VirtualInstrument virtualInstrument = VirtualInstrument.GetVirtualInstrument(this);
                    // Finds which property of this element is bound to its default data item and
                    // fuses that property to a bound-property placeholder built from the name, so
                    // the copy binds to the renamed data item.
                    PropertyIdentifier defaultPropertyId = virtualInstrument.BindingManager.GetBoundProperties(this)
                        .FirstOrDefault(
                            binding =>
                            binding.DataItem == DataItemHelpers.GetDefaultPropertyDataItem(this)).Property;
                    builder.PropertyContext.PropertyFusions.Add(new PropertyFusion()
                    {
                        Element = this,
                        PropertyName = defaultPropertyId.Name,
                        PropertyValue = MergeScriptBuilder.CreateBoundPropertyReplacementFromString(Name.ToString())
                    });
                }

                XamlElement label = (XamlElement)GetBuddyElement(LabelBuddy);
                if (label != null)
                {
                    string labelNameParam = MergeScriptBuilder.CreateParameterReplacementFromString(label.Name.ToString());
                    string labelBaseName = label.Name.ToString().TrimEnd(digitTrimChars);
                    builder.AddParameter(label.Name.ToString(), "Type=Name;BaseName=" + MergeScriptBuilder.EscapeParameterDataString(labelBaseName));

                    // The control's and the label's BuddyProperties objects both receive fusions,
                    // so after the merge each refers to the other by its new name.
                    XamlElement buddyOwner = GetReferenceProperty(new PropertyIdentifier("BuddyProperties", typeof(BuddyReferenceProperties)));
                    XamlElement buddyReference = label.GetReferenceProperty(new PropertyIdentifier("BuddyProperties", typeof(BuddyReferenceProperties)));
                    builder.PropertyContext.PropertyFusions.Add(new PropertyFusion()
                    {
                        Element = buddyOwner,
                        PropertyName = "BuddyReferences",
                        PropertyValue = "Label," + labelNameParam
                    });
                    builder.PropertyContext.PropertyFusions.Add(new PropertyFusion()
                    {
                        Element = label,
                        PropertyName = "Name",
                        PropertyValue = labelNameParam
                    });
                    // The label's owner is written as the x:Name placeholder when one exists, else
                    // the name placeholder, which matches the XamlName lookup in the parameterless
                    // SetupLabels because Name and XamlName are equal in the latter case.
                    builder.PropertyContext.PropertyFusions.Add(new PropertyFusion()
                    {
                        Element = buddyReference,
                        PropertyName = "BuddyOwner",
                        PropertyValue = hasXName ? xNameParam : nameParam
                    });
                    // The label text is fused to the control's name placeholder, so the pasted
                    // label shows the new control name.
                    builder.PropertyContext.PropertyFusions.Add(new PropertyFusion()
                    {
                        Element = label,
                        PropertyName = "Text",
                        PropertyValue = nameParam
                    });

                    // Setup Label animations and events
                    (label as FrontPanelModelElement).ParameterizeAnimationsAndEvents(builder.PropertyContext, labelNameParam);
                }
            }


            // Setup animations and events
            ParameterizeAnimationsAndEvents(builder.PropertyContext, hasXName ? xNameParam : nameParam);
        }

        /// <summary>
        /// This will add final property handlers to animations and events
        /// </summary>
        /// <param name="propertyContext">The context for the merge system to store fusion rules.</param>
        /// <param name="xNamePlaceholder"> The placeholder string for xName.</param>
        private void ParameterizeAnimationsAndEvents(PropertyContext propertyContext, string xNamePlaceholder)
        {
            // Animations
            var resources = GetReferenceProperty(new PropertyIdentifier("Resources")) as ResourceDictionaryModelElement;
            // Both storyboards and events are matched against the current XamlName, whichever
            // placeholder is passed in, so they keep targeting this element after renaming.
            if (resources != null)
            {
                var allStoryboards = resources.Values.Where(
                  xe => xe.ReflectedType == typeof(Storyboard));

                // handle the TargetName properties
                foreach (var storyboard in allStoryboards)
                {
                    PropertyIdentifier targetNameProperty = new PropertyIdentifier(
                      "TargetName", typeof(Storyboard));
                    // iterate through storyboard elements to find a TargetName that equals desired xName

                    foreach (var targetAnimation in storyboard.Children.OfType<XamlElement>())
                    {
                        // A storyboard child whose TargetName is null or names another element is
                        // left unchanged.
                        if ((string)targetAnimation.GetValueProperty(targetNameProperty) ==
                          XamlName)
                        {
                            propertyContext.PropertyFusions.Add(new PropertyFusion()
                            {
                                Element = targetAnimation,
                                PropertyName = "TargetName",
                                PropertyValue = xNamePlaceholder
                            });
                        }
                    }
                }
            }

            // Events
            var events = GetReferenceProperty(new PropertyIdentifier("Events", typeof(EventProperties)));
            if (events != null)
            {
                var allEvents =
                  events.GetReferenceProperty(new PropertyIdentifier("Events")) as ListModelElement;
                if (allEvents != null)
                {
                    // Each event can add up to two fusions, one for its run-animation action and
                    // one for its set-property action, when either names this element.
                    foreach (XamlElement animationEvent in allEvents)
                    {
                        var animEvent = animationEvent.GetReferenceProperty(
                          new PropertyIdentifier("EventAnimationActionInfo"));
                        if ((string)animEvent.GetValueProperty(
                          new PropertyIdentifier("ControlName")) == XamlName)
                        {
                            propertyContext.PropertyFusions.Add(new PropertyFusion()
                            {
                                Element = animEvent,
                                PropertyName = "ControlName",
                                PropertyValue = xNamePlaceholder
                            });
                        }

                        var setPropertyEvent = animationEvent.GetReferenceProperty(
                          new PropertyIdentifier("EventSetPropertyActionInfo"));
                        if ((string)setPropertyEvent.GetValueProperty(
                          new PropertyIdentifier("ControlName")) == XamlName)
                        {
                            propertyContext.PropertyFusions.Add(new PropertyFusion()
                            {
                                Element = setPropertyEvent,
                                PropertyName = "ControlName",
                                PropertyValue = xNamePlaceholder
                            });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets items that should be added to the current merge script builder.
        /// This is used to select dependent parts that do not get included
        /// as rules in the builder.
        /// </summary>
        public virtual IEnumerable<Element> ItemsToAddToBuilder
        {
            get
            {
                // The default data item is put into the builder so the fusions that
                // AddFusedParameters adds for it refer to an element that is part of the merge.
                DataItem dataItem = DataItemHelpers.GetDefaultPropertyDataItem(this);
                if (dataItem != null)
                {
                    return new List<Element>() { dataItem };
                }
                return Enumerable.Empty<Element>();
            }
        }

        /// <summary>
        /// This will process fused merge items.
        /// </summary>
        /// <param name="resolver">The merge script resolver.</param>
        /// <param name="target">This will be the element being modified (Ex: FrontPanel)</param>
        public virtual void ProcessItem(MergeScriptResolver resolver, IMergeTarget target)
        {
            // check if we're serializing data subgroups, not just copy/paste
            VirtualInstrument vi = VirtualInstrument.GetVirtualInstrument(target as Element);
            SerializationReason reason;
            // Acts only when the merge target belongs to a virtual instrument and the merge data
            // carries a serialization reason; the reason value itself is not used.
            if (vi != null && SelectionTool.TryGetSerializationReason(resolver.Script.MergeData, out reason))
            {
                // This element's name as merged; it is both the comparison value and the default
                // new name for each bound item.
                string originalName = QualifiedName.ToStringOrDefault(Name);
                string oldName = originalName;

                // get a list of all bound elements
                var boundProperties = new List<Tuple<PropertyIdentifier, BindingExpression>>();
                // Bindings are collected first because the loop below may clear properties, which
                // would change SetProperties during enumeration. Bindings with an ElementName
                // point at elements, not data items, and are skipped.
                foreach (var prop in SetProperties)
                {
                    var binding = prop.Value as BindingExpression;
                    if (binding != null && String.IsNullOrEmpty(binding.ElementName))
                    {
                        boundProperties.Add(new Tuple<PropertyIdentifier, BindingExpression>(prop.Key, binding));
                    }
                }

                // look for the matching merge item for each binding
                foreach (var binding in boundProperties)
                {
                    // Find the parsed element that matches this binding
                    var result = resolver.ParsedItems.SingleOrDefault(item => (item.Element is DataItem) &&
                        QualifiedName.ToStringOrDefault(((DataItem)item.Element).Name) == binding.Item2.Path);

                    // look at the element name in the bindings path, if the result is null, this binding is bound
                    // to something outside of this group, and should be bound to nothing
                    if (result == null)
                    {
                        // clear the binding
                        ClearValueProperty(binding.Item1);
                    }
                    else
                    {
                        // set the data item's properties
                        DataItem boundItem = result.Element as DataItem;
                        // The merged data item starts with no call direction and a call index of
                        // -1.
                        boundItem.CallDirection = ParameterCallDirection.None;
                        boundItem.CallIndex = -1;

                        // get the new name of the item, this should always be set from above
                        string serializedName = QualifiedName.ToStringOrDefault(boundItem.Name);

                        // start off a bunch of guess logic
                        string newName = oldName;

                        // only guess at deserialization if the name has changed
                        if (serializedName != originalName)
                        {
                            // guess by checking where we currently are
                            newName = resolver.GetUniqueName(serializedName, new List<IQualifiedScope> { vi, vi.FrontPanel });
                        }

                        // set the new name
                        boundItem.Name = new QualifiedName(newName);
                        // The binding path is rewritten to the item's final name, so the binding
                        // follows the rename.
                        binding.Item2.Path = QualifiedName.ToStringOrDefault(boundItem.Name);
                    }
                }

                // La la la!  Let's clear this bad boy and forget if it ever happened
                ClearValueProperty(new PropertyIdentifier("ContextID", typeof(DataTemplateProxy)));
            }
        }
        #endregion

        #region IDesignerFrontPanelControl Members

        /// <summary>Gets the label.</summary>
        public TextBlockModelElement Label
        {
            get
            {
                // Null when there is no label buddy or it is not a TextBlockModelElement.
                return GetBuddyElement(LabelBuddy) as TextBlockModelElement;
            }
        }

        #endregion

        #region IPlacementNotify members

        /// <summary>
        /// Implements the interface method that is called after a place operation
        /// is complete.
        /// </summary>
        /// <param name="args">The event arguments.</param>
        public void Placed(PlacementReleaseEventArgs args)
        {
            // After a single new, non-pasted element is placed whose default data item has no data
            // accessors, this starts editing its visible label so the user can type a name at
            // once.
            var item = DataItemHelpers.GetDefaultPropertyDataItem(this);
            bool haveDataAccessors = item != null && item.DataAccessors.Any();

            if (args.Status == PlacementStatus.Placed && args.NewItems.Count() == 1 && !(args.IsPaste) &&
                !haveDataAccessors
                )
            {
                var designerItem = args.NewItems.First().View;
                var designer = DesignerEditControl.GetDesigner(designerItem);

                if (designer != null)
                {
                    if (Label != null && Label.GetBuddyElementVisible())
                    {
                        // get designer control for item
                        FrameworkElement labelVisual = designer.TryGetVisualForModel(Label);
                        TextTool textTool = TextTool.GetTextTool(designerItem); // used to start the content editing
                        if (textTool != null && labelVisual != null)
                        {
                            // Editing is queued on the host dispatcher rather than called inline,
                            // so it runs after this placement handler returns.
                            Host.Dispatcher.BeginInvoke(new NationalInstruments.Core.CheckAsyncOperationValid(NationalInstruments.Core.PlatformDispatcher.AsyncOperationAlwaysValid),
                              new Action(
                                () => textTool.EditText(labelVisual)
                                ));
                        }
                    }
                }
            }
        }

        #endregion

        #region ITextEditable members

        /// <summary>
        /// Base elements do not edit text: CanEditText is false, both EditText overloads return
        /// null, and GetText and SetText throw, so a subclass returning true here must override
        /// those too.
        /// </summary>
        public virtual bool CanEditText(FrameworkElement source)
        {
            return false;
        }

        public virtual void CustomizeTextBox(TextBox box)
        {
        }

        public virtual FrameworkElement EditText(FrameworkElement source, TextEditorNavigation navigate)
        {
            return null;
        }

        public virtual FrameworkElement EditText(FrameworkElement source)
        {
            return null;
        }

        public virtual void FinishEdit(FrameworkElement source)
        {
        }

        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "frontpanelmodelelement",
            Justification = "TODO")]
        public virtual string GetText(FrameworkElement source)
        {
            throw new InvalidOperationException("Can't edit text for base frontpanelmodelelement");
        }

        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "frontpanelmodelelement",
            Justification = "TODO")]
        public virtual void SetText(FrameworkElement source, string value)
        {
            throw new InvalidOperationException("Can't edit text for base frontpanelmodelelement");
        }
        #endregion

        public virtual bool ShowDefaultBindingEditor
        {
            get
            {
                // The default binding editor is hidden for elements inside a DataTemplateProxy.
                return !(Parent is DataTemplateProxy);
            }
        }

        #region IPathHelper members

        public virtual bool DropDefaultTerminal
        {
            get
            {
                return true;
            }
        }

        #endregion

        #region ISkinnable members

        public virtual bool IsCandidatePath
        {
            get
            {
                return false;
            }
        }

        #endregion

        /// <summary>
        /// Property indicating whether this front panel element wants to display a label.
        /// This should be overriden in elements that do not want labels.
        /// </summary>
        public bool ShowLabel
        {
            get
            {
                // Only Ellipse and Rectangle shapes omit a label; every other reflected type
                // reports true.
                return ReflectedType != typeof(Ellipse) && ReflectedType != typeof(Rectangle);
            }
        }

        /// <summary>
        /// At this level of the front panel containment hierarchy, should the parent be
        /// allowed to select the child?
        /// Note that this property is the opposite in sense to the IMouseSelectable property
        /// "CanContainSelection", but we need this closer to the element being selected.
        /// </summary>
        protected virtual bool CanSelectChild
        {
            get
            {
                // Read by Canvas children of this element in Selectable; subclasses return false
                // to stop such children being selected.
                return true;
            }
        }

        public override bool Selectable
        {
            get
            {
                // Order matters: any grouper ancestor forbids selection first; a Canvas then
                // defers to a FrontPanelModelElement parent's CanSelectChild; an element in a
                // DataTemplateProxy is always selectable; everything else falls to the base rule.
                if (GetAncestors().OfType<GrouperModelElement>().Any())
                {
                    return false;
                }
                if (ReflectedType == typeof(System.Windows.Controls.Canvas))
                {
                    return Parent == null || !(Parent is FrontPanelModelElement) ||
                        (Parent as FrontPanelModelElement).CanSelectChild;
                }
                if (Parent is DataTemplateProxy)
                {
                    return true;
                }
                return base.Selectable;
            }
        }

        public override bool FavorChildSelection
        {
            get
            {
                // Inside any grouper, child selection is not favored, which matches Selectable
                // returning false there.
                if (GetAncestors().OfType<GrouperModelElement>().Any())
                {
                    return false;
                }
                return base.FavorChildSelection;
            }
        }

        #region IResizableItem members

        /// <summary>
        /// At this level of the front panel containment hierarchy, should the parent be
        /// allowed to resize the child?
        /// </summary>
        protected virtual bool CanResizeChild
        {
            get
            {
                // Read by Canvas children of this element in Resizable; subclasses return false to
                // keep such children at fixed size.
                return true;
            }
        }

        public override bool Resizable
        {
            get
            {
                // Same order as Selectable without the DataTemplateProxy case: a grouper ancestor
                // forbids resizing, and a Canvas defers to its parent's CanResizeChild.
                if (GetAncestors().OfType<GrouperModelElement>().Any())
                {
                    return false;
                }
                if (ReflectedType == typeof(Canvas))
                {
                    return Parent == null || !(Parent is FrontPanelModelElement) ||
                        (Parent as FrontPanelModelElement).CanResizeChild;
                }
                return base.Resizable;
            }
        }
        #endregion

        #region IDropObject members

        public bool IsDropObject
        {
            get
            {
                // False at this level, so IsDroppable rejects this element unless a subclass
                // overrides it.
                return false;
            }
        }

        public static bool IsDroppable(XamlElement element)
        {
            // True when the element is a drop object and, recursively, every child is too; a drop
            // object with no children is droppable. Children must be XamlElements or the Cast
            // throws.
            bool result = false;
            IDropObject dropObject = element as IDropObject;
            if (dropObject != null && dropObject.IsDropObject)
            {
                if (element.Children.Count > 0)
                {
                    result = true;
                    foreach (var child in element.Children.Cast<XamlElement>())
                    {
                        if (!IsDroppable(child))
                        {
                            result = false;
                            break;
                        }
                    }
                }
                else
                {
                    result = true;
                }
            }
            return result;
        }
        #endregion

        #region IPropertyEdit

        public bool ShouldPropertyEdit(IEnumerable<IPropertyEdit> selectedItems)
        {
            // False only when the owner is an IPropertyEdit that is in the selection, so a
            // selected label is not edited separately from its selected control.
            IPropertyEdit propertyEdit = GetOwnerElement() as IPropertyEdit;
            return propertyEdit == null || !selectedItems.Contains(propertyEdit);
        }
        #endregion

        public virtual System.Nullable<bool> IsControl()
        {
            // Returns null here, and SwitchControlAndIndicator returns false; subclasses with
            // control or indicator roles override both.
            return null;
        }

        public virtual bool SwitchControlAndIndicator(bool toIndicator)
        {
            return false;
        }

        public ResizeDirection ResizeDirections
        {
            get
            {
                // allow no resizing for buttons in cases with templates
                if (Parent is DataTemplateProxy)
                {
                    // Elements inside a DataTemplateProxy cannot be resized in either direction;
                    // all others can be resized both ways.
                    return ResizeDirection.None;
                }
                return ResizeDirection.Both;
            }
        }
    }
}
