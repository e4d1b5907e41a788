namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// UI display commands
    /// </summary>
    /// <threadsafety static="true"/>
    public enum UiDrawCommand
    {
        /// <summary>
        /// Update
        /// </summary>
        Update = 0,

        /// <summary>
        /// Clean
        /// </summary>
        Clean = 1,

        /// <summary>
        /// Pixel
        /// </summary>
        Pixel = 2,

        /// <summary>
        /// Line
        /// </summary>
        Line = 3,

        /// <summary>
        /// Circle
        /// </summary>
        Circle = 4,

        /// <summary>
        /// Text
        /// </summary>
        Text = 5,

        /// <summary>
        /// Icon
        /// </summary>
        Icon = 6,

        /// <summary>
        /// Picture
        /// </summary>
        Picture = 7,

        /// <summary>
        /// Value
        /// </summary>
        Value = 8,

        /// <summary>
        /// FillRect
        /// </summary>
        FillRect = 9,

        /// <summary>
        /// Rect
        /// </summary>
        Rect = 10,

        /// <summary>
        /// Notification
        /// </summary>
        Notification = 11,

        /// <summary>
        /// Question
        /// </summary>
        Question = 12,

        /// <summary>
        /// Keyboard
        /// </summary>
        Keyboard = 13,

        /// <summary>
        /// Project select
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Pjroject", Justification = "TODO")]
        PjrojectSelect = 14,

        /// <summary>
        /// App select
        /// </summary>
        AppSelect = 15,

        /// <summary>
        /// Inverse rect
        /// </summary>
        InverseRect = 16,

        /// <summary>
        /// Select font
        /// </summary>
        SelectFont = 17,

        /// <summary>
        /// Top line
        /// </summary>
        TopLine = 18,

        /// <summary>
        /// Erase windows
        /// </summary>
        EraseWindow = 19,

        /// <summary>
        /// Cache select
        /// </summary>
        CacheSelect = 20,

        /// <summary>
        /// Dot line
        /// </summary>
        DotLine = 21,

        /// <summary>
        ///  View value
        /// </summary>
        ViewValue = 22
    }
}
