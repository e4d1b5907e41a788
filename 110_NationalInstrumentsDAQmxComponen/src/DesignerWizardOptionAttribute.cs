using System;
using System.ComponentModel;
using NationalInstruments.MeasurementStudio;

namespace NationalInstruments.DAQmx.ComponentModel.Design 
{
	/// <summary>
	/// An attribute used for <c>Designer Wizard</c> option property
	/// descriptor. The default is <c>false</c>, which corresponds to an
	/// empty attribute collection.
	/// </summary>
	[AttributeUsageAttribute(AttributeTargets.Property, Inherited = true)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal sealed class DesignerWizardOptionAttribute : Attribute 
	{
		private const bool DefaultIsOption = true;
		private bool _isOption;

		/// <summary>
		/// Represents a <c>DesignerWizardOptionAttribute</c> that uses the
		/// <c>DesignerWizardOptionAttribute.Default</c> value of the
		/// <c>IsOption</c> property.
		/// </summary>
        public static readonly DesignerWizardOptionAttribute Default = new DesignerWizardOptionAttribute(false);

        /// <summary>
        /// Initializes a new instance of
        /// <see cref="DesignerWizardOptionAttribute"/> class with the default
        /// values.
        /// </summary>
        public DesignerWizardOptionAttribute()
            : this(DefaultIsOption)
        {
        }

        /// <summary>
        /// Initializes a new instance of
        /// <see cref="DesignerWizardOptionAttribute"/> class with the
        /// specified settings.
        /// </summary>
        /// <param name="isOption">If the attribute instance is used to identify an option.</param>
        public DesignerWizardOptionAttribute(bool isOption)
        {
            ParameterCheck.NoValidation(isOption, "isOption");
            this._isOption = isOption;
        }

        /// <summary>
        /// Gets a value indicating whether the attribute instance is used to
        /// identify an option.
        /// </summary>
        public bool IsOption
        {
            get
            {
                return _isOption;
            }
        }

        /// <summary>
        /// Determines whether the value of specified instance is the same as
        /// this instance.
        /// </summary>
        public override bool Equals(object obj)
        {
            ParameterCheck.NoValidation(obj, "obj");
            bool result = false;
            if (this == obj)
            {
                result = true;
            }
            else
            {
                DesignerWizardOptionAttribute attribute = obj as DesignerWizardOptionAttribute;
                if (attribute != null)
                {
                    result = (IsOption == attribute.IsOption);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Determines whether the attribute instance is the default value for
        /// the attribute class.
        /// </summary>
        public override bool IsDefaultAttribute()
        {
            return Equals(Default);
        }
	}
}
