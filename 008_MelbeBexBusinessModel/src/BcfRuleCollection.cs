using System;
using System.Collections.Immutable;
using System.Linq;
using JetBrains.Annotations;
using MelbeBex.BusinessModel.Internals;

namespace MelbeBex.BusinessModel
{
    /// <summary>
    /// Represents the collection of <see cref="BcfRule"/> objects associated with a <see cref="BcfTable"/>.
    /// </summary>
    public sealed class BcfRuleCollection : BcfReadOnlyArrayList<BcfRule>
    {
        [NotNull]
        private ImmutableSortedDictionary<string, short> _nameDictionary;
        
        internal static BcfRuleCollection Empty = new BcfRuleCollection(EmptyArray<BcfRule>.Value);

        /// <summary>
        /// Rules with a null or empty key are left out of the lookup, so keyless rules can be
        /// reached only by position. Two rules sharing a key make construction throw, because the
        /// dictionary rejects duplicate keys.
        /// </summary>
        internal BcfRuleCollection(BcfRule[] array) : base(array) =>
            _nameDictionary = this.Where((r) => !string.IsNullOrEmpty(r.Key))
                .ToImmutableSortedDictionary((rule) => rule.Key, (rule) => rule.Index);

        // ReSharper disable once MemberCanBePrivate.Global

        /// <summary>
        /// Determines whether the rule collection contains a rule with the specified key.
        /// </summary>
        [ContractAnnotation("null=>false")]
        public bool Contains(string key) => key != null && _nameDictionary.ContainsKey(key);
        
        /// <summary>
        /// Returns the rule with the specified key.
        /// </summary>
        [ContractAnnotation("null=>null; notnull=>canbenull")]
        public BcfRule TryGetRule(string key)
        {
            // The dictionary maps each key to the rule's Index, which is then used as a position
            // in this list; the lookup holds only while each rule's Index equals its array
            // position.
            if (key != null && _nameDictionary.TryGetValue(key, out var index))
                return this[index];
            return null;
        }

        /// <summary>
        /// Determines whether the rule collection contains a rule with the specified key,
        /// and returns the rule value, using an out parameter.
        /// </summary>
        [ContractAnnotation("key:null => false,rule:null;false <= rule:null;true <= rule:notnull", true)]
        public bool TryGetRule(string key, out BcfRule rule)
        {
            if (key != null && _nameDictionary.TryGetValue(key, out var index))
            {
                rule = this[index];
                return true;
            }

            rule = null;
            return false;
        }

        /// <summary>
        /// Gets the rule with the specified key.
        /// </summary>
        public BcfRule this[string key]
        {
            get
            {
                // Unlike the TryGetRule overloads, this indexer throws on both a null key and an
                // unknown key instead of returning null.
                if (key == null)
                    throw new ArgumentNullException(nameof(key));
                if (!TryGetRule(key, out var rule))
                    throw new ArgumentException($"No rule with the key '{key}' found.", nameof(key));
                return rule;
            }
        }
    }
}
