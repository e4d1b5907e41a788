using System.Windows.Media;

namespace NationalInstruments.Core
{
    /// <summary>
    /// A transform of a visual.
    /// </summary>
    public sealed class PlatformTransform
    {
        private PlatformTransform(Transform transform)
        {
            Transform = transform;
        }

        public Transform Transform { get; }

        public static PlatformTransform CreateTranslateTransform(double x, double y)
        {
            return new PlatformTransform(new TranslateTransform(x, y));
        }
    }
}
