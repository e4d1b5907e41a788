/*
 * Combo selector filled from a RingInfo dictionary. When the dictionary changes, it tries to keep
 * the previous position, clamped to the new entry count. Value is then refreshed from the new
 * dictionary. Setting RingInfo to null clears the entries and sets Index and Value to -1.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;

namespace NationalInstruments.Controls
{
    public class RingComboControl : RingComboBase<int>, IRingValues
    {
        public RingComboControl()
        {
            this.DefaultStyleKey = typeof(RingComboControl);
        }

        #region RingInfo

        public static readonly DependencyProperty RingInfoProperty = DependencyProperty.Register("RingInfo",
            typeof(RingDict),
            typeof(RingComboControl),
            new PropertyMetadata(RingInfoChangedCallback));

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Needed for side effect of updating menu")]
        public RingDict RingInfo
        {
            get { return (RingDict) GetValue(RingInfoProperty); }
            set { SetValue(RingInfoProperty, value); }
        }

        private static void RingInfoChangedCallback(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            var controller = (RingComboControl) obj;
            controller.OnRingInfoChanged((RingDict) e.NewValue);
        }

        public void OnRingInfoChanged(RingDict newValue)
        {
            if (newValue != null)
            {
                int oldIndex = Index;
                // Clamps the old position: Index 4 with three new keys gives 2, and an empty
                // dictionary gives 0.
                if (oldIndex >= newValue.Keys.Count)
                {
                    if (newValue.Keys.Count > 0)
                    {
                        oldIndex = newValue.Keys.Count - 1;
                    }
                    else
                    {
                        oldIndex = 0;
                    }
                }

                RingValues = newValue;

                // UpdateMenu resets Index to 0, so the saved position is applied again below.
                UpdateMenu(newValue);

                if (oldIndex > 0)
                {
                    // If Index already equals the saved position, the setter would see no change.
                    // OnIndexChanged is then called directly so that Value comes from the new
                    // dictionary.
                    if (oldIndex != Index)
                    {
                        Index = oldIndex;
                    }
                    else
                    {
                        OnIndexChanged(oldIndex);
                    }
                }
                else if (newValue.Keys.Count > 0)
                {
                    // Position 0: UpdateMenu's Index = 0 may not have changed anything, so Value
                    // is refreshed explicitly.
                    OnIndexChanged(oldIndex);
                }
            }
            else
            {
                RingValues = null;
                UpdateMenu(null);
                Index = -1;
                // RingValues is null here, so the Value callback finds nothing to search and Index
                // stays -1.
                Value = -1;
            }
        }
        #endregion
    }
}
