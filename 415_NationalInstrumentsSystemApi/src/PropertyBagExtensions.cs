/*
 * Copies any IReadOnlyPropertyBag into a new PropertyBag through SetProperty, so each value passes
 * its checks. Changed flags are copied only when clearChangedTags is false and the source is a
 * PropertyBag; the one-argument form always clears them.
 */
namespace NationalInstruments.SystemApi {
    public static class PropertyBagExtensions {
        public static PropertyBag Clone(this IReadOnlyPropertyBag original) {
            return Clone(original, true);
        }

        public static PropertyBag Clone(
            this IReadOnlyPropertyBag original,
            bool clearChangedTags) {
            var originalBag = original as PropertyBag;
            var clone = new PropertyBag();

            foreach (var tag in original.AttributeTags) {
                var copyAsChanged = !clearChangedTags && (originalBag?.IsPropertyChanged(tag) ?? false);
                clone.SetProperty(tag, original[tag], copyAsChanged);
            }

            return clone;
        }
    }
}
