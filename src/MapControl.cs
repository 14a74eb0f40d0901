/*
 * Recycles a tree segment: when it falls below y -7 it moves up by 13.92 and re-rolls its look,
 * mirroring it or not and showing one of two child branches.
 */
using UnityEngine;

public class MapControl : MonoBehaviour {

	void Start () 
	{
		RandomTree();
	}
	
	void Update () 
	{

		if (this.transform.position.y < -7.0f)
		{
			
			Vector3 p = this.transform.position;
			p.y += 13.92f;
			this.transform.position = p;
			RandomTree();
			
		}


	}

	public void FixedUpdate()
	{
		
	
	}


	void RandomTree()
	{
		
		// Random.Range with ints excludes the maximum, so i is 1 or 2 and exactly one branch below
		// runs; the same holds for b.
		int i = Random.Range(1, 3);
		
		if (i == 1)
		{
			this.transform.localScale =  new Vector2(-1f,1f);
		}
		
		if (i == 2)
		{
			this.transform.localScale =  new Vector2(1f,1f);
		}

		int b = Random.Range(1 ,3 );
		
		if( b == 1)
		{
			this.transform.Find("tree").Find("tree2").Find("canh1").active = false;
			this.transform.Find("tree").Find("tree2").Find("canh").active = true;
		}
		
		if( b == 2)
		{
			this.transform.Find("tree").Find("tree2").Find("canh1").active = true;
			this.transform.Find("tree").Find("tree2").Find("canh").active = false;
		}


	}
}
