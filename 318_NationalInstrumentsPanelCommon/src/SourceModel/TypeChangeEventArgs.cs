using System;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Variation of EventArgs that is used for type change events. This is <see langword="public"/>
    /// so that it can be used by a control that implements <see cref="IAdaptToType"/>.
    /// </summary>
    [StableApi]
    public class TypeChangeEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes an instance of TypeChangeEventArgs
        /// </summary>
        /// <param name="oldType">The original type.</param>
        /// <param name="newType">The target type.</param>
        public TypeChangeEventArgs(ValriTor oldType, ValriTor newType)
        {
            OldType = oldType;
            NewType = newType;
        }

        /// <summary>
        /// The original type.
        /// </summary>
        public ValriTor OldType { get; private set; }

        /// <summary>
        /// The target type.
        /// </summary>
        public ValriTor NewType { get; private set; }
    }
}
