/*
 * At startup, optionally scales the GUIText font to screen height, then tags the item as text.
 */
using UnityEngine;

public class GUIItemText : GUIItem {
	
	public bool _ResizeFontSize = true;
	
    void Start() {
		
		if ( _ResizeFontSize ) {
			        // Scales against a 1024-pixel height; a 768-pixel screen turns size 20 into
			        // 15, truncated.
			        GetComponent<GUIText>().fontSize = (int)((Screen.height / 1024f) * GetComponent<GUIText>().fontSize);
		}
		
		meGUIItemType = eGUI_ITEM_TYPE.Text;
	}
}
