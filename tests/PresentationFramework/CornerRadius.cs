// Stand-in for the WPF runtime under Mono, which has no PresentationFramework (see DataTemplate.cs).
// Plug-ins scanned by composition declare members of this type; the type has to load for the scan.
namespace System.Windows
{
    public struct CornerRadius
    {
        public CornerRadius(double uniformRadius)
        {
            TopLeft = TopRight = BottomRight = BottomLeft = uniformRadius;
        }

        public double TopLeft { get; set; }
        public double TopRight { get; set; }
        public double BottomRight { get; set; }
        public double BottomLeft { get; set; }
    }
}
