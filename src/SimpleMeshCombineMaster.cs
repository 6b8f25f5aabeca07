/*
 * Holds one inspector flag, generateLightmapUV, for other components to read.
 */
using UnityEngine;

public class SimpleMeshCombineMaster : MonoBehaviour {

	public bool generateLightmapUV;

}
