/*
 * Pairs a typed calculation delegate with its parameter setups and its asynchronous execution
 * option.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel.Design
{
    public class BcfFunctionSetup<T>
	{
        public BcfFunc<T> Func { get; set; }

        public IList<BcfParameterSetup> Parameters { get; set; }

        public BcfAsyncOption AsyncOption { get; set; }
    }
}
