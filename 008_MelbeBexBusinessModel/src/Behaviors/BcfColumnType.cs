using System;

namespace MelbeBex.BusinessModel.Behaviors
{
    /// <summary>Specifies the property type of a column.</summary>
    public class BcfColumnType : BcfColumnBehaviorItemBase
    {
        private readonly Type propertyTypeField;

        /// <exception cref="ArgumentNullException">
        /// Thrown when <paramref name="propertyType"/> is <b>null</b>.
        /// </exception>
        public BcfColumnType(Type propertyType)
        {
            if (propertyType == null)
            {
                // A column cannot be described without a type, so null is rejected at once.
                throw new ArgumentNullException("propertyType");
            }
            propertyTypeField = propertyType;
        }

        public Type PropertyType
        {
            get { return propertyTypeField; }
        }

        internal virtual Type GetDataType()
        {
            return propertyTypeField;
        }
    }
}
