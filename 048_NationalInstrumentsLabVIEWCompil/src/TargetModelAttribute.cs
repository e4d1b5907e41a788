using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Diagnostics.CodeAnalysis;
using System;

namespace NationalInstruments.LabVIEW.Compiler
{
    /// <summary>
    /// Attribute to flag a class as an implementor of <see cref="ITargetServicePublisher"/> and <see cref="ITargetModel"/>.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1813:AvoidUnsealedAttributes", Justification = "TODO")]
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
    public class TargetModelAttribute : ExportAttribute, ITargetModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TargetModelAttribute"/> class.
        /// </summary>
        /// <param name="targetModel">Name of the target model.</param>
        public TargetModelAttribute(string targetModel)
            : base(typeof(ITargetServicePublisher))
        {
            // The same name serves as the lookup key used by TargetManager and, until overridden,
            // as the display name.
            TargetModel = targetModel;
            // Settable separately in the attribute declaration so the key can stay stable while
            // the shown name differs.
            UserFriendlyName = targetModel;
        }

        /// <summary>
        /// Gets the target model.
        /// </summary>
        /// <value>
        /// The target model.
        /// </value>
        public string TargetModel { get; private set; }

        /// <summary>
        /// Gets or sets the name of the user-visible target type
        /// </summary>
        public string UserFriendlyName { get; set; }
    }
}
