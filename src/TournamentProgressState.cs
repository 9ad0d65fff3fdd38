/// <summary>
/// Lists a match's states: undecided, won by one or two, active.
/// </summary>
public enum TournamentProgressState
{
	UnDecided,
	Decided_WinnerIs1,
	Decided_WinnerIs2,
	Active
}
