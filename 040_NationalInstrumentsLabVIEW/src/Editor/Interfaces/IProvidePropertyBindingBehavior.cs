using System;
using System.ComponentModel.Composition;
namespace NationalInstruments.LabVIEW.Editor.Interfaces
{
    /// <summary>
    /// Provides a basic MEF contract for defining the way a LabVIEW control behaves when the type of
    /// LabVIEW property to which it is bound changes.  A collection of these will be offered via
    /// ImportMany and will be indexed by their property name metadata on allocation.
    /// </summary>
    public interface IProvidePropertyBindingBehavior
    {
        /// <summary>
        /// Instantiates a property behavior object. This method should also return a configured version of the class.
        /// Quite frequently, exported configurable parts are static, singelton or otherwise supplied methods.  You
        /// cannot use easily use MEF's dependency injection to configure these properties because their instantiation
        /// can't be asynchronous (IE, using CompositionBatches and calling RecomposeAsync).  This method works around
        /// that problem by providing a way for you to provide a configured object.
        /// </summary>
        IPropertyTypeModerator CreateModerator();

        /// <summary>
        /// Returns the control type for a specific property
        /// </summary>
        Type GetControlTypeInCategory(NationalInstruments.SourceModel.Modeling.Proxy.PropertyIdentifier propertyName, NationalInstruments.SourceModel.DataTypes.IDataType propertyType);
    }
}
