/*
 * Abstract description of a table: name, column and rule setups, primary key column names, a
 * persistence flag and options. Options is typed as object and routed through abstract getters and
 * setters, so each subclass decides how the value is stored.
 */
using System.Collections.Generic;
using System.Diagnostics;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel.Design
{
    [DebuggerDisplay("{" + nameof(Name) + "}")]
    public abstract class BcfTableSetup
    {
        internal abstract object GetOptions();

        internal abstract void SetOptions(object options);

        [CanBeNull]
        public IList<BcfColumnSetup> Columns { get; set; }

        /// <summary>
        /// Null and empty lists are both treated as having no columns; HasRules below follows the
        /// same rule.
        /// </summary>
        internal bool HasColumns => Columns is not null && Columns.Count != 0;

        [CanBeNull]
        public IList<BcfRuleSetup> Rules { get; set; }

        /// <summary>
        /// Tables are persisted unless this is switched off.
        /// </summary>
        public bool ShouldPersist { get; set; } = true;

        internal bool HasRules => Rules is not null && Rules.Count != 0;

        [CanBeNull]
        public string Name { get; set; }
        
        [CanBeNull]
        public object Options
        {
            get => GetOptions();
            set => SetOptions(value);
        }

        [CanBeNull]
        public string[] PrimaryKeyColumns { get; set; }

        internal abstract void Accept(BcfDataSetSetupVisitorBase visitor);
    }
}
