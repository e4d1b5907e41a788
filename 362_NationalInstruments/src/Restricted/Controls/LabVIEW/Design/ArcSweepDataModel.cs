namespace NationalInstruments.Restricted.Controls.LabVIEW.Design
{
    using NationalInstruments.Core;
    using NationalInstruments.Controls;
    using NationalInstruments.DynamicProperties;
    using NationalInstruments.Shell;
    using NationalInstruments.SourceModel;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// The data model for dynamic UI ArcData model
    /// </summary>
    public sealed class ArcSweepDataModel : UIModelPropertySymbolDataModel
    {
        /// <summary>
        /// Selects which half of an ArcSweep a read or write touches; the other half always comes
        /// from the element's current arc.
        /// </summary>
        private enum AngleType { Start, Sweep }

        private const string StartAngleName = "StartAngle";
        private const string SweepAngleName = "SweepAngle";
        /// <summary>
        /// One shared creator serves every data model of this type and holds no per-selection
        /// state.
        /// </summary>
        private static readonly ArcSweepDataModelCreator _creator = new ArcSweepDataModelCreator();

        /// <summary>
        /// GetCreator is used primarily be the generated PropertyTypeInfo class
        /// to provide the correct data model creator that converts shell properties to control properties
        /// against the front panel 
        /// </summary>
        /// <returns></returns>
        public static PropertySymbolDataModelCreator GetCreator()
        {
            return _creator;
        }

        /// <summary>
        /// This is called by the base classes in IsMixed property setter and when MergedValueChanged.
        /// </summary>
        protected override void RaisePropertiesChangedCore()
        {
            // Base notifications come first. Both angle names are then raised because StartAngle
            // and SweepAngle are read from the same stored arc, so a change to it can alter either
            // one.
            base.RaisePropertiesChangedCore();
            // Raise all at once to avoid UI from repeatedly updating.
            RaisePropertyChanged(StartAngleName);
            RaisePropertyChanged(SweepAngleName);
        }

        /// <summary>
        /// Gets or sets the start angle.
        /// </summary>
        /// <value>
        /// The start angle.
        /// </value>
        public double? StartAngle
        {
            get
            {
                return GetAngleFromValue(AngleType.Start);
            }
            set
            {
                SetAngle(AngleType.Start, value);
            }
        }

        /// <summary>
        /// Gets or sets the sweep angle.
        /// </summary>
        /// <value>
        /// The sweep angle.
        /// </value>
        public double? SweepAngle
        {
            get
            {
                return GetAngleFromValue(AngleType.Sweep);
            }
            set
            {
                SetAngle(AngleType.Sweep, value);
            }
        }

        /// <summary>
        /// We don't actually use this value.  If necessary, we can dig into the history, but should be unnecessary.
        /// </summary>
        public new object Value
        {
            // Reads and writes go through StartAngle and SweepAngle; the stored value is reached
            // internally as base.Value.
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Determines whether the specified angle type is the start angle type.
        /// </summary>
        /// <param name="angleType"></param>
        /// <returns>
        ///   <c>true</c> if the specified angle type is the start angle type; otherwise, <c>false</c>.
        /// </returns>
        private static bool IsStartAngle(AngleType angleType)
        {
            return angleType == AngleType.Start;
        }

        /// <summary>
        /// Sets the angle.
        /// </summary>
        /// <param name="angleType">Type of the angle.</param>
        /// <param name="value">The value.</param>
        private void SetAngle(AngleType angleType, double? value)
        {
            // We can't currently support setting a null angle
            if (!value.HasValue)
            {
                // A null angle is what a mixed selection reads as, so writing it back leaves every
                // element untouched.
                return;
            }

            double? currentAngle = GetAngleFromValue(angleType);
            // An equal value skips the write, so no element is touched and no change is raised.
            if (value != currentAngle)
            {
                string angleTypeName = IsStartAngle(angleType) ? StartAngleName : SweepAngleName;
                // The angle type travels with the value so SetValueOnOneElement can rebuild each
                // element's arc from its own other angle.
                SetValueOnAllElementsAndNotify(angleTypeName, Tuple.Create(angleType, value.Value));
            }
        }

        /// <summary>
        /// Sets the value on one element.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="value">The value.</param>
        protected override void SetValueOnOneElement(NationalInstruments.SourceModel.Element model, object value)
        {
            // Each selected element keeps its own other angle. Setting StartAngle to 10 on arcs
            // (0, 90) and (45, 180) yields (10, 90) and (10, 180).
            var angleInfo = (Tuple<AngleType, double>) value;
            ArcSweep currentArc = (ArcSweep) GetValueOnOneElement(model);
            // A new ArcSweep is built instead of changing the current one in place.
            ArcSweep arc = CreateArc(currentArc, angleInfo.Item1, angleInfo.Item2);

            // We need to respect the undo/redo services set by the setter in IsMixed property
            base.SetValueOnOneElement(model, arc);
        }

        /// <summary>
        /// Creates the arc.  Arcs are treated as immutable from the datamodel perspective.
        /// </summary>
        /// <param name="currentArc">The current arc.</param>
        /// <param name="angleType">Type of the angle.</param>
        /// <param name="angleValue">The angle value.</param>
        /// <returns>The new arc</returns>
        private static ArcSweep CreateArc(ArcSweep currentArc, AngleType angleType, double angleValue)
        {
            if (IsStartAngle(angleType))
            {
                return new ArcSweep {StartAngle = angleValue, SweepAngle = GetAngleFromArc(currentArc, AngleType.Sweep)};
            }
            return new ArcSweep {StartAngle = GetAngleFromArc(currentArc, AngleType.Start), SweepAngle = angleValue};
        }
        /// <summary>
        /// Gets the angle from value.
        /// </summary>
        /// <param name="angleType">Type of the angle.</param>
        /// <returns></returns>
        private double? GetAngleFromValue(AngleType angleType)
        {
            // With a single shared value, a null arc reads as null; otherwise its angle is
            // returned.
            if (!IsMixed)
            {
                object value = base.Value;
                return (value == null) ? (double?)null : GetAngleFromArc((ArcSweep)value, angleType);
            }
            // In a mixed selection, the angle is reported only when every distinct arc agrees on
            // it. Arcs (30, 90) and (30, 270) give StartAngle 30 and SweepAngle null.
            double? angle = null;
            foreach (ArcSweep arc in DistinctValues)
            {
                if (!angle.HasValue)
                {
                    angle = GetAngleFromArc(arc, angleType);
                }
                else if (GetAngleFromArc(arc, angleType) != angle.Value)
                {
                    return null;
                }
            }
            return angle;
        }

        /// <summary>
        /// Gets the angle from arc.
        /// </summary>
        /// <param name="arc">The arc.</param>
        /// <param name="angleType">Type of the angle.</param>
        /// <returns></returns>
        private static double GetAngleFromArc(ArcSweep arc, AngleType angleType)
        {
            if (arc == null)
            {
                // A null arc inside a mixed selection counts as angle 0.
                return 0;
            }
            return IsStartAngle(angleType) ? arc.StartAngle : arc.SweepAngle;
        }

        /// <summary>
        /// The ArcSweepDataModel Creator class
        /// </summary>
        private sealed class ArcSweepDataModelCreator : PropertySymbolDataModelCreator
        {
            protected override PropertySymbolDataModel ConstructDataModel(IEnumerable<Element> models,
                                                                           PropertySymbol property,
                                                                           Type propertyType,
                                                                           bool startTransaction)
            {
                // Elements that are not UIModel are dropped before the data model is built.
                return new ArcSweepDataModel(models.OfType<UIModel>(), property, propertyType, startTransaction);
            }
        }

        private ArcSweepDataModel(IEnumerable<UIModel> models, PropertySymbol property, Type propertyType,bool startTransaction)
            : base(models, property, propertyType, null, startTransaction, startTransaction)
        {
        }
    }
}
