using JetBrains.Annotations;
using System;

namespace MelbeBex.BusinessModel
{
    /// <summary>
    /// This is a simple example implementation of a sequence with int values which can be used for value auto complete
    /// via the <see cref="BcfColumn{T}.Sequence"/> property. Multiple columns can be assigned to the same
    /// sequence instance even on different tables. This allows the generation of a common sequence of
    /// values across multiple tables.
    /// </summary>
    public class BcfIntSequence : IBcfSequence<int>
    {
        private int _current;
        private readonly int _start;
        private readonly int _step;

        /// <summary>
        /// Creates a new instance.
        /// </summary>
        /// <param name="start">
        /// The first value that is returned. The default is 0.
        /// </param>
        /// <param name="step">
        /// The value increment. The default is 1. Cannot be 0.
        /// </param>
        public BcfIntSequence(int start = default(int), int step = 1)
        {
            // A step of zero would make Next return the same value forever.
            if (step == 0)
            {
                throw new ArgumentException("Zero is not a valid step.", nameof(step));
            }

            _start = start;
            _step = step;
            Reset();
        }

        /// <inheritdoc />
        public int Next(BcfColumn<int> column)
        {
            // Next returns the updated value, so the first call gives start. Reset sets current to
            // start - step; for instance, with start 10 and step 5 the values run 10, 15, ...
            _current += _step;
            return _current;
        }

        /// <inheritdoc />
        public void Accept(BcfColumn<int> column, int value)
        {
            // Only values beyond the current position move the sequence, so values that arrive
            // from outside are never handed out again. Values behind the position are ignored.
            if (_step > 0 && value > _current)
            {
                _current = value;
            }

            if (_step < 0 && value < _current)
            {
                _current = value;
            }
        }

        /// <inheritdoc />
        public void Reset()
        {
            _current = _start - _step;
        }
    }
}
