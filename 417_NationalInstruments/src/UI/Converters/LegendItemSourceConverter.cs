/*
 * Converts ILegendItemSource references for the designer to and from text of the form owner,
 * collection[index], and into InstanceDescriptors for code serialization. Incoming text is matched
 * against a culture-dependent regular expression and then resolved through IReferenceService and a
 * named IList property on the owner. When nothing resolves, a virtual proxy is built from the
 * three parsed parts instead. Outgoing conversion reads those parts from a VirtualProxyDescriptor,
 * which comes either from the object itself or from its owner's ILegendItemSourceProvider, and
 * emits either the formatted text or a call to the static CreateVirtualProxy factory. Drop-down
 * standard values come from the base class or, failing that, from every provider in the designer
 * container, with item-template objects removed.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;

namespace NationalInstruments.UI.Converters
{
    /// <summary>
    /// The ExpandableReferenceConverter base is given ILegendItemSource as the reference type it
    /// works with.
    /// </summary>
    internal class LegendItemSourceConverter : ExpandableReferenceConverter
    {
        public LegendItemSourceConverter()
            : base(typeof(ILegendItemSource))
        { }
        /// <summary>
        /// String and InstanceDescriptor are reported as convertible for any value; values that
        /// ConvertTo cannot express as a proxy fall through to the base conversion there.
        /// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool convertable = false;
            // If we want to build a factory method, we need to store an identifier, a collection name, and an index
            if (destinationType == typeof(string) || destinationType == typeof(InstanceDescriptor))
            {
                convertable = true;
            }
            else
            {
                convertable = base.CanConvertTo(context, destinationType);
            }
            return convertable;
        }
        /// <summary>
        /// Tries up to three routes and calls the base conversion whenever convertedValue is still
        /// null afterwards: a factory descriptor for virtual proxies, the base string form, and
        /// finally the formatted proxy text.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            object convertedValue = null;
            // Only virtual proxies get a factory descriptor; a real source asking for an
            // InstanceDescriptor is handled by the base conversion at the end.
            if (destinationType == typeof(InstanceDescriptor) && IsVirtualProxyObject(value))
            {
                NationalInstruments.Restricted.VirtualProxyDescriptor descriptor = GetDescriptor(value);
                // Looks up the public static LegendItemSource.CreateVirtualProxy(string, string,
                // int), so the argument array below must stay in owner id, collection name, index
                // order.
                MethodInfo methodInfo = LegendItemSourceType.GetMethod(VirtualProxyFactory, System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public, null, VirtualProxyFactoryParameters, null);
                object[] arguments = { descriptor.OwnerId, descriptor.CollectionName, descriptor.Index };
                // The true flag marks the descriptor as complete, so the factory call alone
                // recreates the object without further property assignments.
                convertedValue = new InstanceDescriptor(methodInfo, arguments, true);
            }
            else if (destinationType == typeof(string))
            {
                string baseObject = null;
                // Don't bother serializing (string conversion) ItemTemplate objects.
                if (NationalInstruments.Restricted.ItemTemplateDescriptor.IsItemTemplateObject(value))
                {
                    // An empty string is not null, so item templates never reach the base fallback
                    // below.
                    convertedValue = string.Empty;
                }
                else
                {
                    // In a WebForms context the base string is not tried here, which lets a
                    // virtual proxy get the proxy text; a non-proxy value still reaches the base
                    // conversion at the end.
                    if (!NationalInstruments.Restricted.ControlBroker.IsWebForms(context, value))
                    {
                        baseObject = base.ConvertTo(context, culture, value, destinationType) as string;
                    }
                    // A null or empty base result moves on to the proxy form.
                    if (baseObject != null && baseObject.Length > 0)
                    {
                        convertedValue = baseObject;
                    }
                    else if (IsVirtualProxyObject(value))
                    {
                        NationalInstruments.Restricted.VirtualProxyDescriptor descriptor = GetDescriptor(value);
                        if (descriptor != null)
                        {
                            // With a ListSeparator of ",", owner "graph1", collection "Plots" and
                            // index 2 give "graph1, Plots[2]", which matches the expression built
                            // by CreateLegendItemSourceExpression.
                            convertedValue = string.Format(CultureInfo.CurrentCulture, "{0}{1} {2}[{3}]", descriptor.OwnerId, GetSeparator(culture), descriptor.CollectionName, descriptor.Index);
                        }
                    }
                }
            }
            // Reached for other destination types, for an InstanceDescriptor of a non-proxy, and
            // for strings when neither the base nor the proxy form produced text.
            if (convertedValue == null)
            {
                convertedValue = base.ConvertTo(context, culture, value, destinationType);
            }
            return convertedValue;
        }
        /// <summary>
        /// Every string is accepted here; strings that do not match the proxy pattern are handed to
        /// the base ConvertFrom.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool convertable = false;
            if (sourceType == typeof(string))
            {
                convertable = true;
            }
            else
            {
                convertable = base.CanConvertFrom(context, sourceType);
            }
            return convertable;
        }

        /// <summary>
        /// Strings always go through the proxy pattern first; any other source type goes straight
        /// to the base.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object convertedValue = null;
            if (value is string)
            {
                convertedValue = ConvertStringToInstance(context, culture, (string)value);
            }
            else
            {
                convertedValue = base.ConvertFrom(context, culture, value);
            }
            return convertedValue;
        }
        /// <summary>
        /// A string that does not match, or whose index does not fit in an int, goes to the base
        /// conversion. A valid one resolves to the live item when the designer can find it, and
        /// otherwise to a new virtual proxy.
        /// </summary>
        private object ConvertStringToInstance(ITypeDescriptorContext context, CultureInfo culture, string value)
        {
            object convertedValue = null;
            Match match = Regex.Match(value, CreateLegendItemSourceExpression(culture));
            if (match.Success)
            {
                string index = match.Groups[GroupNameIndex].Value;
                int itemIndex;
                // Failure here comes from int.Parse, for example an index of 99999999999, which
                // exceeds int.MaxValue even though the pattern accepts it.
                if (TryParse(index, out itemIndex))
                {
                    string ownerId = match.Groups[GroupNameOwnerId].Value;
                    string collectionName = match.Groups[GroupNameCollectionName].Value;
                    ILegendItemSource source = GetSourceFromContextContainer(context, ownerId, collectionName, itemIndex);
                    if (source != null)
                    {
                        convertedValue = source;
                    }
                    else
                    {
                        // Used whenever any lookup step fails, for example when IReferenceService
                        // knows no object named ownerId or the index is past the end of the
                        // collection.
                        convertedValue = LegendItemSource.CreateVirtualProxy(ownerId, collectionName, itemIndex);
                    }
                }
                else
                {
                    convertedValue = base.ConvertFrom(context, culture, value);
                }
            }
            else
            {
                convertedValue = base.ConvertFrom(context, culture, value);
            }
            return convertedValue;
        }
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // Always add "None" option to the drop-down
            return true;
        }
        /// <summary>
        /// Base values are kept when any of them is resolved; only an empty base result triggers
        /// the container scan, and either way item-template objects are filtered out before
        /// returning.
        /// </summary>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // Get the standard values from the base class.
            StandardValuesCollection standardValues = base.GetStandardValues(context);

            // Only add in instances if none of the standard values has been resolved (Placeholders from a CollectionEditor will not be resolved).
            if (IsEmptyStandardValues(standardValues) && context != null)
            {
                // Without a designer host there is no container to scan, so the base values are
                // kept as they are.
                IDesignerHost iDesignerHost = context.GetService(typeof(IDesignerHost)) as IDesignerHost;
                if (iDesignerHost != null)
                {
                    ArrayList legendItemSources = GetLegendItemSources(iDesignerHost.Container);
                    if (legendItemSources != null && legendItemSources.Count > 0)
                    {
                        // A null at index 0 provides the None choice, and it is added only when
                        // the scan finds at least one source.
                        legendItemSources.Insert(0, null);
                        standardValues = new StandardValuesCollection(legendItemSources);
                    }
                }
            }
            // A collection holding only a single null still counts as empty and is returned
            // without filtering.
            if (!IsEmptyStandardValues(standardValues))
            {
                // Create another standard values object that has removed anything that can't be serialzied.
                ArrayList adjustedStandardValues = new ArrayList();

                foreach (object standardValue in standardValues)
                {
                    // Remove any items that are derived from ItemTemplates
                    if (!NationalInstruments.Restricted.ItemTemplateDescriptor.IsItemTemplateObject(standardValue))
                    {
                        // Nested legend item sources are dropped only in a WebForms context;
                        // elsewhere every non-template value is kept.
                        if (!NationalInstruments.Restricted.ControlBroker.IsWebForms(context)
                         || !NationalInstruments.UI.Internal.LegendItemSourceDescriptor.IsNestedLegendItemSource(standardValue))
                        {
                            adjustedStandardValues.Add(standardValue);
                        }
                    }
                }

                standardValues = new StandardValuesCollection(adjustedStandardValues);
            }
            return standardValues;
        }
        /// <summary>
        /// Asks each container component that is an IServiceProvider for an
        /// ILegendItemSourceProvider and collects all of its sources in container order. A null
        /// container or a container with no providers gives an empty list, never null.
        /// </summary>
        private static ArrayList GetLegendItemSources(IContainer container)
        {
            ArrayList legendItemSources = new ArrayList();
            if (container != null)
            {
                foreach (IComponent component in container.Components)
                {
                    IServiceProvider serviceProvider = component as IServiceProvider;
                    if (serviceProvider != null)
                    {
                        NationalInstruments.Restricted.ILegendItemSourceProvider provider = serviceProvider.GetService(typeof(NationalInstruments.Restricted.ILegendItemSourceProvider)) as NationalInstruments.Restricted.ILegendItemSourceProvider;
                        if (provider != null)
                        {
                            foreach (ILegendItemSource legendItemSource in provider.GetLegendItemSources())
                            {
                                legendItemSources.Add(legendItemSource);
                            }
                        }
                    }
                }
            }
            return legendItemSources;
        }
        /// <summary>
        /// Returns null unless every link resolves: the context, IReferenceService, an object for
        /// ownerId, an IList property named collectionName, an index within 0 to Count-1, and an
        /// item that is an ILegendItemSource. For example, index 3 on a two-item collection gives
        /// null.
        /// </summary>
        private static ILegendItemSource GetSourceFromContextContainer(ITypeDescriptorContext context, string ownerId, string collectionName, int index)
        {
            ILegendItemSource source = null;
            if (context != null)
            {
                IReferenceService service = context.GetService(typeof(IReferenceService)) as IReferenceService;
                if (service != null)
                {
                    // GetReference looks the component up by its designer name, which is the
                    // OwnerId text taken from the parsed string.
                    object owner = service.GetReference(ownerId);
                    if (owner != null)
                    {
                        IList collection = GetOwnerCollection(owner, collectionName);
                        if (collection != null && index >= 0 && index < collection.Count)
                        {
                            source = collection[index] as ILegendItemSource;
                        }
                    }
                }
            }
            return source;
        }
        /// <summary>
        /// The collection is found by property name through TypeDescriptor, so collectionName must
        /// be the exact name of a property whose value implements IList; otherwise the result is
        /// null.
        /// </summary>
        private static IList GetOwnerCollection(object owner, string collectionName)
        {
            IList collection = null;
            if (owner != null && collectionName != null)
            {
                PropertyDescriptor property = TypeDescriptor.GetProperties(owner)[collectionName];
                if (property != null)
                {
                    collection = property.GetValue(owner) as IList;
                }
            }
            return collection;
        }
        /// <summary>
        /// True only when a descriptor exists and its IsVirtualProxy flag is set; an object with no
        /// descriptor counts as a real source.
        /// </summary>
        private static bool IsVirtualProxyObject(object obj)
        {
            bool isValid = false;
            NationalInstruments.Restricted.VirtualProxyDescriptor descriptor = GetDescriptor(obj);
            if (descriptor != null)
            {
                isValid = descriptor.IsVirtualProxy;
            }
            return isValid;
        }
        /// <summary>
        /// A value that VirtualProxyDescriptor recognizes supplies its own descriptor. Any other
        /// ILegendItemSource that is also a ControlEntity with an Owner gets one from the owner's
        /// ILegendItemSourceProvider, and anything else yields null.
        /// </summary>
        private static NationalInstruments.Restricted.VirtualProxyDescriptor GetDescriptor(object obj)
        {
            NationalInstruments.Restricted.VirtualProxyDescriptor descriptor = null;
            if (NationalInstruments.Restricted.VirtualProxyDescriptor.IsVirtualProxyObject(obj))
            {
                descriptor = NationalInstruments.Restricted.VirtualProxyDescriptor.GetDescriptor(obj);
            }
            else
            {
                ILegendItemSource source = obj as ILegendItemSource;
                if (source != null)
                {
                    ControlEntity entity = obj as ControlEntity;
                    if (entity != null && entity.Owner != null)
                    {
                        NationalInstruments.Restricted.ILegendItemSourceProvider provider = entity.Owner.GetService(typeof(NationalInstruments.Restricted.ILegendItemSourceProvider)) as NationalInstruments.Restricted.ILegendItemSourceProvider;
                        if (provider != null)
                        {
                            descriptor = provider.GetVirtualProxyDescriptor(source);
                        }
                    }
                }
            }
            return descriptor;
        }
        /// <summary>
        /// The separator appears both in the excluded character class for OwnerId and as the
        /// literal between owner and collection, so an owner id can contain neither the separator
        /// nor whitespace. Whitespace is allowed around every part: " graph1 ,Plots[ 2 ] " matches
        /// with OwnerId graph1, CollectionName Plots and Index 2, while CollectionName accepts word
        /// characters only.
        /// </summary>
        private static string CreateLegendItemSourceExpression(CultureInfo culture)
        {
            return string.Format(CultureInfo.InvariantCulture, @"^\s*(?<OwnerId>[^{0}\s]+)\s*{0}\s*(?<CollectionName>\w+)\s*\[\s*(?<Index>\d+)\s*\]\s*$", GetSeparator(culture));
        }
        /// <summary>
        /// A null culture falls back to the comma. ConvertTo and the parse expression use the same
        /// method, so text written under one culture parses only under a culture with the same list
        /// separator.
        /// </summary>
        private static string GetSeparator(CultureInfo culture)
        {
            string separator = DefaultSeparator;
            if (culture != null && culture.TextInfo != null)
            {
                separator = culture.TextInfo.ListSeparator;
            }
            return separator;
        }
        /// <summary>
        /// Null, zero items, or exactly one null item count as empty, while two or more items never
        /// do, even if all of them are null. So [null] is empty but [null, null] is not.
        /// </summary>
        private static bool IsEmptyStandardValues(StandardValuesCollection standardValues)
        {
            bool isEmpty = true;
            // ExpandableObjectConverter uses null placeholders when no valid objects were found
            if (standardValues != null && standardValues.Count != 0)
            {
                if (standardValues.Count == 1)
                {
                    // The single element is read through a manual enumerator, which is disposed
                    // when it implements IDisposable, as foreach would do.
                    IEnumerator enumerator = standardValues.GetEnumerator();
                    try
                    {
                        enumerator.MoveNext();
                        if (enumerator.Current != null)
                        {
                            isEmpty = false;
                        }
                    }
                    finally
                    {
                        IDisposable disposable = enumerator as IDisposable;
                        if (disposable != null)
                        {
                            disposable.Dispose();
                        }
                    }
                }
                else
                {
                    isEmpty = false;
                }
            }
            return isEmpty;
        }
        /// <summary>
        /// FormatException and OverflowException are caught; both, like null text, return false
        /// with index -1.
        /// </summary>
        private static bool TryParse(string text, out int index)
        {
            bool success = false;
            index = -1;
            if (text != null)
            {
                try
                {
                    // Invariant culture keeps the parsing of the digit-only index independent of
                    // the UI culture.
                    index = int.Parse(text, CultureInfo.InvariantCulture);
                    success = true;
                }
                catch (FormatException)
                {
                    // The text does not represent a valid integer.
                }
                catch (OverflowException)
                {
                    // The number is outside the range of an int.
                }
            }
            return success;
        }
        /// <summary>
        /// Must match the name of the factory on LegendItemSource that ConvertTo looks up together
        /// with VirtualProxyFactoryParameters.
        /// </summary>
        private const string VirtualProxyFactory = "CreateVirtualProxy";
        /// <summary>
        /// These three group names must match the named groups in CreateLegendItemSourceExpression.
        /// </summary>
        private const string GroupNameOwnerId = "OwnerId";
        private const string GroupNameCollectionName = "CollectionName";
        private const string GroupNameIndex = "Index";
        /// <summary>
        /// Used only when no culture is given.
        /// </summary>
        private const string DefaultSeparator = ",";
        /// <summary>
        /// Parameter types for the factory lookup, in the order owner id, collection name, index.
        /// </summary>
        private static readonly Type[] VirtualProxyFactoryParameters = new Type[] { typeof(string), typeof(string), typeof(int) };
        private static readonly Type LegendItemSourceType = typeof(LegendItemSource);
    }
}
