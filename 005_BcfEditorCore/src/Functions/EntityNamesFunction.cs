/*
 * Gathers the entity names that may be referenced: every table name in the project data set,
 * followed by the listed names whose import flag is set. Either source may be null and is then
 * skipped, and duplicates are kept.
 */
using System.Collections.Generic;
using System.Linq;
using BcfEditor.Core.Models;
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Functions
{
    public class EntityNamesFunction
        : BcfFunctionBase<string[]>
    {
        [BcfMandatory]
        public ProjectDataSet ProjectDataSet 
        {
            get;
            set;
        }

        [BcfMandatory]
        public string[] EntityNames
        {
            get; 
            set;
        }

        [BcfMandatory]
        public bool[] EntityImports
        {
            get;
            set;
        }

        public override string[] Compute()
        {
            List<string> values = new List<string>();

            if (this.ProjectDataSet != null)
            {
                values.AddRange(ProjectDataSet.TableTable.Select(t => t.Name));
            }

            if (this.EntityNames != null)
            {
                // EntityImports is read by position and must be at least as long as EntityNames.
                // For example, names [A, B] with flags [false, true] add only B.
                values.AddRange(this.EntityNames.Select((n, i) => new { Name = n, Load = this.EntityImports[i] })
                                    .Where(n => n.Load)
                                    .Select(n => n.Name));
            }

            return values.ToArray();
        }
    }
}
