/*
 * Handles each chop from left or right input. A chop plays a sound, starts the game, sets the
 * player's side and the throw direction, and queues a blood gain. It then adds a point, checks for
 * a level-up, spawns a wood piece and a dash effect, and sets a target one chop_distance lower
 * that Update slides the tree toward. The static score, level, throwwood and start_game are shared
 * with other scripts.
 */
using UnityEngine;
using System.Collections;

public class TreeObjControl : MonoBehaviour {

	private UILabel lb_score;

	public static int score;
	public static int level;

	private UILabel lb_level;

	public GameObject wood;
	public GameObject wood1;
	public GameObject dash;

	public GameObject[] tap;
	
	/// <summary>
	/// Sign of the throw: Left sets 1 and Right -1, and Woodthrow multiplies it by 6 for the
	/// sideways impulse.
	/// </summary>
	public static float throwwood;
	
	private Vector2 target;
	private float chop_distance = 1.16f;

	public static bool start_game = false;

	public AudioClip cut;


	private bool trai = false;
	private bool phai = false;

	private bool show = false;

	private float startTime;
	private float journeyLength;
	private float speed = 0.5f;

	void Start()
	{
		
		// An x of 100 means no target yet, so Update leaves the tree in place until the first
		// chop.
		target = new Vector2 (100,transform.position.y);
		score = 0;
		level = 0;
		throwwood = -1;
		start_game = false;
		
		
		lb_score = GameObject.FindGameObjectWithTag("lb_score").GetComponent<UILabel>();
		lb_level = GameObject.FindGameObjectWithTag("lb_level").GetComponent<UILabel>();
		tap =  GameObject.FindGameObjectsWithTag("tap");
		lb_level.text = string.Empty;
		
		show = true;

	}
	
	void Update () 
	{
		lb_score.text = string.Empty + score;

		if (target.x != 100f)
		{			
			// Moves at 10 units per second, so one 1.16 chop takes about 0.116 seconds.
			transform.position = Vector3.MoveTowards(transform.position, target  , Time.deltaTime * 10);
		}
	}
	
	void FixedUpdate()
	{
		
		if (start_game)
		{
			// Once start_game is set, the tap hints are turned off on every physics step.
			offTap();
		}
		

	}

	void checklevel()
	{
		// Called right after the score goes up, so levels rise at 50, 100, 150 and so on, and the
		// label clears 1.5 seconds later.
		if (score % 50 == 0)
		{
			level ++;
			lb_level.text = "Lv "+level;
			StartCoroutine(WaitTime(1.5f));
       		
		}
	}

	public void Left()
	{

		if (Play.check_die)
		{
			return;
		}
		else
		{
			AudioSource.PlayClipAtPoint(cut, new Vector3(0f, 0f, 0f));
			start_game = true;
			Play.anim.SetTrigger("isdash");
	
			
			Play.left = true;
			Play.right = false;	
			throwwood = 1;
			
			BloodControl.delta_blood = 0.05f;
			if (!Play.check_die)
			{
				
				
				// Snaps to the pending target if the last slide has not finished, so each chop
				// moves exactly chop_distance.
				if (transform.position.y != target.y)
				{
					transform.position = target;
				}
				
				score++;

				checklevel();
				// The node flag set by CheckNode's trigger picks the wood prefab, and clearing it
				// starts the next chop without it.
				InstanceWood(CheckNode.is_TreeNode);
				CheckNode.is_TreeNode = false;
				// The target comes from the position after any snap, so from y 0 it becomes -1.16.
				target = new Vector2 (transform.position.x , transform.position.y - chop_distance);
			}
		}
	}
	
	public void Right()
	{
		
		if (Play.check_die)
		{
			return;
		}
		else
		{
			
			AudioSource.PlayClipAtPoint(cut, new Vector3(0f, 0f, 0f));
			start_game = true;	
			Play.anim.SetTrigger("isdash");
			Play.right = true;
			throwwood = -1;
			
			BloodControl.delta_blood = 0.05f;
			
			if (!Play.check_die)
			{
				if (transform.position.y != target.y)
				{
					transform.position = target;
				}
				
				score++;
				
				checklevel();
				InstanceWood(CheckNode.is_TreeNode);
				CheckNode.is_TreeNode = false;
				target = new Vector2 (transform.position.x , transform.position.y - chop_distance);
			}

		}
	}
	
	
	
	void InstanceWood(bool node)
	{
		if (node)
		{
			// Both wood prefabs and the dash spawn at the fixed point (0, -3.5), wherever the tree
			// is.
			Instantiate(wood1, new Vector3(0,-3.5f,0), Quaternion.identity);
		}else{
			Instantiate(wood, new Vector3(0,-3.5f,0), Quaternion.identity);
		}
		
		Instantiate(dash, new Vector3(0,-3.5f,0), Quaternion.identity);
		
	}

	public void offTap()
	{
	
		// tap holds only the objects that had the tag and were active when Start ran.
		for (int i = 0 ; i < tap.Length; i ++)
		{
			tap[i].SetActive(false);	
		}

	}

	IEnumerator WaitTime(float time)
	{
		
		yield return new WaitForSeconds(time);		
		lb_level.text = string.Empty;
		
	}
	
	

}
