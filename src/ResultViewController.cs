using UnityEngine;
using System.Collections;


public class ResultViewController : MonoBehaviour{

	public float finalTimeGet;
	public float finalStarGet;

	void Start () {
		
		// GetFloat returns 0 when the key was never saved, so missing results show as zero time
		// and zero stars.
		finalTimeGet = PlayerPrefs.GetFloat ("FinalTime");

		finalStarGet = PlayerPrefs.GetFloat ("FinalStars");

		
		FacebookBinding.init("YOUR_FACEBOOK_APP_ID");
		// Replies are only logged; this screen never acts on them. The logger is taken off before
		// it is added, so loading this scene again does not log each reply once more.
		SocialNetworkingManager.facebookReceivedCustomRequest -= ResultLogger.logObject;
		SocialNetworkingManager.facebookReceivedCustomRequest += ResultLogger.logObject;
	}

	public void ShareButtonPressed(){
		Hashtable shareTable = new Hashtable();
		shareTable.Add("picture","http://media.example/farmorama/icon.png");
		shareTable.Add("name","Farmorama");
		shareTable.Add("caption","My Score!");
		// Default float ToString follows the device culture, so decimals may appear with commas.
		shareTable.Add("description","My time was "+finalTimeGet.ToString() + " and I got "+finalStarGet.ToString() + " stars in Farmorama!");
		
		FacebookBinding.showPostMessageDialogWithOptions( shareTable );
	}
}
