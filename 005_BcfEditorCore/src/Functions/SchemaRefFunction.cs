/*
 * Passes the referenced value through, substituting DefaultValue when the reference equals its
 * type's default, such as null for references or 0 for int.
 */
using System;
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Functions
{
    public class SchemaRefFunction<T>
        : BcfFunctionBase<T>
    {
        /// <summary>
        /// Reports that this function cannot be executed in parallel.
        /// </summary>
        public override bool CanExecuteParallel
        {
            get { return false; }
        }

        [BcfMandatory]
        public T Reference
        {
            get;
            set;
        }

        [BcfProperty]
        public T DefaultValue
        {
            get;
            set;
        }

        public override T Compute()
        {
            if (object.Equals(this.Reference, default(T)))
            {
                return DefaultValue;
            }

            return this.Reference;
        }
    }
}
