// Plain stand-ins for the first-person player, weapon and AI asset classes that the scripts use:
// they hold the fields the scripts set and read, and no movement, shooting or AI.
using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
	public float hitPoints;
	public float maximumHitPoints;
}

public class SmoothMouseLook : MonoBehaviour
{
	public float minimumX;
	public float maximumX;
}

public class WeaponBehavior : MonoBehaviour
{
	public static bool autoFire;
	public int ammo;
}

public class AI : MonoBehaviour
{
	public bool huntPlayer;
}

// The player's weapon is the gun that the store equipped.
public class PlayerWeapons : MonoBehaviour
{
	public static int currentSelectedWeapon;

	void Start()
	{
		currentSelectedWeapon = mainmenucontroller.finalSelectedGun;
	}
}
