public class AppController
{
	/// <summary>
	/// True while a dialog of its own handles the back key.
	/// </summary>
	public static bool isDialogue;
}
