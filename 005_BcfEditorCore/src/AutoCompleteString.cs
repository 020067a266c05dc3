/*
 * Wraps a plain name as an autocomplete item whose display text, inserted code and filter text are
 * all that same name, and which is never a parameter or static/type entry.
 */
namespace BcfEditor.Core
{
    public class AutoCompleteString : IAutoCompleteListItem
    {
        private readonly string _name;

        public AutoCompleteString(string name)
        {
            _name = name;
        }

        public override string ToString()
        {
            return _name;
        }

        /// <summary>
        /// The addParameters flag has no effect here, so callers get the bare name either way.
        /// </summary>
        public string ToCodeString(bool addParameters)
        {
            return _name;
        }

        public string ToFilterString()
        {
            return _name;
        }

        public bool IsParameter => false;

        public bool IsStaticOrType => false;
    }
}
