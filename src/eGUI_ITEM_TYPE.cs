/// <summary>
/// Two kinds of GUI item: a button or a text.
/// </summary>
public enum eGUI_ITEM_TYPE
{
	Button,
	Text
}
