/*
 * Presents the StrokeDashArray property as a LineDashes value. Reads convert each element's
 * DoubleCollection to a LineDashes value using its entry count and first entry. Writes convert
 * back to a fixed pattern. Every writable value reads back as itself, for example LongDashDot
 * writes {3,1,1} and reads as count 3 with first entry 3. Patterns that are not recognized read as
 * Other, which cannot be written. GetCreator hands out a creator that builds this model.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Controls.LabVIEW;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    public class LineDashDataModel : PropertyIdentifierDataModel
    {
        /// <summary>
        /// The property is fixed, so every instance targets StrokeDashArray.
        /// </summary>
        public LineDashDataModel(IEnumerable<XamlElement> models)
            : base(models, _strokeDashArrayIdentifer)
        {
        }

        protected override void SetValueOnOneElement(XamlElement model, object value)
        {
            LineDashes value1 = (LineDashes)value;
            // Other has no dash pattern to write, so it is rejected before conversion.
            if (value1 == LineDashes.Other)
            {
                throw new System.ArgumentException("cannot set to unknown line style", "value");
            }
            base.SetValueOnOneElement(model, LineDashesToDoubleCollection(value1));
        }

        protected override object GetValueOnOneElement(XamlElement model)
        {
            // The cast expects the stored value to be a DoubleCollection or null.
            DoubleCollection dashes = (DoubleCollection)base.GetValueOnOneElement(model);
            return DashArrayToLineDashes(dashes);
        }

        LineDashes DashArrayToLineDashes(DoubleCollection dashes)
        {
            // Null and empty both mean a solid line.
            if (dashes == null || dashes.Count == 0)
            {
                return LineDashes.Solid;
            }
            // Only the count and first entry are tested, so {1,5} also reads as Dash. MediumDash
            // and LongDash both have two entries and differ only in the first entry, 2 or 3.
            if (dashes.Count == 2 && dashes[0] == 1)
            {
                return LineDashes.Dash;
            }
            if (dashes.Count == 2 && dashes[0] == 2)
            {
                return LineDashes.MediumDash;
            }
            if (dashes.Count == 3 && dashes[0] == 2)
            {
                return LineDashes.MediumDashDot;
            }
            if (dashes.Count == 2 && dashes[0] == 3)
            {
                return LineDashes.LongDash;
            }
            if (dashes.Count == 3 && dashes[0] == 3)
            {
                return LineDashes.LongDashDot;
            }
            if (dashes.Count == 4 && dashes[0] == 3)
            {
                return LineDashes.LongDashDotDot;
            }
            // Any other pattern, for example {4,4} or a five-entry array, reads as Other.
            return LineDashes.Other;
        }

        DoubleCollection LineDashesToDoubleCollection(LineDashes dashes)
        {
            DoubleCollection collection = new DoubleCollection();
            LineDashes lineDashes = dashes;
            switch (lineDashes)
            {
                case LineDashes.Solid:
                    // Solid writes null, not an empty collection. Reading treats both as Solid.
                    collection = null;
                    break;
                case LineDashes.Dash:
                    collection.Add(1);
                    collection.Add(1);
                    break;
                case LineDashes.MediumDash:
                    collection.Add(2);
                    collection.Add(2);
                    break;
                case LineDashes.MediumDashDot:
                    collection.Add(2);
                    collection.Add(1);
                    collection.Add(1);
                    break;
                case LineDashes.LongDash:
                    collection.Add(3);
                    collection.Add(1);
                    break;
                case LineDashes.LongDashDot:
                    collection.Add(3);
                    collection.Add(1);
                    collection.Add(1);
                    break;
                case LineDashes.LongDashDotDot:
                    collection.Add(3);
                    collection.Add(1);
                    collection.Add(1);
                    collection.Add(1);
                    break;
                // Other is already rejected by SetValueOnOneElement, so this branch is reached
                // only by values outside the cases listed.
                default:
                    throw new System.NotSupportedException();
            }
            return collection;
        }

        /// <summary>
        /// Each call returns a new creator.
        /// </summary>
        public static PropertyIdentifierDataModelCreator GetCreator()
        {
            return new LineDashDataModelCreator();
        }

        #region Creator

        internal class LineDashDataModelCreator : PropertyIdentifierDataModelCreator
        {
            /// <summary>
            /// The property, propertyType and startTransactions arguments are ignored; the model
            /// always targets StrokeDashArray.
            /// </summary>
            protected override PropertyIdentifierDataModel ConstructDataModel(IEnumerable<XamlElement> models, PropertyIdentifier property, System.Type propertyType, bool startTransactions)
            {
                return new LineDashDataModel(models);
            }
        }

        #endregion

        static readonly PropertyIdentifier _strokeDashArrayIdentifer = new PropertyIdentifier("StrokeDashArray");
    }
}
