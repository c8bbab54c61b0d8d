// Stand-in for the rewarded-video ad prefabs (unityAds_Android / unityAds_IOS) that the game
// creates after the first crash in Endless: no ad is shown; the video counts as watched at once
// and the reward, the extra-life object the scene hands it, is created for the game to run.
using UnityEngine;

public class RewardedVideo : MonoBehaviour
{
	/// <summary>The extra-life prefab, set by the scene.</summary>
	public GameObject reward;

	public void Start()
	{
		Instantiate(reward, Vector3.zero, Quaternion.identity);
		Destroy(gameObject);
	}
}
