/*
 * Carries per-element buddy data: BuddyProperties is a plain bag of owner, visibility, lock flag,
 * offset and a reference map, attached to a UIElement through BuddyReferenceProperties. The
 * reference map is a string-to-string dictionary wrapped so a type converter can read and write it
 * as one flat comma-separated string, which lets it appear as a single attribute value in markup.
 * ConvertFrom and ToString undo each other for keys and values that contain no commas.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Windows;

namespace NationalInstruments.LabVIEW.FrontPanelRuntime
{
    public class BuddyProperties
    {
        public BuddyReferenceDictionaryWrapper BuddyReferences { get; set; }
        public string BuddyOwner { get; set; }
        public bool BuddyVisible { get; set; }
        public bool BuddyLocked { get; set; }
        public Point BuddyOffset { get; set; }
    }

    [TypeConverter(typeof(BuddyReferenceDictionaryWrapperConverter))]
    public class BuddyReferenceDictionaryWrapper
    {
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "TODO")]
        public Dictionary<string, string> WrappedDictionary { get; set; }

        public BuddyReferenceDictionaryWrapper()
        {
            WrappedDictionary = new Dictionary<string, string>();
        }

        public override string ToString()
        {
            // Flattens every pair as key then value, e.g. {A:B, C:D} gives "A,B,C,D"; an empty
            // dictionary gives an empty string.
            return String.Join(",", WrappedDictionary.Select(pair => pair.Key + "," + pair.Value).ToArray());
        }
    }

    public class BuddyReferenceDictionaryWrapperConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string strVal = value as string;
            if (strVal != null)
            {
                BuddyReferenceDictionaryWrapper buddys = new BuddyReferenceDictionaryWrapper();
                // RemoveEmptyEntries drops blanks, so "A,,B" reads as the single pair A:B and an
                // empty string yields an empty dictionary.
                string[] strPairs = strVal.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                // Items are taken two at a time as key and value, so the string needs an even item
                // count; with an odd count strPairs[i + 1] indexes past the end of the array and
                // throws.
                for (int i = 0; i < strPairs.Length; i += 2)
                {
                    string key = strPairs[i];
                    string val = strPairs[i + 1];
                    // Dictionary.Add throws ArgumentException when a key repeats, e.g. "A,B,A,C".
                    buddys.WrappedDictionary.Add(key, val);
                }
                return buddys;
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Only a wrapper is turned into text through its ToString; any other value is passed
            // to the base converter.
            if (value is BuddyReferenceDictionaryWrapper) {
                return (value as BuddyReferenceDictionaryWrapper).ToString();
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    public sealed class BuddyReferenceProperties
    {
        private BuddyReferenceProperties() { }

        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "TODO - I don't know why this can't be the base type")]
        public static NationalInstruments.LabVIEW.FrontPanelRuntime.BuddyProperties GetBuddyProperties(System.Windows.UIElement obj)
        {
            // The as cast returns null when no BuddyProperties was set, since the property was
            // registered with a null default.
            return obj.GetValue(BuddyPropertiesProperty) as NationalInstruments.LabVIEW.FrontPanelRuntime.BuddyProperties;
        }

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "l", Justification = "TODO")]
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "TODO-Idon'tknowwhythiscan'tbethebasetype")]
        public static void SetBuddyProperties(System.Windows.UIElement obj, NationalInstruments.LabVIEW.FrontPanelRuntime.BuddyProperties l)
        {
            obj.SetValue(BuddyPropertiesProperty, l);
        }

        /// <summary>
        /// EditorBrowsable Never hides this field from code completion, leaving the static getter
        /// and setter as the visible way in.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static readonly DependencyProperty BuddyPropertiesProperty = DependencyProperty.RegisterAttached("BuddyProperties", typeof(NationalInstruments.LabVIEW.FrontPanelRuntime.BuddyProperties), typeof(NationalInstruments.LabVIEW.FrontPanelRuntime.BuddyReferenceProperties), null);
    }
}
