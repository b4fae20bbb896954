/*
 * Runs the level clock while startTimer is set, counting down from countDownFrom or up from
 * countUpFrom, and shows it as minutes and seconds. When the countdown passes zero, it asks the
 * menu and level managers to react. After startTimer goes false following a run, it saves the last
 * shown time as finalTime, once only.
 */
using UnityEngine;
using UnityEngine.UI;

public class timeManager : MonoBehaviour {

	public Text timerText;

	public bool countDown;
	public float countDownFrom;
	public float countUpFrom = 0;
	public float secondsFromStart;
	
	private bool timerHasRan = false;
	private bool finalTimeLogged = false;
	
	private levelManager lManager;
	private scoreManager scrManager;
	private bulletManager bManager;
	private menuManager mManager;
	
	public string currentTime;
	public string finalTime;
	
	public bool startTimer = false;
	
		private Animator mainMenuAnim;
		
		
	
	void Awake () {
	
	lManager = GameObject.Find("gameController").GetComponent<levelManager>();
	scrManager = lManager.GetComponent<scoreManager>();
	bManager = lManager.GetComponent<bulletManager>();
	mManager = lManager.GetComponent<menuManager>();

	mainMenuAnim = GameObject.Find("menuGUI").GetComponent<Animator>();
	
	}
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (startTimer) {
		
			timerHasRan = true;
		
			if (countDown) {
			
				countDownFrom -= Time.deltaTime;
				// For example, 75.3 seconds left gives 1 minute and 15.3 seconds, shown as 1:15.3.
				float minutes = Mathf.FloorToInt(countDownFrom / 60);
        		float seconds = countDownFrom - (minutes * 60);
        		currentTime = string.Format("{0:0}:{1:00.0}", minutes, seconds);
        		timerText.text = currentTime;
				
					if (countDownFrom<0) {
						// Clearing countDown sends the following frames into the count-up branch,
						// because startTimer itself stays on.
						countDown = false;
						
						mManager.fadeGameplayControlsOutOnly();
						
						lManager.checkForStoppedItems();
							
					}
			
			}
			
				else {
			
					countUpFrom += Time.deltaTime;
					secondsFromStart = countUpFrom;
					float minutes = Mathf.FloorToInt(countUpFrom/60);
					float seconds = countUpFrom%60;
					currentTime = string.Format("{0:0}:{1:00.0}", minutes, seconds);
        			timerText.text = currentTime;
			
				}
		
		
		} else {
		
			if (timerHasRan) {
				if (finalTimeLogged==false) {
					finalTime = currentTime;
					// The barrel count is refreshed only with limited bullets, and finalTimeLogged
					// keeps this whole block to a single pass.
					if (lManager.LimitedBullets) {
					bManager.rotateBarrelBulletCount();
					}
					finalTimeLogged = true;
				}
			
			
			}
		}
	}
}
