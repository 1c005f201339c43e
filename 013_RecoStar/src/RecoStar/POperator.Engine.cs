namespace RecoStar
{
	public partial class POperator
	{
		public PObject InputWorkItem => this.m_InputWorkItem;

		public PObject OutputWorkItem => this.m_OutputWorkItem;

		public bool CheckRequirements()
		{
			return this.Engine != null && NativeMethods.RunOperator(this.Engine, "CheckRequirements");
		}

		public bool Init()
		{
			return this.Engine != null && NativeMethods.RunOperator(this.Engine, "Init");
		}

		/// <summary>
		/// The operator keeps wrappers of its own for the input and output work items, which CleanUp disposes.
		/// </summary>
		public bool Work(PObject workItem, bool intermediateResults)
		{
			stdapi.CObject output = null;
			this.m_InputWorkItem = PObject.Wrap(workItem?.Engine, null);
			bool done = this.Engine != null && NativeMethods.RunOperator(this.Engine, "Work", workItem?.Engine, out output);
			this.m_OutputWorkItem = PObject.Wrap(output, null);
			return done;
		}

		public bool Term()
		{
			return this.Engine == null || NativeMethods.RunOperator(this.Engine, "Term");
		}
	}
}
