using UnityEngine;

public class ClothesChange : MonoBehaviour {

	public SkinnedMeshRenderer PLayerMesh;
	public Material policemanmat;
	
	// Use this for initialization
	void Start () {
		if(Constants.Selected_Level > 10)
		{
			PLayerMesh.material = policemanmat;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
