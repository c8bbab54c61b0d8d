// Stand-in for the standard-assets camera effect UnityStandardAssets.ImageEffects.BloomOptimized:
// a component the quality setting switches on and off; nothing is rendered.
namespace UnityStandardAssets.ImageEffects
{
	public class BloomOptimized : UnityEngine.MonoBehaviour { }
}
