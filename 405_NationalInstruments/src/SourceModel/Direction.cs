using System;
using System.ComponentModel.Composition;
using System.Xml.Serialization;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// This defines the complie time direction of a port.  
    /// </summary>
    /// <remarks>
    /// <para>You should not cast these to integers as the values are not garenteed.  
    /// Use the Enum.Parse and use the names to get the correct value</para>
    /// </remarks>
    public enum Direction : short
    {
        /// <summary>
        /// The port is an input
        /// </summary>
        Input,
        /// <summary>
        /// The port is an output
        /// </summary>
        Output,
        /// <summary>
        /// The port is a conflict direction.  This is generally an error state
        /// </summary>
        Conflict,
        /// <summary>
        /// The current direction is unknown.  This is typically used for dynamic typed ports 
        /// where they can adapt their direction based on what signal is attached
        /// </summary>
        Unknown,
        /// <summary>
        /// The data flows both in and out (a panel control that the user writes)
        /// </summary>
        InputOutput,
        /// <summary>
        /// The direction is not one of a port's (a panel control with no directionality)
        /// </summary>
        Other,
        /// <summary>
        /// The port passes its parameter by reference (351's stacked structure tunnels test for it)
        /// </summary>
        ParameterByReference,
        /// <summary>
        /// A text-code variable linked to another, read in (267's text-code hover information translates it to and from 357's)
        /// </summary>
        InLinkedVariable,
        /// <summary>
        /// A text-code variable linked to another, written out (267's text-code hover information translates it to and from 357's)
        /// </summary>
        OutLinkedVariable
    }
}
