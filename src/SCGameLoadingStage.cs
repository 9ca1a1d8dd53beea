namespace StarChef
{
	/// <summary>
	/// The main scene's loading stages, in the order they pass: the config digests are checked
	/// with the server, changed configs are asked for, the config files are read, and the game is up.
	/// </summary>
	public enum SCGameLoadingStage
	{
		eSCGameLoadingStageNone,
		eSCGameLoadingStageCheckConfig,
		eSCGameLoadingStageRequestConfig,
		eSCGameLoadingStageReadConfig,
		eSCGameLoadingStageCompleted,
	}
}
