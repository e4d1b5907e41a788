using System.Diagnostics.CodeAnalysis;
using System.Reflection.Emit;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler
{
    /// <summary>
    /// A compile-time constant, which is a constant object baked into the resulting assembly.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", 
        Justification = "TODO")]
    internal class ConstantStackObject : IStackObject
    {
        /// <summary>
        /// The data value of this constant.
        /// </summary>
        private object _data;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConstantStackObject"/> class.
        /// </summary>
        /// <param name="data">The data.</param>
        public ConstantStackObject(object data)
        {
            _data = data;
        }

        #region IStackObject Members

        /// <summary>
        /// Loads the constant.
        /// </summary>
        public void LoadOnStack(ILGeneratorWrapper generator)
        {
            // The value is emitted inline, so no local or field stands behind this object.
            generator.LoadConstantOnTheStack(_data);
        }

        /// <summary>
        /// Loads the reference to a constant isn't possible.
        /// </summary>
        public void LoadReferenceOnStack(ILGeneratorWrapper generator)
        {
            // With no storage location there is no address to load. Callers must use LoadOnStack
            // instead.
            throw new LogicException("Cannot load a reference to a constant.");
        }

        /// <summary>
        /// Storing to a constant isn't possible.
        /// </summary>
        public void StoreFromStack(ILGeneratorWrapper generator)
        {
            // A constant has no slot to write to, so any store is a logic error.
            throw new LogicException("Cannot store to a constant.");
        }

        /// <summary>
        /// Gets the type of stack object.
        /// </summary>
        public IDataType GetStackType()
        {
            // The type is taken from the value itself.
            return _data.GetDataType();
        }
        #endregion
    }
}
