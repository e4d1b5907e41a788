/*
 * Holds the per-configuration properties of a native application component: two boolean flags that
 * default to true and a list of extra binary loading locations that defaults to empty. Each
 * property is exposed in two ways. A static PropertySymbol serves the dynamic property and
 * serialization system. A public property has a setter that records the old value, the new value
 * and a restore callback with TransactionRecruiter. Instances come from Create, which is also
 * registered as the XML parser factory for the element that XmlElementName names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.NativeTarget.SourceModel
{
    // The component subtype must implement its own properties class
    internal class NativeApplicationComponentSubtypeProperties : BuildableComponentSubtypeProperties, IProvideComponentProperties
    {
        /// <summary>
        /// Used both by XmlElementName and by the XmlParserFactoryMethod attribute on Create, with
        /// the same namespace string in each place. The element name and namespace must stay in
        /// step for saved properties to be parsed back.
        /// </summary>
        private const string XmlElementNameString = "NativeApplicationOutputTypeProperties";

        /// <summary>
        /// Whether the property should persist or not.
        /// </summary>
        public bool IsPersisted
        {
            get { return true; }
        }

        //must be overridden to return the XElement
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(XmlElementNameString, "http://www.ni.com/LabVIEW.NativeBackEndCompiler");
            }
        }

        /// <summary>
        /// The default of true matches the default value passed to the property symbol below.
        /// </summary>
        private bool _enableBackgroundExecutionWarning = true;
        /// <summary>
        /// The getter and setter lambdas read and write the field directly, bypassing the
        /// comparison and transaction enlistment in the public setter.
        /// </summary>
        public static readonly PropertySymbol EnableBackgroundExecutionWarningPropertySymbol = ExposeStaticProperty<NativeApplicationComponentSubtypeProperties>(
                "EnableBackgroundExecutionWarning",
                p => p._enableBackgroundExecutionWarning,
                (p, v) => p._enableBackgroundExecutionWarning = (bool)v,
                PropertySerializers.BooleanSerializer,
                true);

        public bool EnableBackgroundExecutionWarning
        {
            get
            {
                return _enableBackgroundExecutionWarning;
            }
            set
            {
                // The comparison comes first, so setting the current value again enlists nothing
                // in the transaction.
                bool oldValue = _enableBackgroundExecutionWarning;
                if (oldValue != value)
                {
                    _enableBackgroundExecutionWarning = value;
                    // The enlisted restore callback writes the field directly, so restoring a
                    // value does not run this setter again or enlist a second time.
                    TransactionRecruiter.EnlistPropertyItem(this, "EnableBackgroundExecutionWarning", oldValue, _enableBackgroundExecutionWarning, (v, _) => _enableBackgroundExecutionWarning = v, TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// Same pattern as the background execution warning flag: the default is true in both the
        /// field and the symbol, and the symbol's lambdas bypass the transaction.
        /// </summary>
        private bool _enableSplashScreenOnLaunch = true;
        public static readonly PropertySymbol EnableSplashScreenOnLaunchPropertySymbol = ExposeStaticProperty<NativeApplicationComponentSubtypeProperties>(
                "EnableSplashScreenOnLaunch",
                p => p._enableSplashScreenOnLaunch,
                (p, v) => p._enableSplashScreenOnLaunch = (bool)v,
                PropertySerializers.BooleanSerializer,
                true);

        public bool EnableSplashScreenOnLaunch
        {
            get
            {
                return _enableSplashScreenOnLaunch;
            }
            set
            {
                bool oldValue = _enableSplashScreenOnLaunch;
                if (oldValue != value)
                {
                    // The field is assigned before enlisting, so the enlisted new value is the
                    // value just stored.
                    _enableSplashScreenOnLaunch = value;
                    TransactionRecruiter.EnlistPropertyItem(this, "EnableSplashScreenOnLaunch", oldValue, _enableSplashScreenOnLaunch, (v, _) => _enableSplashScreenOnLaunch = v, TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// This field is never null, because the public setter replaces null with an empty
        /// sequence, so SequenceEqual below can always be called on it.
        /// </summary>
        private IEnumerable<string> _additionalBinaryLoadingLocations = Enumerable.Empty<string>();
        /// <summary>
        /// Its default, an empty sequence, matches the field initializer. The setter lambda casts
        /// the value to IEnumerable of string and stores it without the null check the public
        /// setter applies.
        /// </summary>
        public static readonly PropertySymbol AdditionalBinaryLoadingLocationsPropertySymbol = ExposeStaticProperty<NativeApplicationComponentSubtypeProperties>(
                "AdditionalBinaryLoadingLocations",
                p => p._additionalBinaryLoadingLocations,
                (p, v) => p._additionalBinaryLoadingLocations = (IEnumerable<string>)v,
                PropertySerializers.StringEnumerableSerializer,
                Enumerable.Empty<string>());

        public IEnumerable<string> AdditionalBinaryLoadingLocations
        {
            get
            {
                return _additionalBinaryLoadingLocations;
            }
            set
            {
                if (value == null)
                {
                    // Null counts as empty, so setting null while the list is already empty is a
                    // no-op.
                    value = Enumerable.Empty<string>();
                }
                // The comparison is element by element and order matters: a new sequence holding
                // the same strings in the same order enlists nothing, but ["a","b"] replacing
                // ["b","a"] is recorded as a change.
                if (!_additionalBinaryLoadingLocations.SequenceEqual(value))
                {
                    var oldValue = _additionalBinaryLoadingLocations;
                    _additionalBinaryLoadingLocations = value;
                    TransactionRecruiter.EnlistPropertyItem(this, "AdditionalBinaryLoadingLocations", oldValue, _additionalBinaryLoadingLocations, (v, _) => _additionalBinaryLoadingLocations = v, TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// The XML parser uses this as its factory for the element named by XmlElementNameString.
        /// ApplicationComponentSubtype calls it with ElementCreateInfo.ForNew for a new
        /// configuration.
        /// </summary>
        [XmlParserFactoryMethod(XmlElementNameString, "http://www.ni.com/LabVIEW.NativeBackEndCompiler")]
        public static NativeApplicationComponentSubtypeProperties Create(IElementCreateInfo createInfo)
        {
            var properties = new NativeApplicationComponentSubtypeProperties();
            // Construction and Initialize stay together here, so every instance has received its
            // create info before anyone gets it.
            properties.Initialize(createInfo);
            return properties;
        }
    }
}
