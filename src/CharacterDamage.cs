using UnityEngine;

/// <summary>
/// A zombie's hit points; a headshot kills it at once and reports the kill to the running level.
/// </summary>
public class CharacterDamage : MonoBehaviour 
{
	public float hitPoints;
	//index in LevelController.zombies: 0 bald, 1 mechanic, 2 police, 3 patient; the boss has none
	public int zombieType = -1;

	public void headShotDieAtOnce()
	{
		LevelController level = GameObject.FindGameObjectWithTag ("GC").GetComponent<gamecontroller> ().currentLevel.GetComponent<LevelController> ();
		switch (zombieType) 
		{
		case 0:
			level.baldZombieCount++;
			break;
		case 1:
			level.mechanicZombieCount++;
			break;
		case 2:
			level.policeZombieCount++;
			break;
		case 3:
			level.PatientZombieCount++;
			break;
		}
		// The type and the headshot are counted before the kill, whose mission check reads all three.
		level.killedZombiesheadShotCountingShowingText ();
		level.killedZombiesCounting ();
		Destroy (gameObject);
	}
}
