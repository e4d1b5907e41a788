/*
 * Defines how a plot's X and Y arrays are kept between requests, through a fixed set of three
 * singletons: None, ServerCache and SessionState. None does nothing. The other two share one
 * implementation and differ only in the StateManagementBroker they ask for a Hashtable tied to the
 * context. Save writes the arrays from XYDataStateManagementArgs into that Hashtable under the
 * property name, optionally nested by collection index. Load reads them back with the same keys
 * and ends by calling SetData, falling back to empty arrays. XYDataStateManagementArgs carries the
 * arrays and keys and requires non-null, equal-length data.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Web;
using NationalInstruments.Restricted;
using NationalInstruments.UI.Converters;
using NationalInstruments.UI.Internal;

namespace NationalInstruments.UI
{
    /// <include file='XYDataStateManagement.xml' path='docs/ToolboxProperties/*'/>
    [TypeConverter(typeof(XYDataStateManagementConverter))]
    [Serializable]
    public abstract class XYDataStateManagement : EnumObject
    {
        /// <include file='XYDataStateManagement.xml' path='docs/ToolboxMethods/Save/*'/>
        public abstract void Save(object context, XYDataStateManagementArgs args);

        /// <include file='XYDataStateManagement.xml' path='docs/ToolboxMethods/Load/*'/>
        public abstract void Load(object context, XYDataStateManagementArgs args);

        /// <summary>
        /// Constructs a new instance of the <see cref="XYDataStateManagement"/> class.
        /// </summary>
        protected XYDataStateManagement()
        {
        }

        /// <summary>Gets the type that this enumerated object class wraps.</summary>
        public sealed override Type UnderlyingType
        {
            // Sealed so that every value, whatever its private subclass, reports the abstract base
            // as its wrapped type.
            get { return typeof(XYDataStateManagement); }
        }

        #region Pre-Build enumeration values

        /// <summary>
        /// A <see cref="XYDataStateManagement">XYDataStateManagement</see> that does neither save nor load; this is the default.
        /// </summary>
        public static XYDataStateManagement None
        {
            // Returns the same shared instance on every call, so comparing against these
            // properties by reference identifies the mode.
            get { return XYDataStateManagement.NoneDataStateManagement; }
        }

        /// <summary>
        /// A <see cref="XYDataStateManagement">XYDataStateManagement</see> that uses the server cache.
        /// </summary>
        public static XYDataStateManagement ServerCache
        {
            get { return XYDataStateManagement.ServerCacheDataStateManagement; }
        }

        /// <summary>
        /// A <see cref="XYDataStateManagement">XYDataStateManagement</see> that uses the session state.
        /// </summary>
        public static XYDataStateManagement SessionState
        {
            get { return XYDataStateManagement.SessionStateDataStateManagement; }
        }

        #endregion Pre-Build enumeration values

        #region Pre-Build enumeration instances

        /// <summary>
        /// Created once during type initialization; the static properties hand out these instances
        /// instead of new objects.
        /// </summary>
        private static readonly XYDataStateManagement NoneDataStateManagement
            = new XYDataStateManagement.NoneXYDataStateManagement();

        private static readonly XYDataStateManagement ServerCacheDataStateManagement
            = new XYDataStateManagement.ServerCacheXYDataStateManagement();

        private static readonly XYDataStateManagement SessionStateDataStateManagement
            = new XYDataStateManagement.SessionStateXYDataStateManagement();

        #endregion Pre-Build enumeration instances

        #region Pre-Build enumeration classes

        /// <summary>
        /// Save and Load are both empty, so this mode's Load never calls SetData and the args keep
        /// the arrays they were built with.
        /// </summary>
        private class NoneXYDataStateManagement : XYDataStateManagement
        {
            public override string Name
            {
                get { return "None"; }
            }

            /// <seealso cref="XYDataStateManagement.Save">XYDataStateManagement.Save Method</seealso>
            [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "This function is used in the automated testing code.")]
            public override void Save(object context, XYDataStateManagementArgs args)
            {
            }

            /// <seealso cref="XYDataStateManagement.Load">XYDataStateManagement.Load Method</seealso>
            [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "This function is used in the automated testing code.")]
            public override void Load(object context, XYDataStateManagementArgs args)
            {
            }
        }

        /// <summary>
        /// Shared by the ServerCache and SessionState modes. Subclasses supply only Name and the
        /// broker, and the storage layout lives here.
        /// </summary>
        private abstract class AbstractXYDataStateManagement : XYDataStateManagement
        {
            private const string XDataKeyName = "XData";
            private const string YDataKeyName = "YData";

            /// <summary>
            /// A single zero-length array shared as Load's fallback, so a failed lookup allocates
            /// nothing.
            /// </summary>
            private static readonly double[] emptyDoubleArray = new double[0];

            /// <summary>
            /// Each subclass returns a fixed broker; Save and Load query it afresh on every call
            /// with the caller's context.
            /// </summary>
            protected abstract StateManagementBroker StateManagementBroker
            {
                get;
            }

            public override void Save(object context, XYDataStateManagementArgs args)
            {
                if (null == args)
                {
                    throw ExceptionBuilderBase.ArgumentNull("args");
                }
                // Retrieve the state object "Hashmap"
                Hashtable stateObject = this.StateManagementBroker.GetStateObjectForContext(context);
                // If the broker has no state object for this context, Save stores nothing and
                // returns without error.
                if (null != stateObject)
                {
                    double[] xData = null;
                    double[] yData = null;
                    // The arrays are placed in the map as the same instances that args holds; no
                    // copy is made here.
                    args.GetData(out xData, out yData);
                    Hashtable innerMap = new Hashtable();
                    innerMap.Add(AbstractXYDataStateManagement.XDataKeyName, xData);
                    innerMap.Add(AbstractXYDataStateManagement.YDataKeyName, yData);
                    // For collection properties, stateObject[PropertyName] is a Hashtable keyed by
                    // the boxed CollectionIndex. For example, PropertyName "Plots" with index 2
                    // ends up as stateObject["Plots"][2] = { XData, YData }.
                    if (args.IsCollectionProperty)
                    {
                        Hashtable collectionMap = null;
                        if (stateObject.ContainsKey(args.PropertyName))
                        {
                            collectionMap = stateObject[args.PropertyName] as Hashtable;
                        }
                        // Only an entry that is missing or not a Hashtable is replaced by a new
                        // map; any existing Hashtable under that name is reused as the collection
                        // map.
                        if (null == collectionMap)
                        {
                            collectionMap = new Hashtable();
                            stateObject[args.PropertyName] = collectionMap;
                        }
                        collectionMap[args.CollectionIndex] = innerMap;
                    }
                    else
                    {
                        // A non-collection property overwrites whatever was stored under its name,
                        // including a collection map.
                        stateObject[args.PropertyName] = innerMap;
                    }
                }
            }

            public override void Load(object context, XYDataStateManagementArgs args)
            {
                if (null == args)
                {
                    throw ExceptionBuilderBase.ArgumentNull("args");
                }
                // Set XData and YData back to their original values in case we don't find any saved versions
                double[] xData = AbstractXYDataStateManagement.emptyDoubleArray;
                double[] yData = AbstractXYDataStateManagement.emptyDoubleArray;

                // Retrieve the state object "Hashmap"
                Hashtable stateObj = this.StateManagementBroker.GetStateObjectForContext(context);
                // With no state object, or if any lookup below fails, xData and yData stay as the
                // shared empty array.
                if (null != stateObj)
                {
                    Hashtable innerMap = AbstractXYDataStateManagement.FindInnerMap(stateObj, args);
                    if ((null != innerMap) && innerMap.ContainsKey(AbstractXYDataStateManagement.XDataKeyName) &&
                        innerMap.ContainsKey(AbstractXYDataStateManagement.YDataKeyName))
                    {
                        double[] candidateXData = innerMap[AbstractXYDataStateManagement.XDataKeyName] as double[];
                        double[] candidateYData = innerMap[AbstractXYDataStateManagement.YDataKeyName] as double[];
                        // Saved data is used only when both entries are double arrays of equal
                        // length. Otherwise both fall back to empty together, so a saved array is
                        // never paired with a default one.
                        if ((null != candidateXData) && (null != candidateYData) && (candidateXData.Length == candidateYData.Length))
                        {
                            xData = candidateXData;
                            yData = candidateYData;
                        }
                    }
                }

                // SetData runs on every path, so after Load the args hold either the saved pair or
                // two empty arrays, never the values they were constructed with.
                args.SetData(xData, yData);
            }

            /// <summary>
            /// Follows Save's layout and returns null at any missing or wrongly typed level. For
            /// example, data saved only for a non-collection property and then loaded as a
            /// collection item gives null, because that inner map has only the XData and YData keys
            /// and no index key.
            /// </summary>
            private static Hashtable FindInnerMap(Hashtable stateObj, XYDataStateManagementArgs args)
            {
                Hashtable innerMap = null;
                if ((null != stateObj) && (null != args) && stateObj.ContainsKey(args.PropertyName))
                {
                    object foundObj = null;
                    if (args.IsCollectionProperty)
                    {
                        Hashtable collectionMap = stateObj[args.PropertyName] as Hashtable;
                        if ((null != collectionMap) && collectionMap.ContainsKey(args.CollectionIndex))
                        {
                            foundObj = collectionMap[args.CollectionIndex];
                        }
                    }
                    else
                    {
                        foundObj = stateObj[args.PropertyName];
                    }
                    // 'as' turns a found value of any other type into null, which Load treats as
                    // no saved data.
                    innerMap = foundObj as Hashtable;
                }
                return innerMap;
            }
        }

        private class ServerCacheXYDataStateManagement : AbstractXYDataStateManagement
        {
            public override string Name
            {
                get { return "ServerCache"; }
            }

            protected override StateManagementBroker StateManagementBroker
            {
                // ServerCache and SessionState differ only in this broker and in their Name.
                get { return StateManagementBroker.ServerCache; }
            }
        }

        private class SessionStateXYDataStateManagement : AbstractXYDataStateManagement
        {
            public override string Name
            {
                get { return "SessionState"; }
            }

            protected override StateManagementBroker StateManagementBroker
            {
                get { return StateManagementBroker.SessionState; }
            }
        }

        #endregion Pre-Build enumeration classes
    }

    /// <include file='XYDataStateManagementArgs.xml' path='docs/ToolboxType/*'/>
    public class XYDataStateManagementArgs : StateManagementArgs
    {
        /// <summary>
        /// Both arrays are always non-null and of equal length, because the constructor and SetData
        /// check this before assigning.
        /// </summary>
        private double[] xData;
        private double[] yData;
        /// <summary>
        /// Used as the key into the state Hashtable; it is never null, but an empty name is
        /// accepted.
        /// </summary>
        private string propertyName;
        private bool isCollectionProperty;
        /// <summary>
        /// Holds -1 whenever isCollectionProperty is false, and zero or more otherwise.
        /// </summary>
        private int collectionIndex;

        /// <include file='XYDataStateManagementArgs.xml' path='docs/Constructor/constructor2/*'>
        /// <param name="context"></param>
        /// <param name="stateId"></param>
        /// <param name="xData"></param>
        /// <param name="yData"></param>
        /// <param name="propertyName"></param>
        /// </include>
        public XYDataStateManagementArgs(HttpContext context, string stateId, double[] xData, double[] yData, string propertyName)
            : this(context, stateId, xData, yData, propertyName, false, -1)
        {
        }

        /// <include file='XYDataStateManagementArgs.xml' path='docs/Constructor/constructor3/*'>
        /// <param name="context"></param>
        /// <param name="stateId"></param>
        /// <param name="xData"></param>
        /// <param name="yData"></param>
        /// <param name="propertyName"></param>
        /// <param name="isCollectionProperty"></param>
        /// <param name="collectionIndex"></param>
        /// </include>
        public XYDataStateManagementArgs(HttpContext context, string stateId, double[] xData, double[] yData, string propertyName, bool isCollectionProperty, int collectionIndex)
            : base(context, stateId)
        {
            if (null == xData)
            {
                throw ExceptionBuilderBase.ArgumentNull("xData");
            }
            if (null == yData)
            {
                throw ExceptionBuilderBase.ArgumentNull("yData");
            }
            if (xData.Length != yData.Length)
            {
                throw NationalInstruments.UI.Internal.ExceptionBuilder.DataLengthMismatch("xData", "yData");
            }
            if (null == propertyName)
            {
                throw ExceptionBuilderBase.ArgumentNull("propertyName");
            }
            // The index is checked only for collection properties. For example, (false, 5) is
            // accepted and stored as -1, while (true, -1) throws.
            if (isCollectionProperty && (collectionIndex < 0))
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("collectionIndex");
            }
            this.xData = xData;
            this.yData = yData;
            this.propertyName = propertyName;
            this.isCollectionProperty = isCollectionProperty;
            this.collectionIndex = isCollectionProperty ? collectionIndex : -1;
        }

        /// <include file='XYDataStateManagementArgs.xml' path='docs/Public/GetData/*'/>
        public void GetData(out double[] xData, out double[] yData)
        {
            // Hands out the stored arrays themselves, not copies; Save stores exactly these
            // instances.
            xData = this.xData;
            yData = this.yData;
        }

        /// <include file='XYDataStateManagementArgs.xml' path='docs/Public/SetData/*'/>
        public void SetData(double[] xData, double[] yData)
        {
            // Applies the same checks as the constructor, so the non-null, equal-length rule still
            // holds after Load replaces the data.
            if (null == xData)
            {
                throw ExceptionBuilderBase.ArgumentNull("xData");
            }
            if (null == yData)
            {
                throw ExceptionBuilderBase.ArgumentNull("yData");
            }
            if (xData.Length != yData.Length)
            {
                throw NationalInstruments.UI.Internal.ExceptionBuilder.DataLengthMismatch("xData", "yData");
            }
            this.xData = xData;
            this.yData = yData;
        }

        /// <include file='XYDataStateManagementArgs.xml' path='docs/Public/PropertyName/*'/>
        public string PropertyName
        {
            get { return this.propertyName; }
        }

        /// <include file='XYDataStateManagementArgs.xml' path='docs/Public/IsCollectionProperty/*'/>
        public bool IsCollectionProperty
        {
            get { return this.isCollectionProperty; }
        }

        /// <include file='XYDataStateManagementArgs.xml' path='docs/Public/CollectionIndex/*'/>
        public int CollectionIndex
        {
            get { return this.collectionIndex; }
        }
    }
}
