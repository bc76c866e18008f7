// Stand-in for the Taptic haptics plug-in (no phone here).
namespace TapticPlugin;

public enum ImpactFeedback { }

public static class TapticManager
{
	public static void Impact(ImpactFeedback feedback) { }
}
