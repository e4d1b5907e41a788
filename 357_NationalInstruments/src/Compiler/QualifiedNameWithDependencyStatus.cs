using System;
using NationalInstruments.Core;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Struct simply to save parameteters to AddFileDependencyRecord and AddDefinitionToFunctionalDependencyRecord
    /// </summary>
    public struct QualifiedNameWithDependencyStatus : IEquatable<QualifiedNameWithDependencyStatus>
    {
        /// <summary>
        /// QualifiedName
        /// </summary>
        private readonly QualifiedName _qualifiedName;

        /// <summary>
        /// DependencyStatus
        /// </summary>
        private readonly DependencyStatus _dependencyStatus;

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="qualifiedName"></param>
        /// <param name="dependencyStatus"></param>
        public QualifiedNameWithDependencyStatus(QualifiedName qualifiedName, DependencyStatus dependencyStatus)
        {
            this._qualifiedName = qualifiedName;
            this._dependencyStatus = dependencyStatus;
        }

        /// <summary>
        /// QualifiedName
        /// </summary>
        public QualifiedName QualifiedName
        {
            get
            {
                return this._qualifiedName;
            }
        }

        /// <summary>
        /// DependencyStatus
        /// </summary>        
        public DependencyStatus DependencyStatus
        {
            get
            {
                return this._dependencyStatus;
            }
        }

        /// <summary>
        /// Equals
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Equals(QualifiedNameWithDependencyStatus other)
        {
            //do fastest thing first
            return QualifiedName.Equals(other.QualifiedName) && this.DependencyStatus.Equals((object)other.DependencyStatus);
        }

        /// <summary>
        /// overrides Equals
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }
            // The obj is check rejects other types and boxed nulls before unboxing.
            return obj is QualifiedNameWithDependencyStatus && Equals((QualifiedNameWithDependencyStatus)obj);
        }

        /// <summary>
        /// overrides GetHashCode
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // we only need to hash the name.
            return QualifiedName.GetHashCode();
        }

        /// <summary>
        /// Compares two QualifiedNameWithDependencyStatus for equality
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <returns></returns>
        public static bool operator ==(QualifiedNameWithDependencyStatus left, QualifiedNameWithDependencyStatus right)
        {
            return left.Equals(right);
        }

        /// <summary>
        /// Compares two QualifiedNameWithDependencyStatus for inequality
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <returns></returns>
        public static bool operator !=(QualifiedNameWithDependencyStatus left, QualifiedNameWithDependencyStatus right)
        {
            return !left.Equals(right);
        }
    }
}
