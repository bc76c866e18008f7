// Stand-in for Unity's UI.
namespace UnityEngine.UI;

public class Graphic : Component
{
	public float alpha = 1;
	/// <summary>
	/// Sets alpha at once and ignores duration, whereas Unity fades it over time.
	/// </summary>
	public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) => this.alpha = alpha;
}

public class Text : Graphic
{
	public string text;
}
