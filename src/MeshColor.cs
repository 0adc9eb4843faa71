using UnityEngine;

public class MeshColor : MonoBehaviour 
{
    /// <summary>
    /// Colour value set per object in the Inspector.
    /// </summary>
    public Color meshColor;

	// Use this for initialization
	void Start () {
	
	}
}
