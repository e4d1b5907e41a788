/*
 * Model element for a ColorDataScale. Once OnViewAdded has captured the proxied scale, it replaces
 * the Markers property entry with a collection entry over the scale's markers; until then,
 * Properties passes the base entries through. Setting Markers compares the scale's current markers
 * with the new collection and moves at most one removed and one added marker in the model list. It
 * then updates the selected marker and enlists the change with the transaction recruiter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.Controls.Data;
using NationalInstruments.SourceModel.PropertyEditing;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.LabVIEW.VI.SourceModel;
using System.Collections;


namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
    /// <summary>
    /// Model element for the <see cref="NationalInstruments.Controls.Data.ColorDataScale">ColorDataScale</see> element.
    /// </summary>
    [ExportXamlElement("NationalInstruments.Controls.Data.ColorDataScale")]
    public class ColorScaleModelElement : XamlElement
    {
        /// <summary>
        /// The cached selection; the SelectedMarker getter falls back to the first marker in the
        /// model list while this is null.
        /// </summary>
        XamlElement _selectedMarker;
        ColorDataScale _colorScale;
        ColorScaleMarkerCollection _markers;

        /// <summary>
        /// Constructor.
        /// </summary>
        public ColorScaleModelElement()
        {
        }

        /// <summary>
        /// OnViewAdded
        /// </summary>
        /// <param name="entry"></param>
        protected override void OnViewAdded(ProxiedElementEntry entry)
        {
            base.OnViewAdded(entry);
            // This stays null if the proxied element is not a ColorDataScale, which keeps
            // Properties on its pass-through path.
            _colorScale = entry.ProxiedElement as ColorDataScale;
        }

        /// <summary>
        /// Get Properties
        /// </summary>
        /// <returns></returns>
        public IEnumerable<PropertyEntry> GetBaseProperties()
        {
            return base.Properties;
        }

        /// <summary>
        /// Gets the properties for this scale. 
        /// </summary>
        public override IEnumerable<PropertyEntry> Properties
        {
            get
            {
                foreach (PropertyEntry prop in GetBaseProperties())
                {
                    if (_colorScale != null)
                    {
                        if (string.Compare(prop.PropertyName, "Markers") == 0)
                        {
                            // The replacement entry is built over the scale's own Markers
                            // collection rather than the base entry's value.
                            CollectionPropertyEntry markersEntry = new CollectionPropertyEntry(_colorScale.Markers, "ColorScale", "Markers", "Graph");
                            yield return markersEntry;
                        }
                        else
                        {
                            yield return prop;
                        }
                    }
                    else
                    {
                        yield return prop;
                    }
                }
            }
        }

        public override void SetPropertyValue(PropertyEntry prop, object val)
        {
            if (string.Compare(prop.PropertyName, "Markers", StringComparison.Ordinal) == 0)
            {
                this.SetMarkers(val as ColorScaleMarkerCollection, false);
            }
            else
            {
                base.SetPropertyValue(prop, val);
            }
        }

        private void SetMarkers(ColorScaleMarkerCollection markers, bool undoCall)
        {
            // Calls made through the enlisted transaction callback pass true and return without
            // changing anything.
            if (undoCall)
                return;
            // This is a snapshot of the scale's markers taken before the change; it is recorded as
            // the old value when the change is enlisted.
            _markers = new ColorScaleMarkerCollection();
            _markers.AddRange(_colorScale.Markers);
            // Only the first difference in each direction is found. Example: old {A,B,C} and new
            // {A,C,D} give oldMarker B and newMarker D.
            ColorScaleMarker oldMarker = _markers.FirstOrDefault(p => !markers.Contains(p));
            ColorScaleMarker newMarker = markers.FirstOrDefault(p => !_markers.Contains(p));
            // When no marker was removed, the insertion index stays at the end of the scale's
            // current marker list, so an added marker is appended.
            int oldIndex = _colorScale.Markers.Count;
            ListModelElement listMarkers = GetReferenceProperty(new PropertyIdentifier("Markers"), true) as ListModelElement;

            if (listMarkers.ContainsObject(oldMarker))
            {
                oldIndex = listMarkers.IndexOfObject(oldMarker);
                listMarkers.RemoveObject(oldMarker);

                // Selection moves to the marker before the removed one. If index 0 was removed, it
                // moves to the new first marker, or to null when the list is empty. In the
                // example, B sat at index 1, so A becomes selected and D is inserted at index 1.
                if (oldIndex > 0)
                {
                    SelectedMarker = listMarkers[oldIndex - 1];
                }
                else
                {
                    SelectedMarker = listMarkers.Count > 0 ? listMarkers[0] : null;
                }
            }

            if (newMarker != null)
            {
                listMarkers.InsertObject(oldIndex, newMarker);
            }
            // The enlisted item pairs the snapshot with the new collection and uses SetMarkers
            // with undoCall true as its callback.
            TransactionRecruiter.EnlistPropertyItem(this, "Markers",
                _markers, markers, (t, reason) => SetMarkers(t, true), TransactionHints.None);
        }

        /// <summary>
        /// Gets or sets the value of the selectedMarker for this element.
        /// </summary>
        public XamlElement SelectedMarker
        {
            get
            {
                // The fallback is not cached while the list is empty, so later reads look again.
                if (_selectedMarker == null)
                {
                    ListModelElement markerCollectionElement = GetReferenceProperty(new PropertyIdentifier("Markers"), true) as ListModelElement;
                    if (markerCollectionElement.Count > 0)
                    {
                        _selectedMarker = markerCollectionElement[0];
                    }
                }
                return _selectedMarker;
            }
            set
            {
                // The reference comparison skips the change notification when the same element is
                // assigned again.
                if (!object.ReferenceEquals(value, _selectedMarker))
                {
                    _selectedMarker = value;
                    this.OnPropertyChanged("SelectedMarker");
                }
            }
        }
    }
}
