/// <summary>
/// A clickable item; GUIItemsManager.setButtonActive disables it so that clicks are ignored.
/// </summary>
public class GUIItemButton : GUIItem {
}
