/*
 * Moves and turns the tentacle transform each time getRandomNumber is called. When allowRandomPos
 * is set, the target is a random grid point at a fixed height with a random yaw. Otherwise it is
 * one of three preset position and rotation pairs, chosen by a random index. playTentacleSFX only
 * forwards to the sound manager.
 */
using UnityEngine;

public class setRandomPosition : MonoBehaviour {

public Transform tentacleLoc;

public soundManager sManager;

	private int ran;

	public int randomLimit = 3;

	public int randomXlow = -1;
	public int randomXhigh = 3;
	public int randomZlow = 0;
	public int randomZhigh = 2;

	private int ranX;
	private int ranZ;

	private int ranRot;

public bool allowRandomPos = true;

	[Header ("Position and Rotation 01")]
	public Vector3 randomPos01;
	public Vector3 randomRot01;

	[Header ("Position and Rotation 02")]
	public Vector3 randomPos02;
	public Vector3 randomRot02;

	[Header ("Position and Rotation 03")]
	public Vector3 randomPos03;
	public Vector3 randomRot03;

	public void playTentacleSFX () {
	
		sManager.tentacle();
		
	}

	public void getRandomNumber () {
	
	print ("random run");
	
	// Integer Random.Range excludes the upper bound, so the default randomLimit of 3 gives 0, 1 or
	// 2. A larger limit can give an index with no preset, and then the tentacle stays where it
	// was.
	ran = Random.Range(0, randomLimit);
	
	// The upper bounds are exclusive here too, so the defaults give X from -1 to 2 and Z of 0 or
	// 1, at a height of -0.18.
	ranX = Random.Range(randomXlow, randomXhigh);
	
	ranZ = Random.Range(randomZlow, randomZhigh);
	
	Vector3 ranVector = new Vector3 (ranX, -0.18f, ranZ);
	
	ranRot = Random.Range(0, 360);
	
	Vector3 ranRotVector = new Vector3 (0f, ranRot, 0f);
	
	if (allowRandomPos) {
	
		tentacleLoc.transform.position = ranVector;
		tentacleLoc.transform.eulerAngles = ranRotVector;
	
		} else {
	
	
			if(ran == 0) {
				print ("ran = 0");
				tentacleLoc.transform.position = randomPos01;
				tentacleLoc.transform.eulerAngles = randomRot01;
				
				}
	
				else
					if(ran == 1) {
				print ("ran = 1");
						tentacleLoc.transform.position = randomPos02;
						tentacleLoc.transform.eulerAngles = randomRot02;
						
						}
					else		
					if(ran == 2) {
						print ("ran = 2");
						tentacleLoc.transform.position = randomPos03;
						tentacleLoc.transform.eulerAngles = randomRot03;
						}
		
		}

	}

}
