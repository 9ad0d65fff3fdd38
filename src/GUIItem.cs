using UnityEngine;

public class GUIItem : MonoBehaviour {
	
	public eGUI_ITEM_TYPE meGUIItemType;
	
	// A click released over the item reaches the items manager above it, unless the item is disabled.
	void OnMouseUpAsButton() {
		if(!enabled)
		{
			return;
		}
		for(Transform t = transform; t != null; t = t.parent)
		{
			GUIItemsManager manager = t.GetComponent<GUIItemsManager>();
			if(manager != null)
			{
				manager.OnSelectedEvent(this);
				return;
			}
		}
	}
}
