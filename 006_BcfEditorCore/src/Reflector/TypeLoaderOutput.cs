/*
 * Bundles the result of a type load: the registered types, the per-assembly load errors and the
 * registered assemblies. Each array is stored as the constructor receives it and serialized
 * through private data-member fields.
 */
using System.Runtime.Serialization;

namespace BcfEditor.Core.Reflector
{
    [DataContract]
    public class TypeLoaderOutput
    {
        public TypeLoaderOutput(RegisteredType[] types, AssemblyLoadErrors[] errors, RegisteredAssembly[] assemblies)
        {
            this.typesField = types;
            this.errorsField = errors;
            this.assembliesField = assemblies;
        }

        public RegisteredType[] Types
        {
            get
            {
                return typesField;
            }
        }

        public AssemblyLoadErrors[] Errors
        {
            get
            {
                return errorsField;
            }
        }

        public RegisteredAssembly[] Assemblies
        {
            get
            {
                return assembliesField;
            }
        }

        /// <summary>
        /// A public field without DataMember, so the data contract serializer skips it. The
        /// constructor never sets it, so it stays null unless assigned.
        /// </summary>
        public string XmlLoadException;

        [DataMember] private RegisteredType[] typesField;

        [DataMember] private RegisteredAssembly[] assembliesField;

        [DataMember] private AssemblyLoadErrors[] errorsField;
    }
}
