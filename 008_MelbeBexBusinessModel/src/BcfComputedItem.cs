/*
 * Identifies one computation as a pair of a changed row and the rule or computed column that
 * applies to it. Both values are copied from an Internals.NotificationSink. Two items are equal
 * only when their rows and their calculators are both equal, and the operators and hash code
 * follow that same test.
 */
using System;

namespace MelbeBex.BusinessModel
{
    [System.Diagnostics.DebuggerDisplay("Table = [{Row.Table.Name}] Calculator = [{Calculator is BcfFunction ? ((BcfFunction)Calculator).Column.Name : ((BcfRule)Calculator).Key ?? ((BcfRule)Calculator).Index.ToString()}] RowId = {Row.RowIdInternal}")]
    
    public struct BcfComputedItem : IEquatable<BcfComputedItem>
    {
        /// <summary>
        /// Формирует объект из элемента в наборе наблюдаемых объектов
        /// </summary>
        internal BcfComputedItem(Internals.NotificationSink observing)
        {
            Row = observing.Row;
            Calculator = observing.Calculator;
        }

        /// <summary>
        /// Изменённая строка
        /// </summary>
        public BcfRow Row { get; }

        /// <summary>
        /// Правило или вычисляемый столбец
        /// </summary>
        public BcfCalculator Calculator { get; }

        /// <summary>
        /// Тест на равенство
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is BcfComputedItem && Equals((BcfComputedItem)obj);
        }

        /// <summary>
        /// Тест на равенство
        /// </summary>
        public bool Equals(BcfComputedItem other)
        {
            // Static object.Equals is used, so null rows or calculators compare without throwing,
            // and two default items are equal.
            return Equals(Row, other.Row) && Equals(Calculator, other.Calculator);
        }

        /// <summary>
        /// Получение хэш-кода
        /// </summary>
        public override int GetHashCode()
        {
            // A default item has a null Row and hashes to 0. Equal items have equal rows, so both
            // take the same branch.
            if (Row == null)
            {
                return 0;
            }
            return Internals.Util.GetHashCode(Row.GetHashCode(), Calculator.GetHashCode());
        }
        
        public static bool operator ==(BcfComputedItem left, BcfComputedItem right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(BcfComputedItem left, BcfComputedItem right)
        {
            return !(left == right);
        }
    }
}
