using System;

namespace NationalInstruments.MeasurementStudio.AssistantFramework.CodeGeneration
{
    /// <summary>
    /// Contains required data for a template output parameter linked to a variable parameter.
    /// </summary>
    public class LinkParameter : TemplateParameter
    {
        #region Private Data Member(s)

        /// <summary>
        /// Indicates whether this link parameter is an input or not
        /// </summary>
        private bool _isInput = false;

        /// <summary>
        /// Variable parameter to which this link parameter points.
        /// </summary>
        private VariableParameter _link;

        /// <summary>
        /// Name of template parameter to which this link parameter points.
        /// </summary>
        private string _linkName = string.Empty;

        /// <summary>
        /// Index of the template to which the link parameter belongs.
        /// </summary>
        private int _linkTemplateIndex = -1;

        /// <summary>
        /// Format of the link parameter.
        /// </summary>
        private LinkParameterFormat _format;

        #endregion

        /// <summary>
        /// Initializes the <see cref="LinkParameter"/>.
        /// </summary>
        /// <param name="parameterName">Name of template output parameter.</param>
        /// <param name="linkName">Name of variable parameter to which the link parameter points.</param>
        /// <param name="linkTemplateIndex">Index of the template to which the link parameter belongs.</param>
        /// <exception cref="ArgumentException">The specified linkName is null or empty.</exception>
        /// <exception cref="ArgumentOutOfRangeException">The specified linkIndex is less than 0.</exception>
        public LinkParameter(string parameterName, string linkName, int linkTemplateIndex) : base(parameterName)
        {
            // A link must name its target; the target object itself is attached later through
            // VariableLinkedTo.
            if (string.IsNullOrEmpty(linkName))
            {
                throw new ArgumentException(Resources.StringParameterNullOrEmptyError, "linkName");
            }
            if (linkTemplateIndex < 0)
            {
                // The template index starts at -1 in the field but is always at least zero once
                // constructed.
                throw new ArgumentOutOfRangeException("linkTemplateIndex", Resources.IntegerParameterLessThanZeroError);
            }

            _linkName = linkName;
            _linkTemplateIndex = linkTemplateIndex;
        }

        /// <summary>
        /// Gets and sets whether the link parameter is an input or not.
        /// </summary>
        public bool IsInput
        {
            get
            {
                return _isInput;
            }
            set
            {
                _isInput = value;
            }
        }

        /// <summary>
        /// Gets the name of variable parameter to which this link parameter points.
        /// </summary>
        public string LinkName
        {
            get
            {
                return _linkName;
            }
        }

        /// <summary>
        /// Gets index of the template to which the link parameter belongs.
        /// </summary>
        public int LinkTemplateIndex
        {
            get
            {
                return _linkTemplateIndex;
            }
        }

        /// <summary>
        /// Gets or sets the variable parameter to which this link parameter points.
        /// </summary>
        public VariableParameter VariableLinkedTo
        {
            get
            {
                return _link;
            }
            // The link can be replaced but never cleared back to null through this setter.
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value", Resources.ParameterNullError);
                }
                _link = value;
            }
        }

        /// <summary>
        /// Gets or sets the format of the link parameter.
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException">The specified value is not defined in LinkParameterFormat.</exception>
        public LinkParameterFormat Format
        {
            get
            {
                return _format;
            }
            set
            {
                // Casting an arbitrary integer to the enum compiles, so undefined values are
                // rejected at run time here.
                if (!Enum.IsDefined(typeof(LinkParameterFormat), value))
                {
                    throw new ArgumentOutOfRangeException("value", Resources.EnumNotDefinedError);
                }
                _format = value;
            }
        }

        /// <summary>
        /// Gets the parameter that this link parameter points to.
        /// </summary>
        /// <returns>Parameter this link parameter points to.</returns>
        public override object GetParameter()
        {
            // Before VariableLinkedTo is set this returns null, and the caller receives no
            // argument text.
            if (_link != null)
            {
                return _link.CodeGeneratedName;
            }

            return null;
        }
    }
}
