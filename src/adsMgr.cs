using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows the interstitial video ad when one is ready; the level scene finds it by the ads tag.
/// </summary>
public class adsMgr : MonoBehaviour 
{
	public void showUnityAddMob()
	{
		if (Advertisement.IsReady ("video")) 
		{
			Advertisement.Show ("video");
		}
	}
}
