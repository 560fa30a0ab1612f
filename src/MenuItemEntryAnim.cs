/// <summary>
/// Brings its item to _EndPos when the screen enters.
/// </summary>
public class MenuItemEntryAnim : MenuItemAnim
{
}
