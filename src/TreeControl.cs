using UnityEngine;

/// <summary>
/// Holds only a type string; Start and Update do nothing.
/// </summary>
public class TreeControl : MonoBehaviour {

	public string type;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
