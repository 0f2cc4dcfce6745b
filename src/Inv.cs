/// <summary>
/// Key cards the player holds. GameController clears them when the level loads.
/// </summary>
public static class Inv
{
	public static bool COrange;
	public static bool CBleu;
	public static bool CVert;
	public static bool CJaune;
}
