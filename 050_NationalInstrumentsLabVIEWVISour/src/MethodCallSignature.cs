using System;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Defines the method call signature.
    /// </summary>
    public class MethodCallSignature : Content
    {
        private QualifiedName _methodName;
        private QualifiedName _iconName;
        private QualifiedName _geometryName;

        /// <summary>
        /// Initializes a new instance of the <see cref="MethodCallSignature"/> class.
        /// </summary>
        public MethodCallSignature()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MethodCallSignature"/> class.
        /// </summary>
        /// <param name="name">The name of the method call signature.</param>
        /// <param name="iconName">The icon name.</param>
        /// <param name="geometryName">The geometry name.</param>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "name", Justification = "TODO")]
        public MethodCallSignature(string name, QualifiedName iconName, QualifiedName geometryName)
            : this()
        {
            // The name argument is never stored, and MethodName stays unset until it is assigned
            // separately.
            this.IconName = iconName;
            this.GeometryName = geometryName;
        }

        /// <summary>
        /// Gets and sets the icon name.
        /// </summary>
        public QualifiedName IconName
        {
            get { return _iconName; }
            set { _iconName = value; }
        }

        /// <summary>
        /// Gets and sets the geometry name.
        /// </summary>
        public QualifiedName GeometryName
        {
            get { return _geometryName; }
            set { _geometryName = value; }
        }

        /// <summary>
        /// Gets or sets the MethodName.
        /// </summary>
        public QualifiedName MethodName
        {
            get { return _methodName; }
            set
            {
                // This equality check only skips a redundant store; no change notification or undo
                // entry is raised.
                if (_methodName != value)
                {
                    _methodName = value;
                }
            }
        }
    }

    /// <summary>
    /// Defines the parameter signature of a method call.
    /// </summary>
    public class MethodCallParameterSignature
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MethodCallParameterSignature"/> class.
        /// </summary>
        /// <param name="name">Name of the parameter.</param>
        /// <param name="description">Description of the parameter.</param>
        /// <param name="dataType">Data type of the parameter.</param>
        /// <param name="direction">Direction of the parameter.</param>
        /// <param name="usage">Usage of the parameter.</param>
        public MethodCallParameterSignature(string name, string description, Type dataType, Direction direction, TerminalUsage usage)
        {
            // The values are stored as given with no validation; the setters are internal, so only
            // this assembly can change them afterward.
            this.Name = name;
            this.Description = description;
            this.DataType = dataType;
            this.Direction = direction;
            this.Usage = usage;
        }

        /// <summary>
        /// Gets the name of the parameter.
        /// </summary>
        public string Name { get; internal set; }

        /// <summary>
        /// Gets the description of the parameter.
        /// </summary>
        public string Description { get; internal set; }

        /// <summary>
        /// Gets the DataType of the parameter.
        /// </summary>
        public Type DataType { get; internal set; }

        /// <summary>
        /// Gets the Direction of the parameter.
        /// </summary>
        public Direction Direction { get; internal set; }

        /// <summary>
        /// Gets the Usage of the parameter.
        /// </summary>
        public TerminalUsage Usage { get; internal set; }
    }
}
