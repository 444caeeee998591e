/*
 * Each physics step, casts a ray up to 100 units forward from this object. A hit on a collider
 * tagged "Flesh" on layer 13 turns the crosshair red, and with auto fire on it can set the static
 * WeaponBehavior.autoFire. Any other hit clears autoFire and whitens the crosshair. After that it
 * switches the HUD between gun and grenade layouts by PlayerWeapons.currentSelectedWeapon. The
 * weaponIsGun and weaponIsGrenade flags set there are read by the ray check on the next step.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pointer : MonoBehaviour {
	private bool ref_colorBool = true;

	private bool weaponIsGun;
	private bool weaponIsGrenade;
	public GameObject gunAimImage;
	public GameObject fireButton;
	public GameObject GunImage;
	public GameObject Grenade;
	public GameObject grenadeGameObject;
	public Text grenadeText;

	//------------autoFire auotAim
	public bool isAutoFire = true;
	/// <summary>
	/// Element 0 is shown while auto fire is off and element 1 while it is on.
	/// </summary>
	public GameObject[] autoFireButton ;

	/// <summary>
	/// Toggles auto fire and swaps which of the two autoFireButton objects is visible.
	/// </summary>
	public void IsAutoFireFunction()
	{
		if (isAutoFire) 
		{
			autoFireButton [0].SetActive (true);
			autoFireButton [1].SetActive (false);
			isAutoFire = false;
		} 
		else 
		{
			autoFireButton [0].SetActive (false);
			autoFireButton [1].SetActive (true);
			isAutoFire = true;
		}
	}
	void Start () {
	
	}
	// Update is called once per frame
	void FixedUpdate () 
	{
		if (ref_colorBool) 
		{
			RaycastHit hit;
			Vector3 fwd = transform.TransformDirection (Vector3.forward);
			if (Physics.Raycast (transform.position, fwd, out hit, 100f))
			{
				Debug.DrawLine (transform.position, hit.point, Color.red);
				// Both the tag and layer 13 must match; a Flesh-tagged collider on another layer
				// whitens the crosshair and clears autoFire.
				if (hit.collider.gameObject.tag == "Flesh" && hit.collider.gameObject.layer == 13)
				{
					if (isAutoFire)
					{
						if (weaponIsGun) 
						{
							WeaponBehavior.autoFire = true;
						}
						else if (weaponIsGrenade)
						{
							WeaponBehavior.autoFire = false;
						}
						else if (isAutoFire == false)
						{
							
							WeaponBehavior.autoFire = false;
						}
						else if (hit.distance < 1.5f)
						{
							WeaponBehavior.autoFire = true;

						}
						else 
						{
							WeaponBehavior.autoFire = false;
						}
					}
					else 
					{
						fireButton.SetActive (true);
					}
					gunAimImage.GetComponent<Image> ().color = Color.red;
				} 
				else 
				{
					WeaponBehavior.autoFire = false;
					gunAimImage.GetComponent<Image> ().color = Color.white;

				}
			} 
			// Refreshes the grenade count on each step, whatever the ray hit.
			grenadeText.text = grenadeGameObject.GetComponent<WeaponBehavior> ().ammo.ToString ();
		}
		// Weapon slots 1 to 9 count as guns; the fire button appears only while auto fire is off.
		if (PlayerWeapons.currentSelectedWeapon == 1||PlayerWeapons.currentSelectedWeapon == 2||PlayerWeapons.currentSelectedWeapon == 3 || PlayerWeapons.currentSelectedWeapon == 4 ||PlayerWeapons.currentSelectedWeapon == 5 ||PlayerWeapons.currentSelectedWeapon == 6 || PlayerWeapons.currentSelectedWeapon == 7 ||PlayerWeapons.currentSelectedWeapon == 8 ||PlayerWeapons.currentSelectedWeapon == 9 )
		{
			gunAimImage.GetComponent<Image> ().enabled = true;
			weaponIsGun = true;
			weaponIsGrenade = false;
			if (isAutoFire) 
			{
				fireButton.SetActive (false);
			} else 
			{
				fireButton.SetActive (true);
			}
			Grenade.SetActive (false);
			GunImage.SetActive (true);
		} 
		else if(PlayerWeapons.currentSelectedWeapon == 10)
		{
			fireButton.SetActive (true);
			// With the grenade selected, autoFire is cleared on every step, so grenades are thrown
			// only with the fire button.
			WeaponBehavior.autoFire = false ;
			weaponIsGrenade = true;
			Grenade.SetActive (true);
			GunImage.SetActive (false);
		}
		else
		{
			// For any other slot, the crosshair and fire button are hidden but GunImage stays
			// visible.
			gunAimImage.GetComponent<Image> ().enabled = false;
			weaponIsGun = false;
			fireButton.SetActive (false);
			weaponIsGrenade = false;
			Grenade.SetActive (false);
			GunImage.SetActive (true);
		}
	}
}
