/*
 * Builds the current level's village prefab under tr_FixVillage and routes index-based requests to
 * its FixVillageAnim. Reset destroys and rebuilds the child, and Show, ShowAnim and GetAnimLength
 * then act on the instance held in go. Indexes 16 to 19 map to the numbered clips, and any index
 * up to 15 maps to the plain clips, so Reset has to run before the others.
 */
using UnityEngine;

public class FixVillagesController : MonoBehaviour
{
	[SerializeField]
	private Transform tr_FixVillage;
	[SerializeField]
	private Vector3[] v3_StartPos;

	private GameObject go;

	private void InitFixVillage(){
		for (int i = 0; i < tr_FixVillage.childCount; i++) 
		{
			// Destroy takes effect at the end of the frame, so childCount stays fixed while the
			// loop runs and every child gets removed.
			Destroy (tr_FixVillage.GetChild (i).gameObject);
		}
			
		// A prefab is built only on every third level: gameLevelIndex 2 gives 3 % 3 = 0 and loads,
		// while 3 gives 4 % 3 = 1 and skips.
		if ((MD.gameLevelIndex + 1) % 3 == 0) {		
			// Values above 14 load FixVillage_15; for example, 20 loads FixVillage_15 and 7 loads
			// FixVillage_7.
			if (MD.currentLevelData.fixVillageIndex > 14) {
				go = Instantiate (Resources.Load ("FixVillages/FixVillage_15")) as GameObject;
			} else {
				go = Instantiate (Resources.Load ("FixVillages/FixVillage_" + MD.currentLevelData.fixVillageIndex)) as GameObject;
			}
			go.transform.SetParent (tr_FixVillage);
		}
	}

	public 	void Reset(){
		InitFixVillage ();
	}

	public 	void Show(int index){
		if (index > 15) {
			// An index above 19 matches no case and plays nothing.
			switch (index) {
			case 16:
				go.GetComponent<FixVillageAnim> ().PlayIdle1Anim ();
				break;
			case 17:
				go.GetComponent<FixVillageAnim> ().PlayIdle2Anim ();
				break;
			case 18:
				go.GetComponent<FixVillageAnim> ().PlayIdle3Anim ();
				break;
			case 19:
				go.GetComponent<FixVillageAnim> ().PlayIdle4Anim ();
				break;
			}
		} else {
			go.GetComponent<FixVillageAnim> ().Show ();
		}


	}

	public 	void ShowAnim(int index){
		if (index > 15) {
			switch (index) {
			case 16:
				go.GetComponent<FixVillageAnim> ().PlayFix1VillageAnim ();
				break;
			case 17:
				go.GetComponent<FixVillageAnim> ().PlayFix2VillageAnim ();
				break;
			case 18:
				go.GetComponent<FixVillageAnim> ().PlayFix3VillageAnim ();
				break;
			case 19:
				go.GetComponent<FixVillageAnim> ().PlayFix4VillageAnim ();
				break;
			}
		} else {
			go.GetComponent<FixVillageAnim> ().PlayFixVillageAnim ();
		}

	}

	public 	float GetAnimLength(int index){
		if (index > 15) {
			switch (index) {
			case 16:
				return go.GetComponent<FixVillageAnim> ().GetAnim1Length ();
			case 17:
				return go.GetComponent<FixVillageAnim> ().GetAnim2Length ();
			case 18:
				return go.GetComponent<FixVillageAnim> ().GetAnim3Length ();
			case 19:
				return go.GetComponent<FixVillageAnim> ().GetAnim4Length ();
			}	
			// Reached for indexes above 19, which have no clip.
			return 0;
		} else {			
			return go.GetComponent<FixVillageAnim> ().GetAnimLength ();
		}

	}
}
