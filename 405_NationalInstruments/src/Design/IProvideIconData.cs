using NationalInstruments.Core;

namespace NationalInstruments.Design
{
    // Written new (declared in no part): the icon of a view model that is drawn from render data (309's type definition
    // members, 362's graph components, 259's component rows and configuration, 295's library rows implement it).

    /// <summary>
    /// A view model that gives the render data its icon is drawn from, and the name it goes by.
    /// </summary>
    public interface IProvideIconData
    {
        /// <summary>Gets the render data of the icon.</summary>
        RenderDataCollection IconDataSource { get; }

        /// <summary>Gets the name the icon stands for.</summary>
        string Name { get; }
    }
}
