using System.ComponentModel.Composition;

using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Interface that allows users to define a string to describe the typedefaction to be defined
    /// </summary>
    public interface ITypedefable
    {
        /// <summary>
        /// Denotes if the source model obj should be typdefable
        /// </summary>
        bool IsTypedefable { get;}
    }
}
