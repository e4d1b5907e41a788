using NationalInstruments.Core;
using NationalInstruments.Dfir;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A collection of "buckets" which contain a bool to whether or not a person can see
    /// properties in the bucket, and a hashset of the properties in that bucket. The bool
    /// is derived from a preference key. Buckets are used to implement PropertyItemOptions.Internal
    /// for special indexer properties.
    /// </summary>
    internal sealed class UdrPreferenceFilterBuckets
    {
        internal List<UdrPreferenceFilterBucket> BucketList { get { return _preferenceFilterBuckets; } }

        public void AddPreferenceFilterBucket(string visibilityPreferenceKey, IEnumerable<string> lastPathElements)
        {
            // Buckets are matched by preference key, so adding the same key twice merges the
            // property lists.
            var bucket = _preferenceFilterBuckets.FirstOrDefault(b => b.PreferenceKey == visibilityPreferenceKey);
            if (bucket is null)
            {
                _preferenceFilterBuckets.Add(new UdrPreferenceFilterBucket()
                {
                    PreferenceKey = visibilityPreferenceKey,
                    LastPathElements = lastPathElements.ToHashSet()
                });
            }
            else
            {
                // Concat followed by ToHashSet drops duplicates across repeated adds.
                bucket.LastPathElements = bucket.LastPathElements.Concat(lastPathElements).ToHashSet();
            }
        }

        public void FilterPreferenceProperties(PropertyItem[] paths)
        {
            foreach (var bucket in _preferenceFilterBuckets)
            {
                PropertyItemOptions addedItems = PropertyItemOptions.Internal;
                // A bucket whose preference is off also gets InRightRail, while Internal is always
                // added.
                if (!bucket.IsVisible)
                {
                    addedItems |= PropertyItemOptions.InRightRail;
                }

                for (int i = 0; i < paths.Length; i++)
                {
                    if (bucket.IsInternalProperty(paths[i].Path))
                    {
                        paths[i].Options |= addedItems;
                    }
                }
            }
        }

        internal class UdrPreferenceFilterBucket
        {
            public string PreferenceKey = string.Empty;
            public IEnumerable<string> LastPathElements = Enumerable.Empty<string>();

            /// <summary>
            /// The preference is read on every call, so a change takes effect on the next filtering
            /// pass.
            /// </summary>
            internal bool IsVisible => PreferencesHelper.GetPreference(null, PreferenceKey, false);

            public bool IsInternalProperty(PropertyPath path)
            {
                // Only the last path element's member name is matched against the bucket.
                return LastPathElements.Contains(path.Last().MemberName);
            }
        }

        private readonly List<UdrPreferenceFilterBucket> _preferenceFilterBuckets = new List<UdrPreferenceFilterBucket>();
    }
}
