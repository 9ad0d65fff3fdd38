using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Base of every screen. The entry and exit are timed with coroutines, because the subclasses
/// declare their own Awake, Start and Update.
/// </summary>
public abstract class GUIItemsManager : MonoBehaviour {
	
	public ScreenManager _screenManager;
	public eGUI_ITEMS_MANAGER_STATE meState = eGUI_ITEMS_MANAGER_STATE.Entering;
	
	private List<GUIItemButton> mTabButtons = new List<GUIItemButton>();
	
	/// <summary>
	/// Starts the entry: the screen takes clicks once it is Settled, 0.3 s later.
	/// </summary>
	public void Init() {
		meState = eGUI_ITEMS_MANAGER_STATE.Entering;
		StartCoroutine(EntryAnimation());
	}
	
	private IEnumerator EntryAnimation() {
		yield return new WaitForSeconds(0.3f);
		if(meState == eGUI_ITEMS_MANAGER_STATE.Entering)
		{
			meState = eGUI_ITEMS_MANAGER_STATE.Settled;
			OnEntryAnimationCompleted();
		}
	}
	
	/// <summary>
	/// Started by ScreenManager: the screen leaves over 0.5 s and is then destroyed, so short
	/// coroutines it started as it left still finish.
	/// </summary>
	public void Exit() {
		meState = eGUI_ITEMS_MANAGER_STATE.Exiting;
		StartCoroutine(ExitAnimation());
	}
	
	private IEnumerator ExitAnimation() {
		yield return new WaitForSeconds(0.5f);
		OnExitAnimationCompleted();
		Destroy(gameObject);
	}
	
	public abstract void OnSelectedEvent(GUIItem item);
	
	public virtual void OnBackButtonEvent() {
	}
	
	public virtual void OnEntryAnimationCompleted() {
	}
	
	public virtual void OnExitAnimationCompleted() {
	}
	
	/// <summary>
	/// Registers the child button of that name; setButtonActive indexes them in this order.
	/// </summary>
	public void setAsTabButton(string name) {
		mTabButtons.Add(transform.Find(name).GetComponent<GUIItemButton>());
	}
	
	public void setButtonActive(int index, bool active) {
		mTabButtons[index].enabled = active;
	}
}
