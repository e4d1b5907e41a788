using NationalInstruments.SourceModel.Modeling.Proxy;


namespace NationalInstruments.Controls.LabVIEW.Design.OldNumericMutation
{
    /// <summary>
    /// Abstract class that holds radial changes common to Dial, Knob, Dial(2), and Knob(2).
    /// </summary>
    public abstract class OldRadialPropertyValidator : OldPointerPropertyValidator
    {
        /// <summary>
        /// The default maximum angle of this control.
        /// </summary>
        protected abstract double DefaultMaxAngle { get; }

        /// <summary>
        /// The default minimum angle of this control.
        /// </summary>
        protected abstract double DefaultMinAngle { get; }

        /// <summary>
        /// Performs the deserialization to the property.
        /// </summary>
        /// <param name="elementToValidate">Element being validated.</param>
        public override void ValidatePropertiesCore(TypelessXamlElement elementToValidate)
        {
            // The base runs first, so its conversion has already been applied before the radial
            // settings below are removed or rebuilt.
            base.ValidatePropertiesCore(elementToValidate);

            //Removing Old Properties
            elementToValidate.RemoveNamedProperty("DisplayMajorTicks");
            elementToValidate.RemoveNamedProperty("DisplayMinorTicks");
            elementToValidate.RemoveNamedProperty("DisplayScale");
            elementToValidate.RemoveNamedProperty("NumberOfTicks");

            // Get Old Properties 
            TypelessXamlElement temp = new TypelessXamlElement();
            // Both angle attributes are read and removed here, so neither survives on the
            // converted element even when both were present.
            string maxAngle = GetAndRemoveAttribute(elementToValidate, "MaximumAngle", string.Empty);
            string minAngle = GetAndRemoveAttribute(elementToValidate, "MinimumAngle", string.Empty);

            // If the MaximumAngle or MinimumAngle properties are missing,
            // we use the defaults from the previous versions.
            if (string.IsNullOrEmpty(maxAngle) || string.IsNullOrEmpty(minAngle))
            {
                // The arc is rebuilt only when at least one angle is missing or empty; when both
                // are present, no ScaleArc is added.
                double maxA;
                // An empty or unparsable value falls back to the default for this control kind.
                if (!double.TryParse(maxAngle, out maxA))
                {
                    maxA = DefaultMaxAngle;
                }

                double minA;

                if (!double.TryParse(minAngle, out minA))
                {
                    minA = DefaultMinAngle;
                }

                // The sweep is the span from the minimum to the maximum angle. For the Dial
                // defaults of 120 and 420 this gives a start of 120 and a sweep of 300.
                double sweep = maxA - minA;
                temp.ParsedType = new NameWithNamespace("ArcSweep", elementToValidate.ParsedType.Namespace);

                NameWithNamespace startAngle = new NameWithNamespace("StartAngle", elementToValidate.ParsedType.Namespace);
                NameWithNamespace sweepAngle = new NameWithNamespace("SweepAngle", elementToValidate.ParsedType.Namespace);
                // The round-trip format with the invariant culture writes the number so that it
                // parses back to the same double under any locale.
                temp.AttributePropertyValues.Add(startAngle, minA.ToString("r", System.Globalization.CultureInfo.InvariantCulture));
                temp.AttributePropertyValues.Add(sweepAngle, sweep.ToString("r", System.Globalization.CultureInfo.InvariantCulture));
                // The arc is attached as a nested property element named after the new class, such
                // as Gauge.ScaleArc.
                elementToValidate.ElementPropertyValues.Add(new NameWithNamespace(NewClassNameWithType + ".ScaleArc", elementToValidate.ParsedType.Namespace), temp);
            }

        }
    }
}
