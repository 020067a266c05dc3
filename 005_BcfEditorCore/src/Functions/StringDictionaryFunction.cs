/*
 * Pairs GUID keys with the names at the same positions to build a dictionary. For example, Keys
 * [k1, k2] with Names [a, b] give k1 to a and k2 to b.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Functions
{
    public class StringDictionaryFunction
        : BcfFunctionBase<Dictionary<Guid, string>>
    {
        [BcfMandatory]
        public Guid[] Keys 
        {
            get;
            set;
        }

        [BcfMandatory]
        public string[] Names 
        {
            get;
            set;
        }

        public override Dictionary<Guid, string> Compute()
        {
            if (this.Keys == null)
            {
                return null;
            }
            
            // Names must be at least as long as Keys; extra names are ignored, and a duplicate key
            // makes ToDictionary throw.
            return this.Keys.Select((key, index) => new
                                                    {
                                                        Key = key,
                                                        Name = this.Names[index]
                                                    })
                        .ToDictionary(e => e.Key, e => e.Name);
        }
    }
}
