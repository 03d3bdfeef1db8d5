/*
 * Shows the result panel of a rewarded video based on the Reward pref, where 1 means success and 2
 * means failure, and provides a close method for each panel. StoreController resets Reward to 0
 * after paying out.
 */
using UnityEngine;

public class watchVideo : MonoBehaviour {
	public GameObject rewardedVideospanel;
	public GameObject successpanel;
	public GameObject failedpanel;
	// Use this for initialization
	void Start () {
		successpanel.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
	}
	public void rewardedVideo()
	{
				if (PlayerPrefs.GetInt ("Reward") == 1) {
						successpanel.SetActive (true);
				} else if (PlayerPrefs.GetInt ("Reward") == 2) {
						failedpanel.SetActive (true);
				}
	}
	public void closewatchVideopanel(){
		rewardedVideospanel.SetActive (false);
	}
	public void closesuccesspanel(){
		successpanel.SetActive (false);
	}
	public void closefailedpanel(){
		failedpanel.SetActive (false);
	}


}
