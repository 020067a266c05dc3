namespace MelbeBex.BusinessModel.Design
{
    /// <summary>A generic parameter setup.</summary>
    public interface IBcfParameterSetup
    {
        /// <summary>Gets or sets the name.</summary>
        /// <remarks>
        /// <para>If not NULL, the name is used for the parameter tuple alias/ and tuple names.</para>
        /// </remarks>
        string Name { get; set; }

        /// <summary>Gets or sets the tuple name.</summary>
        /// <remarks>
        /// <para>Specify null for default alias/names.</para>
        /// </remarks>
        string TupleName { get; set; }
    }
}
