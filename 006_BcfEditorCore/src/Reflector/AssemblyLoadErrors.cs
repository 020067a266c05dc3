/*
 * Immutable serializable record that pairs an assembly path with an error message. The constructor
 * sets both values once and the read-only properties return them. Only the private fields carry
 * DataMember, so they are what gets serialized.
 */
using System.Runtime.Serialization;

namespace BcfEditor.Core.Reflector
{
    [DataContract]
    public class AssemblyLoadErrors
    {
        public AssemblyLoadErrors(string assemblyPath, string errorMessage)
        {
            this.assemblyPathField = assemblyPath;
            this.errorMessageField = errorMessage;
        }

        public string AssemblyPath
        {
            get
            {
                return assemblyPathField;
            }
        }

        public string ErrorMessage
        {
            get
            {
                return errorMessageField;
            }
        }

        [DataMember] private string assemblyPathField;

        [DataMember] private string errorMessageField;
    }

}
