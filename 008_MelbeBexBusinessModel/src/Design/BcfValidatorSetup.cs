/*
 * Describes a validator at design time: its type, a keyed list of parameter setups, behavior items
 * and whether it may run in parallel. Parameter setups are created by the data set setup, which is
 * reached through TableSetup. TableSetup must therefore be set before AddParameter is called.
 */
using System;
using System.Collections.ObjectModel;
using MelbeBex.BusinessModel.Behaviors;
using MelbeBex.BusinessModel.Internal;

namespace MelbeBex.BusinessModel.Design
{
	public class BcfValidatorSetup
	{
		//Constructor
		protected internal BcfValidatorSetup(BcfTableSetup tableSetup)
		{
			// The internal keyed collection is the one parameters are added to. Parameters gives
			// callers a read-only type built over it.
			this.ParametersInternal = new BcfModelObjectCollection<BcfParameterSetup>();
			this.parametersField = new BcfReadOnlyModelObjectCollection<BcfParameterSetup>(ParametersInternal);
			this.behaviorItemsField = new Collection<BcfValidatorBehaviorItemBase>();
			TableSetup = tableSetup;
		}

		// internal Fields
		internal readonly BcfModelObjectCollection<BcfParameterSetup> ParametersInternal;

		// Properties
		internal BcfTableSetup TableSetup
		{
			get;
			set;
		}

		public Type ValidatorType
		{
			get;
			internal set;
		}

		private readonly BcfReadOnlyModelObjectCollection<BcfParameterSetup> parametersField;
		public BcfReadOnlyModelObjectCollection<BcfParameterSetup> Parameters
		{
			get { return parametersField; }
		}

		private readonly Collection<BcfValidatorBehaviorItemBase> behaviorItemsField;
		public Collection<BcfValidatorBehaviorItemBase> BehaviorItems
		{
			get { return behaviorItemsField; }
		}

		// Methods
		public BcfParameterSetup AddParameter(string parameterName)
		{
			// Name is set before the add because the collection takes an item's key from its Name
			// when it is inserted. A duplicate name throws ArgumentException after the setup
			// object has already been created.
			var result = TableSetup.DataSetSetup.CreateParameterSetup(this);
			result.Name = parameterName;
			this.ParametersInternal.Add(result);
			return result;
		}

		public BcfParameterSetup AddParameter(string parameterName, string accessPath)
		{
			// Each overload builds on the shorter one, so all of them add the parameter through
			// the same path.
			var result = AddParameter(parameterName);
			result.AccessPath = accessPath;
			return result;
		}

		public BcfParameterSetup AddParameter(string parameterName, string accessPath, bool tagCells)
		{
			var result = AddParameter(parameterName, accessPath);
			result.TagCells = tagCells;
			return result;
		}

		public bool AllowExecuteParallel
		{
			get;
			set;
		}
	}
}
