namespace CompilerGenerated
{
	/// <summary>
	/// A running skill's handler for its progress, called with the pitch reached.
	/// </summary>
	public delegate void ProgressCallback(float pitch);
}
