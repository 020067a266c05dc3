namespace MelbeBex.BusinessModel.Design
{
    /// <summary>Optimizer options.</summary>
    public enum BcfOptimizerOptions
    {
        /// <summary>Optimize row relation and value update only.</summary>
        RelationAndValueUpdate,

        /// <summary>Optimize value update only.</summary>
        ValueUpdate,

        /// <summary>Value and row relation calculation is only done once (use same values and relations for all iterations).</summary>
        ComputeOnce
    }
}
