using UnityEngine;

public class CheckNode : MonoBehaviour {

	public static bool is_TreeNode;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	/// <summary>
	/// Flags that a branch reached this trigger; the next chop reads and clears it.
	/// </summary>
	void OnTriggerEnter2D(Collider2D col)
	{

		if (col.gameObject.tag == "tree_die")
		{
		
			is_TreeNode = true;
		
		}
	
	}

}
