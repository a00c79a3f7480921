namespace Comet3.Forms {
	/// <summary>
	/// Outcome of a retrieve action.
	/// </summary>
	public enum RetrieveResultKind {
		/// <summary>
		/// Outcome kinds of a retrieve action, from best to worst.
		/// </summary>
		Success,
		Warning,
		Error,
	}
}
