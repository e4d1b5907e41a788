/*
 * Lets the editor model a WPF DataTemplate whose single child is the editable visual tree, and
 * rebuilds a real DataTemplate from that tree on demand. GenerateTemplate writes this element as
 * design-time XAML through XamlModelGenerator and parses the text back with XamlReader.
 * SetTemplate then swaps the proxied entries for the new template and, when asked, enlists an undo
 * item. Each instance registers a context id in a static weak-reference table. Setting the
 * ContextID attached property on any object looks up that table so the object can be attached to
 * the visual tree model. A flat list of named elements serves IXamlScope.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Xml;
using System.IO;

using NationalInstruments.Composition;
using System.Globalization;
using System.Collections;
using System.Collections.Specialized;

namespace NationalInstruments.SourceModel.Modeling.Proxy
{
    /// <summary>
    /// This class represents a DataTemplate that can be edited by the UI. It manages the generation of the actual data template.
    /// During generation, the visual tree is serialized to XAML and loaded back as the Template.
    /// It builds on a mechanism that attaches to the generated version of the DataTemplate and produces instances of model objects
    /// that proxy the ones in the template. As the visual tree is modified by the UI, the template is regenerated.
    /// </summary>
    [ExportXamlElement("System.Windows.DataTemplate")]
    public sealed class DataTemplateProxy : XamlElement, IXamlScope
    {
        /// <summary>
        /// Model-side copy of the owning proxy's context, stamped on the visual tree child by the
        /// VisualTree setter and OnChildrenChanged. It shares the name ContextID with the attached
        /// property registered below.
        /// </summary>
        [PropertyUsage(ModelUsage.ModelOnly, XamlUsage.DesignOnly)]
        static readonly PropertyIdentifier _contextIdIdentifier = new PropertyIdentifier("ContextID", typeof(DataTemplateProxy));

        /// <summary>
        /// Maps each proxy's context to that proxy. Weak references keep the table from holding
        /// proxies alive, and CleanupDictionary prunes dead entries on each ScheduleAttach.
        /// </summary>
        static Dictionary<DataTemplateProxyContext, WeakReference> _proxyIDs = new Dictionary<DataTemplateProxyContext, WeakReference>();

        /// <summary>
        /// Holds a fresh Guid for each instance; this is the key the proxy owns in the table.
        /// </summary>
        readonly DataTemplateProxyContext _proxyID;
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", Justification = "TODO", MessageId = "ID")]
        public static readonly DependencyProperty ContextIDProperty =
        DependencyProperty.RegisterAttached("ContextID", typeof(DataTemplateProxyContext), typeof(DataTemplateProxy), new PropertyMetadata(
            delegate(DependencyObject sender, DependencyPropertyChangedEventArgs e)
            {
                // Runs on every change of the attached value on any object. A cleared value
                // arrives as null, and ScheduleAttach ignores it.
                ScheduleAttach(sender, (DataTemplateProxyContext)e.NewValue);
            }));

        /// <summary>
        /// Holds the elements registered through IXamlScope, which FindName searches linearly.
        /// </summary>
        List<XamlElement> _scopedElements = new List<XamlElement>();
        /// <summary>
        /// Holds objects that received this proxy's ContextID while VisualTree was still null;
        /// OnChildrenChanged attaches them on the next Add.
        /// </summary>
        List<DependencyObject> _pendingAttaches = new List<DependencyObject>();

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static DataTemplateProxy()
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataTemplateProxy"/> class.
        /// </summary>
        public DataTemplateProxy()
        {
            _proxyID = new DataTemplateProxyContext();
            // Dictionary.Add throws on a duplicate key, but a new Guid makes a clash between
            // instances practically impossible.
            _proxyIDs.Add(_proxyID, new WeakReference(this));
        }

        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", Justification = "TODO", MessageId = "ID")]
        public DataTemplateProxyContext ProxyID
        {
            get { return _proxyID; }
        }


        public override Type ReflectedType
        {
            // Reports DataTemplate as the reflected type, matching the ExportXamlElement mapping
            // above.
            get { return typeof(DataTemplate); }
        }

        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", Justification = "TODO", MessageId = "ID")]
        public static DataTemplateProxyContext GetContextID(DependencyObject obj)
        {
            return (DataTemplateProxyContext)obj.GetValue(ContextIDProperty);
        }

        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", Justification = "TODO", MessageId = "ID")]
        public static void SetContextID(DependencyObject obj, DataTemplateProxyContext value)
        {
            obj.SetValue(ContextIDProperty, value);
        }

        public DataTemplate Template
        {
            get
            {
                // Relies on the first proxied entry holding the template. SetTemplate leaves
                // exactly one entry, and the cast gives null for anything that is not a
                // DataTemplate.
                return ProxiedEntries.First().ProxiedElement as DataTemplate;
            }
        }

        public void SetTemplate(DataTemplate template, bool doTransactions)
        {
            // Read before the clear so the undo item can restore it.
            DataTemplate oldTemplate = Template;
            ProxiedObjectManager.ClearProxiedObjects();
            // The id is the count of entries left after the clear.
            var proxiedEntry = CreateProxyEntry(template, true, ProxiedObjectManager.ProxiedEntries.Count());
            ProxiedObjectManager.AddProxiedObject(proxiedEntry);
            if (doTransactions)
            {
                TransactionRecruiter.EnlistPropertyItem(this, "Template", oldTemplate, template, delegate(DataTemplate oldTemplateInner, TransactionItemCallbackReason _)
                {
                    // Undo reapplies the old template with transactions off, so undoing does not
                    // enlist a further item.
                    SetTemplate(oldTemplateInner, false);
                }, TransactionHints.Semantic);
            }
        }

        protected override ProxiedElementEntry CreateProxiedObject(int proxiedEntryId)
        {
            // Builds a fresh template from the current visual tree each time an entry is requested
            // by id.
            return CreateProxyEntry(GenerateTemplate(), false, proxiedEntryId);
        }

        private static void CleanupDictionary()
        {
            List<DataTemplateProxyContext> removalList = new List<DataTemplateProxyContext>();
            // Keys are gathered first and removed afterwards, because removing from a Dictionary
            // while enumerating its Keys throws InvalidOperationException.
            foreach (DataTemplateProxyContext id in _proxyIDs.Keys)
            {
                WeakReference wr = _proxyIDs[id];
                if (!wr.IsAlive)
                {
                    removalList.Add(id);
                }
            }
            foreach (DataTemplateProxyContext id in removalList)
            {
                _proxyIDs.Remove(id);
            }
        }

        private static void ScheduleAttach(DependencyObject sender, DataTemplateProxyContext proxyID)
        {
            // Pruning first drops stale entries for collected proxies before the lookup.
            CleanupDictionary();
            WeakReference wr;
            if (proxyID != null && _proxyIDs.TryGetValue(proxyID, out wr))
            {
                DataTemplateProxy proxy = wr.Target as DataTemplateProxy;
                if (wr.IsAlive)
                {
                    // Without a visual tree there is no model to attach to yet, so the object is
                    // queued.
                    if (proxy.VisualTree == null)
                    {
                        proxy._pendingAttaches.Add(sender);
                    }
                    else
                    {
                        proxy.AttachGeneratedElementToModel(sender);
                    }
                }
            }
        }

        private void AttachGeneratedElementToModel(DependencyObject generated)
        {
            // Skips objects that are already proxied, so a repeated ContextID change does not add
            // a second entry. A new entry takes the current count as its id, for example 2 when
            // two entries exist.
            if (!(VisualTree.ProxiedObjects.Contains(generated)))
            {
                var proxiedEntry = VisualTree.CreateProxyEntry(generated, true, VisualTree.ProxiedObjectManager.ProxiedEntries.Count());
                VisualTree.ProxiedObjectManager.AddProxiedObject(proxiedEntry);
            }
        }

        public XamlElement VisualTree
        {
            get
            {
                // OnChildrenChanged allows at most one child, so the first child is the whole
                // tree.
                return Children.FirstOrDefault() as XamlElement;
            }
            set
            {
                Verifier.VerifyArgumentIsNotNull(value, "value");
                XamlElement oldTree = VisualTree;
                if (oldTree != null)
                {
                   // Clears the old tree's context so it no longer points at this proxy.
                   oldTree.SetValueProperty(_contextIdIdentifier, null, true);
                }
                Children.Clear();
                // The id is stamped before Add so that OnChildrenChanged finds a matching id and
                // skips its own untransacted Regenerate. That leaves only the transacted
                // regeneration below.
                value.SetValueProperty(_contextIdIdentifier, _proxyID, true);
                Children.Add(value);
                if (!IsPureModel)
                {
                    Regenerate(true);
                }
            }
        }

        public void Regenerate(bool doTransactions)
        {
            SetTemplate(GenerateTemplate(), doTransactions);
        }

        private DataTemplate GenerateTemplate()
        {
            DataTemplate generatedTemplate = null;

            if (VisualTree != null)
            {
                VisualTree.ClearTemplateProxiedEntries();
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                settings.IndentChars = "    ";
                settings.OmitXmlDeclaration = true;
                // Omitting the XML declaration and using fragment conformance give
                // XamlReader.Parse a bare element.
                settings.ConformanceLevel = ConformanceLevel.Fragment;
                using (StringWriter output = new StringWriter(CultureInfo.InvariantCulture))
                    using (XmlWriter xmlWriter = XmlWriter.Create(output, settings))
                    {
                        // The generator is taken from the composition container on every call and
                        // initialized for design-time output.
                        XamlModelGenerator generator = Host.CompositionContainer.GetExportedValue<XamlModelGenerator>();
                        generator.Initialize(xmlWriter, XamlGeneratorOption.DesignTime, PropertyContext.EmptyContext);
                        // Generation starts at this element, so this element is the root of the
                        // text and the visual tree is written beneath it.
                        generator.GenerateXamlElement(this, XamlGeneratingHints.WriteDescendantNamespaces | XamlGeneratingHints.DesignTime | XamlGeneratingHints.ForDesigntimeTemplate);
                        // Flushed before the StringWriter is read, since the XmlWriter may still
                        // buffer output.
                        xmlWriter.Flush();
                        string xamlContent = output.ToString();
                        // Parse errors propagate from XamlReader, and a root that is not a
                        // DataTemplate yields null.
                        generatedTemplate = LoadFromXAML<DataTemplate>(xamlContent);
                    }
            }
            else
            {
                // With no visual tree the template is empty rather than null.
                generatedTemplate = new DataTemplate();
            }
            return generatedTemplate;
        }

        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM001:EventHandlerMethodsArePrivateOrProtected", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", Justification = "TODO", MessageId = "XamlElement")]
        public override void OnChildrenChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            // A second child throws NotSupportedException.
            Verifier.Verify(Children.Count <= 1, delegate { throw new NotSupportedException("more than one child not supported"); });

            if (Children.Count == 1)
            {
                // The cast yields null for a non-XamlElement, so the check below rejects both null
                // children and children of the wrong type.
                object firstChild = Children[0] as XamlElement;
                Verifier.Verify(firstChild is XamlElement, delegate { throw new NotSupportedException("child must not be null, and must be XamlElement"); });
            }

            // A removed child loses its context only if the context is this proxy's, and no
            // transaction item is enlisted.
            if (args.OldItems != null)
            {
                foreach (XamlElement child in args.OldItems)
                {
                    DataTemplateProxyContext id;
                    if (child.TryGetValueProperty(_contextIdIdentifier, out id) && id == _proxyID)
                    {
                        child.SetValueProperty(_contextIdIdentifier, null, false);
                    }
                }
            }
            if (args.NewItems != null)
            {
                foreach (XamlElement child in args.NewItems)
                {
                    DataTemplateProxyContext proxyID;
                    // Children added without this proxy's id, for example through Children
                    // directly rather than the VisualTree setter, are stamped and the template is
                    // rebuilt without enlisting undo.
                    if (!child.TryGetValueProperty(_contextIdIdentifier, out proxyID) || proxyID != _proxyID)
                    {
                        child.SetValueProperty(_contextIdIdentifier, _proxyID, false);
                        Regenerate(false);
                    }
                }
            }
            // Only an Add flushes the queue, since VisualTree is non-null after an add. Queued
            // objects are attached in arrival order.
            if (args.Action == NotifyCollectionChangedAction.Add)
            {
                _pendingAttaches.ForEach(e => AttachGeneratedElementToModel(e));
                _pendingAttaches.Clear();
            }
        }

        internal static T LoadFromXAML<T>(string xaml) where T : class
        {
            // Returns null when the parsed root is not of type T.
            return System.Windows.Markup.XamlReader.Parse(xaml) as T;
        }


        #region IXamlScope Members

        public XamlElement FindName(string name)
        {
            // Matches on the element's own XamlName, because RegisterName stores only the element
            // and not the name passed to it.
            return _scopedElements.FirstOrDefault(xamlElement => xamlElement.XamlName == name);
        }

        public void RegisterName(XamlElement element, string name)
        {
            // Registering a name that FindName already finds throws ArgumentException.
            if (FindName(name) == null)
            {
                _scopedElements.Add(element);

                // Enlisted with the element's new index so undo can remove it.
                TransactionRecruiter.EnlistListItem(this, _scopedElements, ListChangeTypes.Add, null, element, _scopedElements.Count - 1);
            }
            else
            {
                throw new ArgumentException("An element with the specified name already exists.");
            }
        }

        public IEnumerable<XamlElement> ScopedElements
        {
            get { return _scopedElements; }
        }

        public void UnregisterName(string name)
        {
            var element = FindName(name);
            if (element != null)
            {
                // The index is taken before removal so undo can reinsert the element at the same
                // position.
                int index = _scopedElements.IndexOf(element);
                _scopedElements.Remove(element);

                TransactionRecruiter.EnlistListItem(this, _scopedElements, ListChangeTypes.Remove, element, null, index);
            }
        }

        public void UpdateName(string oldName, string newName)
        {
            // nop
        }

        #endregion
        
    }
}
