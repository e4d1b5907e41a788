// Written new: declared nowhere in the tree; RenderProcessor implements it explicitly with these members.
using System.Windows.Media;

namespace NationalInstruments.Controls.Direct3D.Internal
{
    /// <summary>
    /// The render processor that a Direct3D draw helper draws for.
    /// </summary>
    internal interface IDrawHelperParent
    {
        bool InDrawCycle { get; }
        bool IsAntiAliased { get; }
        void DisableAntiAliasing();
        void OnDeviceReleasing();
        void SetImageSource(ImageSource newSource);
    }
}
