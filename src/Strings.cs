/// <summary>
/// Fixed message texts, held in static fields rather than constants, so code can change them at run
/// time.
/// </summary>
public static class Strings {
	
	public static string go         = "GO";
	public static string playerWin  = "YOU WIN";
	public static string playerLose = "YOU LOSE";
}
