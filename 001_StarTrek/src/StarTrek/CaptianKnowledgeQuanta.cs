namespace StarTrek {
	/// <summary>
	/// Used for AI Instructions
	/// </summary>
	internal enum CaptianKnowlageQuanta
	{
		Noob = 0,
		Resonable,
		Proficent,
		Experianced
	}
}
