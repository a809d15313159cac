using UnityEngine;

/// <summary>
/// Holds only a prefab reference in newMat and has no behaviour of its own.
/// </summary>
public class Material : MonoBehaviour
{
	//Jauna materiala object
	public GameObject newMat;

	// Use this for initialization
	void Start ()
		{
		}
	
	// Update is called once per frame
	void Update ()
		{
		}
}
