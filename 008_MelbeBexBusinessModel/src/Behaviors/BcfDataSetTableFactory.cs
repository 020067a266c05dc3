using System;
using System.Collections.Generic;
using MelbeBex.BusinessModel.Internal;

namespace MelbeBex.BusinessModel.Behaviors
{
    /// <summary>Creates instances of <see cref="BcfTable"/> for a <see cref="BcfDataSet"/> instance.</summary>
    /// <remarks>
    /// This contains a dictionary of table names to <see cref="Func{BcfTableBuilder,BcfTable}"/>
    /// instances that may optionally be registered to construct instances of derived table types.
    /// This dictionary is used by the <see cref="CreateTable"/> method.
    /// </remarks>
    public sealed class BcfDataSetTableFactory : BcfDataSetBehaviorItemBase
    {
        private readonly Dictionary<string, Func<BcfTableBuilder, BcfTable>>
            registeredConstructorsField = new Dictionary<string, Func<BcfTableBuilder, BcfTable>>();

        private bool lockedField;

        /// <summary>
        /// Uses the constructor registered under the table's name when there is one, and a plain
        /// table otherwise.
        /// </summary>
        internal BcfTable CreateTable(BcfTableBuilder builder)
        {
            // The name lookup is case-sensitive, because the dictionary uses the default string
            // comparer.
            if (registeredConstructorsField.ContainsKey(builder.TableSetup.Name))
            {
                return registeredConstructorsField[builder.TableSetup.Name](builder);
            }
            return new BcfTable(builder);
        }

        /// <summary>
        /// Registers a <see cref="BcfTable">table</see> constructor.  If the specified table
        /// is added to the specified <see cref="BcfDataSetSetup"/> instance then its constructor
        /// will be overridden by the specified function for the lifetime of the associated
        /// <see cref="BcfDataSet"/> instance.
        /// </summary>
        /// <param name="tableName">
        /// The name of the table type whose constructor is being overridden.
        /// </param>
        /// <param name="tableConstructor">
        /// The function used to construct a <see cref="BcfTable"/> instance for the specified table name.
        /// </param>
        /// <remarks>
        /// The specified <paramref name="tableConstructor">table constructor</paramref> receives an instance
        /// of <see cref="BcfTableBuilder"/> that contains the arguments used to construct the
        /// <see cref="BcfTable"/> instance.
        /// </remarks>
        /// <exception cref="InvalidOperationException">
        /// Thrown when this instance is <see cref="BcfDataSetBehavior.TableFactory">in use</see>.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// Thrown when either <paramref name="tableName"/> or <paramref name="tableConstructor"/>
        /// are <b>null</b>.
        /// </exception>
        public void Register(string tableName, Func<BcfTableBuilder, BcfTable> tableConstructor)
        {
            if (tableName == null)
            {
                throw new ArgumentNullException("tableName");
            }
            if (tableConstructor == null)
            {
                throw new ArgumentNullException("tableConstructor");
            }
            // Arguments are checked before the lock, so a null argument reports
            // ArgumentNullException even on a locked instance.
            if (lockedField)
            {
                throw ExceptionBuilder.DefaultInstanceLocked();
            }
            // Registering the same name again replaces the earlier constructor rather than
            // throwing.
            registeredConstructorsField[tableName] = tableConstructor;
        }

        internal void LockInstance()
        {
            lockedField = true;
        }
    }
}
