namespace ObveDex.Mobile.App
{
	/// <summary>
	/// Class BasicMeasureForm.
	/// </summary>
	public class BasicMeasureForm
	{
	}
}
