/*
 * Holds a mutable frequency and duty cycle pair with value equality and custom serialization.
 * Equality and both operators compare the two doubles exactly, and the hash combines both.
 * GetObjectData writes the same two keys that the private constructor reads back, so those key
 * strings must stay in step.
 */
namespace NationalInstruments.DAQmx
{
    using System;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    using System.Security.Permissions;
    using System.Runtime.CompilerServices;
    using NationalInstruments.DAQmx.Internal;
    using System.Runtime.Serialization.Formatters;
    
    
    /// <summary>This type stores information for generating or acquiring a digital signal.</summary>
    [Serializable]
    [DebuggerDisplay(@"\{DutyCycle={DutyCycle} Frequency={Frequency}}")]
    public struct CIDataFrequency : ISerializable
    {
        private double m_dutyCycle;
        
        private double m_frequency;
        
        /// <summary>
        /// The formatter calls this during deserialization; a missing key makes GetDouble throw
        /// rather than fall back to zero.
        /// </summary>
        private CIDataFrequency(SerializationInfo info, StreamingContext context)
        {
            if ((info == null))
            {
                throw ExceptionBuilder.ArgumentNull("info");
            }
            this.m_dutyCycle = info.GetDouble("_dutyCycle");
            this.m_frequency = info.GetDouble("_frequency");
        }
        
        /// <summary>
        /// Frequency comes first here even though duty cycle is declared first, so swapping the
        /// arguments silently exchanges the two values.
        /// </summary>
        public CIDataFrequency(double frequency, double dutyCycle)
        {
            m_dutyCycle = dutyCycle;
            m_frequency = frequency;
        }
        
        public double DutyCycle
        {
            get
            {
                return m_dutyCycle;
            }
            set
            {
                m_dutyCycle = value;
            }
        }
        
        public double Frequency
        {
            get
            {
                return m_frequency;
            }
            set
            {
                m_frequency = value;
            }
        }

        public static bool operator ==(CIDataFrequency obj1, CIDataFrequency obj2) 
        {
            return obj1.Equals(obj2);
        }
        
        public static bool operator !=(CIDataFrequency obj1, CIDataFrequency obj2) 
        {
            return !obj1.Equals(obj2) ? true : false;
        }
        
        public bool Equals(CIDataFrequency obj)
        {
            // Uses double ==, so 0.0 and -0.0 compare equal, and a NaN in either field makes the
            // value unequal to itself.
            if (m_dutyCycle == obj.m_dutyCycle && m_frequency == obj.m_frequency) 
            {
                return true;
            }
            return false;
        }
        public static bool Equals(CIDataFrequency obj1, CIDataFrequency obj2) 
        {
            return obj1.Equals(obj2);
        }

        public override int GetHashCode()
        {
            double dutyCycle = m_dutyCycle;
            double frequency = m_frequency;
            // XOR of the two hashes means equal fields cancel: frequency 5.0 with duty cycle 5.0
            // hashes to 0, and swapped values hash alike.
            return dutyCycle.GetHashCode() ^ frequency.GetHashCode();
        }
        
        /// <summary>
        /// The link demand requires immediate callers to hold serialization-formatter permission.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, SerializationFormatter=true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if ((info == null))
            {
                throw ExceptionBuilder.ArgumentNull("info");
            }
            info.AddValue("_dutyCycle", m_dutyCycle);
            info.AddValue("_frequency", m_frequency);
        }
    }
}
