namespace NationalInstruments.X3.ActivityEditor.Design.View.SimpleControls
{
    /// <summary>
    /// The three types of RTB button
    /// </summary>
    public enum RTBButtonType
    {
        /// <summary>
        /// A hyperlink
        /// </summary>
        Hyperlink,

        /// <summary>
        /// A text based button
        /// </summary>
        TextButton,

        /// <summary>
        /// An image button
        /// </summary>
        ImageButton
    }

    /// <summary>
    /// The types of bullets available.
    /// </summary>
    public enum BulletType
    {
        /// <summary>
        /// Numbers
        /// </summary>
        Numbers,

        /// <summary>
        /// The small filled circle
        /// </summary>
        SmallFilledCircle,

        /// <summary>
        /// The large filled circle
        /// </summary>
        LargeFilledCircle,

        /// <summary>
        /// The small empty circle
        /// </summary>
        SmallEmptyCircle,

        /// <summary>
        /// The large empty circle
        /// </summary>
        LargeEmptyCircle,

        /// <summary>
        /// The small black square
        /// </summary>
        SmallBlackSquare,

        /// <summary>
        /// The right black arrow
        /// </summary>
        RightBlackArrow,

        /// <summary>
        /// The single right arrow
        /// </summary>
        SingleRightArrow,

        /// <summary>
        /// The double right arrow
        /// </summary>
        DoubleRightArrow,

        /// <summary>
        /// The lozenge
        /// </summary>
        Lozenge,

    }
}
