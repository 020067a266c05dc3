#pragma warning disable 1591

namespace MelbeBex.BusinessModel
{
    /// <summary>BcfCalculationException</summary>
    [global::System.Serializable]
    [global::System.Runtime.Serialization.DataContractAttribute()]
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage()]
    public class BcfCalculationException : BcfUpdateException
    {
        /// <summary>
        /// Carries no data of its own and derives from BcfUpdateException, so a handler for that
        /// base also catches it; each of its constructors forwards straight to the matching base
        /// constructor.
        /// </summary>
        public BcfCalculationException()
        {
        }
        public BcfCalculationException(string message) :
                base(message)
        {
        }

        public BcfCalculationException(string message, global::System.Exception innerException) :
                base(message, innerException)
        {
        }

        /// <summary>
        /// Passes the serialization data down the chain so System.Exception restores message and
        /// inner exception; there is nothing extra to read here.
        /// </summary>
        protected BcfCalculationException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) :
                base(info, context)
        {
        }
    }

    /// <summary>BcfComputeFunctionException</summary>
    [global::System.Serializable]
    [global::System.Runtime.Serialization.DataContractAttribute()]
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage()]
    public class BcfComputeFunctionException : BcfException
    {
        /// <summary>
        /// Derives directly from BcfException rather than BcfUpdateException, so handlers for
        /// update errors do not catch it; built through this or the next two constructors,
        /// TableName and ColumnName stay null and RowId stays 0.
        /// </summary>
        public BcfComputeFunctionException()
        {
        }
        public BcfComputeFunctionException(string message) :
                base(message)
        {
        }

        public BcfComputeFunctionException(string message, global::System.Exception innerException) :
                base(message, innerException)
        {
        }

        /// <summary>
        /// Only this constructor fills the location properties, e.g. (msg, inner, "Orders",
        /// "Total", 42) gives TableName "Orders", ColumnName "Total" and RowId 42, fixed for the
        /// object's life because the properties have no setters.
        /// </summary>
        public BcfComputeFunctionException(string message, global::System.Exception innerException, string tableName, string columnName, int rowId) :
                base(message, innerException)
        {
            this.TableName = tableName;
            this.ColumnName = columnName;
            this.RowId = rowId;
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string TableName { get; }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ColumnName { get; }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int RowId { get; }

        /// <summary>
        /// The base call comes first so the standard Exception entries are written, then each
        /// property is stored under its own name via nameof, the same key the protected constructor
        /// below reads.
        /// </summary>
        public override void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue(nameof(this.TableName), this.TableName);
            info.AddValue(nameof(this.ColumnName), this.ColumnName);
            info.AddValue(nameof(this.RowId), this.RowId);
        }

        /// <summary>
        /// Reads back exactly the keys GetObjectData wrote; GetString and GetInt32 throw
        /// SerializationException if a key is absent, so the data must come from this type's
        /// GetObjectData.
        /// </summary>
        protected BcfComputeFunctionException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
            this.TableName = info.GetString(nameof(this.TableName));
            this.ColumnName = info.GetString(nameof(this.ColumnName));
            this.RowId = info.GetInt32(nameof(this.RowId));
        }
    }

    /// <summary>BcfComputeRuleException</summary>
    [global::System.Serializable]
    [global::System.Runtime.Serialization.DataContractAttribute()]
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage()]
    public class BcfComputeRuleException : BcfException
    {
        /// <summary>
        /// Same shape as BcfComputeFunctionException, but it records a rule index in place of a
        /// column name and also sits directly under BcfException.
        /// </summary>
        public BcfComputeRuleException()
        {
        }
        public BcfComputeRuleException(string message) :
                base(message)
        {
        }

        public BcfComputeRuleException(string message, global::System.Exception innerException) :
                base(message, innerException)
        {
        }

        /// <summary>
        /// RuleIndex is a short, so an int index needs a cast by the caller and the range is
        /// limited to -32768 through 32767.
        /// </summary>
        public BcfComputeRuleException(string message, global::System.Exception innerException, string tableName, short ruleindex, int rowId) :
                base(message, innerException)
        {
            this.TableName = tableName;
            this.RuleIndex = ruleindex;
            this.RowId = rowId;
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string TableName { get; }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public short RuleIndex { get; }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int RowId { get; }

        /// <summary>
        /// The short RuleIndex selects the Int16 overload of AddValue, matching the GetInt16 read
        /// in the serialization constructor.
        /// </summary>
        public override void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue(nameof(this.TableName), this.TableName);
            info.AddValue(nameof(this.RuleIndex), this.RuleIndex);
            info.AddValue(nameof(this.RowId), this.RowId);
        }

        /// <summary>
        /// Field reads mirror GetObjectData key for key; a renamed property changes both sides at
        /// once because both use nameof.
        /// </summary>
        protected BcfComputeRuleException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
            this.TableName = info.GetString(nameof(this.TableName));
            this.RuleIndex = info.GetInt16(nameof(this.RuleIndex));
            this.RowId = info.GetInt32(nameof(this.RowId));
        }
    }

    /// <summary>BcfException</summary>
    [global::System.Serializable]
    [global::System.Runtime.Serialization.DataContractAttribute()]
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage()]
    public abstract class BcfException : global::System.Exception
    {
        /// <summary>
        /// Abstract root whose protected constructors only forward to System.Exception, so it
        /// cannot be created directly; catching it covers every type in this namespace.
        /// </summary>
        protected BcfException()
        {
        }
        protected BcfException(string message) :
                base(message)
        {
        }

        protected BcfException(string message, global::System.Exception innerException) :
                base(message, innerException)
        {
        }

        /// <summary>
        /// Every derived serialization constructor passes through here, so breaking this chain
        /// would lose the message and inner exception on deserialization.
        /// </summary>
        protected BcfException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) :
                base(info, context)
        {
        }
    }

    /// <summary>BcfForeignKeyConstraintException</summary>
    [global::System.Serializable]
    [global::System.Runtime.Serialization.DataContractAttribute()]
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage()]
    public class BcfForeignKeyConstraintException : BcfKeyConstraintException
    {
        /// <summary>
        /// Grouped with the unique-key exception under BcfKeyConstraintException; the three short
        /// constructors leave RelationName null and RowId 0.
        /// </summary>
        public BcfForeignKeyConstraintException()
        {
        }
        public BcfForeignKeyConstraintException(string message) :
                base(message)
        {
        }

        public BcfForeignKeyConstraintException(string message, global::System.Exception innerException) :
                base(message, innerException)
        {
        }

        /// <summary>
        /// Get-only, so it is assigned only by the constructor that takes a relation name or by the
        /// serialization constructor.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string RelationName { get; }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int RowId { get; }

        /// <summary>
        /// Takes no inner exception, so InnerException is always null on this path.
        /// </summary>
        public BcfForeignKeyConstraintException(string message, string relationName, int rowId) :
                base(message)
        {
            this.RelationName = relationName;
            this.RowId = rowId;
        }

        /// <summary>
        /// Stores RelationName and RowId after the base entries under their property names, the
        /// keys the protected constructor reads back.
        /// </summary>
        public override void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue(nameof(this.RelationName), this.RelationName);
            info.AddValue(nameof(this.RowId), this.RowId);
        }

        /// <summary>
        /// Missing keys make GetString or GetInt32 throw, so input must have been written by the
        /// GetObjectData above.
        /// </summary>
        protected BcfForeignKeyConstraintException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
            this.RelationName = info.GetString(nameof(this.RelationName));
            this.RowId = info.GetInt32(nameof(this.RowId));
        }
    }

    /// <summary>BcfKeyConstraintException</summary>
    [global::System.Serializable]
    [global::System.Runtime.Serialization.DataContractAttribute()]
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage()]
    public abstract class BcfKeyConstraintException : BcfUpdateException
    {
        /// <summary>
        /// Abstract layer for key failures; catching it handles both foreign-key and unique-key
        /// exceptions, and since it derives from BcfUpdateException those are update errors too.
        /// </summary>
        protected BcfKeyConstraintException()
        {
        }
        protected BcfKeyConstraintException(string message) :
                base(message)
        {
        }

        protected BcfKeyConstraintException(string message, global::System.Exception innerException) :
                base(message, innerException)
        {
        }

        /// <summary>
        /// Forwards serialization data unchanged; it has no fields of its own to restore.
        /// </summary>
        protected BcfKeyConstraintException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) :
                base(info, context)
        {
        }
    }

    /// <summary>BcfRelationConstraintException</summary>
    [global::System.Serializable]
    [global::System.Runtime.Serialization.DataContractAttribute()]
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage()]
    public class BcfRelationConstraintException : BcfRelationException
    {
        /// <summary>
        /// Relation-constraint failure carrying a violation kind string, a relation name and a row
        /// id, all set only by the four-argument constructor.
        /// </summary>
        public BcfRelationConstraintException()
        {
        }
        public BcfRelationConstraintException(string message) :
                base(message)
        {
        }

        public BcfRelationConstraintException(string message, global::System.Exception innerException) :
                base(message, innerException)
        {
        }

        /// <summary>
        /// Parameters come in the order violation, relationName, rowId; both names are strings, so
        /// swapping the first two still compiles and silently stores them in the wrong properties.
        /// </summary>
        public BcfRelationConstraintException(string message, string violation, string relationName, int rowId) :
                base(message)
        {
            this.RelationName = relationName;
            this.Violation = violation;
            this.RowId = rowId;
        }

        /// <summary>
        /// Being const, these string values are copied into callers' compiled code, so changing one
        /// takes effect in other assemblies only after they are rebuilt.
        /// </summary>
        public const string ConstraintKindParentNotNull = "ParentNotNull";

        public const string ConstraintKindChildRowsMin = "ChildRowsMin";

        public const string ConstraintKindChildRowsMax = "ChildRowsMax";

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Violation { get; }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string RelationName { get; }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int RowId { get; }

        /// <summary>
        /// The AddValue order does not matter for reading, because the serialization constructor
        /// looks each value up by its key name.
        /// </summary>
        public override void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue(nameof(this.RelationName), this.RelationName);
            info.AddValue(nameof(this.Violation), this.Violation);
            info.AddValue(nameof(this.RowId), this.RowId);
        }

        /// <summary>
        /// Restores the three values by the same nameof keys used in GetObjectData; a missing key
        /// throws SerializationException.
        /// </summary>
        protected BcfRelationConstraintException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
            this.RelationName = info.GetString(nameof(this.RelationName));
            this.Violation = info.GetString(nameof(this.Violation));
            this.RowId = info.GetInt32(nameof(this.RowId));
        }
    }

    /// <summary>BcfRelationException</summary>
    [global::System.Serializable]
    [global::System.Runtime.Serialization.DataContractAttribute()]
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage()]
    public abstract class BcfRelationException : BcfUpdateException
    {
        /// <summary>
        /// Abstract layer grouping the relation constraint, rule conflict and rule exceptions; it
        /// derives from BcfUpdateException, so all three are update errors as well.
        /// </summary>
        protected BcfRelationException()
        {
        }
        protected BcfRelationException(string message) :
                base(message)
        {
        }

        protected BcfRelationException(string message, global::System.Exception innerException) :
                base(message, innerException)
        {
        }

        protected BcfRelationException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) :
                base(info, context)
        {
        }
    }

    /// <summary>BcfRelationRuleConflictException</summary>
    [global::System.Serializable]
    [global::System.Runtime.Serialization.DataContractAttribute()]
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage()]
    public class BcfRelationRuleConflictException : BcfRelationException
    {
        /// <summary>
        /// Unlike its relation siblings, this one records a table, column and row rather than a
        /// relation name.
        /// </summary>
        public BcfRelationRuleConflictException()
        {
        }
        public BcfRelationRuleConflictException(string message) :
                base(message)
        {
        }

        public BcfRelationRuleConflictException(string message, global::System.Exception innerException) :
                base(message, innerException)
        {
        }

        /// <summary>
        /// No inner exception is taken here, so InnerException stays null whenever the location
        /// details are supplied.
        /// </summary>
        public BcfRelationRuleConflictException(string message, string tableName, string columnName, int rowId) :
                base(message)
        {
            this.TableName = tableName;
            this.ColumnName = columnName;
            this.RowId = rowId;
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string TableName { get; }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ColumnName { get; }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int RowId { get; }

        /// <summary>
        /// Writes the three location values under their property names after the base entries.
        /// </summary>
        public override void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue(nameof(this.TableName), this.TableName);
            info.AddValue(nameof(this.ColumnName), this.ColumnName);
            info.AddValue(nameof(this.RowId), this.RowId);
        }

        /// <summary>
        /// Mirror of GetObjectData; both sides must list the same keys or deserialization throws.
        /// </summary>
        protected BcfRelationRuleConflictException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
            this.TableName = info.GetString(nameof(this.TableName));
            this.ColumnName = info.GetString(nameof(this.ColumnName));
            this.RowId = info.GetInt32(nameof(this.RowId));
        }
    }

    /// <summary>BcfRelationRuleException</summary>
    [global::System.Serializable]
    [global::System.Runtime.Serialization.DataContractAttribute()]
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage()]
    public class BcfRelationRuleException : BcfRelationException
    {
        /// <summary>
        /// Built through the short constructors, RuleKind and RelationName stay null and RowId
        /// stays 0.
        /// </summary>
        public BcfRelationRuleException()
        {
        }
        public BcfRelationRuleException(string message) :
                base(message)
        {
        }

        public BcfRelationRuleException(string message, global::System.Exception innerException) :
                base(message, innerException)
        {
        }

        /// <summary>
        /// Chains through this(message), which itself calls base(message), so the message is set
        /// the same way as in sibling types before the three properties are assigned.
        /// </summary>
        public BcfRelationRuleException(string message, string ruleKind, string relationName, int rowId) :
                this(message)
        {
            this.RuleKind = ruleKind;
            this.RelationName = relationName;
            this.RowId = rowId;
        }

        /// <summary>
        /// These const values are baked into callers at compile time, like the constraint kind
        /// constants.
        /// </summary>
        public const string RuleKindDelete = "Delete";

        public const string RuleKindUpdate = "Update";

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string RuleKind { get; }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string RelationName { get; }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int RowId { get; }

        /// <summary>
        /// Stores RelationName, RuleKind and RowId by property name; reading is by key, so the
        /// order here is free.
        /// </summary>
        public override void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue(nameof(this.RelationName), this.RelationName);
            info.AddValue(nameof(this.RuleKind), this.RuleKind);
            info.AddValue(nameof(this.RowId), this.RowId);
        }

        /// <summary>
        /// Reads the same three keys; absent keys raise SerializationException.
        /// </summary>
        protected BcfRelationRuleException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
            this.RelationName = info.GetString(nameof(this.RelationName));
            this.RuleKind = info.GetString(nameof(this.RuleKind));
            this.RowId = info.GetInt32(nameof(this.RowId));
        }
    }

    /// <summary>BcfValueConstraintException</summary>
    [global::System.Serializable]
    [global::System.Runtime.Serialization.DataContractAttribute()]
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage()]
    public class BcfValueConstraintException : BcfUpdateException
    {
        /// <summary>
        /// Value-constraint failure under BcfUpdateException; the short constructors leave
        /// TableName and ColumnName null and RowId 0.
        /// </summary>
        public BcfValueConstraintException()
        {
        }
        public BcfValueConstraintException(string message) :
                base(message)
        {
        }

        public BcfValueConstraintException(string message, global::System.Exception innerException) :
                base(message, innerException)
        {
        }

        /// <summary>
        /// Takes no inner exception, so only the message and the three location values are
        /// recorded.
        /// </summary>
        public BcfValueConstraintException(string message, string tableName, string columnName, int rowId) :
                base(message)
        {
            this.TableName = tableName;
            this.ColumnName = columnName;
            this.RowId = rowId;
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string TableName { get; }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ColumnName { get; }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int RowId { get; }

        /// <summary>
        /// Same key scheme as the other location-bearing types: one entry per property, named by
        /// nameof.
        /// </summary>
        public override void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue(nameof(this.TableName), this.TableName);
            info.AddValue(nameof(this.ColumnName), this.ColumnName);
            info.AddValue(nameof(this.RowId), this.RowId);
        }

        /// <summary>
        /// Restores the values from the keys written above.
        /// </summary>
        protected BcfValueConstraintException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
            this.TableName = info.GetString(nameof(this.TableName));
            this.ColumnName = info.GetString(nameof(this.ColumnName));
            this.RowId = info.GetInt32(nameof(this.RowId));
        }
    }

    /// <summary>BcfUniqueKeyConstraintException</summary>
    [global::System.Serializable]
    [global::System.Runtime.Serialization.DataContractAttribute()]
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage()]
    public class BcfUniqueKeyConstraintException : BcfKeyConstraintException
    {
        /// <summary>
        /// Unique-key failure that records the table and the names of the columns in the violated
        /// index.
        /// </summary>
        public BcfUniqueKeyConstraintException()
        {
        }
        public BcfUniqueKeyConstraintException(string message) :
                base(message)
        {
        }

        public BcfUniqueKeyConstraintException(string message, global::System.Exception innerException) :
                base(message, innerException)
        {
        }

        /// <summary>
        /// Enumerable.ToArray copies the read-only collection into a new array, so later changes to
        /// the list it wraps do not show here; a null collection makes ToArray throw
        /// ArgumentNullException.
        /// </summary>
        public BcfUniqueKeyConstraintException(string message, string tableName, global::System.Collections.ObjectModel.ReadOnlyCollection<string> indexColumnNames) :
                base(message)
        {
            this.TableName = tableName;
            this.IndexColumnNames = global::System.Linq.Enumerable.ToArray(indexColumnNames);
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string TableName { get; }

        /// <summary>
        /// The array itself is returned, so callers can change its elements even though the
        /// property has no setter.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string[] IndexColumnNames { get; }

        /// <summary>
        /// The whole string array goes in as a single object entry rather than one entry per column
        /// name.
        /// </summary>
        public override void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue(nameof(this.TableName), this.TableName);
            info.AddValue(nameof(this.IndexColumnNames), this.IndexColumnNames);
        }

        /// <summary>
        /// GetValue with typeof(string[]) followed by a cast restores the array written by
        /// GetObjectData.
        /// </summary>
        protected BcfUniqueKeyConstraintException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
            this.TableName = info.GetString(nameof(this.TableName));
            this.IndexColumnNames = (string[])info.GetValue(nameof(this.IndexColumnNames), typeof(string[]));
        }
    }

    /// <summary>BcfUpdateException</summary>
    [global::System.Serializable]
    [global::System.Runtime.Serialization.DataContractAttribute()]
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage()]
    public abstract class BcfUpdateException : BcfException
    {
        /// <summary>
        /// Abstract layer under BcfException for failures raised while updating data; calculation,
        /// value, key and relation exceptions all derive from it, while the compute exceptions do
        /// not.
        /// </summary>
        protected BcfUpdateException()
        {
        }
        protected BcfUpdateException(string message) :
                base(message)
        {
        }

        protected BcfUpdateException(string message, global::System.Exception innerException) :
                base(message, innerException)
        {
        }

        /// <summary>
        /// Passes serialization data through so each derived type's restore chain reaches
        /// System.Exception.
        /// </summary>
        protected BcfUpdateException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) :
                base(info, context)
        {
        }
    }
}
#pragma warning restore 1591
