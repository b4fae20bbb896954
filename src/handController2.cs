/*
 * On a timer, enables the Animator of one randomly chosen hand out of twelve, each hand paired
 * with a jointBreakHand. Start schedules zombiehandUp to run after 6 seconds and then every
 * repeatRate seconds. A hand is enabled only while its canShot is false. Landing on a hand whose
 * canShot is true makes zombiehandUp call itself to roll again. When all twelve are true, it only
 * logs.
 */
using UnityEngine;

public class handController2 : MonoBehaviour {
	public Animator hand01;
	public jointBreakHand jointbreak01;
	public Animator hand02;
	public jointBreakHand jointbreak02;
	public Animator hand03;
	public jointBreakHand jointbreak03;
	public Animator hand04;
	public jointBreakHand jointbreak04;
	public Animator hand05;
	public jointBreakHand jointbreak05;
	public Animator hand06;
	public jointBreakHand jointbreak06;
	public Animator hand07;
	public jointBreakHand jointbreak07;
	public Animator hand08;
	public jointBreakHand jointbreak08;
	public Animator hand09;
	public jointBreakHand jointbreak09;
	public Animator hand10;
	public jointBreakHand jointbreak10;
	public Animator hand11;
	public jointBreakHand jointbreak11;
	public Animator hand12;
	public jointBreakHand jointbreak12;
	
	public soundManager sManager;
	public float repeatRate = 1f;
	// Use this for initialization
	void Start () {
		// InvokeRepeating reads repeatRate only now, so later changes to the field do not alter
		// the interval.
		InvokeRepeating ("zombiehandUp",6f,repeatRate);
	}
	
	void zombiehandUp (){
		// hand picks one of hands 1 to 12, and soundRoll, from 1 to 19, plays the sound about once
		// in 19 calls.
		int hand = Random.Range (1, 13);
		int soundRoll = Random.Range (1, 20);
		if(soundRoll == 3){
			sManager.zombie ();
		}
		print ("Random number is " + hand);
		
		// This all-true check lets the re-rolls below end: with at least one hand still false,
		// each retry has a chance to land on it.
		if(jointbreak01.canShot == true && jointbreak02.canShot == true && jointbreak03.canShot == true && jointbreak04.canShot == true && jointbreak05.canShot == true && jointbreak06.canShot == true && jointbreak07.canShot == true && jointbreak08.canShot == true && jointbreak09.canShot == true && jointbreak10.canShot == true && jointbreak11.canShot == true && jointbreak12.canShot == true){
			print("all joints broken");
		}else{
			
			// Only one branch can match, because hand is a local that keeps its value after a
			// retry returns.
			if(hand == 1){
				print("random 1");
				if (jointbreak01.canShot == false){
					hand01.enabled = true;
				}else{
					// A retry rolls soundRoll again too, so one tick may play the sound more than
					// once; picking hand 2 also plays it directly.
					zombiehandUp();
				}
			}
			if(hand == 2){
				if (jointbreak02.canShot == false){
					hand02.enabled = true;
					sManager.zombie ();
				}else{
					zombiehandUp();
				}
			}
			if(hand == 3){
				if (jointbreak03.canShot == false){
					hand03.enabled = true;
				}else{
					zombiehandUp();
				}
			}
			if(hand == 4){
				if (jointbreak04.canShot == false){
					hand04.enabled = true;
				}else{
					zombiehandUp();
				}
			}
			if(hand == 5){
				if (jointbreak05.canShot == false){
					hand05.enabled = true;
				}else{
					zombiehandUp();
				}
			}
			if(hand == 6){
				if (jointbreak06.canShot == false){
					hand06.enabled = true;
				}else{
					zombiehandUp();
				}
			}
			if(hand == 7){
				if (jointbreak07.canShot == false){
					hand07.enabled = true;
				}else{
					zombiehandUp();
				}
			}
			if(hand == 8){
				if (jointbreak08.canShot == false){
					hand08.enabled = true;
				}else{
					zombiehandUp();
				}
			}
			if(hand == 9){
				if (jointbreak09.canShot == false){
					hand09.enabled = true;
				}else{
					zombiehandUp();
				}
			}
			if(hand == 10){
				if (jointbreak10.canShot == false){
					hand10.enabled = true;
				}else{
					zombiehandUp();
				}
			}
			if(hand == 11){
				if (jointbreak11.canShot == false){
					hand11.enabled = true;
				}else{
					zombiehandUp();
				}
			}
			if(hand == 12){
				if (jointbreak12.canShot == false){
					hand12.enabled = true;
				}else{
					zombiehandUp();
				}
			}
		}
	}
}
