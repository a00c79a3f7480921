namespace Comet3.RetrieveData
{
	/// <summary>
	/// Parameter codes of the Model 804 settings commands; each name is the command code and the
	/// settings key the profile reads and writes.
	/// </summary>
	public enum ParameterCode
	{
		ID,
		ST,
		SH,
		CS1,
		CS2,
		CS3,
		CS4,
		SM,
		CU
	}
}
