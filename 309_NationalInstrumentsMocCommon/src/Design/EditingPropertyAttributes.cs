using System;

// Written new (declared in no part; the member function view model marks its override settings with them): how a
// view model property takes part in editing — whether its value is copied when the element is cloned, and whether it
// is exported with the element.
namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Marks a view model property that the user edits (its cloning is given by <see cref="Cloneable"/>).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public sealed class EditingPropertyAttribute : Attribute
    {
        /// <summary>Gets or sets whether the property's value is copied when the element is cloned (by default it is).</summary>
        public bool Cloneable { get; set; } = true;
    }

    /// <summary>
    /// Tells whether a view model property is exported with the element.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public sealed class ExportableAttribute : Attribute
    {
        /// <summary>Initializes a new instance of the <see cref="ExportableAttribute"/> class.</summary>
        /// <param name="isExportable">Whether the property is exported.</param>
        public ExportableAttribute(bool isExportable)
        {
            IsExportable = isExportable;
        }

        /// <summary>Gets whether the property is exported.</summary>
        public bool IsExportable { get; }
    }
}
