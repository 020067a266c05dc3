/*
 * Holds the options that CompilerContext.GetTypeNames and Matches apply when filtering type lists.
 * It also holds the bucket type that NameRegister uses to keep one or more definitions under a
 * single name. A bucket stores its first definition directly and switches to a list only when a
 * second definition arrives.
 */
namespace BcfEditor.Core.Types
{
    using JetBrains.Annotations;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;

    public class TypeFilterSettings
    {
        public TypeFilterSettings(CompilerContext context)
        {
            this.Context = context;
        }

        public CompilerContext Context { get; set; }

        public string NameFilter;

        public CompiledType[] TypeConstraints;

        public bool OpenNamespacesOnly { get; set; }

        public string NamePrefix { get; set; }

        public bool DefaultConstructor;

        public bool NonAbstract;

        /// <summary>
        /// A non-null value makes Matches try a special-case check before the ordinary filters.
        /// </summary>
        public System.Type[] Specials { get; set; }

        public bool NonSealed { get; set; }
    }

    public class RegisterBucket<T> where T : class
    {
        public RegisterBucket(T definition)
        {
            this.definitionField = definition;
        }

        /// <summary>
        /// Exactly one of these two fields is non-null, and Add moves the single definition into
        /// the list when a second one arrives.
        /// </summary>
        private T definitionField;
        private List<T> definitionListField;

        public void Add(T definition)
        {
            // For example, a bucket holding A that receives B ends with the list [A, B] and a null
            // single field. Adding C then only appends to the list.
            if (this.definitionField != null)
            {
                this.definitionListField = new List<T> { this.definitionField, definition };
                this.definitionField = null;
            }
            else
            {
               this.definitionListField.Add(definition);
            }
        }

        /// <summary>
        /// True only after a second definition has been added, which is how Compile detects an
        /// ambiguous short name.
        /// </summary>
        public bool HasMany => this.definitionListField != null;

        [NotNull]
        public T First => this.definitionField ?? this.definitionListField.First();

        /// <summary>
        /// Always yields at least one definition, since a bucket is created with its first one.
        /// </summary>
        public IEnumerable<T> All => this.definitionListField ?? Enumerable.Repeat(this.definitionField, 1);

        public override string ToString()
        {
            if (this.definitionField != null)
            {
                return string.Format("1: {0}", this.definitionField);
            }
            // Reports the count followed by the definitions, one per line, as in "2:" followed by
            // each definition on its own line.
            return string.Format("{0}: {1}", this.definitionListField.Count, string.Join(System.Environment.NewLine, this.definitionListField));
        }
    }
}
