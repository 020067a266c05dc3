/*
 * Produces C# source text for a column's default value, or null when none should be generated.
 * Compute gives nothing when other default definitions exist or the type is not resolved.
 * Otherwise it escapes an explicit default string for the column's type. Failing that, a
 * non-nullable column gets GetAutoDefault, which builds an empty or default-instance expression
 * from the compiled type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BcfEditor.Core.CodeGenerators;
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Functions
{
    public sealed class DefaultValueCodeFunction
        : BcfFunctionBase<string>
    {
        [BcfMandatory]
        public int DefaultValueDefinitionCount 
        {
            get;
            set;
        }

        [BcfMandatory]
        public string DefaultValueString 
        {
            get;
            set;
        }

        [BcfMandatory]
        public CompiledType DataType 
        {
            get;
            set;
        }

        [BcfMandatory]
        public bool AllowNull 
        {
            get;
            set;
        }

        public override string Compute()
        {
            // An explicit default string is itself one of the definitions, so it is subtracted. A
            // count of 1 with a string becomes 0 and continues; a count of 2 becomes 1 and returns
            // null.
            int definitionsCount = this.DefaultValueDefinitionCount;
            if (string.IsNullOrEmpty(this.DefaultValueString) == false)
            {
                --definitionsCount;
            }
            
            if (definitionsCount > 0)
            {
                return null;
            }
            
            if (this.DataType == null || this.DataType.IsType() == false)
            {
                return null;
            }

            if (string.IsNullOrEmpty(this.DefaultValueString) == false)
            {
                return BcfCodeGenerator.EscapeCsString(this.DefaultValueString, this.DataType);
            }

            if (this.AllowNull)
            {
                return null;
            }
            
            return this.GetAutoDefault();
        }

        /// <summary>
        /// The checks run in order, so arrays are handled before value types, and string before the
        /// IEnumerable case. A type matching none of them gives null.
        /// </summary>
        public string GetAutoDefault()
        {
            if (this.DataType == null)
            {
                return null;
            }
            
            if (this.DataType.IsArray)
            {
                return "new " + this.DataType.ToCsCode(true) + " { }";
            }
            
            if (this.DataType.IsValueType())
            {
                return "default(" + this.DataType.ToCsCode(true) + ")";
            }
            
            if (this.DataType.Is("System.String"))
            {
                return "string.Empty";
            }
            
            // The empty sequence uses the element type of the enumerable, not the enumerable type
            // itself.
            if (this.DataType.Is("System.Collections.Generic.IEnumerable<>"))
            {
                return 
                    "System.Linq.Enumerable.Empty<" + this.DataType.GetIEnumerableValueType().ToCsCode(true) 
                                                    + ">()";
            }

            if (this.DataType.HasDefaultConstructor())
            {
                return "new " + this.DataType.ToCsCode(true) + "()";
            }
            
            return null;
        }
    }
}
