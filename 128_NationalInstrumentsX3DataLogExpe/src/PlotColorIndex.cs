namespace NationalInstruments.X3.DataLogExperiment.DataServices
{
    /// <summary>
    /// Defines the colors of the plots that go on a graph, for inserts of datasets.
    /// </summary>
    public enum DatalogPlotColorIndex
    {
        /// <summary>Defines the exact darkness of black in the color set for plots.</summary>
        Black0 = 0,
        /// <summary>Defines one slightly lighter shade of black in the color set for plots.</summary>
        Black1,
        /// <summary>Defines an even lighter shade of black in the color set for plots.</summary>
        Black2,
        /// <summary>Defines the lightest shade of black in the color set for plots.</summary>
        Black3,
        /// <summary>Defines the exact darkness of red in the color set for plots.</summary>
        Red0,
        /// <summary>Defines one slightly lighter shade of red in the color set for plots.</summary>
        Red1,
        /// <summary>Defines an even lighter shade of red in the color set for plots.</summary>
        Red2,
        /// <summary>Defines the lightest shade of red in the color set for plots.</summary>
        Red3,
        /// <summary>Defines the exact darkness of purple in the color set for plots.</summary>
        Purple0,
        /// <summary>Defines one slightly lighter shade of purple in the color set for plots.</summary>
        Purple1,
        /// <summary>Defines an even lighter shade of purple in the color set for plots.</summary>
        Purple2,
        /// <summary>Defines the lightest shade of purple in the color set for plots.</summary>
        Purple3,
        /// <summary>Defines the exact darkness of magenta in the color set for plots.</summary>
        Magenta0,
        /// <summary>Defines one slightly lighter shade of magenta in the color set for plots.</summary>
        Magenta1,
        /// <summary>Defines an even lighter shade of magenta in the color set for plots.</summary>
        Magenta2,
        /// <summary>Defines the lightest shade of magenta in the color set for plots.</summary>
        Magenta3,
        /// <summary>Defines the exact darkness of yellow in the color set for plots.</summary>
        Yellow0,
        /// <summary>Defines one slightly lighter shade of yellow in the color set for plots.</summary>
        Yellow1,
        /// <summary>Defines an even lighter shade of yellow in the color set for plots.</summary>
        Yellow2,
        /// <summary>Defines the lightest shade of yellow in the color set for plots.</summary>
        Yellow3,
        /// <summary>Defines the exact darkness of orange in the color set for plots.</summary>
        Orange0,
        /// <summary>Defines one slightly lighter shade of orange in the color set for plots.</summary>
        Orange1,
        /// <summary>Defines an even lighter shade of orange in the color set for plots.</summary>
        Orange2,
        /// <summary>Defines the lightest shade of orange in the color set for plots.</summary>
        Orange3,
        /// <summary>Defines the exact darkness of brown in the color set for plots.</summary>
        Brown0,
        /// <summary>Defines one slightly lighter shade of brown in the color set for plots.</summary>
        Brown1,
        /// <summary>Defines an even lighter shade of brown in the color set for plots.</summary>
        Brown2,
        /// <summary>Defines the lightest shade of brown in the color set for plots.</summary>
        Brown3,
        /// <summary>Defines the exact darkness of blue in the color set for plots.</summary>
        Blue0,
        /// <summary>Defines one slightly lighter shade of blue in the color set for plots.</summary>
        Blue1,
        /// <summary>Defines an even lighter shade of blue in the color set for plots.</summary>
        Blue2,
        /// <summary>Defines the lightest shade of blue in the color set for plots.</summary>
        Blue3,
        /// <summary>Defines the exact darkness of green in the color set for plots.</summary>
        Green0,
        /// <summary>Defines one slightly lighter shade of green in the color set for plots.</summary>
        Green1,
        /// <summary>Defines an even lighter shade of green in the color set for plots.</summary>
        Green2,
        /// <summary>Defines the lightest shade of green in the color set for plots.</summary>
        Green3,
        /// <summary>Defines the color used for highlights, which are typically mouse overs.</summary>
        HighlightColor,
        /// <summary>Use if the color is not known.</summary>
        Unknown     
    }

    /// <summary>
    /// Defines the ways in the prediction window will appear.
    /// </summary>
    public enum FormulaPredictionType
    {
        /// <summary>Segregates points which you click on to create a segmented line.</summary>
        Linear = 0,
        /// <summary>Creates a curve of the form y=a(x^2)+bx+c</summary>
        Quadratic,
        /// <summary>Creates a curve of the form y=a(x^3)+bx^2+cx+d</summary>
        Cubic,
        /// <summary>Creates a curve of the form y=a+(b/x)</summary>
        Inverse,
        /// <summary>Creates a curve of the form y=ax^b</summary>
        Power,
        /// <summary>Creates a curve of the form y=a*b^x</summary>
        Exponential,
        /// <summary>Creates a curve of the form y=a*sin(b*x+c)</summary>
        Sine,
        /// <summary>Creates a curve of the form y=a*cos(b*x+c)</summary>
        Cosine,
        /// <summary>Creates a curve of the form y=a*tan(b*x+c)</summary>
        Tangent,
        /// <summary>Creates a curve of the form y=tan(1)^(b*x+c)</summary>
        InverseTangent,
        /// <summary>Creates a curve of the form y=a+b*ln(x)</summary>
        NaturalLog,
        /// <summary>Creates a curve of the form y=a+b*log(x)</summary>
        CommonLog
    }

    /// <summary>
    /// Defines the ways in the predefined marker points.
    /// </summary>
    public enum DatalogPointShape
    {
        /// <summary>Defines a style where no marker will be shown.</summary>
        NoStyle = 0,
        /// <summary>Defines a style where the marker will be empty.</summary>
        OpenCircle,
        /// <summary>Defines a style where the marker will be filled in.</summary>
        FilledCircle,
        /// <summary>Defines a style where the marker will be empty.</summary>
        OpenSquare,
        /// <summary>Defines a style where the marker will be filled in.</summary>
        FilledSquare,
        /// <summary>Defines a style where the marker will be shown as a plus sign.</summary>
        Plus,
        /// <summary>Defines a style where the marker will be shown as an x.</summary>
        X
    }
}
