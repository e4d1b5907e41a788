/*
 * Models one XAML object as a store of property expressions and mirrors that store onto any number
 * of live WPF views, each held as a proxied entry with an id. An element with no entries is a pure
 * model: reads then fall back to type defaults, and writes touch only the store. When a view is
 * added, every stored expression is pushed into it. Later writes update the store, push to each
 * entry and, when asked, enlist undo items with the transaction recruiter. The owner
 * (OwningXamlElement, else Parent) decides which model, transaction manager, resource lookup and
 * XAML name scope apply, so ownership should be set before the element is used in a tree. The
 * qualified name and the XAML name are kept in step and registered in the nearest IXamlScope.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Text;
using NationalInstruments.SourceModel.PropertyEditing;
using NationalInstruments.SourceModel.DataTypes;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Composition;
using System.Xml.Serialization;
using System.Xml;
using NationalInstruments.Core;
using System.IO;
using System.Reflection;
using System.Windows.Controls;
using System.Text.RegularExpressions;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using NationalInstruments.SourceModel.Naming;
using QualifiedName = NationalInstruments.SourceModel.Naming.QualifiedName;
using NationalInstruments.Core.Restricted;
using Binding = System.Windows.Data.Binding;

namespace NationalInstruments.SourceModel.Modeling.Proxy
{
    /// <summary>
    /// An element reaches its views through ProxiedObjectManager and holds its own settings in
    /// _setProperties. The manager starts as a null manager, so a new element behaves as a pure
    /// model until views are added.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "TODO")]
    public class XamlElement : Content, NationalInstruments.SourceModel.PropertyEditing.IPropertyEdit, INotifyPropertyChanged, INameable, IQualifiedObject,
        IPropertyResolver, IEditingElementPropertyDiscriminator
    {
    /// <summary>
    /// Backs ReflectedType, so it decides which CLR and dependency properties can be looked up,
    /// converted or pushed.
    /// </summary>
    private Type _receivedType;
    /// <summary>
    /// Checked before Parent when resolving the model, transactions and resources, so a
    /// property-valued element follows the element that holds it rather than its tree parent.
    /// </summary>
    private XamlElement _owningProxy;
    /// <summary>
    /// Makes sure that many InvalidateArrange calls inside one atomic action subscribe only one
    /// deferred handler.
    /// </summary>
    private bool _pendingInvalidateArrange;

    /// <inheritdoc/>
    public override IModel Model
    {
        // The owner wins over Parent. If that element is itself an IModel it is returned directly,
        // otherwise its own Model is used, and an element with neither owner nor parent has no
        // model.
        get { Element rootElement = OwningXamlElement ?? Parent; IModel compilationContext = rootElement as IModel; return rootElement != null ? (compilationContext ?? rootElement.Model) : null; }
    }

    /// <summary>
    /// The proxy that owns this proxy.
    /// </summary>
    [Todo("Alex Morgan", "Need to ditch _owningProxy and set up property-owner relationships via parent-child.")]
    public XamlElement OwningXamlElement
    {
        get { return _owningProxy; }
        protected internal set
        {
            //Assume this will be done during parse, before it adds to its parent
            _owningProxy = value;
            // If the base releases a recruiter that gathered items while the element was
            // unattached, it is merged into the new owner's recruiter so those items join the
            // owner's transaction.
            ITransactionRecruiter recruiter = ReleaseUnattachedRecruiter();
            if (recruiter != null)
                _owningProxy.TransactionRecruiter.MergeRecruiter(recruiter);
        }
    }

    /// <summary>
    /// Assigned from outside this class, and every reflection-based lookup here reads it through
    /// ReflectedType.
    /// </summary>
    internal Type ReceivedType
    {
        get { return _receivedType; }
        set { _receivedType = value; }
    }

    /// <summary>
    /// Gets or sets the composition host for this element.
    /// </summary>
    public ICompositionHost Host { get; set; }

    /// <summary>
    /// Used to build model elements for values found on views, in RecursiveCreateModelElement and
    /// GetReferenceProperty. It must be assigned before those methods run.
    /// </summary>
    internal XamlElementFactory Factory { get; set; }

    /// <inheritdoc />
    public override ITransactionRecruiter TransactionRecruiter
    {
        get
        {
            // Resolution order is owner, then Parent, then the base recruiter, so all
            // property-valued elements share the recruiter of the element at the top.
            if (_owningProxy != null)
                return _owningProxy.TransactionRecruiter;
            if (Parent != null)
                return Parent.TransactionRecruiter;
            return base.TransactionRecruiter;
        }
    }

    /// <inheritdoc />
    public override ITransactionManager TransactionManager
    {
        get
        {
            // Same order as the recruiter, but a detached element returns null here. Callers such
            // as InvalidateArrange and SetName dereference the result, so they need an attached
            // element.
            if (_owningProxy != null)
                return _owningProxy.TransactionManager;
            if (Parent != null)
                return Parent.TransactionManager;
            return null;
        }
    }

    /// <summary>
    /// The element's own record of what was set, mapped from property to expression. Pushes to
    /// views, XAML output (PropertyEnumerator), descendant walks and undo items all read or replace
    /// entries here.
    /// </summary>
    private readonly Dictionary<PropertyIdentifier, PropertyExpression> _setProperties = new Dictionary<PropertyIdentifier, PropertyExpression>();

    public XamlElement()
    {
        // Field setup lives in InitMembers so each constructor path starts from the same
        // pure-model state.
        InitMembers();
    }

    private void InitMembers()
    {
        _receivedType = null;
        _owningProxy = null;
        // Holds the qualified name and parent scope behind Name and ParentScope.
        _nameHelper = new EmbeddedQualifiedObject(this);
        ProxiedObjectManager = new NullProxiedObjectManager();
        NoSave = false;
        // Routes every change of Children to the virtual OnChildrenChanged, which does nothing
        // unless a subclass overrides it.
        Children.CollectionChanged += OnChildrenChanged;
        RequiresAncestorDeleting = true;
    }

    /// <summary>
    /// Initializes a newly generated XamlElement with information from the given XamlElement.
    /// </summary>
    /// <param name="source">The XamlElement from which information will be taken.</param>
    public virtual void InitializeFromXamlElement(XamlElement source)
    {
        // Values are copied only when the target type has the property. A null is copied only for
        // reference or nullable property types, and mismatched types go through conversion; a failed conversion
        // drops the value. Other expressions are re-created or shared as they stand.
        foreach (var kvp in source._setProperties)
        {
            // Only plain values that are actually set take the type-checked path; unset values and
            // every other expression kind go to the else branch.
            var item = kvp.Value as ValueExpression;
            if (item != null && !item.IsValueUnset)
            {
                var value = item.Value;

                var propertyType = GetPropertyType(kvp.Key);
                bool doAssignment = true;

                if (propertyType == null)
                {
                    doAssignment = false;
                }
                else if (value == null)
                {
                    // For example, a null for an int property is dropped, while a null for an int?
                    // or a string property is copied.
                    doAssignment = !propertyType.IsValueType || Nullable.GetUnderlyingType(propertyType) != null;
                }
                else
                {
                    var valueType = value.GetType();
                    if (!propertyType.IsAssignableFrom(valueType))
                    {
                        // A value that is not assignable goes through TryConvertPropertyValue with
                        // the source element, so overrides can use it. The converted result
                        // replaces value only when the call returns true.
                        doAssignment = TryConvertPropertyValue(item.Value, kvp.Key, propertyType, source, out value);
                    }
                }

                if (doAssignment)
                    SetValueProperty(kvp.Key, value, false);
            }
            else
            {
                var modelExpression = kvp.Value as ModelExpression;
                if (modelExpression != null)
                {
                    // A model-valued property is deep-copied by writing it out as XAML and parsing
                    // it back, so the new element does not share the source's model.
                    var model = CopyModelAndChildren(source.Host, modelExpression.Model, source, kvp.Key.FullName);
                    //If the model isn't clonable, it won't be copied => don't set it.
                    if (model != null)
                    {
                        ModelExpression property = new ModelExpression(model);
                        _setProperties[kvp.Key] = property;
                    }
                }
                else
                    _setProperties[kvp.Key] = kvp.Value;
            }
        }
        // Goes through the Name setter, so the copied name is made a valid identifier and, inside
        // a XAML scope, made unique.
        Name = source.Name;
        Key = source.Key;
    }

    /// <summary>
    /// Walks a live object graph by reflection and builds or reuses model elements for its
    /// reference-typed properties. previousElements maps each visited object to its model so that
    /// shared or cyclic references are handled once.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
    public virtual void RecursiveCreateModelElement(object item, Dictionary<object, XamlElement> previousElements)
    {
        foreach (PropertyInfo prop in ReflectionHelpers.GetPropertiesForType(item.GetType()))
        {
            // Only properties of non-string, non-interface class types outside any namespace
            // containing "System", with no type converter and a public setter, are walked; values
            // with a converter can be written as text instead.
            if (!prop.PropertyType.IsValueType
                && !prop.PropertyType.IsPrimitive
                && !prop.PropertyType.IsInterface
                && prop.PropertyType != typeof(string)
                && !prop.PropertyType.Namespace.Contains("System")
                && ReflectionHelpers.GetTypeConverterAttributeForType(prop.PropertyType) == null
                && prop.GetSetMethod() != null)
            {
                object propVal = prop.GetValue(item, null);

                //Bail on properties we can't get/set, have no value or are items we've already added to the proxy
                if (propVal != null && !previousElements.ContainsKey(propVal))
                {
                    PropertyIdentifier ident = new PropertyIdentifier(prop.Name);

                    // Reuses a model the element already has for this property; anything that is
                    // not a XamlElement counts as no model.
                    XamlElement expression = CurrentPropertyValue(ident) as XamlElement;
                    //If there was a 'null' placeholder or not an existing proxy, create a new one and set the property
                    var currentValue = expression;

                    if (currentValue == null)
                    {
                        //If the property can't be written, use a reference property instead of setting a new value.
                        if (!prop.CanWrite)
                        {
                            currentValue = GetReferenceProperty(ident, true);
                        }
                        else
                        {
                            currentValue = Factory.CreateModelElement(propVal);
                            SetValueProperty(ident, currentValue);
                        }
                    }

                    // Recorded before descending, so a cycle that comes back to propVal is stopped
                    // by the ContainsKey check above.
                    previousElements[propVal] = currentValue;
                    if (currentValue is ListModelElement)
                    {
                        ListModelElement listElement = currentValue as ListModelElement;
                        IList list = propVal as IList;
                        // The cast assumes a list model stands for an IList value. An empty list
                        // adds nothing.
                        if (list.Count > 0)
                        {
                            var addedItems = new List<object>();
                            foreach (object obj in list)
                            {
                                //Stop at the first value-type item; only reference items are added to the list model.
                                if (obj.GetType().IsValueType)
                                    break;
                                addedItems.Add(obj);
                            }
                            // Items are gathered first and added afterwards, so the list is fully
                            // enumerated before AddObject runs.
                            foreach (var obj in addedItems)
                                listElement.AddObject(obj);
                        }
                    }
                    else
                        currentValue.RecursiveCreateModelElement(propVal, previousElements);
                }
            }
        }
    }

    /// <summary>
    /// Copies oldModel by writing it out as a design-time XAML fragment and parsing that text back
    /// into a fresh element. It returns null when the writer produced only whitespace, which
    /// callers take as not copyable.
    /// </summary>
    protected XamlElement CopyModelAndChildren(ICompositionHost host, XamlElement oldModel, XamlElement source, string propertyFullName)
    {
        // Fragment conformance with no declaration lets the generator write a lone element without
        // a document wrapper.
        XmlWriterSettings settings = new XmlWriterSettings { Indent = true, IndentChars = "    ", OmitXmlDeclaration = true, ConformanceLevel = ConformanceLevel.Fragment };
        bool isEvent = propertyFullName == "EventProperties.Events";

        string xamlString;
        using (StringWriter stringWriter = new StringWriter(CultureInfo.InvariantCulture))
        using (XmlWriter xmlWriter = XmlWriter.Create(stringWriter, settings))
        {
            XamlModelGenerator generator = host.GetExportedValue<XamlModelGenerator>();
            generator.Initialize(xmlWriter, XamlGeneratorOption.DesignTime, PropertyContext.EmptyContext);

            generator.GenerateXamlElement(oldModel, XamlGeneratingHints.WriteDescendantNamespaces | XamlGeneratingHints.DesignTime);

            xmlWriter.Flush();

            xamlString = stringWriter.ToString();
        }
        //Event elements get wrapped in an element carrying an unnecessary xmlns attribute.
        //It causes errors in the files if the only instance is deleted and a recompile is done, so the wrapper is stripped.
        if (isEvent)
        {
            // Singleline lets the dot match newlines, and the greedy group keeps everything
            // between the end of the first opening tag and the start of the last closing tag. So
            // "<Outer a='1'><Inner/></Outer>" becomes "<Inner/>".
            Regex namespaceRemoval = new Regex(@"^\s*<[^>]+>(.+)</[^>]+>\s*$", RegexOptions.Singleline);
            xamlString = namespaceRemoval.Replace(xamlString, "$1");
        }

        if (!string.IsNullOrWhiteSpace(xamlString))
        {
            var parser = host.CreateInstance<XamlModelParser>();
            ModelParserOptions options = new ModelParserOptions { LoadingLevel = ModelLoadingLevel.PureModel };
            parser.Initialize(xamlString);
            var elem = parser.ParseXamlElement();

            // The owner is set to the source first so that InitializeFromXamlElementModelProperty
            // runs while the copy resolves through the old context. It is then moved to this
            // element, which holds the copy.
            elem.OwningXamlElement = source;
            elem.InitializeFromXamlElementModelProperty(host, oldModel);
            elem.OwningXamlElement = this;
            return elem;
        }
        return null;
    }

    /// <summary>
    /// Handles extra changes needed to this element based on the model it's copying.
    /// </summary>
    /// <param name="host">the composition host.</param>
    /// <param name="oldModel">the old model from which copying occurred.</param>
    protected virtual void InitializeFromXamlElementModelProperty(ICompositionHost host, XamlElement oldModel)
    { }

    [SuppressMessage("Microsoft.Design", "CA1007:UseGenericsWhereAppropriate", Justification="Notappropriatehere.")]
    [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Property", Justification = "TODO")]
    protected virtual bool TryConvertPropertyValue(object propertyValue, PropertyIdentifier property, Type destinationType, XamlElement source, out object newValue)
    {
        try
        {
            newValue = Convert.ChangeType(propertyValue, destinationType, CultureInfo.InvariantCulture);
            return true;
        }
        catch (InvalidCastException)
        {
            newValue = null;
        }
        catch (FormatException)
        {
            newValue = null;
        }
        catch (OverflowException)
        {
            newValue = null;
        }
        catch (ArgumentNullException)
        {
            newValue = null;
        }
        return false;
    }

    //Virtual protected to adjust element properties after all subelements have been created (for Grid, etc.)
    internal void DoFinishInitializing()
    {
        // Called once all sub-elements exist, so overrides can adjust properties that depend on
        // children.
        FinishInitializing();
    }
    protected virtual void FinishInitializing()
    { }

    /// <summary>
    /// The component in charge of managing proxied objects.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Proxied", Justification = "TODO")]
    public IProxiedObjectManager ProxiedObjectManager { get; internal set; }

    /// <summary>
    /// Gets the first proxied object of this element.
    /// </summary>
    [Obsolete("The ProxiedObject property is no longer supported.")]
    public virtual object ProxiedObject
    {
        // Only the first entry is returned; elements with several views expose the rest through
        // ProxiedObjects.
        get { return ProxiedObjects.FirstOrDefault(); }
    }

    /// <summary>
    /// Gets a proxied object from a view.
    /// </summary>
    /// <param name="reference">The view to look up the original (unless already the reference).</param>
    /// <returns>The object corresponding to the view passed in.</returns>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Proxied", Justification = "TODO")]
    public virtual object ProxiedObjectFromReference(object reference)
    {
        // Either side of an entry matches, so passing the presenter Grid or the control inside it
        // both give the control back. Null is returned when no entry matches.
        var element = ProxiedObjectManager.ProxiedEntries.FirstOrDefault(entry => (entry.EditingElement == reference) || (entry.ProxiedElement == reference));
        return element != null ? element.ProxiedElement : null;
    }

    public virtual object EditingElementFromReference(object reference)
    {
        // Same match as ProxiedObjectFromReference, but returns the editing side, which is the
        // presenter when one was created.
        var element = ProxiedObjectManager.ProxiedEntries.FirstOrDefault(entry => (entry.EditingElement == reference) || (entry.ProxiedElement == reference));
        return element != null ? element.EditingElement : null;
    }

    /// <summary>
    /// Gets all of the objects that are currently proxied by this XamlElement.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Proxied", Justification = "TODO")]
    protected internal IEnumerable<object> ProxiedObjects
    {
        get { return ProxiedObjectManager.ProxiedEntries.Select(e => e.ProxiedElement); }
    }

    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Proxied", Justification = "TODO")]
    protected internal IEnumerable<ProxiedElementEntry> ProxiedEntries
    {
        get { return ProxiedObjectManager.ProxiedEntries; }
    }

    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Proxied", Justification = "TODO")]
    protected internal ProxiedElementEntry GetProxiedEntryById(int id)
    {
        return ProxiedObjectManager.GetProxiedEntry(id);
    }

    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Proxied", Justification = "TODO")]
    protected internal ProxiedElementEntry GetProxiedEntryById(int id, bool createIfNotExists)
    {
        if (createIfNotExists)
        {
            // Creates the entry only when no entry has that id, so repeated calls with the same id
            // reuse one view.
            if (!ProxiedObjectManager.ProxiedEntries.Any(entry => entry.Id == id))
                AddProxiedObject(id);
        }
        return GetProxiedEntryById(id);
    }

    /// <summary>
    /// Shows whether or not the proxy element represents a PureModel, which means no views have ever been proxied.
    /// </summary>
    public bool IsPureModel
    {
        // True exactly when the manager has no entries, which switches GetValueProperty and
        // CurrentPropertyValue to their model-only fallbacks.
        get { return !ProxiedObjectManager.ProxiedEntries.Any(); }
    }

    /// <summary>
    /// Called for each entry the manager adds. It fills a new view with the element's stored state
    /// so the view matches the model from its first use.
    /// </summary>
    internal virtual void DoAddProxiedObject(ProxiedElementEntry entry)
    {
        //Elements inside data templates don't get their known properties pushed.
        if (entry.ProxiedElement != null && !(Parent is DataTemplateProxy))
            PushKnownProperties(entry);
    }

    /// <summary>
    /// Called when a proxied element gets synchronized with XamlElement.
    /// </summary>
    /// <remarks>
    /// Only one proxied element of any given XamlElement can be synchronized at any one time.
    /// </remarks>
    /// <param name="entry">Describes the element that got synchronized.</param>
    protected internal virtual void OnViewAdded(ProxiedElementEntry entry)
    {
    }

    /// <summary>
    /// Called when a proxied element gets unsynchronized with XamlElement.
    /// </summary>
    /// <remarks>
    /// Only one proxied element of any given XamlElement can be synchronized at any one time.
    /// </remarks>
    /// <param name="entry">Describes the element that got unsynchronized.</param>
    protected internal virtual void OnViewRemoved(ProxiedElementEntry entry)
    {
    }

    /// <summary>
    /// Removes a view from the model with this element as its designated presenter.
    /// </summary>
    /// <remarks>
    /// A null view is silently accepted.
    /// </remarks>
    /// <param name="view">The view to remove from this XamlElement.</param>
    public void RemoveView(DependencyObject view)
    {
        // Returns before the lookup so a null view never matches an entry whose editing element
        // has no parent.
        if (view == null)
            return;

        //Must use the validated path since we can't guarantee that it's a DependencyObject or has a parent.
        var viewEntry = ProxiedObjectManager.ProxiedEntries.FirstOrDefault(entry => entry.ProxiedElement is DependencyObject
            && VisualTreeWalker.GetParent(entry.EditingElement as DependencyObject) == view);
        // Only the first matching entry is removed, and the removal also cascades to child and
        // property models.
        if (viewEntry != null)
            RemoveProxiedEntryById(viewEntry.Id);
    }

    /// <summary>
    /// Removes the entry with this id from this element, then from every child XamlElement and from
    /// qualifying property models, so one view's proxies are dropped across the whole subtree.
    /// </summary>
    protected internal virtual void RemoveProxiedEntryById(int id)
    {
        ProxiedObjectManager.RemoveProxiedObject(id);

        //This only removes the proxied entry from children
        //but children that are referenced twice or structures with circular references require special handling.
        //Currently only the child is removed and the parent is let go, leaving the child model hanging
        //around with a PureModel ProxiedObjectManager.
        foreach (XamlElement child in Children.OfType<XamlElement>())
        {
            child.RemoveProxiedEntryById(id);
        }
        foreach (ModelExpression model in _setProperties.Values.OfType<ModelExpression>())
        {
            //Only models that hold exactly one more entry than this element are cleaned up here.
            if (model.Model != null && model.Model.ProxiedObjectManager.ProxiedEntries.Count() == ProxiedObjectManager.ProxiedEntries.Count() + 1)
                model.Model.RemoveProxiedEntryById(id);
        }
    }

    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Proxied", Justification = "TODO")]
    protected void ClearProxiedObjects()
    {
        ProxiedObjectManager.ClearProxiedObjects();
    }

    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "proxied", Justification = "TODO")]
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Proxied", Justification = "TODO")]
    protected virtual ProxiedElementEntry CreateProxiedObject(int proxiedEntryId)
    {
        // The factory builds the entry for ReflectedType; the requested id is stamped afterwards
        // so entries match across related elements.
        ProxiedElementEntry entry = XamlElementFactory.CreateProxyInstance(this, ReflectedType);
        entry.Id = proxiedEntryId;
        return entry;
    }

    /// <summary>
    /// Proxies the object attached to this element.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Proxied", Justification = "TODO")]
    public virtual ProxiedElementEntry AddProxiedObject()
    {
        // The new id is the current entry count, so the first view gets id 0 and the next gets 1.
        return AddProxiedObject(ProxiedObjectManager.ProxiedEntries.Count());
    }

    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "proxied", Justification = "TODO")]
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Proxied", Justification = "TODO")]
    protected internal virtual ProxiedElementEntry AddProxiedObject(int proxiedObjectId)
    {
        try
        {
            ProxiedElementEntry entry = CreateProxiedObject(proxiedObjectId);
            ProxiedObjectManager.AddProxiedObject(entry);
            return entry;
        }
        catch (MissingMethodException)
        {
            //If the type can't be instantiated, proxy the existing value the owner holds for this model instead.
            XamlElement parent = (Parent ?? OwningXamlElement) as XamlElement;
            // Single requires the owner to hold exactly one model expression whose model is this
            // element; zero or several matches throw. An element with neither parent nor owner
            // cannot take this path.
            var matchingKvp = parent._setProperties.Single(kvp => kvp.Value is ModelExpression && (kvp.Value as ModelExpression).Model == this);
            PropertyIdentifier matchingIdent = matchingKvp.Key;
            // Proxies the value the owner's view already holds for that property, with no
            // presenter created from a template.
            ProxiedElementEntry entry = CreateProxyEntry(parent.GetValueProperty(matchingIdent), false, proxiedObjectId);
            ProxiedObjectManager.AddProxiedObject(entry);
            return entry;
        }
    }
    
    /// <summary>
    /// Proxies the object attached to this element.
    /// </summary>
    /// <param name="proxiedObject">The object to proxy.</param>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Proxied", Justification = "TODO")]
    [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "object", Justification = "We'llrenametheproxiedobjectconceptanyway.")]
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "proxied", Justification = "TODO")]
    public void AddProxiedObject(object proxiedObject)
    {
        //This overload is only really used for ChildXamlProxy's  GetForWindow.
        //We don't want consumers to use it.
        AddProxiedObject(proxiedObject, false, ProxiedObjectManager.ProxiedEntries.Count());
    }

    [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "object", Justification = "We'llrenametheproxiedobjectconceptanyway.")]
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Proxied", Justification = "TODO")]
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "proxied", Justification = "TODO")]
    protected internal void AddProxiedObject(object proxiedObject, bool fromTemplate, int proxiedObjectId)
    {
        ProxiedElementEntry entry = CreateProxyEntry(proxiedObject, fromTemplate, proxiedObjectId);
        // The check runs after CreateProxyEntry, so an object that is not assignable to
        // ReflectedType throws ArgumentException without being added to the manager.
        if (ReflectedType.IsAssignableFrom(proxiedObject.GetType()))
            ProxiedObjectManager.AddProxiedObject(entry);
        else
            throw new ArgumentException("Cannot add a proxied object of type " + proxiedObject.GetType() + ".");
    }

    internal void RefreshProperty(PropertyIdentifier property)
    {
        // Pure models have no views to refresh, so nothing happens.
        if (!IsPureModel)
        {
            XamlElement element = GetReferenceProperty(property);
            if (element != null)
            {
                _setProperties[property] = new ModelExpression(element);
                // Each view gets the referenced model's proxied element with the same id, and
                // GetProxiedEntryById creates that entry on demand so the child has a view for
                // every id this element has.
                ProxiedObjectManager.PushPropertyToAll(property, false, (entry) => element.GetProxiedEntryById(entry.Id, true).ProxiedElement);
            }
            else
            {
                _setProperties.Remove(property);
                // Without a reference model the stored expression is dropped and null is pushed to
                // every view.
                ProxiedObjectManager.PushPropertyToAll(new PropertyPushInfo { Property = property, Value = null, FavorDependencyProperty = false });
            }
        }
    }

    /// <summary>
    /// Notifies the model that a property has been updated on a proxied object.
    /// </summary>
    /// <remarks>
    /// Does nothing by default and is provided for subclasses to override.
    /// </remarks>
    /// <param name="entry">Describes the view whose property was updated.</param>
    /// <param name="property">The identifier of the property that was updated.</param>
    /// <param name="propertyValue">The value that was saved into the view.</param>
    [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Property", Justification = "TODO")]
    protected internal virtual void OnPropertyPushed(ProxiedElementEntry entry, PropertyIdentifier property, object propertyValue)
    {
    }

    /// <summary>
    /// The two interface members only forward to the virtual versions, so subclasses change routing
    /// by overriding those.
    /// </summary>
    bool IEditingElementPropertyDiscriminator.ShouldPushPropertyToProxyElement(PropertyIdentifier identifier, ProxiedElementEntry entry)
    {
        return ShouldPushPropertyToProxyElement(identifier, entry);
    }

    bool IEditingElementPropertyDiscriminator.ShouldPushPropertyToEditingElement(PropertyIdentifier identifier, ProxiedElementEntry entry)
    {
        return ShouldPushPropertyToEditingElement(identifier, entry);
    }

    /// <summary>
    /// Decides whether a property goes to the view object itself. Together with
    /// ShouldPushPropertyToEditingElement it splits properties between the control and its
    /// presenter.
    /// </summary>
    protected virtual bool ShouldPushPropertyToProxyElement(PropertyIdentifier identifier, ProxiedElementEntry entry)
    {
        // Name normally goes to the view. It is held back only when the reflected type's Name is
        // FrameworkElement's own, so in that case neither side receives it.
        if (identifier == PropertyIdentifier.NameIdentifier)
        {
            var propertyInfo = identifier.GetPropertyObject(ReflectedType, false) as PropertyInfo;
            if (propertyInfo != null && propertyInfo.DeclaringType == typeof(FrameworkElement))
                return false;
            return true;
        }

        // With no presenter the view is also the editing element, so every property lands on it.
        if (entry.EditingElement == entry.ProxiedElement)
            return true;
        if (identifier.AttachedType == typeof(DataTemplateProxy))
            return true;
        if (identifier.AttachedType == ReflectedType)
            return true;
        // Attached properties owned by DataTemplateProxy or by the reflected type itself stay on
        // the view; attached properties of any other type, such as a panel's row, are routed to
        // the presenter.
        if (identifier.AttachedType != null)
            return false;

        // Margin, the alignments and the two transforms are withheld from the view here because
        // ShouldPushPropertyToEditingElement sends them to the presenter.
        if (identifier == PropertyIdentifier.Margin)
            return false;
        if (identifier == PropertyIdentifier.HorizontalAlignment || identifier == PropertyIdentifier.VeritcalAlignment)
            return false;
        if (identifier == PropertyIdentifier.RenderTransform || identifier == PropertyIdentifier.LayoutTransform)
            return false;

        return true;
    }

    /// <summary>
    /// The mirror of ShouldPushPropertyToProxyElement for every identifier except Name, which the
    /// presenter never receives.
    /// </summary>
    protected virtual bool ShouldPushPropertyToEditingElement(PropertyIdentifier identifier, ProxiedElementEntry entry)
    {
        if (identifier == PropertyIdentifier.NameIdentifier)
            return false;

        if (entry.EditingElement == entry.ProxiedElement)
            return false;
        if (identifier.AttachedType == typeof(DataTemplateProxy))
            return false;
        if (identifier.AttachedType == ReflectedType)
            return false;
        if (identifier.AttachedType != null)
            return true;

        if (identifier == PropertyIdentifier.Margin)
            return true;
        if (identifier == PropertyIdentifier.HorizontalAlignment || identifier == PropertyIdentifier.VeritcalAlignment)
            return true;
        if (identifier == PropertyIdentifier.RenderTransform || identifier == PropertyIdentifier.LayoutTransform)
            return true;

        return false;
    }

    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "TODO")]
    private class DelayedPropertyEntry
    {
        public PropertyIdentifier Identifier { get; set; }
        public object Value { get; set; }
        public bool FavorDependencyProperty { get; set; }
    }

    /// <summary>
    /// Pushes every stored expression into one new entry, passing true where per-property updates
    /// on all entries pass false.
    /// </summary>
    private void PushKnownProperties(ProxiedElementEntry entry)
    {
        //A very (in)convenient way to force HasResource to initialize the _Resources model
        //so that subelements have it ready when they become proxies after this point.
        HasResource(string.Empty);

        foreach (var kvp in _setProperties)
        {
            // Each expression writes its own value kind, whether plain value, model, binding or
            // markup, into the view.
            kvp.Value.UpdateProxiedEntry(this, entry, kvp.Key, true);
        }
    }

    [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
    protected internal override void OnAncestorChanged(Element newAncestor, Element oldAncestor)
    {
        base.OnAncestorChanged(newAncestor, oldAncestor);

        // Only a XamlElement ancestor can carry a scope; the name is unregistered from the old
        // scope before any new scope sees it.
        var oldScope = oldAncestor is XamlElement ? (oldAncestor as XamlElement).XamlScope : null;
        if (oldScope != null && !string.IsNullOrEmpty(XamlName))
            oldScope.UnregisterName(XamlName);

        if (XamlScope != null)
        {
            // Only on first entry into a scope, when there was no old scope, is a clashing name
            // replaced by a unique one. Moves between scopes keep the name and register it as is.
            if (oldScope == null && !string.IsNullOrEmpty(XamlName))
            {
                var existingName = XamlScope.FindName(XamlName);
                if (existingName != null && existingName != this)
                    XamlName = XamlScopeHelpers.MakeUniqueName(XamlScope, XamlName);
            }
            // The FindName check avoids registering the same element twice under one name.
            if (!string.IsNullOrEmpty(XamlName) && XamlScope.FindName(XamlName) != this)
                XamlScope.RegisterName(this, XamlName);

            IEnumerable<KeyValuePair<PropertyIdentifier, PropertyExpression>> selectedBindings =
                _setProperties.Where(kvp => kvp.Value is BindingExpression && (kvp.Value as BindingExpression).BindingSource == null);
            foreach (var kvp in selectedBindings)
            {
                var expr = kvp.Value as BindingExpression;
                expr.BindingSource = XamlScope.FindName(expr.ElementName);
                if (expr.BindingSource != null)
                {
                    // Bindings are applied to views only for dependency properties, since WPF
                    // bindings can only target those.
                    var property = kvp.Key.GetPropertyObject(ReflectedType, true) as DependencyProperty;
                    if (property != null)
                        foreach (var model in ProxiedEntries)
                            SetElementNameBinding(expr, model, property);
                }
            }
        }
    }

    protected override void OnDiscard()
    {
        // Always removes the current first entry, because each removal changes the collection.
        // Every removal also cascades to children before the base discard runs.
        while (ProxiedEntries.Any())
        {
            RemoveProxiedEntryById(ProxiedEntries.First().Id);
        }
        base.OnDiscard();
    }

    [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
    private void SetElementNameBinding(BindingExpression expr, ProxiedElementEntry entry, DependencyProperty property)
    {
        FrameworkElement element = entry.ProxiedElement as FrameworkElement;

        // Nothing is bound when the view is not a FrameworkElement, the source is unresolved or
        // the source has no views.
        if (element != null && expr.BindingSource != null && !expr.BindingSource.IsPureModel)
        {
            Binding binding = new Binding();
            // The WPF binding source is the source model's view with the same id, so each view
            // binds to its matching counterpart.
            binding.Source = expr.BindingSource.GetProxiedEntryById(entry.Id).ProxiedElement;
            binding.Path = new PropertyPath(expr.Path);
            element.SetBinding(property, binding);
        }
    }

    public void UpdateElementNameBindings(string oldElementName, string newElementName)
    {
        // An empty new name changes nothing, and matching bindings keep the old ElementName.
        if (!string.IsNullOrEmpty(newElementName))
        {
            var propertyExpressions = _setProperties.Where(kvp => kvp.Value is BindingExpression && (kvp.Value as BindingExpression).ElementName == oldElementName);
            foreach (var kvp in propertyExpressions)
            {
                var expr = kvp.Value as BindingExpression;
                expr.ElementName = newElementName;
                var property = kvp.Key.GetPropertyObject(ReflectedType, true) as DependencyProperty;
                foreach (var model in ProxiedEntries)
                    SetElementNameBinding(expr, model, property);
            }
        }
    }

    public void ClearElementNameBindings()
    {
        // ToList takes a snapshot first, because ClearValueProperty removes keys from the
        // dictionary being filtered.
        var properties = _setProperties.Where(kvp => kvp.Value is BindingExpression).ToList();
        foreach (var prop in properties)
        {
            // Cleared with transactions, so the removals can be undone.
            ClearValueProperty(prop.Key, true);
        }
    }

    internal virtual string ElementName
    {
        // The base setter ignores values; the element name always follows ReflectedType unless a
        // subclass overrides it.
        get { return ReflectedType.Name; }
        set { }
    }

    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Ident", Justification = "TODO")]
    protected virtual object CurrentPropertyValue(PropertyIdentifier propIdent)
    {
        PropertyExpression expression;
        // A stored expression wins. Otherwise a pure model reports the default of the property
        // type (0 for an int, null for a reference type), and an element with views reads the
        // first view through GetValueProperty.
        if (_setProperties.TryGetValue(propIdent, out expression))
        {
            return expression.CurrentValue;
        }
        else
        {
            object value = IsPureModel ? TypeHelpers.DefaultValue(GetPropertyType(propIdent)) : GetValueProperty(propIdent);
            return value;
        }
    }

    /// <summary>
    /// Does nothing by default, meant to be override in subclasses.
    /// </summary>
    /// <remarks>
    /// This exists because it's useful to be able to set properties on the XamlElementProxy that are not settable when it's a proxy.
    /// It's an ad hoc mechanism; ideally we could set any property that is settable only when it's a model.
    /// </remarks>
    /// <param name="propertyIdentifier">The property to set.</param>
    /// <param name="value">The value to set into the property.</param>
    protected virtual void SetModelProperty(PropertyIdentifier propertyIdentifier, object value)
    {}

    [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Ident", Justification = "TODO")]
    protected virtual PropertyExpression CreatePropertyExpression(PropertyIdentifier propIdent, object value)
    {
        PropertyExpression newValue;
        // Only StaticResource and Binding markup extensions get dedicated expressions, and every
        // other markup extension is wrapped generically. The first property key serves as a
        // resource key only for StaticResource. The key is null when the extension has no
        // properties at all.
        if (value is MarkupExtension)
        {
            MarkupExtension ext = value as MarkupExtension;
            string key = ext.Properties.Keys.FirstOrDefault();
            if (ext.Name == "StaticResource")
            {
                newValue = new StaticResourceExpression(key);
            }
            else if (ext.Name == "Binding")
            {
                // A missing ElementName or Path becomes an empty string rather than null.
                var elementName = ext.Properties.ContainsKey("ElementName") ? (string)ext.Properties["ElementName"] : string.Empty;
                var path = ext.Properties.ContainsKey("Path") ? (string)ext.Properties["Path"] : string.Empty;
                newValue = new BindingExpression(elementName, path);
                // The source is resolved now when a scope exists; otherwise OnAncestorChanged
                // retries once the element joins a scope.
                if (XamlScope != null)
                {
                    (newValue as BindingExpression).BindingSource = XamlScope.FindName(elementName);
                }
            }
            else
            {
                newValue = new MarkupExtensionExpression(ext);
            }
        }
        else if (value is XamlElement)
        {
            var tempValue = value as XamlElement;
            // An element is adopted only if it has no owner and is not this element, so models
            // already owned elsewhere keep their owner.
            if (tempValue.OwningXamlElement == null && tempValue != this)
            {
                //Logic: by convention, we always sent in the new parent as a parameter when doing this to keep them sane.
                tempValue.OwningXamlElement = this;
            }
            newValue = new ModelExpression(tempValue);
        }
        else
            newValue = new ValueExpression(value);
        return newValue;
    }

    protected internal virtual bool HasResource(string key)
    {
        // The base only passes the question up through Parent or the owner and never answers true
        // by itself, so the walk ends false at the top unless an override answers first.
        XamlElement parent = Parent as XamlElement ?? _owningProxy;
        return parent != null && parent.HasResource(key);
    }

    protected internal virtual XamlElement AncestorWithResource(string key)
    {
        // Walks upward like HasResource and returns null at the top unless an override returns the
        // element holding the key.
        XamlElement parent = Parent as XamlElement ?? _owningProxy;
        if (parent == null)
            return null;
        return parent.AncestorWithResource(key);
    }

    [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Property", Justification = "TODO")]
    public virtual void SetValueProperty(PropertyIdentifier property, object value, bool useTransactions)
    {
        object oldValue = null;
        // The usage lookup decides whether the property is model-only. Model-only properties go to
        // SetModelProperty and never reach the store or the views.
        var usage = property.GetPropertyUsage(ReflectedType, true);
        bool modelOnly = usage != null && usage.IsModelOnly;

        if (useTransactions)
        {
            oldValue = CurrentPropertyValue(property);
            // The check is reference equality on object, so it only skips when the same instance
            // is already stored. A boxed number set again is still processed.
            if (oldValue == value && _setProperties.ContainsKey(property))
                return;
        }

        if (modelOnly)
        {
            SetModelProperty(property, value);
        }
        else
        {
            PropertyExpression currentMember;
            // When the stored expression accepts the value in place, the same expression is kept
            // and only its value changes; otherwise a new expression replaces it.
            bool replacedValue = _setProperties.TryGetValue(property, out currentMember) && currentMember.TryReplaceValue(value);
            if (!replacedValue)
            {
                PropertyExpression newValue = CreatePropertyExpression(property, value);

                SetPropertyFromPropertyExpression(property, newValue, useTransactions);
            }
            else
            {
                foreach (var entry in ProxiedEntries)
                    currentMember.UpdateProxiedEntry(this, entry, property, false);
                //This really means the value typed was already in place, so just pushing to the original is sufficient.

                if (useTransactions)
                {
                    ThrowIfLocked();
                    // The replace item records the old and new values, not expressions, because
                    // the expression object itself did not change.
                    TransactionRecruiter.EnlistPropertyExpressionReplaceValueItem(this, property, oldValue, value, TransactionHints.None);
                }

                OnPropertyChanged(property.ToString());
            }
        }
    }

    /// <summary>
    /// Stores the given expression, pushes it to every view, enlists the swap when asked and raises
    /// the change notification. A null expression clears the property instead.
    /// </summary>
    public void SetPropertyFromPropertyExpression(PropertyIdentifier property, PropertyExpression expression, bool useTransactions)
    {
        if (expression == null)
        {
            ClearValueProperty(property, useTransactions);
        }
        else
        {
            PropertyExpression replacedItem = null;
            // The previous expression is captured before it is overwritten so the transaction item
            // can restore it.
            _setProperties.TryGetValue(property, out replacedItem);
            _setProperties[property] = expression;
            foreach (var entry in ProxiedEntries)
                expression.UpdateProxiedEntry(this, entry, property, false);
            if (useTransactions)
            {
                ThrowIfLocked();
                TransactionRecruiter.EnlistPropertyExpressionSetItem(this, property, replacedItem, expression, TransactionHints.None);
            }

            OnPropertyChanged(property.ToString());
        }
    }

    /// <summary>
    /// Only stores the model and adopts it; nothing is pushed to views, no transaction item is
    /// enlisted and no change is raised.
    /// </summary>
    internal void SetPropertyAsProxy(PropertyIdentifier identifier, XamlElement xamlElement)
    {
        ModelExpression expr = new ModelExpression(xamlElement);
        _setProperties[identifier] = expr;
        xamlElement.OwningXamlElement = this;
    }

    public void SetPropertyAsMarkupExtension(PropertyIdentifier identifier, MarkupExtension ext, bool useTransactions)
    {
        SetValueProperty(identifier, ext, useTransactions);
    }

    /// <summary>
    /// Only dependency properties are accepted, and an unknown identifier throws ArgumentException
    /// as well.
    /// </summary>
    public void SetPropertyAsStaticResource(PropertyIdentifier identifier, string key, bool useTransactions = true)
    {
        var property = identifier.GetPropertyObject(ReflectedType, true);
        if (property == null || !(property is DependencyProperty))
            throw new ArgumentException("Only dependency properties may be bound to StaticResources.", "identifier");

        MarkupExtension ext = new MarkupExtension();
        ext.Name = "StaticResource";
        // The key is stored as the extension's only property name with an empty value.
        // CreatePropertyExpression takes the first key as the resource key, and GetValueProperty
        // reads it with Single.
        ext.Properties[key] = string.Empty;

        SetValueProperty(identifier, ext, useTransactions);
    }

    public void SetValueProperty(PropertyIdentifier identifier, object value)
    {
        // This overload always uses transactions, while the one-argument ClearValueProperty never
        // does.
        SetValueProperty(identifier, value, true);
    }

    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Ident", Justification = "TODO")]
    public void ClearValueProperty(PropertyIdentifier propIdent)
    {
        ClearValueProperty(propIdent, false);
    }

    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Ident", Justification = "TODO")]
    public void ClearValueProperty(PropertyIdentifier propIdent, bool useTransactions)
    {
        // Whether the property was set decides if an undo item is needed; views are cleared in
        // every case.
        bool wasSet = _setProperties.ContainsKey(propIdent);
        PropertyExpression replacedItem;
        _setProperties.TryGetValue(propIdent, out replacedItem);

        ProxiedObjectManager.ClearPropertyOnAll(propIdent);

        _setProperties.Remove(propIdent);

        if (useTransactions && wasSet)
        {
            ThrowIfLocked();
            TransactionRecruiter.EnlistPropertyExpressionSetItem(this, propIdent, replacedItem, null, TransactionHints.None);
        }

        // The change is raised even when nothing was stored.
        OnPropertyChanged(propIdent.ToString());
    }

    public bool IsValuePropertySet(PropertyIdentifier identifier)
    {
        PropertyExpression expression;
        // Only plain stored values count. Models and markup extensions report false even though an
        // expression is stored.
        return _setProperties.TryGetValue(identifier, out expression) && !(expression.CurrentValue is XamlElement) && !(expression.CurrentValue is MarkupExtension);
    }

    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Ident", Justification = "TODO")]
    public bool PropertyExists(PropertyIdentifier propIdent)
    {
        // Uses the non-strict lookup that other read paths use, and only a CLR or a dependency
        // property counts as existing.
        var propInfo = propIdent.GetPropertyObject(ReflectedType, false);
        return propInfo != null && (propInfo is PropertyInfo || propInfo is DependencyProperty);
    }

    [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Property", Justification = "TODO")]
    public virtual IDataType GetPropertyIDataType(PropertyIdentifier property)
    {
        // The property type is tried first; when it maps to no built-in type, the editor entry
        // with the same name is tried.
        IDataType dataType = BuiltinDataType.FromType(GetPropertyType(property));
        if (dataType == null)
        {
            var prop = GetPropertyEntry(property.ToString());
            if (prop != null)
            {
                dataType = BuiltinDataType.FromType(prop.PropertyType);
            }
        }
        return dataType;
    }

    public IDataType GetPropertyIDataType(string property)
    {
        IDataType dataType = null;

        //this handles the case where the property is a clr attached property, which has to store the bare prop, but you
        //have to avoid converting clr props. (That way you convert labels into their real types.
        var prop = GetPropertyEntry(property.ToString());
        // The entry is tried first here so CLR-defined attached properties keep their declared
        // type.
        if (prop != null)
        {
            dataType = BuiltinDataType.FromType(prop.PropertyType);
        }
        
        // A dotted name such as "Grid.Row" with no matching entry returns null instead of being
        // looked up as a plain identifier.
        if (dataType == null && !property.Contains("."))
        {
            //simple case, normal properties. They'll be converted already
            dataType = BuiltinDataType.FromType(GetPropertyType(new PropertyIdentifier(property)));
        }

        return dataType;
    }

    public PropertyIdentifier PropertyIdentifierFromString(string propertyName)
    {
        //the reason to search properties first is to get CLR defined attached properties, which wouldn't have
        //the default ident because there is none.
        PropertyEntry entry = GetPropertyEntry(propertyName);
        if (entry != null)
            return PropertyIdentifierFromPropertyEntry(entry);

        // Names with no entry are parsed against the WPF presentation XML namespace and the
        // reflected type.
        return XamlHelpers.MakePropertyIdentifier(propertyName, "http://schemas.microsoft.com/winfx/2006/xaml/presentation", ReflectedType);
    }

    public PropertyIdentifier PropertyIdentifierFromPropertyEntry(PropertyEntry entry)
    {
        CLRPropertyEntry clrEntry = entry as CLRPropertyEntry;
        DependencyPropertyEntry dependencyEntry = entry as DependencyPropertyEntry;
        if (clrEntry != null)
        {
            // CLR entries map to an identifier with no attached type.
            return new PropertyIdentifier(clrEntry.PropertyName, (Type)null);
        }
        else if (dependencyEntry != null)
        {
            return new PropertyIdentifier(dependencyEntry.BasicPropertyName, dependencyEntry.AttachedType);
        }

        // Entries of any other kind are parsed by name, just as PropertyIdentifierFromString does.
        return XamlHelpers.MakePropertyIdentifier(entry.PropertyName, "http://schemas.microsoft.com/winfx/2006/xaml/presentation", ReflectedType);
    }

    [Todo("Alex Morgan", "Should be able to take a PropertyIdentifier here")]
    public bool IsDependencyProperty(string propertyName)
    {
        PropertyIdentifier ident = PropertyIdentifierFromString(propertyName);

        // Uses the strict lookup, unlike PropertyExists.
        return ident != (PropertyIdentifier)null && ident.GetPropertyObject(ReflectedType, true) is DependencyProperty;
    }

    [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "non-FrameworkElement", Justification = "TODO")]
    [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "XamlElement", Justification = "TODO")]
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Ident", Justification = "TODO")]
    [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
    [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "DynamicResource", Justification = "TODO")]
    [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "StaticResource", Justification = "TODO")]
    public virtual object GetValueProperty(PropertyIdentifier propIdent)
    {
        PropertyExpression expression;

        if (_setProperties.TryGetValue(propIdent, out expression))
        {
            ValueExpression expr = expression as ValueExpression;
            ModelExpression model = expression as ModelExpression;
            MarkupExtensionExpression markup = expression as MarkupExtensionExpression;
            BindingExpression binding = expression as BindingExpression;
            if (expr != null && !expr.IsValueUnset)
                return expr.Value;
            // A model with no views drops out of this chain and out of the stored branch, so the
            // value is then read from this element's first view or from the defaults below.
            if (model != null)
            {
                var element = model.Model.ProxiedEntries.FirstOrDefault();
                if (element != null)
                    return element.ProxiedElement;
            }
            else if (binding != null)
            {
                object property = propIdent.GetPropertyObject(ReflectedType, true);
                if (IsPureModel)
                    throw new PureModelException("Cannot get a binding expression for a pure XamlElement.");
                // A binding's value is whatever the first view currently holds, so a pure model
                // cannot answer.
                return ExistingValue(property, ProxiedObjects.First());
            }
            else if (markup != null)
            {
                MarkupExtension ext = markup.Expression;
                if (ext.Name == "StaticResource" || ext.Name == "DynamicResource")
                {
                    if (ProxiedObjects.First() is FrameworkElement)
                    {
                        // Single requires the extension to carry exactly one property, its key, as
                        // SetPropertyAsStaticResource stores it. The value is read from the first
                        // view's own Resources dictionary.
                        string key = ext.Properties.Single().Key;
                        return (ProxiedObjects.First() as FrameworkElement).Resources[key];
                    }
                    throw new InvalidOperationException("Cannot bind a property of a non-FrameworkElement to a StaticResource/DynamicResource.");
                }
                throw new NotImplementedException(string.Format(CultureInfo.CurrentCulture, "Markup extension type not supported: {0}", ext.Name));
            }
            else
                return expression.CurrentValue;
        }

        // if the value was not set in the model, try to pull it from the proxy.
        if (!IsPureModel)
        {
            object property = propIdent.GetPropertyObject(ReflectedType, false);
            if (property is PropertyInfo)
            {
                // Only the first view is consulted; elements with several views return that view's
                // value.
                return (property as PropertyInfo).GetValue(ProxiedObjects.FirstOrDefault(), null);
            }
            else if (property is DependencyProperty)
            {
                return (ProxiedObjects.FirstOrDefault() as DependencyObject).GetValue(property as DependencyProperty);
            }
            else
                return null;
        }

        // it's pure model, don't even try to pull it out.
        // attempt to return the default value
        object defaultVal = propIdent.GetPropertyObject(ReflectedType, true);
        if (defaultVal is DependencyProperty)
            return (defaultVal as DependencyProperty).GetMetadata(ReflectedType).DefaultValue;
        
        // If it's not DependencyProperty and wasn't set by the user, then we can't figure out what it might be
        // since the model doesn't own a property.
        throw new PureModelException("Cannot get an unset property value for a pure XamlElement.");
    }

    /// <summary>
    /// Only PureModelException becomes false. An InvalidCastException from the cast, and every
    /// other exception, still reaches the caller.
    /// </summary>
    public bool TryGetValueProperty<T>(PropertyIdentifier identifier, out T value)
    {
        try
        {
            value = (T)GetValueProperty(identifier);
            return true;
        }
        catch (PureModelException)
        {
            value = default(T);
            return false;
        }
    }

    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Ident", Justification = "TODO")]
    public XamlElement GetReferenceProperty(PropertyIdentifier propIdent)
    {
        return GetReferenceProperty(propIdent, false);
    }

    /// <summary>
    /// Returns the model element that stands for a property's value, turning a stored plain object
    /// into a model when needed. Every element returned is adopted by this element as its owner.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Ident", Justification = "TODO")]
    public virtual XamlElement GetReferenceProperty(PropertyIdentifier propIdent, bool createIfNotExists)
    {
        XamlElement ret = null;

        PropertyExpression expression;

        if (_setProperties.TryGetValue(propIdent, out expression))
        {
            ValueExpression expr = expression as ValueExpression;
            ModelExpression model = expression as ModelExpression;
            StaticResourceExpression resource = expression as StaticResourceExpression;
            if (expr != null && !expr.IsValueUnset && expr.Value != null)
            {
                // A plain object can be wrapped only while the element has at most one view, since
                // one stored object cannot serve as the value of several views.
                if (ProxiedObjectManager.ProxiedEntries.Count() > 1)
                    throw new InvalidOperationException("Cannot share this property value among multiple views.");
                if (expr.Value.GetType().IsValueType)
                    throw new InvalidOperationException("Cannot create models for value types.");
                ret = Factory.FromType(expr.Value.GetType());
                foreach (var entry in ProxiedObjectManager.ProxiedEntries)
                {
                    // The new model proxies the stored object under each view's id, and then
                    // replaces the plain value in the store.
                    ret.AddProxiedObject(expr.Value, false, entry.Id);
                }
                model = new ModelExpression(ret);
                _setProperties[propIdent] = model;
            }
            else
            {
                if (model != null)
                {
                    return model.Model;
                }
                else if (resource != null)
                {
                    // The resolved resource model is cached on the expression, so the ancestor
                    // lookup or view read happens once.
                    if (resource.CachedModel == null)
                    {
                        XamlElement scope = AncestorWithResource(resource.Key);
                        if (scope != null)
                        {
                            // The resource model comes from the ancestor's Resources dictionary
                            // model under the same key.
                            ResourceDictionaryModelElement resources = scope.GetReferenceProperty(new PropertyIdentifier("Resources")) as ResourceDictionaryModelElement;
                            resource.CachedModel = resources[resource.Key];
                        }
                        else if (!IsPureModel)
                        {
                            // With no ancestor holding the key, the value the first view resolved
                            // is wrapped in a new model instead. A pure model leaves the cache
                            // empty.
                            object value = ExistingValue(propIdent.GetPropertyObject(ReflectedType, true), ProxiedObjects.First());
                            resource.CachedModel = Factory.CreateModelElement(value);
                        }
                    }

                    ret = resource.CachedModel;
                }
            }
        }
        else if (createIfNotExists)
        {
            var propDef = propIdent.GetPropertyObject(ReflectedType, false);

            // A new model of the declared property type proxies each view's current value under
            // that view's id; views whose value is null are skipped.
            ret = Factory.FromType(GetPropertyType(propIdent));

            // ToList snapshots the entries so changes made while proxying do not disturb the loop.
            foreach (var entry in ProxiedEntries.ToList())
            {
                var proxied = entry.ProxiedElement;
                var value = ExistingValue(propDef, proxied);

                if (value != null)
                    ret.AddProxiedObject(value, false, entry.Id);
            }
            _setProperties[propIdent] = new ModelExpression(ret);
        }
        if (ret != null)
            ret.OwningXamlElement = this;

        // Null when the property is not stored and creation was not asked for, or when the stored
        // value is null or unset.
        return ret;
    }

    [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
    static public object ExistingValue(object propertyDefinition, object owner)
    {
        object value = null;
        // A PropertyInfo is read by reflection on owner. A dependency property is read only when
        // owner is non-null, and otherwise null is returned.
        if (propertyDefinition is PropertyInfo)
            value = (propertyDefinition as PropertyInfo).GetValue(owner, null);
        else if (propertyDefinition is DependencyProperty && owner != null)
            value = (owner as DependencyObject).GetValue(propertyDefinition as DependencyProperty);
        return value;
    }

    public PropertyExpression GetPropertyExpression(PropertyIdentifier identifier)
    {
        // Returns null when nothing is stored for the identifier.
        PropertyExpression expr = null;
        _setProperties.TryGetValue(identifier, out expr);
        return expr;
    }

    public override void AcceptVisitor(IElementVisitor visitor)
    {
        // The visitor's BaseCalling setting decides whether the base visit runs before or after
        // VisitXamlElement.
        if (visitor.BaseCalling == ElementVisitorBaseCalling.Before)
            base.AcceptVisitor(visitor);
        visitor.VisitXamlElement(this);
        if (visitor.BaseCalling == ElementVisitorBaseCalling.After)
            base.AcceptVisitor(visitor);
    }

    protected override void OnDeleting()
    {
        base.OnDeleting();
    }

    protected override void OnAncestorDeleting(Element ancestor)
    {
        base.OnAncestorDeleting(ancestor);
    }

    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM001:EventHandlerMethodsArePrivateOrProtected", Justification = "TODO")]
    public virtual void OnChildrenChanged(object sender, NotifyCollectionChangedEventArgs args)
    { }

    [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
    [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
    public void ResolveProperty(PropertyIdentifier identifier, object value)
    {
        // Only string values are resolved; values of any other type are ignored.
        if (value is string)
        {
            if (identifier.Name == "Name")
            {
                // "Name" is routed to the Name property, so it goes through identifier cleanup and
                // scope registration rather than the store.
                Name = new QualifiedName(value as string);
                return;
            }
            Type propertyType = GetPropertyType(identifier);

            TypelessToPureModelVisitor visitor = Host.GetExportedValue<TypelessToPureModelVisitor>();
            // The text is converted to the declared property type before it is stored with
            // transactions.
            value = visitor.ConvertValue(value, propertyType);

            SetValueProperty(identifier, value);
        }
    }

    public QualifiedName Name
    {
        get { return _nameHelper.Name; }
        set
        {
            // value must be non-null since ToString is called on it. For example, "Button 1"
            // becomes the XAML name "Button1", and a name with no usable characters falls back to
            // the reflected type's name.
            string identifier = MakeValidIdentifier(value.ToString());
            if (string.IsNullOrEmpty(identifier))
                identifier = ReflectedType.Name;
            if (XamlScope != null)
                identifier = XamlScopeHelpers.MakeUniqueName(XamlScope, identifier);
            // Nothing changes when the qualified name is equal to the current one, even if the
            // cleaned identifier would differ.
            if (_nameHelper.Name != value)
            {
                SetQualifiedName(value);
                SetXamlName(identifier);
            }
        }
    }

    public string XamlName
    {
        get { return _xamlName; }
        set
        {
            // Unlike Name, this setter neither cleans up nor makes the name unique; an invalid
            // name such as "1st" throws.
            if (IsValidXamlName(value))
            {
                SetXamlName(value);
                SetQualifiedName(new QualifiedName(value));
            }
            else
                throw new ArgumentException("Argument must be a valid XAML identifier.");
        }
    }

    /// <summary>
    /// ASCII letter or underscore first, then ASCII letters, digits or underscores.
    /// </summary>
    private static readonly Regex _xamlNameRegex = new Regex("^[A-Za-z_][A-Za-z_0-9]*$");

    public virtual XamlElementTypeInfo GetTypeInfo(XamlGeneratingHints hints)
    {
        string name;
        Type type;
        XamlGeneratorOption option = XamlGeneratingHintsHelpers.OptionFromHints(hints);
        // Design-time output uses the reflected type and ElementName; any other output uses
        // CompileTimeType and its CLR name. A type with no XML namespace mapping gets an empty
        // namespace.
        if (option == XamlGeneratorOption.DesignTime)
        {
            type = ReflectedType;
            name = ElementName;
        }
        else
        {
            type = CompileTimeType;
            name = CompileTimeType.Name;
        }
        string namespaceUrl = ReflectionHelpers.GetXmlnsFromType(type) ?? string.Empty;
        return new XamlElementTypeInfo(type, name, namespaceUrl);
    }

    public virtual IEnumerable<string> AdditionalXamlNamespaces(XamlGeneratingHints hints)
    {
        return Enumerable.Empty<string>();
    }

    [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
    private bool IsValidXamlName(string stringName)
    {
        return _xamlNameRegex.IsMatch(stringName);
    }

    #region INameable Members

    private EmbeddedQualifiedObject _nameHelper;
    private string _xamlName;

    public IQualifiedScope ParentScope
    {
        get { return _nameHelper.ParentScope; }
    }

    #endregion

    public IXamlScope XamlScope
    {
        // The nearest element, this one included, that implements IXamlScope; null when there is
        // none.
        get { return this.GetFirstSelfAndAncestorOfType<IXamlScope>(); }
    }

    internal void SetQualifiedName(QualifiedName name)
    {
        _nameHelper.Name = name;
    }

    /// <summary>
    /// Updates the XAML name and its scope registration, enlists an undo item, and mirrors the name
    /// into the Name property.
    /// </summary>
    internal void SetXamlName(string name)
    {
        var oldName = _xamlName;
        _xamlName = name;

        if (XamlScope != null)
        {
            // An element without a previous name is registered fresh; otherwise its scope entry is
            // renamed.
            if (string.IsNullOrEmpty(oldName))
                XamlScope.RegisterName(this, _xamlName);
            else
                XamlScope.UpdateName(oldName, _xamlName);
        }
        // The undo action restores only the field and does not touch the scope registration.
        TransactionRecruiter.EnlistPropertyItem(this, "XamlName", oldName, _xamlName, (o, _) => _xamlName = o, TransactionHints.None);

        bool wasSet = _setProperties.ContainsKey(PropertyIdentifier.NameIdentifier);
        if (name != null)
        {
            // The store is written with transactions only if Name was already stored. A null name
            // clears the field but leaves any stored Name value in place.
            SetValueProperty(PropertyIdentifier.NameIdentifier, name, wasSet);
        }
    }

    public string Key { get; set; }

    [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "TODO")]
    public IEnumerable<KeyValuePair<PropertyIdentifier, PropertyExpression>> SetProperties
    {
        // Exposes the live store with no copy.
        get { return _setProperties; }
    }

    protected internal virtual IEnumerable<XamlElementPropertyInfo> PropertyEnumerator(XamlGeneratingHints hints)
    {
        foreach (var pair in _setProperties)
        {
            // DataContext is never written to XAML by this enumerator. The sequence is lazy, so it
            // reflects the store when it is enumerated.
            if (pair.Key.Name == "DataContext")
                continue;
            var info = new XamlElementPropertyInfo
            {
                PropertyIdentifier = pair.Key,
                Value = pair.Value.GetXamlWritableValue(hints)
            };
            yield return info;
        }
    }

    [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
    public virtual IEnumerable<XamlElement> GetXamlElementDescendants()
    {
        var childList = new List<XamlElement>()
;
        childList.AddRange(Children.OfType<XamlElement>());

        foreach (var kvp in _setProperties)
        {
            var modelExpression = kvp.Value as ModelExpression;
            var resource = kvp.Value as StaticResourceExpression;
            if (modelExpression != null && modelExpression.Model != null)
            {
                childList.Add(modelExpression.Model);
            }
            else if (resource != null && resource.CachedModel != null)
            {
                childList.Add(resource.CachedModel);
            }
        }

        return childList;
    }

    public PropertyEntry GetPropertyEntry(string propertyName)
    {
        // A linear search with exact, ordinal name matching over the full Properties list, which
        // is rebuilt on each call.
        return Properties.Where(p => p.PropertyName.Equals(propertyName)).FirstOrDefault();
    }

    /// <summary>
    /// Waits for the first layout pass of a template-generated control and then records its visual
    /// parent as the editing element. Its handler subscription keeps the instance alive until then.
    /// </summary>
    internal class DeferredEditingElement
    {
        FrameworkElement _proxiedElement;
        XamlElement _model;

        internal DeferredEditingElement(XamlElement model, FrameworkElement proxiedObject)
        {
            _model = model;
            _proxiedElement = proxiedObject;
            proxiedObject.LayoutUpdated += HandleLayoutUpdated;
        }

        private void HandleLayoutUpdated(object sender, EventArgs e)
        {
            // The cast requires the control's visual parent to be a Grid by its first layout pass,
            // and throws otherwise.
            Grid grid = (Grid)VisualTreeWalker.GetParent(_proxiedElement);
            _model.UpdateEditingElement(_proxiedElement, grid);

            // Unsubscribing after the first pass makes this a one-time update.
            _proxiedElement.LayoutUpdated -= HandleLayoutUpdated;
        }
    }

    [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
    public double PropertyWeight(PropertyIdentifier propertyInfo)
    {
        //Until the API can change, we have a hack that will allow us browse to an element's resources.  Resources are stored on the top level element of
        //WPF controls.  Non-WPF resource items can only have their resources accessed through ItemsSource.  Consequently, when we're getting the properties
        //back, ItemsSource has to be the first property returned to allow the browser path to go to the appropriate place.
        if (propertyInfo.Name == "ItemsSource")
            return 0.1;

        return .5;
    }

    /// <summary>
    /// Keeps only letters, digits and underscores, and adds an underscore in front when the first
    /// kept character is a digit. For example, "3 dogs!" becomes "_3dogs" and "a-b" becomes "ab";
    /// an input with no kept character gives an empty string.
    /// </summary>
    public static string MakeValidIdentifier(string identifier)
    {
        StringBuilder sb = new StringBuilder();
        var shouldDecrement = true;
        foreach (char c in identifier)
        {
            if (char.IsLetterOrDigit(c) || c == '_')
            {
                if (shouldDecrement && char.IsDigit(c))
                {
                    sb.Append('_');
                }
                sb.Append(c);
                shouldDecrement = false;
            }
        }
        return sb.ToString();
    }

    internal void UpdateEditingElement(FrameworkElement proxiedElement, DependencyObject editingElement)
    {
        ProxiedObjectManager.UpdateEditingElement(proxiedElement, editingElement);
    }

    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "proxied", Justification = "TODO")]
    [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "NationalInstruments.SourceModel.Modeling.Proxy.XamlElement+DeferredEditingElement", Justification = "TODO")]
    protected internal virtual ProxiedElementEntry CreateProxyEntry(object proxied, bool fromTemplate, int id)
    {
        // Builds the entry that pairs a view with the element it is edited through.
        ProxiedElementEntry entry = new ProxiedElementEntry();
        entry.ProxiedElement = proxied;
        entry.GeneratedFromTemplate = fromTemplate;

        // Controls get a presenter. Template-generated ones keep themselves as the editing element
        // until DeferredEditingElement swaps in their Grid parent after layout; others are wrapped
        // in a new presenter now.
        if (RequiresEditTimePresenter(proxied.GetType()))
        {
            FrameworkElement proxiedElement = (FrameworkElement)proxied;
            if (fromTemplate)
            {
                new DeferredEditingElement(this, proxiedElement);
                entry.EditingElement = proxiedElement;
            }
            else
            {
                object editingElement = CreateEditingPresenter(proxiedElement);
                entry.EditingElement = editingElement;
            }
        }
        else
        {
            entry.EditingElement = proxied;
        }

        entry.Id = id;
        return entry;
    }

    internal void ClearTemplateProxiedEntries()
    {
        ProxiedObjectManager.ClearTemplateProxiedEntries();
    }

    public void InvalidateArrange()
    {
        // Inside an atomic action the invalidation is deferred to its completion; otherwise every
        // Panel view is invalidated at once.
        if (TransactionManager.InAtomicAction)
        {
            if (!_pendingInvalidateArrange)
            {
                _pendingInvalidateArrange = true;
                TransactionManager.AtomicActionComplete += AtomicActionCompleteInvalidateArrange;
            }
        }
        else
        {
            ProxiedObjects.OfType<Panel>().ForEach(panel => panel.InvalidateArrange());
        }
    }

    private void AtomicActionCompleteInvalidateArrange(object sender, AtomicActionCompleteEventArgs e)
    {
        // On pass 0 it only asks for another pass; on pass 1 it invalidates once, clears the flag
        // and unsubscribes, so later passes do nothing.
        if (e.Pass < 1)
        {
            e.NeedsAnotherPass = true;
        }
        else if (e.Pass == 1 && _pendingInvalidateArrange)
        {
            _pendingInvalidateArrange = false;
            TransactionManager.AtomicActionComplete -= AtomicActionCompleteInvalidateArrange;
            ProxiedObjects.OfType<Panel>().ForEach(panel => panel.InvalidateArrange());
        }
    }

    protected internal virtual bool RequiresEditTimePresenter(Type type)
    {
        // IsSubclassOf is strict, so Control itself returns false, and only the exact Window type
        // is excluded; a class derived from Window still gets a presenter.
        if (type.IsSubclassOf(typeof(Control)) && type != typeof(Window))
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "proxied", Justification = "TODO")]
    protected internal virtual FrameworkElement CreateEditingPresenter(FrameworkElement proxiedElement)
    {
        // Left and Top alignment size the Grid to its content. In WPF a Transparent background,
        // unlike no brush, makes the whole Grid hit-testable.
        Grid editTimePresenter = new Grid();
        editTimePresenter.HorizontalAlignment = HorizontalAlignment.Left;
        editTimePresenter.VerticalAlignment = VerticalAlignment.Top;
        editTimePresenter.Background = Brushes.Transparent;
        editTimePresenter.Children.Add(proxiedElement);
        return editTimePresenter;
    }

    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "XAML", Justification = "TODO")]
    protected internal virtual string EditingPresenterXAMLName
    {
        // Names the presenter type that CreateEditingPresenter builds; an override of one should
        // keep the other in step.
        get { return "Grid"; }
    }

    #region IPropertyEdit Members

    public void SetName(string name)
    {
        // The rename is one user transaction, so the name change and everything it enlists undo
        // together.
        using (var trans = TransactionManager.BeginTransaction("Name edited", TransactionPurpose.User))
        {
            Name = new QualifiedName(name);
            trans.Commit();
        }
    }

    public string GetName()
    {
        // Returns an empty string when there is no name.
        return Name != null ? Name.ToString() : String.Empty;
    }

    public virtual Type ReflectedType
    {
        get { return _receivedType; }
    }

    protected internal virtual Type CompileTimeType
    {
        // Defaults to the design-time type, so GetTypeInfo gives the same type for both options
        // unless a subclass overrides this.
        get { return ReflectedType; }
    }

    public bool NoSave { get; set; }

    public virtual IEnumerable<PropertyEntry> Properties
    {
        get
        {
            // CLR properties of the reflected type followed by the attached properties available
            // to this element.
            IEnumerable<PropertyEntry> entries = XamlHelpers.GetCLRPropertyEntriesForType(ReflectedType, Host).Concat(GetAvailableAttachedProperties());
            return entries;
        }
    }

    public virtual void InsertElement(PropertyEntry entry, int index, object newItem)
    {
        // The base element has no indexed collections to edit, so list editing throws
        // NotSupportedException unless overridden.
        throw new NotSupportedException();
    }

    public virtual void RemoveElement(PropertyEntry entry, int index)
    {
        throw new NotSupportedException();
    }

    public virtual void ReplaceElement(PropertyEntry entry, int index, object newItem)
    {
        throw new NotSupportedException();
    }

    public virtual void SetPropertyValue(PropertyEntry prop, object val)
    {
        // Editor writes always go through transactions.
        SetValueProperty(PropertyIdentifierFromPropertyEntry(prop), val);
    }

    [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
    public IEnumerable<PropertyEntry> GetAvailableAttachedProperties()
    {
        var propertyMetadata = Host.CompositionContainer.GetExportedValueOrDefault<IPropertyMetadataProvider>();
        var list = new List<PropertyEntry>();
        // Strict subclass test: types not derived from DependencyObject get no attached
        // properties.
        if (!ReflectedType.IsSubclassOf(typeof(DependencyObject)))
            return list;

        var attachedPropertyRegistry = Host.CompositionContainer.GetExportedValue<AttachedPropertyProviderRegistry>();
        list.AddRange(attachedPropertyRegistry.GetAttachedProperties(this)
            .Select(fi => new DependencyPropertyEntry(fi, propertyMetadata)));

        //We need to be able to deal with attached properties that aren't explicitly enumerated
        foreach (PropertyIdentifier ident in _setProperties.Keys)
        {
            if (ident.AttachedType != null)
            {
                // An attached property already stored is included when its owner type has a field
                // named the property name plus "Property" that the memo marks as attached.
                var field = ident.AttachedType.GetField(ident.Name + "Property");
                if (field != null && NationalInstruments.SourceModel.PropertyEditing.DependencyPropertyHelper.IsAttachedPropertyMemo[field])
                {
                    var entry = new DependencyPropertyEntry(field, propertyMetadata);
                    // Duplicates are avoided through Contains, which depends on how
                    // DependencyPropertyEntry defines equality.
                    if (!list.Contains(entry))
                        list.Add(entry);
                }
            }
        }
        return list;
    }

    public virtual PropertyValue GetPropertyValue(PropertyEntry prop)
    {
        object val = GetValueProperty(PropertyIdentifierFromPropertyEntry(prop));
        // Every value is reported as a local value, whatever its real source.
        return new BasePropertyValue(prop, val, PropertyValueSource.LocalValue);
    }

    [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "Rule doesn't like returning as non-IDisposable interface")]
    public IPropertyEditContext GetPropertyEditContext()
    {
        return new TransactionPropertyEditContext(TransactionManager);
    }

    [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "el", Justification = "TODO")]
    [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
    public void RegisterWithFrameworkElement(FrameworkElement el)
    {
    }

    [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "newName", Justification = "TODO")]
    [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "oldName", Justification = "TODO")]
    [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
    public void ReregisterName(string oldName, string newName)
    {
    }

    [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "parent", Justification = "TODO")]
    [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
    public void UnregisterName(FrameworkElement parent)
    {
    }

    #endregion

    public Type GetPropertyType(PropertyIdentifier identifier)
    {
        // All property-type lookups go through the reflected type, so they change when
        // ReflectedType does.
        return XamlHelpers.GetPropertyType(ReflectedType, identifier);
    }

    internal static DependencyProperty GetAttachedPropertyObject(Type attachedType, string propertyName)
    {
        // This also matches any field whose name merely starts with propertyName, so "Row" can
        // match "RowSpanProperty". An exact name match wins, and otherwise the first match in field order.
        var fields = from field in attachedType.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy)
                     where field.FieldType == typeof(DependencyProperty) &&
                           (field.Name == propertyName + "Property" || field.Name.StartsWith(propertyName, StringComparison.Ordinal))
                     orderby field.Name == propertyName + "Property" ? 0 : 1
                     select field.GetValue(null);

        // The query is lazy and runs again for First, so the field values are read twice.
        if (!fields.Any())
            return null;
        return (DependencyProperty)fields.First();
    }
}
}
