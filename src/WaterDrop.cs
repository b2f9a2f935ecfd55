using UnityEngine;

public class WaterDrop : MonoBehaviour {

	
	//变量
	public GameObject _thing;//碎片
	public AudioClip SoundWater;//水滴声
	/// <summary>
	/// Read only once in Start; later changes don't alter the repeat interval.
	/// </summary>
	public float timeToMakeThing = 2;//每2秒生产
	public int MaybeHave = 2;//生产几率
	
	// Use this for initialization
	void Start () {
		//每timeToMakeThing秒调用一次Makething函数生产碎片，
		InvokeRepeating("Makething", 0.1f, timeToMakeThing);
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	
	//生产碎片
	void Makething()
	{
		// Random.Range with ints excludes the upper bound, so the chance is 1 in MaybeHave.
		// MaybeHave of zero or one always spawns; a hidden or inactive object spawns nothing.
		if (Random.Range (0 , MaybeHave) == 0 && transform.renderer.enabled && this.gameObject.activeSelf) {
			// Each axis is offset up to 0.2 units, so drops don't stack exactly.
			Vector3 offset = new Vector3(Random.Range(-0.2f,0.2f),Random.Range(-0.2f,0.2f),0);
			//生产碎片
			GameObject drop = (GameObject)Instantiate(_thing, transform.position+offset, _thing.transform.rotation);
			
			//有水滴声
			if(SoundWater != null)
			{
				AudioSource.PlayClipAtPoint(SoundWater,transform.position);
			}


			//将碎片和生产对象绑定
			drop.transform.parent = transform;
		}
		}
}
