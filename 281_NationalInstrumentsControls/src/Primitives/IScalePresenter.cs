using System.Windows;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Represents an object that presents a scale, or a part of it, in a <see cref="ScaleHost"/>.
    /// </summary>
    public interface IScalePresenter
    {
        /// <summary>Gets the visibility that the presented scale asks for.</summary>
        Visibility DesiredVisibility { get; }

        /// <summary>Returns whether this presenter can present the scale in the host.</summary>
        bool IsCompatible(ScaleHost host, IScale scale);

        /// <summary>Starts presenting the scale in the host.</summary>
        void Initialize(ScaleHost host, IScale scale);

        /// <summary>Stops presenting the scale in the host.</summary>
        void Uninitialize(ScaleHost host, IScale scale);
    }
}
