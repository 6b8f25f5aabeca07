using UnityEngine;

public class SphereMirror : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
  {
    Vector2[] uv = transform.GetComponent<MeshFilter>().mesh.uv;
    for(int i = 0; i < uv.Length; i++)
    {
      // Mirrors horizontally by flipping u, e.g. 0.25 becomes 0.75.
      uv[i] = new Vector2(1 - uv[i].x, uv[i].y);
    }
    // The uv array is a copy, so it must be assigned back.
    transform.GetComponent<MeshFilter>().mesh.uv = uv;
	}

	
	// Update is called once per frame
	void Update () 
  {
	
	}
}
