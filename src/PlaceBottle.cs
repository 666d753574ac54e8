/*
 * Spawns the GameManager.Bottles entry chosen by the saved Bottle index (0 when unset) at this
 * object's position and rotation, and parents it here.
 */
using UnityEngine;

public class PlaceBottle : MonoBehaviour {

	public GameManager gm;
	private int id;
	GameObject g;
	public GameObject target;
	
	void Start () {

		id = PlayerPrefs.GetInt("Bottle", 0);

		gm = GameObject.Find("CanvasGame").GetComponent<GameManager>();
		g = Instantiate(gm.Bottles[id],transform.position, this.gameObject.transform.rotation) as GameObject;
		g.transform.parent = transform;
	}
}
