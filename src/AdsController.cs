using UnityEngine;

/// <summary>
/// Shows an ad through the ad service.
/// </summary>
public class AdsController : MonoBehaviour {

	public void ShowAds () {
		AdService.Show();
	}
}
