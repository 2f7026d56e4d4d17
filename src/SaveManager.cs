/// <summary>
/// A static heart count, starting at 3, kept across level loads; each GameManger.Retry takes one.
/// </summary>
public class SaveManager
{
	public static int heart = 3;
}
