using System;
using System.Windows;
using NationalInstruments.Controls.Data;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Represents a scale that maps values in a domain to values in a range and presents itself in a <see cref="ScaleHost"/>.
    /// </summary>
    public interface IScale
    {
        /// <summary>Gets or sets the label of the scale.</summary>
        object Label { get; set; }

        /// <summary>Gets or sets the template of the label.</summary>
        DataTemplate LabelTemplate { get; set; }

        /// <summary>Gets or sets the visibility of the label.</summary>
        Visibility LabelVisibility { get; set; }

        /// <summary>Gets or sets the visibility of the scale.</summary>
        Visibility Visibility { get; set; }

        /// <summary>Occurs when the presentation of the scale is no longer valid.</summary>
        event EventHandler Invalidated;

        /// <summary>Returns the data mapper that the scale uses in the given context.</summary>
        IDataMapper GetDataMapper(object context);

        /// <summary>Creates the presenter that presents the scale in the host when none is given.</summary>
        IScalePresenter CreateDefaultPresenter(ScaleHost host);

        /// <summary>Raises <see cref="Invalidated"/>.</summary>
        void OnInvalidated(EventArgs e);
    }
}
