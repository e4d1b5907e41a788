using System;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Information about a push adorner factory.
    /// </summary>
    public interface IPushAdornerFactoryInfo
    {
        /// <summary>
        /// Adorned type.
        /// </summary>
        Type AdornedType { get; }
        
        /// <summary>
        /// Model type.
        /// </summary>
        Type ModelType { get; }

        /// <summary>
        /// Used to get canvas where the adorners will be shown.
        /// </summary>
        Type CanvasType { get; }
    }
}
