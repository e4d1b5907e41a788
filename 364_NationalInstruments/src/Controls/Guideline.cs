using System;
using System.Windows;
using System.Xml.Serialization;
using NationalInstruments.Core;

namespace NationalInstruments.Controls
{
    // Looks like an alignment guideline in TSP;
    // main value is that it's dependency-object friendly
    public class Guideline : Freezable, IGuideline
    {
        #region Fields

        /// <summary>
        /// Identifies the Id dependency property.
        /// </summary>
        public static readonly DependencyProperty IdProperty =
            DependencyProperty.Register("Id", typeof(string), typeof(Guideline),
                new PropertyMetadata(string.Empty));

        /// <summary>
        /// Identifies the StartMargin dependency property.
        /// </summary>
        public static readonly DependencyProperty StartMarginProperty =
            DependencyProperty.Register("StartMargin", typeof(double), typeof(Guideline),
                new PropertyMetadata(0.0));

        /// <summary>
        /// Identifies the EndMargin dependency property.
        /// </summary>
        public static readonly DependencyProperty EndMarginProperty =
            DependencyProperty.Register("EndMargin", typeof(double), typeof(Guideline),
                new PropertyMetadata(0.0));

        /// <summary>
        /// Identifies the Percentage dependency property.
        /// </summary>
        public static readonly DependencyProperty PercentageProperty =
            DependencyProperty.Register("Percentage", typeof(double), typeof(Guideline),
                new PropertyMetadata(0.0));

        /// <summary>
        /// Identifies the OppositeDimensionPercentage dependency property.
        /// </summary>
        public static readonly DependencyProperty OppositeDimensionPercentageProperty =
            DependencyProperty.Register("OppositeDimensionPercentage", typeof(double), typeof(Guideline),
                new PropertyMetadata(0.0));

        /// <summary>
        /// Identifies the RelativeTo dependency property.
        /// </summary>
        public static readonly DependencyProperty RelativeToProperty =
            DependencyProperty.Register("RelativeTo", typeof(string), typeof(Guideline),
                new PropertyMetadata(string.Empty));

        /// <summary>
        /// Identifies the RelativeStart dependency property.
        /// </summary>
        public static readonly DependencyProperty RelativeStartProperty =
            DependencyProperty.Register("RelativeStart", typeof(string), typeof(Guideline),
                new PropertyMetadata(string.Empty));

        /// <summary>
        /// Identifies the RelativeEnd dependency property.
        /// </summary>
        public static readonly DependencyProperty RelativeEndProperty =
            DependencyProperty.Register("RelativeEnd", typeof(string), typeof(Guideline),
                new PropertyMetadata(string.Empty));

        /// <summary>
        /// Identifies the AutoCollapseTo dependency property.
        /// </summary>
        public static readonly DependencyProperty AutoCollapseToProperty =
            DependencyProperty.Register("AutoCollapseTo", typeof(string), typeof(Guideline),
                new PropertyMetadata(string.Empty));

        #endregion Fields

        /// <summary>
        /// Initializes a new instance of the <see cref="Guideline"/> class.
        /// </summary>
        public Guideline()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Guideline"/> class.
        /// </summary>
        public Guideline(SMGuideline toCopy)
        {
            // Copies every field one for one from the serializable form; toCopy must not be null.
            // A property added to one class must be added to both copy constructors, or it will be
            // lost on a round trip.
            Id = toCopy.Id;
            StartMargin = toCopy.StartMargin;
            EndMargin = toCopy.EndMargin;
            Percentage = toCopy.Percentage;
            OppositeDimensionPercentage = toCopy.OppositeDimensionPercentage;
            RelativeTo = toCopy.RelativeTo;
            RelativeStart = toCopy.RelativeStart;
            RelativeEnd = toCopy.RelativeEnd;
            AutoCollapseTo = toCopy.AutoCollapseTo;
        }

        /// <summary>
        /// Creates a serialization friendly Guideline that can be put into a RenderData.
        /// </summary>
        /// <returns></returns>
        public SMGuideline ToSMGuideline()
        {
            // The returned SMGuideline is a plain object, so it can be kept in render data and
            // written as XML without depending on WPF.
            return new SMGuideline(this);
        }

        #region Properties

        /// <summary>
        /// Gets or sets the id of the guideline.
        /// </summary>
        /// <value>The id of the guideline.</value>
        public string Id
        {
            // Uses "as" rather than a cast, so Id comes back null instead of throwing if the
            // stored value is not a string.
            get => GetValue(IdProperty) as string;
            set => SetValue(IdProperty, value);
        }

        /// <summary>
        /// Gets or sets the start margin offset of the guideline.
        /// </summary>
        /// <value>The start margin offset of the guideline.</value>
        public double StartMargin
        {
            // The cast is safe only because the property is registered as double with a default of
            // 0.0.
            get => (double)GetValue(StartMarginProperty);
            set => SetValue(StartMarginProperty, value);
        }

        /// <summary>
        /// Gets or sets the end margin offset of the guideline.
        /// </summary>
        /// <value>The end margin offset of the guideline.</value>
        public double EndMargin
        {
            get => (double)GetValue(EndMarginProperty);
            set => SetValue(EndMarginProperty, value);
        }

        /// <summary>
        /// Gets or sets the percentage of the guideline relative to the size.
        /// </summary>
        /// <value>The percentage of the guideline relative to the size.</value>
        public double Percentage
        {
            get => (double)GetValue(PercentageProperty);
            set => SetValue(PercentageProperty, value);
        }

        /// <summary>
        /// Gets or sets the percentage of the guideline which will be used when resolving the size of the opposite dimension.
        /// </summary>
        /// <value>The percentage of the guideline relative which will be used when resolving the size of the opposite dimension.</value>
        public double OppositeDimensionPercentage
        {
            get => (double)GetValue(OppositeDimensionPercentageProperty);
            set => SetValue(OppositeDimensionPercentageProperty, value);
        }

        /// <summary>
        /// Gets or sets the string representation of another guideline which will be used as a
        /// reference frame from which to resolve the Percentage and StartMargin/EndMargin of this guideline.
        /// </summary>
        /// <value>
        /// The id of the second guideline relative to this guideline.
        /// </value>
        public string RelativeTo
        {
            // Unlike Id, this is a direct cast. Any non-string value stored here would throw.
            get => (string)GetValue(RelativeToProperty);
            set => SetValue(RelativeToProperty, value);
        }

        /// <summary>
        /// Gets or sets the id of the guideline at which this guideline will begin.
        /// </summary>
        /// <value>The id of the guideline at which this guideline will begin.</value>
        public string RelativeStart
        {
            get => (string)GetValue(RelativeStartProperty);
            set => SetValue(RelativeStartProperty, value);
        }

        /// <summary>
        /// Gets or sets the the id of the guideline at which this guideline will end.
        /// </summary>
        /// <value>The id of the guideline at which this guideline will end.</value>
        public string RelativeEnd
        {
            get => (string)GetValue(RelativeEndProperty);
            set => SetValue(RelativeEndProperty, value);
        }

        /// <summary>
        /// Gets or sets the the id of the guideline which this guideline will collapse to if the guideline it is
        /// dependent on is Collapsed.
        /// </summary>
        /// <value>
        /// The id of the guideline which this guideline will collapse to.
        /// </value>
        public string AutoCollapseTo
        {
            get => (string)GetValue(AutoCollapseToProperty);
            set => SetValue(AutoCollapseToProperty, value);
        }

        #endregion Properties

        /// <summary>
        /// Resolves the position of the guideline.
        /// </summary>
        /// <param name="totalSize">total dimension size of the current guideline frame of reference.</param>
        /// <param name="oppositeDimensionSize">opposite dimension's size</param>
        /// <returns>The resolved position of the guideline, computed from these parameters and the guideline's Percentage, StartMargin and EndMargin.</returns>
        public double GetResolvedPosition(double totalSize, double oppositeDimensionSize)
        {
            // Both classes pass their values to the same GuidelineLayout routine, so a Guideline
            // and its SMGuideline copy always resolve to the same position.
            return GuidelineLayout.GetResolvedPosition(Percentage,
                StartMargin, EndMargin, totalSize, OppositeDimensionPercentage,
                oppositeDimensionSize);
        }

        #region Overrides

        /// <summary>
        /// Creates the instance core.
        /// </summary>
        /// <returns></returns>
        protected override Freezable CreateInstanceCore()
        {
            // Freezable requires this override for cloning and freezing. Returning a plain
            // Guideline means derived types would clone as the base type.
            return new Guideline();
        }

        #endregion Overrides
    }

    /// <summary>
    /// This class is for systems/rendering that cannot dependency on a dependency object.
    /// Like a Guideline in TSP.
    /// </summary>
    [Serializable, XmlType("Guideline")]
    public class SMGuideline : IGuideline
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SMGuideline"/> class.
        /// </summary>
        public SMGuideline()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SMGuideline"/> class from its dependency object counterpart.
        /// </summary>
        /// <param name="toCopy"></param>
        public SMGuideline(Guideline toCopy)
        {
            // Mirrors the Guideline copy constructor. Keep the two field lists in step.
            Id = toCopy.Id;
            StartMargin = toCopy.StartMargin;
            EndMargin = toCopy.EndMargin;
            Percentage = toCopy.Percentage;
            OppositeDimensionPercentage = toCopy.OppositeDimensionPercentage;
            RelativeTo = toCopy.RelativeTo;
            RelativeStart = toCopy.RelativeStart;
            RelativeEnd = toCopy.RelativeEnd;
            AutoCollapseTo = toCopy.AutoCollapseTo;
        }

        /// <summary>
        /// Creates a serialization unfriendly Guideline with the same properties.
        /// </summary>
        /// <returns></returns>
        public Guideline ToGuideline()
        {
            // Gives a live dependency object again after XML loading, so guidelines can be set on
            // elements and trigger layout changes.
            return new Guideline(this);
        }

        #region Properties

        /// <summary>
        /// Gets or sets the id of the guideline.
        /// </summary>
        /// <value>The id of the guideline.</value>
        [XmlAttribute("Id")]
        public string Id
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the start margin offset of the guideline.
        /// </summary>
        /// <value>The start margin offset of the guideline.</value>
        [XmlAttribute("StartMargin")]
        public double StartMargin
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the end margin offset of the guideline.
        /// </summary>
        /// <value>The end margin offset of the guideline.</value>
        [XmlAttribute("EndMargin")]
        public double EndMargin
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the percentage of the guideline relative to the size.
        /// </summary>
        /// <value>The percentage of the guideline relative to the size.</value>
        [XmlAttribute("Percentage")]
        public double Percentage
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the percentage of the guideline which will be used when resolving the size of the opposite dimension.
        /// </summary>
        /// <value>The percentage of the guideline relative which will be used when resolving the size of the opposite dimension.</value>
        [XmlAttribute("OppositeDimensionPercent")]
        public double OppositeDimensionPercentage
        {
            // The XML attribute is named "OppositeDimensionPercent", not the property name.
            // Renaming it would break files that are already saved.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the string representation of another guideline which will be used as a
        /// reference frame from which to resolve the Percentage and StartMargin/EndMargin of this guideline.
        /// </summary>
        /// <value>
        /// The id of the second guideline relative to this guideline.
        /// </value>
        [XmlAttribute("RelativeTo")]
        public string RelativeTo
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the id of the guideline at which this guideline will begin.
        /// </summary>
        /// <value>The id of the guideline at which this guideline will begin.</value>
        [XmlAttribute("RelativeStart")]
        public string RelativeStart
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the the id of the guideline at which this guideline will end.
        /// </summary>
        /// <value>The id of the guideline at which this guideline will end.</value>
        [XmlAttribute("RelativeEnd")]
        public string RelativeEnd
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the the id of the guideline which this guideline will collapse to if the guideline it is
        /// dependent on is Collapsed.
        /// </summary>
        /// <value>
        /// The id of the guideline which this guideline will collapse to.
        /// </value>
        [XmlAttribute("AutoCollapseTo")]
        public string AutoCollapseTo
        {
            get;
            set;
        }

        #endregion Properties

        /// <summary>
        /// Resolves the position of the guideline.
        /// </summary>
        /// <param name="totalSize">total dimension size of the current guideline frame of reference.</param>
        /// <param name="oppositeDimensionSize">opposite dimension's size</param>
        /// <returns>The resolved position of the guideline, computed from these parameters and the guideline's Percentage, StartMargin and EndMargin.</returns>
        public double GetResolvedPosition(double totalSize, double oppositeDimensionSize)
        {
            // Same calculation as Guideline.GetResolvedPosition. Both types implement IGuideline
            // and must give the same result.
            return GuidelineLayout.GetResolvedPosition(Percentage,
                StartMargin, EndMargin, totalSize, OppositeDimensionPercentage,
                oppositeDimensionSize);
        }
    }
}
