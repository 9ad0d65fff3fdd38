/// <summary>
/// Screen phases; TournamentScreenItemManager handles a selection only while Settled.
/// </summary>
public enum eGUI_ITEMS_MANAGER_STATE
{
	Entering,
	Settled,
	Exiting
}
