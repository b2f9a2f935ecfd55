using UnityEngine;

public class RandomSpawn : MonoBehaviour {
	
	/// <summary>
	/// Random.Range with ints excludes the upper bound, so every sprite can be picked; an empty
	/// array throws.
	/// </summary>
	public Sprite[] s;
	
	// Use this for initialization
	void Start () {
		//从s中随机获取一张图
		GetComponent<SpriteRenderer>().sprite = s[Random.Range (0, s.Length)];
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
