using UnityEngine;
using UnityEngine.UI;

public class scoreManager : MonoBehaviour {
	//UI POINTS TEXT
	public Text scoreText;
	public Text tinText;
	/// <summary>
	/// The static score is cleared in Awake and raised by addScore; the completion sound below
	/// plays once it is above zero.
	/// </summary>
	public static int score;
	private levelManager lManager;
	public int overallScore;

	public int groundHitValue;
	//The minimum score to achieve each level
	[Header("Level Score Levels")]
	public int rookieScore = 300;
	public int sherifScore = 800;
	public int marshallScore = 1100;
	
	//Score values for each tin target hit
	[Header("Tin Target Scores")]
	public int singleHitValue = 50;
	public int movingTargetValue = 250;
	public int airDoubleTapValue = 500;
	public int groundHitNotShotValue = 75;
	public int groundZone1HitValue = 50;
	public int groundZone2HitValue = 50;
	public int groundZone3HitValue = 150;
	public int groundZone4HitValue = 150;

	
	[Header("Scoring SFX")]
	public AudioClip scoreAccumulator;
	public AudioClip scoreComplete;

	private bool scoreInProgress = true;
	private int scoreTemp;
	private bool soundPlayed;

	private bool penaltyCall;
	private int penaltyValue;
	
	void Awake()
	{
		lManager = GameObject.Find ("gameController").GetComponent<levelManager> ();
		score = 0;
	}
	
	/// <summary>
	/// The parameter hides the static score, so that is raised by its class name.
	/// </summary>
	public void addScore(int score)
	{
		Debug.Log("score added");
		overallScore = overallScore + score;
		scoreManager.score += score;
		lManager.tinText.text = (lManager.tinsRemaining + lManager.explodeTinsRemaining).ToString ();
		// A zero count of plain and explosive tins together sends the level manager to check
		// whether things have stopped moving.
		if (lManager.tinsRemaining + lManager.explodeTinsRemaining <= 0) {
			lManager.checkForStoppedItems ();
		}

	}


	public void deductScore(int penalty)
	{
		overallScore = overallScore - penalty;
	}
	
	
	public void Update()
	{
		// The shown total counts up by at most 2 a frame and down by at most 5. For example, from
		// 0 to 100 it takes 50 frames.
		if (scoreTemp < overallScore) 
		{
			scoreTemp = scoreTemp + 1;
			if(scoreTemp < overallScore)
			{
				scoreTemp = scoreTemp +1;           
			}
			scoreInProgress = true;
		} 
		else if (scoreTemp > overallScore)
		{
			scoreTemp = scoreTemp -1;         
			if(scoreTemp > overallScore)
			{
				scoreTemp = scoreTemp -1;  
				if(scoreTemp > overallScore)
				{
					scoreTemp = scoreTemp -1;  
					if(scoreTemp > overallScore)
					{
						scoreTemp = scoreTemp -1;  
						if(scoreTemp > overallScore)
						{
							scoreTemp = scoreTemp -1;  
						}
					}
				}        
			}
			
		}

		else if(scoreInProgress && score > 0)
		{
			this.GetComponent<AudioSource>().PlayOneShot(scoreComplete);
			scoreInProgress = false;
			soundPlayed = false;
		}
		scoreText.text = scoreTemp.ToString();
	}
}
