/*
 * Identifies a grid cell by row id and property name, serialized under short data-contract names,
 * with value equality so equal cells match as keys or through == and !=.
 */
using System;
using System.Runtime.Serialization;

namespace BcfEditor.Core
{
    [DataContract(Name = "CI", Namespace = "http://schema.melbebex.com/2016/03/Bcf/Undo")]
    public sealed class GridCellId : IEquatable<GridCellId>
    {
        [DataMember(Name = "RI")] public int RowId { get; set; }
        [DataMember(Name = "PI")] public string PropertyName { get; set; }

        public override bool Equals(object obj)
        {
            // A null or non-GridCellId argument yields false; otherwise the typed overload does
            // the comparison.
            return (obj as GridCellId)?.Equals(this) ?? false;
        }


        public bool Equals(GridCellId other)
        {
            return other != null && (RowId == other.RowId && string.Equals(PropertyName, other.PropertyName));
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Overflow wraps under unchecked instead of throwing; for example, row 2 gives 794
                // XOR the name hash, and a null name adds 0.
                return (RowId * 397) ^ (PropertyName != null ? PropertyName.GetHashCode() : 0);
            }
        }

        public static bool operator ==(GridCellId objA, GridCellId objB)
        {
            // Static object.Equals treats two nulls as equal and one null as unequal before
            // calling the overridden Equals.
            return Equals(objA, objB);
        }

        public static bool operator !=(GridCellId objA, GridCellId objB)
        {
            return !Equals(objA, objB);
        }
    }
}
