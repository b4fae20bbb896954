using UnityEngine;

/// <summary>
/// The forces each bullet type gives a target, and the blast values of the exploding bullet. The
/// meters, the spin rings and the fuse overwrite some of them during a shot.
/// </summary>
public class bulletCharacters : MonoBehaviour {

	[Header("Standard")]
	public float bulletForceStandard = 2f;
	public float sideForceStandard;
	public float upwardForceStandard = 1f;
	public float backwardForceStandard = 3f;
	public float spinForceStandard = 1f;

	[Header("Twister")]
	public float bulletForceTwister = 2f;
	public float sideForceTwister;
	public float upwardForceTwister;
	public float backwardForceTwister = 3f;
	public float spinForceTwister;

	[Header("Strongman")]
	public float bulletForceStrongman = 3f;
	public float sideForceStrongman;
	public float upwardForceStrongman = 2f;
	public float backwardForceStrongman = 3f;
	public float spinForceStrongman = 1f;
	// findStrength multiplies the meter's strength by this
	public float smStrengthMultiplier = 3f;
	public bool strongmanKillBullet = true;

	[Header("Ninja")]
	public float sideForceNinja;
	public float upwardForceNinja = 1f;
	public float backwardForceNinja = 2f;
	public bool ninjaKillBullet = true;

	[Header("Exploding")]
	public float bulletForceExploding = 2f;
	public float sideForceExploding;
	public float upwardForceExploding = 2f;
	public float backwardForceExploding = 3f;
	public float explodeRadius = 1f;
	public float explodePower = 10f;
	public float explodeUpwards = 0.3f;
}
