namespace System.Windows.Media
{
    /// <summary>
    /// Stand-in: a brush of one colour (the syntax editor's exporters read it from highlighting styles).
    /// </summary>
    public sealed class SolidColorBrush : Brush
    {
        public SolidColorBrush()
        {
        }

        public SolidColorBrush(Color color)
        {
            Color = color;
        }

        public Color Color { get; set; }
    }
}
