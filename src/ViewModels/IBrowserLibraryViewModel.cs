namespace BrowserLibrary.ViewModels
{
	/// <summary>
	/// The view model of the preset browser, as the host holds it.
	/// </summary>
	public interface IBrowserLibraryViewModel
	{
	}
}
