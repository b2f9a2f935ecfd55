using UnityEngine;
using System.Collections.Generic;

public class DressUpManager : MonoBehaviour {
	public DressUpSelect[] dressups;
	public Sprite[] sprites;

	private List<SpriteRenderer> srs;
	// Use this for initialization
	void Start () {
		srs=new List<SpriteRenderer>();
		List<Sprite> temp=new List<Sprite>(sprites);

		// Removing each pick from the pool keeps sprites distinct; needs at least as many sprites
		// as dressups.
		foreach(DressUpSelect d in dressups){
			int num=Random.Range(0,temp.Count);
			d.GetComponent<SpriteRenderer>().sprite=temp[num];
			temp.RemoveAt(num);
		}

		// One select, chosen at random, is marked as the winner.
		DressUpSelect dslect=dressups[Random.Range(0,dressups.Length)];
		dslect.win=true;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
