using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Deals each DressUpSelect a distinct random sprite, then marks one of them at random as the
/// winning choice.
/// </summary>
public class DressUpManager : MonoBehaviour {
	public DressUpSelect[] dressups;
	public Sprite[] sprites;

	private List<SpriteRenderer> srs;
	// Use this for initialization
	void Start () {
		srs=new List<SpriteRenderer>();
		List<Sprite> freeSprites=new List<Sprite>(sprites);

		foreach(DressUpSelect d in dressups){
			// Random.Range with ints excludes the upper bound. The pool needs at least as many
			// sprites as there are dressups.
			int num=Random.Range(0,freeSprites.Count);
			d.GetComponent<SpriteRenderer>().sprite=freeSprites[num];
			freeSprites.RemoveAt(num);
		}

		dressups[Random.Range(0,dressups.Length)].win=true;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
