/// <summary>
/// Lists the game's play modes, and CareerMode is the only one.
/// </summary>
public enum GameMode {
	CareerMode
}
