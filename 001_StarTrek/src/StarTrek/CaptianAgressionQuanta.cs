namespace StarTrek {
	/// <summary>
	/// Used for AI instructions
	/// </summary>
	internal enum CaptianAgressionQuanta
	{
		Peaceful=0,
		Netural,
		Agressive,
		WarManianc
	}
}
