/*
 * Serializable record of one assembly: a name, a file name, a version string, an integer flag, a
 * boolean and a load type. All are public read-write auto-properties marked DataMember, so every
 * value round-trips through the data contract serializer.
 */
using System.Runtime.Serialization;

namespace BcfEditor.Core.Reflector
{
    [DataContract]
    public class RegisteredAssembly
    {
        [DataMember]
        public string Name
        {
            get;
            set;
        }

        [DataMember]
        public string FileName
        {
            get;
            set;
        }

        [DataMember]
        public int EditionFlag
        {
            get;
            set;
        }

        [DataMember]
        public bool Noc
        {
            get;
            set;
        }

        [DataMember]
        public string Version
        {
            get;
            set;
        }

        [DataMember]
        public AssemblyLoadType LoadType
        {
            get;
            set;
        }
    }
}
