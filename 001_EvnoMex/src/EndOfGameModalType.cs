/// <summary>
/// Four variants taken by IDialogModalManager.ShowEndOfGameModal, numbered zero to three.
/// </summary>
public enum EndOfGameModalType
{
	CaptainPics = 0,
	Museum = 1,
	PerfectScore = 2,
	Mastery = 3,
}
