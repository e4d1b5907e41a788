using System;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    // Written new (declared in no part): the digital graph's view model is marked as a type whose attributes describe
    // it to the designer (its pairing with its model is made by ControlsViewModelProvider); nothing in the tree reads
    // the mark.

    /// <summary>
    /// Marks a view model type as described by its own attributes.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class ExportAttributedTypeAttribute : Attribute
    {
    }
}
