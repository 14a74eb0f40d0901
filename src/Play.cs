/*
 * Controls the player character. It snaps to the left or right side from static flags that other
 * scripts set. When the static death flag is raised, it runs a one-time death sequence that shows
 * an ad, fills the score labels, hides the sprite, plays a sound and spawns two markers. The
 * game-over panel appears from the ad callbacks, and RePlay shrinks it until the scene reloads.
 */
using UnityEngine;

using SDK.Api;

public class Play : MonoBehaviour {

	public GameObject throwwood;
	public GameObject gameover;
	public GameObject newscore;
	public GameObject rip;
	public GameObject rip1;

	private UILabel lbscore;
	private UILabel lbbest;

	public AudioClip fail;
	public AudioClip newbess;


	/// <summary>
	/// These statics are shared with other scripts and keep their values across scene loads, so
	/// Start resets left, right and check_die.
	/// </summary>
	public static bool left = false;
	public static bool right = false;
	public static bool check_die = false;
	public static bool first = false;

	public static Animator anim;


	private bool check_rip;
	private bool re_play;


	InterstitialAdControl interAdControl;
	private AndroidJavaObject intersAdsBackToMenu;
	private bool isShowBackToMenu = false;
	private AndroidJavaObject intersAdsGameOver;

	// Use this for initialization
	void Start () {

		startsdk ();
		check_rip = true;
		left = false;
		// The player starts on the right side.
		right = true;
		check_die = false;
		re_play  = false;

		
		// The panel is looked up while it is still active, because FindGameObjectWithTag returns
		// only active objects; Update then hides it every frame until death.
		gameover = GameObject.FindGameObjectWithTag("gameover");
		anim = GetComponent<Animator>();
		lbscore =  GameObject.FindGameObjectWithTag("nguiscore").GetComponent<UILabel>();
		lbbest = GameObject.FindGameObjectWithTag("nguibest").GetComponent<UILabel>();
		newscore = GameObject.FindGameObjectWithTag("newscore");
		// newscore is found first and then hidden, for the same reason, and checkScore turns it
		// back on.
		newscore.SetActive(false);

	}

	public void startsdk()
	{

		
		interAdControl = new InterstitialAdControl ();
		interAdControl.setAdListener ();
		
		interAdControl.AdOpened += HandleAdOpened;
		interAdControl.AdFailed += HandleAdFailed;
		interAdControl.AdDismissed += HandleAdDismissed;

		intersAdsGameOver = interAdControl.loadAd ("game_over");

	}
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKeyDown (KeyCode.Escape)) 
		{	
			
			Application.LoadLevel("Menu");
		}

		if (left)
		{
			transform.position = new Vector2(-1f, transform.position.y);
			// A negative x scale mirrors the sprite, so the two sides face opposite ways.
			transform.localScale = new Vector2(0.56f,transform.localScale.y);
		}
		if (right)
		{
			transform.position = new Vector2(1f, transform.position.y);
			transform.localScale = new Vector2(-0.56f,transform.localScale.y);
		}
		if (check_die)
		{
			// check_rip makes the death sequence run only on the first frame of check_die.
			if(check_rip){

				interAdControl.showAd("game_over",intersAdsGameOver);
				
				check_rip = false;
				// checkScore may store a new best before lbbest reads PlayerPrefs, so the best
				// label already includes this run.
				lbscore.text = checkScore(TreeObjControl.score)+"";
				lbbest.text = PlayerPrefs.GetInt("high")+"";
				gameObject.GetComponent<SpriteRenderer>().enabled = false;
				
	   		    AudioSource.PlayClipAtPoint(fail, transform.position);
				
				Vector3 p = transform.position;
				// rip1 appears at the player's exact position, while rip uses the player's x with
				// y fixed at -3.7.
				p.y = -3.7f;
				Instantiate(rip1, transform.position, transform.rotation);	
				Instantiate(rip, p, Quaternion.identity);
	
			
			}
		}else{
			gameover.SetActive(false);
		}

	}

	void FixedUpdate()
	{
		if (re_play)
		{
			if (gameover.transform.localScale.x > 0.0f)
			{
				// Shrinks every axis by 2.5 per second (0.5 times 5), and once x goes below zero
				// the check below reloads the scene.
				gameover.transform.localScale -= new Vector3(0.5f, 0.5f, 0.5f) * Time.deltaTime * 5f;	
			}
		}

		if (gameover.transform.localScale.x < 0.0f)
		{
			Application.LoadLevel("Gameplay");
		
		}
	}

	void OnCollisionEnter2D(Collision2D col)
	{
	
		if (col.gameObject.tag == "tree_die")
		{
			check_die = true;
		}
	
	} 

	public int checkScore(int s)
	{
		// Only a strictly higher score is saved, and a tie keeps the old best with newscore
		// hidden; GetInt gives 0 when no key exists, so any positive first score is saved.
		if (s > PlayerPrefs.GetInt("high"))
		{
			PlayerPrefs.SetInt("high",s);
			newscore.SetActive(true);
		}
		return s;
	}

	public void RePlay()
	{
		re_play = true;
	}
	

	public void HandleAdOpened(object sender, AdListenerEventAgr args)
	{
	}
	
	public void HandleAdFailed(object sender, AdListenerEventAgr args)
	{
		if(args.param == "back_to_menu"){
			Application.LoadLevel("Menu");
		}else
		if(args.param == "game_over"){
			// A failed game-over ad shows the panel just as a dismissed one does, so the panel
			// appears even when no ad is shown.
			gameover.SetActive(true);
		}
	}
	
	public void HandleAdDismissed(object sender, AdListenerEventAgr args)
	{
		
		if(args.param == "back_to_menu"){
			Application.LoadLevel("Menu");
		}else
		if(args.param == "game_over"){
			gameover.SetActive(true);
		}
	}
		
}
