/// <summary>
/// Takes its item to _EndPos when the screen leaves.
/// </summary>
public class MenuItemExitAnim : MenuItemAnim
{
}
