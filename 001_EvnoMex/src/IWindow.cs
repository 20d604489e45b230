/// <summary>
/// Window contract: it receives a dialog modal manager and can then be shown and closed.
/// </summary>
public interface IWindow
{
	void SetDialogModalManager(IDialogModalManager dialogmanager);
	void Show();
	void Close();
}
