/*
 * Holds one code template's description: its required name, an inlining flag, the ordered
 * parameter list that the formatters walk for signatures and calls, and name-keyed dictionaries of
 * value, variable and link parameters and local variables, plus an optional return value. The
 * getters hand out the live collections, so callers fill them directly. The list and the
 * dictionaries agree only as far as whoever fills them keeps them in step. ContainsParameter
 * matches case-sensitively, while the formatter's lookups ignore case.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace NationalInstruments.MeasurementStudio.AssistantFramework.CodeGeneration
{
    #region Template Class

    public class Template
    {
        #region Public Constructors

        /// <summary>
        /// The name must be non-empty and has no setter, so it stays fixed for the template's
        /// lifetime.
        /// </summary>
        public Template(string name)
        {
            if (String.IsNullOrEmpty(name))
            {
                throw new ArgumentException(Resources.StringParameterNullOrEmptyError, "name");
            }

            _name = name;
        }

        #endregion

        #region Public Members

        public string Name
        {
            get
            {
                return _name;
            }
        }

        public bool IsInlined
        {
            get
            {
                return _isInlined;
            }
            set
            {
                this._isInlined = value;
            }
        }

        /// <summary>
        /// Order in this list is the argument order of generated signatures and calls. Elements
        /// must be TemplateParameter instances, because each loop over the untyped ArrayList casts
        /// every element.
        /// </summary>
        public ArrayList Parameters
        {
            get
            {
                return _parameters;
            }
        }

        public Dictionary<string, ValueParameter> ValueParameters
        {
            get
            {
                return _valueParameters;
            }
        }

        public Dictionary<string, VariableParameter> VariableParameters
        {
            get
            {
                return _variableParameters;
            }
        }

        public Dictionary<string, LinkParameter> LinkParameters
        {
            get
            {
                return _linkParameters;
            }
        }
        
        /// <summary>
        /// TemplateParameterFormatter.GetParameterType and GetParameter search this only after the
        /// Parameters list, so a parameter shadows a local variable of the same name.
        /// </summary>
        public Dictionary<string, VariableParameter> LocalVariables
        {
            get
            {
                return _localVariables;
            }
        }

        /// <summary>
        /// If the template has a return value, this property gets/sets the TemplateParameter that represents it.        
        /// </summary>
        public VariableParameter ReturnValue
        {
            // Returns null until a value is assigned; once set it cannot be cleared, because the
            // setter rejects null.
            get
            {
                return _returnValue;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value", Resources.ParameterNullError);
                }
                _returnValue = value;
            }
        }

        /// <summary>
        /// This method checks to see if the passed in parameter name is contained in the Template's Parameters collection.
        /// </summary>
        /// <param name="parameterName">The paramater name to check</param>
        /// <returns>True if the supplied parameter name exists in the Parameters collection  or false if it does not</returns>
        public bool ContainsParameter(string parameterName)
        {
            if (String.IsNullOrEmpty(parameterName))
            {
                throw new ArgumentException(Resources.StringParameterNullOrEmptyError, "parameterName");
            }

            foreach (TemplateParameter tp in this._parameters)
            {
                // String.Compare without an ignore-case flag is case-sensitive, so "Count" does
                // not match "count" here even though the formatter's lookups would match them.
                // Only the Parameters list is searched.
                if ((String.Compare(tp.ParameterName, parameterName) == 0))
                {
                    return true;
                }  
            }
            
            return false;
        }

        #endregion

        #region Private Members

        private string _name = string.Empty;
        private bool _isInlined = false;
        private ArrayList _parameters = new ArrayList();
        private Dictionary<string, ValueParameter> _valueParameters = new Dictionary<string, ValueParameter>();
        private Dictionary<string, VariableParameter> _variableParameters = new Dictionary<string, VariableParameter>();
        private Dictionary<string, LinkParameter> _linkParameters = new Dictionary<string, LinkParameter>();
        private Dictionary<string, VariableParameter> _localVariables = new Dictionary<string, VariableParameter>();
        private VariableParameter _returnValue = null;

        #endregion
    }

    #endregion
}
