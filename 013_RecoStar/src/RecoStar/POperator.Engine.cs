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

		public bool Work(PObject workItem, bool intermediateResults)
		{
			this.m_InputWorkItem = workItem;
			return this.Engine != null && NativeMethods.RunOperator(this.Engine, "Work");
		}

		/// <summary>
		/// Nothing was initialised, so there is nothing to terminate.
		/// </summary>
		public bool Term()
		{
			return true;
		}
	}
}
