using System.ComponentModel;
using System.Diagnostics;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using IExecutionTime = NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir.IExecutionTime;
using IInitiationInterval = NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir.IInitiationInterval;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
    /// <summary>
    /// MOC properties specific to SDF actor nodes.
    /// </summary>
    [DebuggerDisplay(@"{ToString()}: ET = {ExecutionTime}, II = {InitiationInterval}")]
    public class SDFActorMOC : ISDFActorMOC
    {
        /// <summary>
        /// The MoC string name.
        /// </summary>
        public const string SDFMOC = "SDF";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="executionTime">The execution time.</param>
        /// <param name="initiationInterval">The initiation interval.</param>
        public SDFActorMOC(int executionTime, int initiationInterval)
        {
            // The raw integers are wrapped as static execution time and initiation interval
            // values.
            ExecutionTime = StaticExecutionTime.Create(executionTime);
            InitiationInterval = StaticInitiationInterval.Create(initiationInterval);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="executionTime">The execution time.</param>
        /// <param name="initiationInterval">The initiation interval.</param>
        public SDFActorMOC(IExecutionTime executionTime, IInitiationInterval initiationInterval)
        {
            // Stored as given; EqualsByProperty dereferences both, so they must not be null when
            // it is called.
            ExecutionTime = executionTime;
            InitiationInterval = initiationInterval;
        }

        /// <summary>
        /// Allows the MOC to be copied and still have access to properties.
        /// </summary>
        public SDFActorMOC(ISDFActorMOC originalToDeepCopy)
        {
            // No cloning happens here: the new MOC receives the objects the original's properties
            // return.
            ExecutionTime = originalToDeepCopy.ExecutionTime;
            InitiationInterval = originalToDeepCopy.InitiationInterval;
        }

        /// <summary>
        /// Get/set the execution time.
        /// </summary>
        public IExecutionTime ExecutionTime { get; set; }

        /// <summary>
        /// Get/set the initiation interval.
        /// </summary>
        public IInitiationInterval InitiationInterval { get; set; }

        /// <summary>
        /// Gets the description.
        /// </summary>
        public string Description => SDFMOC;

        /// <summary>
        /// Checks for equality.
        /// </summary>
        public bool EqualsByProperty(IActorMOC other)
        {
            // Same-instance shortcut. A null other falls through to the type check below and
            // yields false.
            if (this == other)
            {
                return true;
            }

            // Any ISDFActorMOC implementation can compare equal, not only SDFActorMOC; other kinds
            // of actor MOC never do.
            var sdfMOCOther = other as ISDFActorMOC;
            if (sdfMOCOther == null)
            {
                return false;
            }

            // Compares attributes rather than identities, so two distinct MOCs with the same
            // settings are equal; both parts must match.
            return this.ExecutionTime.AttributesAreEqual(sdfMOCOther.ExecutionTime) &&
                   this.InitiationInterval.AttributesAreEqual(sdfMOCOther.InitiationInterval);
        }
        
        /// <summary>
        /// Causes the MOC to notify its observing objects of the property change.
        /// </summary>
        /// <param name="propertyName">The name of the view model property that was changed.</param>
        public void NotifyObservers(string propertyName) => OnPropertyChanged(propertyName);

        /// <summary>
        /// See <see cref="INotifyPropertyChanged"/>
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// OnPropertyChanged.
        /// </summary>
        public void OnPropertyChanged(string propertyName)
        {
            // Does nothing when no handler is subscribed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
