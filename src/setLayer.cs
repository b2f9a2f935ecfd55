using UnityEngine;

public class setLayer : MonoBehaviour {
	
	/// <summary>
	/// Higher values draw on top within the same sorting layer.
	/// </summary>
	public int LayerSort;
	public string LayerName;

	// Use this for initialization
	void Start () {
		//这里指定了 他的顺序属性
		this.renderer.sortingOrder = LayerSort;
		// The layer name must match a sorting layer defined in the project.
		this.renderer.sortingLayerName = LayerName;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
