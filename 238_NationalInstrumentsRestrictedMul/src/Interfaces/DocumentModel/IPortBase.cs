#region Using Directives

using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;


#endregion

namespace NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel
{
    /// <summary>
    /// This interface represents the minimum behavior specification for an input (<see cref="NationalInstruments.SourceModel.Direction.Input"/>) or
    /// output (<see cref="NationalInstruments.SourceModel.Direction.Output"/>) port on a node in the graphical MDSDF model.
    /// This interface is also <see cref="IResourceRequirementHolder"/>. The purpose of this interfaces is to abstract
    /// the relationship between the port and the resource constraint/requirements from the IO count class.
    /// </summary>
    public interface IPortBase : IDiagramParameter, IDataTypeReferenceOwner
    {
        /// <summary>
        /// Read-only here; direction changes only through ChangeThisToInputPort or
        /// ChangeThisToOutputPort.
        /// </summary>
        Direction Direction { get; }

        NodeTerminal Terminal { get; }

        IDataInitialization DataInitialization { get; }

        ITokenCount PortTokenCount { get; set; }

        bool AdaptToWiredType { get; set; }

        /// <summary>
        /// An int caps this at 2,147,483,647 samples per second, about 2.1 GS/s.
        /// </summary>
        int ThroughputInSamplesPerSecond { get; set; }

        bool IsOnConnectorPane { get; }

        void ChangeThisToInputPort();

        void ChangeThisToOutputPort();
    }
}
