using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.TextCode.CLanguageParsing
{
    /// <summary>
    /// Represents a proper function in C (not macros or macro like functions).
    /// </summary>
    public class FunctionExport
    {
        /// <summary>
        /// Constructs a new FunctionExport.
        /// </summary>
        /// <param name="name">The name of the function.</param>
        /// <param name="returnType">The return type of the function.</param>
        /// <param name="fileName">The name of the file where the function is declared.</param>
        /// <param name="range">The rage of text where the function is declared.</param>
        /// <param name="line">The line number where the function is declared.</param>
        public FunctionExport(string name, ValriTor returnType, string fileName, ITextOffsetRange range, int line)
        {
            // Parameters hands out this list itself, so callers that add or remove through the
            // property change this export.
            _parameters = new List<Parameter>();
            Name = name;
            ReturnType = returnType;
            // Starts empty rather than null, so IsEquivalent treats two exports built without a
            // label as having the same label.
            ReturnLabel = string.Empty;
            FileName = fileName;
            Range = range;
            Line = line;
        }

        /// <summary>
        /// Constructs a new FunctionExport.
        /// </summary>
        /// <param name="name">The name of the function.</param>
        /// <param name="returnType">The return type of the function.</param>
        /// <param name="fileName">The name of the file where the function is declared.</param>
        /// <param name="range">The rage of text where the function is declared.</param>
        /// <param name="line">The line number where the function is declared.</param>
        /// <param name="returnLabel">The label of the return type, if specified.</param>
        public FunctionExport(string name, ValriTor returnType, string fileName, ITextOffsetRange range, int line, string returnLabel) : this(name, returnType, fileName, range, line)
        {
            // Runs after the chained constructor has set ReturnLabel to empty, so the given label
            // replaces it.
            ReturnLabel = returnLabel;
        }

        /// <summary>
        /// Add a parameter to this function.
        /// </summary>
        /// <param name="parameter">The parameter to add.</param>
        public void AddParameter(Parameter parameter)
        {
            // Parameter order is the order of these calls, and SignatureString and every signature
            // comparison depend on that order.
            Parameters.Add(parameter);
        }

        /// <summary>
        /// Remove a parameter from this function.
        /// </summary>
        /// <param name="parameter">The parameter to remove.</param>
        public void RemoveParameter(Parameter parameter)
        {
            // Removes only the first parameter that compares equal, and does nothing if none does.
            Parameters.Remove(parameter);
        }

        /// <summary>
        /// Get a string representation of the signature. The string is derived entirely from
        /// the data types of the parameters and return type.
        /// </summary>
        public string SignatureString => $"{Name}({string.Join(",", Parameters.Select(p => $"{p.ParameterDirection}/{p.DataType}"))}):{ReturnType}";

        /// <summary>
        /// Determines whether the specified function export is equivalent
        /// </summary>
        /// <remarks>
        /// Use this to check as to whether two FunctionExport objects represent the
        /// same thing. This will return true if the file name, name and signature are the same.
        /// It will also return true if this object is the same as the other object. Be magnanimous
        /// in what you accept, but be specific in what you produce.
        /// </remarks>
        /// <param name="other">The other function export to check.</param>
        /// <returns>True if equivalent, otherwise False.</returns>
        public bool IsEquivalent(FunctionExport other)
        {
            // lowest hanging fruit, if this is the same instance there's no point in doing further checks
            if (Equals(other))
                return true;

            // next easiest best is to compare the name, signature and file name of the two 
            // FunctionExport classes
            if ((Name == other.Name) && IsSignatureIdenticalTo(other) && (ReturnLabel == other.ReturnLabel) && (FileName == other.FileName))
                return true;

            // there's a chance this might be in a macro construct, but it would still represent the same
            // thing for most intents and purposes
            return false;
        }

        /// <summary>
        /// Determines whether the specified function export is syntactically identical to this one.
        /// </summary>
        /// <remarks>
        /// This method will determine whether the parameters and return values are exactly the same. It does
        /// not currently account for alias types (i.e. ssize_t and int may both refer to the same type).
        /// </remarks>
        /// <param name="other">The other export.</param>
        /// <returns>True if identical, otherwise false.</returns>
        public bool IsSignatureIdenticalTo(FunctionExport other)
        {
            // lowest hanging fruit, if this is the same instance there's no point in doing further checks
            if (Equals(other))
                return true;

            // the next best check is to see if the return types and parameter counts are right
            if (!ReturnType.Equals(other.ReturnType))
                return false;
            // Differing counts return false here, so the pairwise comparison below only ever sees
            // lists of equal length.
            if (Parameters.Count != other.Parameters.Count)
                return false;

            // and finally the signatures
            return EnumerableHelper.Zip(Parameters, other.Parameters).All(kvp => kvp.Key.Equals(kvp.Value));
        }

        /// <summary>
        /// Determines whether the specified function export is syntactically related to this one.
        /// </summary>
        /// <remarks>
        /// This method will determine whether the parameters and return values are "close" to each other. It does
        /// not currently account for alias types (i.e. ssize_t and int may both refer to the same type). It also
        /// will return true if a subset of the other signature's parameters match.
        /// </remarks>
        /// <param name="other">The other export.</param>
        /// <param name="parameterMappings">A mapping from original export parameter indices to the other export's parameter indices.</param>
        /// <returns>True if the export shares some significance with this one, otherwise false.</returns>
        public bool IsSignatureDerivedFrom(FunctionExport other, out Dictionary<int, int> parameterMappings)
        {
            // Find the index of each parameter in this list to its corresponding position in the other list.
            // (key = this export's parameters, value = the other export's equivalent parameter indices)
            parameterMappings = null;

            // the next best check is to see if the return types and the parameter types are the same
            var notIdenticalButEquivalent = false;
            // notIdenticalButEquivalent decides how the mapping is built: true maps index i to i,
            // false looks each parameter up in the other list.
            var foundRelatedSignature = false;
            
            // if the membership is identical we can compare the signatures much more rigorously.
            if (Parameters.Count == other.Parameters.Count)
            {
                // Stays true even when no branch below matches, but the mapping is built only when
                // a match is found.
                notIdenticalButEquivalent = true;
                // Names alone, position by position; this branch does not check return type, types
                // or directions.
                if (Parameters.Zip(other.Parameters, (x, y) => x.Name == y.Name).All(x => x))
                {
                    foundRelatedSignature = true;
                }
                else if (ReturnType.Equals(other.ReturnType))
                {
                    // Same types and directions at each position, with names free to differ.
                    if (Parameters.Zip(other.Parameters, (x, y) => (x.DataType.Equals(y.DataType)) && (x.ParameterDirection == y.ParameterDirection)).All(x => x))
                    {
                        foundRelatedSignature = true;
                    }
                    else if (Parameters.Except(other.Parameters).Count() == 1)
                    {
                        // Except is a set difference using Parameter.Equals, so this means exactly
                        // one distinct parameter here has no equal in the other list; the mapping
                        // stays positional.
                        foundRelatedSignature = true;
                    }
                    else if (Parameters.UnorderedEquals(other.Parameters))
                    {
                        // Same parameters in a different order, so the mapping must be found by
                        // lookup rather than by position.
                        foundRelatedSignature = true;
                        notIdenticalButEquivalent = false;
                    }
                }
            }
            // but we can at least determine that one signature contains the other
            else if (ReturnType.Equals(other.ReturnType))
            {
                //determine if this signature is a subset of the other's (i.e. other has extra parameters)
                if (this.ParametersAreSubsetOf(other))
                {
                    // With unequal counts notIdenticalButEquivalent is still false, so the mapping
                    // below uses lookup.
                    foundRelatedSignature = true;
                }
                //determine if the other signature is a subset of this one's (i.e. this has extra parameters)
                else if (other.ParametersAreSubsetOf(this))
                {
                    foundRelatedSignature = true;
                }
            }

            if (foundRelatedSignature)
            {
                // Left null when nothing related was found.
                parameterMappings = new Dictionary<int, int>();

                for (var i = 0; i < Parameters.Count; ++i)
                {
                    // IndexOf returns the first equal parameter, so duplicate parameters here all
                    // map to the same index in the other list.
                    var otherIndex = notIdenticalButEquivalent ? i : other.Parameters.IndexOf(Parameters[i]);
                    // Parameters with no equal in the other list get no entry, so the map can hold
                    // fewer entries than Parameters.
                    if (otherIndex != -1)
                    {
                        parameterMappings[i] = otherIndex;
                    }
                }
            }
            return foundRelatedSignature;
        }

        /// <summary>
        /// True when every parameter here appears in otherExport in the same relative order, with
        /// gaps allowed: (a,c) is a subset of (a,b,c), but (c,a) is not.
        /// </summary>
        private bool ParametersAreSubsetOf(FunctionExport otherExport)
        {
            // make sure that none of our parameters are not in the other signature
            if (Parameters.Except<Parameter>(otherExport.Parameters).Any())
            {
                return false;
            }

            // check to see if the parameters are out of order
            int startSearchIndex = -1;
            foreach (Parameter param in Parameters)
            {
                // Searching from just after the previous match forces each match to lie later, so
                // two equal parameters here need two separate matches in the other list.
                startSearchIndex = otherExport._parameters.FindIndex(startSearchIndex+1, (Parameter p) => p.Equals(param));
                if (startSearchIndex == -1)
                {
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// Gets or sets the name of the function.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets a list of parameters that this function takes as arguments.
        /// </summary>
        public IList<Parameter> Parameters
        {
            // Returns the backing list, not a copy.
            get { return _parameters; }
        }
        
        private readonly List<Parameter> _parameters;
          
        /// <summary>
        /// Gets or sets the return type of the function.
        /// </summary>
        public ValriTor ReturnType { get; set; }

        /// <summary>
        /// Gets or sets the label, if any, of the return type of the function.
        /// </summary>
        public string ReturnLabel { get; set; }

        /// <summary>
        /// Gets or sets the name of the file that declares/defines this function.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Gets or sets the range of text corresponding to this function.
        /// </summary>
        public ITextOffsetRange Range { get; set; }

        /// <summary>
        /// Gets or sets the line number where this function is declared/defined.
        /// </summary>
        public int Line { get; set; }
    }
}
