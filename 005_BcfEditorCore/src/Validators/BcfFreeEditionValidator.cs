/*
 * Raises a fatal message when a table's Position exceeds the licensed table count.
 */
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Validators
{
    internal sealed class BcfFreeEditionValidator : BcfValidatorBase
    {
        [BcfMandatory]
        public int? TableCount { get; set; }

        [BcfMandatory]
        public int Position { get; set; }

        public override BcfValidatorMessage Validate()
        {
            if (!this.TableCount.HasValue)
            {
                return null;
            }

            // Without a current license the limit is 5, so Position 5 passes and 6 fails; rows
            // with no TableCount are never checked.
            int maxTables = License.Current != null ? License.Current.MaxTables : 5;

            if (this.Position > maxTables)
            {
                return new ProjectValidatorMessage(true, false, false, "'Free Edition License' is limited to 5 tables")
                    {
                        Fatal = true
                    };
            }

            return null;
        }
    }
}
