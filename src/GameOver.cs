/*
 * Runs the end-of-run screen: Start shows an interstitial, resets the battery-power prefs and
 * shows the crash or time-up panel according to the "GameOver" pref. It then adds this run's
 * earnings to the stored totals and writes them into text meshes. Update applies the volume pref
 * and passes mouse-release raycast hits to buttonFunctions, which matches the hit object against
 * the button fields. All state is shared through PlayerPrefs.
 */
using UnityEngine;

public class GameOver : MonoBehaviour {
			
		public AudioClip adio;
		public GameObject crash;
		public GameObject timeUp;
		public GameObject levelComplete;
		public GameObject buttons;
		public GameObject restartButton;
		public GameObject mainMenuButton;
		public GameObject nextButton;
		public GameObject loading;
		public GameObject earningTxt;
		public GameObject totalEarningTxt;
		public GameObject coinTxt;
		public GameObject levelTxt;
		public GameObject dialog;
		public GameObject dialogYesButton;
		public GameObject dialogNoButton;
		
		public AudioClip levelCompleteClip;
		public AudioClip gameOverClip;
		private AudioSource mAudioSource1;
		private AudioSource mAudioSource2;
		
		public AudioClip gameoverclip;
		public AudioClip levelclearclip;
		public int totalEarning;
	
	private RaycastHit hit;
	private Ray myRay;
	
	void Start () {
		
		// While "ACU2" is 0, the first call path runs and the flag is set to 1, so every later
		// game over uses the other call.
		if(PlayerPrefs.GetInt("ACU2")==0){
			AdmobAddsCalling.showInterstitail();
			PlayerPrefs.SetInt("ACU2",1);
		}else{
			AdMediator.showInterstitial();
		}
		
		PlayerPrefs.SetInt("batterypowerused1",1);
		PlayerPrefs.SetInt("batterypower1",0);
		
		PlayerPrefs.SetInt("batterypowerused2",1);
		PlayerPrefs.SetInt("batterypower2",0);
		
		PlayerPrefs.SetInt("batterypowerused3",1);
		PlayerPrefs.SetInt("batterypower3",0);
		
		// Any other "GameOver" value shows no panel and plays no clip, but earnings below are
		// still added. The rating dialog slides in only while "RateUs" is 0.
		if (PlayerPrefs.GetString("GameOver") == "TimeUp") {
			
			if(PlayerPrefs.GetInt("RateUs")==0){
				iTween.MoveTo(dialog, iTween.Hash("y", 0.3f, "easeType",iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time" ,1f));
			}
			

			audio.PlayOneShot(gameoverclip);
			timeUp.SetActive(true);
		} else if(PlayerPrefs.GetString("GameOver") == "Crash"){
			
			if(PlayerPrefs.GetInt("RateUs")==0){
				iTween.MoveTo(dialog, iTween.Hash("y", 0.3f, "easeType",iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time" ,1f));
			}
			
			
			audio.PlayOneShot(gameoverclip);
			crash.SetActive(true);
		} 
		
		PlayerPrefs.SetInt("totalmoney",PlayerPrefs.GetInt("totalmoney")+PlayerPrefs.GetInt("Earning"));
		
		// Run earning is 20 per km plus 20 per close call, truncated to int after summing: 2.5 km
		// and 3 close calls give 50 + 60 = 110.
		totalEarning = PlayerPrefs.GetInt("TotalEarning") 
			+ ((int)((PlayerPrefs.GetFloat("distance")*20) + (PlayerPrefs.GetInt ("closecalls")*20)));
		PlayerPrefs.SetInt("TotalEarning",totalEarning);
		
		levelTxt.transform.GetComponent <TextMesh> ().text = "" + PlayerPrefs.GetFloat("distance") +" km";
		coinTxt.transform.GetComponent <TextMesh> ().text = " " + PlayerPrefs.GetInt("closecalls");

		// Recomputes the same formula as totalEarning, so the shown earning matches what was
		// added.
		earningTxt.transform.GetComponent <TextMesh> ().text = ((int)((PlayerPrefs.GetFloat("distance")*20) + (PlayerPrefs.GetInt ("closecalls")*20))).ToString();
		totalEarningTxt.transform.GetComponent <TextMesh> ().text = " $ "+PlayerPrefs.GetInt("TotalEarning");
		}
	
	void Update () {
		
		// Volume values other than 0 or 1 leave the current volume as it is.
		if (PlayerPrefs.GetInt("volume") == 0) {
			
			audio.volume = 0f;
			
		} else if (PlayerPrefs.GetInt("volume") == 1) {
			
			audio.volume = 1f;
			
		}
		
		myRay = Camera.main.ScreenPointToRay(Input.mousePosition);
		 
		// A press counts only if the ray hits some collider on the frame the mouse button is
		// released.
		if (Physics.Raycast(myRay, out hit)) {
			
			if (Input.GetMouseButtonUp(0)) {
			
			buttonFunctions(hit);
				
			} 
						
		} 
	}
	
	void buttonFunctions (RaycastHit mhit) {
		
		
		if(mhit.collider.gameObject == restartButton.gameObject){
			audio.PlayOneShot(adio);
			loading.SetActive (true);
			// Reloads the scene whose name is stored in the "level" pref.
			Application.LoadLevel(PlayerPrefs.GetString("level"));
			
			
		
		} 
		
		if(mhit.collider.gameObject == mainMenuButton.gameObject){
			
					
				audio.PlayOneShot(adio);
				Application.LoadLevel("Main Menu");
			}
		
		
			if(mhit.collider.gameObject == dialogYesButton.gameObject){
				audio.PlayOneShot(adio);
				Application.OpenURL("market://details?id=com.example.app");
				// Setting "RateUs" to 1 stops Start from showing the dialog again, whereas the No
				// button only hides it until the next game over.
				PlayerPrefs.SetInt("RateUs",1);
				 iTween.MoveTo(dialog, iTween.Hash("y", -5.3f, "easeType",iTween.EaseType.easeInBack, "loopType", iTween.LoopType.none, "time" ,1f));
				}
			if(mhit.collider.gameObject == dialogNoButton.gameObject){
				audio.PlayOneShot(adio);
				iTween.MoveTo(dialog, iTween.Hash("y", -5f, "easeType",iTween.EaseType.easeInBack, "loopType", iTween.LoopType.none, "time" ,1f));
				
				}
		
		
		
	}
	
}
