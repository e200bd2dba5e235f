public partial class FpsCounter
{
	/// <summary>
	/// The bounds of the update interval, in seconds, and of the text's size, as a share of the
	/// screen's height.
	/// </summary>
	private const float minimoSogliaTimer = 0.1f;
	private const float massimoSogliaTimer = 5f;
	private const float minimoPercentualeGrandezzaFont = 0.01f;
	private const float massimoPercentualeGrandezzaFont = 0.2f;
}
