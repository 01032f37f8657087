namespace BrivaFen
{
	/// <summary>
	/// Where a card plays in a deck (irunway GetCardLocaion): 0 not at all, 1 in the deck, 2 as guardian.
	/// </summary>
	public enum CardLocation : byte
	{
		None = 0,
		Deck = 1,
		Guardian = 2,
	}
}
