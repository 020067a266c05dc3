namespace MelbeBex.BusinessModel.UndoRedo
{
    using System.Runtime.Serialization;

    /// <summary>
    /// The default information kept for each transaction in the undo history: its name.
    /// </summary>
    [DataContract(Namespace = "http://schema.melbebex.com/2016/03/Bcf/Undo", Name = "Info")]
    public class BcfTransactionInfo : IBcfTransactionInfo
    {
        [DataMember(Name = "N", IsRequired = false)]
        public string Name { get; set; }

        public override string ToString() => Name;
    }
}
