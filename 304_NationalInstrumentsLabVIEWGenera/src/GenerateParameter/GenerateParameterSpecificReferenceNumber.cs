using System;
using System.Reflection;
using System.Reflection.Emit;
using NationalInstruments.LabVIEW.Refnums;

namespace NationalInstruments.LabVIEW.Generator.GenerateParameter
{
    class GenerateParameterSpecificReferenceNumber : GenerateParameterStructType
    {
        private string Id;

        public GenerateParameterSpecificReferenceNumber(string id)
            : base()
        {
            Id = id;
        }
            
        /// <summary>
        /// The first type in the refnum assembly that carries exactly one RefnumAttribute with a
        /// class ID equal to Id is used; when none matches, the base refnum type is returned.
        /// </summary>
        public override Type GetRawDotNetType()
        {
            // Weird, the Reflection.Emit assemblies don't reference assemblies within the original
            // class that is passed in.  Still, these are ReferenceNumber types (hence class types),
            // which are never passed by value.
            foreach (Type type in typeof(LVBaseRefnum).Assembly.GetTypes())
            {
                object[] attributes = type.GetCustomAttributes(typeof(RefnumAttribute), true);
                if (attributes.Length == 1)
                {
                    RefnumAttribute rattr = attributes[0] as RefnumAttribute;
                    if ((rattr != null) && (rattr.RefnumClassIDStr == Id))
                        return type;
                }
            }
            return typeof(LVBaseRefnum);
        }

        protected override string GetMarshalMethodSuffix()
        {
            return "SpecificReferenceNumber";
        }
    }
}
