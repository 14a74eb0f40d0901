// The engine's part, which Unity plays in the real game: builds each scene's objects, runs the frames
// and turns typed commands into the player's touches and keys and the physics engine's messages.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public class Program
{
	/// <summary>
	/// Host's scene table ignores case, so "Gameplay" reaches GamePlay too; a name with no builder
	/// throws when the next frame loads it.
	/// </summary>
	static Program()
	{
		Host.Scenes["Menu"] = Menu;
		Host.Scenes["GamePlay"] = GamePlay;
		Host.Scenes["demo"] = demo;
		Host.Scenes["game"] = game;
		Host.Scenes["game_over"] = game_over;
	}

	public static void Main(string[] args)
	{
		// LoadLevel only records the name; Frame builds the scene and runs one frame before the
		// first status is printed.
		Application.LoadLevel(args.Length > 0 ? args[0] : "Menu");
		Host.Frame();
		Console.WriteLine(Status());
		string line;
		while (!Host.Quit && (line = Console.ReadLine()) != null)
		{
			Console.WriteLine(Run(line.Trim()));
		}
	}

	/// <summary>
	/// Runs one command, then its frames (0.2 s, or S seconds for "wait S"), and returns the status line.
	/// </summary>
	public static string Run(string command)
	{
		// 10 frames at the fixed 0.02 s step; "wait S" overwrites it below.
		float seconds = 0.2f;
		// First active object tagged tree_die in creation order, or null; it is looked up before
		// the command runs.
		GameObject branch = GameObject.FindGameObjectWithTag("tree_die");
		switch (command)
		{
			case "tap": Send("start", "OnMouseDown"); break;
			case "left": Send("tree", "Left"); break;
			case "right": Send("tree", "Right"); break;
			case "music off": Send("start", "offMusic"); break;
			case "music on": Send("start", "onMusic"); break;
			case "replay": Send("player", "RePlay"); break;
			case "back": Host.Press(KeyCode.Escape); break;
			// Imitates a branch entering the node's trigger; with no branch the collider passed is
			// null.
			case "branch": Send("node", "OnTriggerEnter2D", branch == null ? null : branch.GetComponent<Collider2D>()); break;
			// Imitates the player striking the branch, even when branch is null.
			case "hit": Send("player", "OnCollisionEnter2D", new Collision2D { gameObject = branch }); break;
			default:
				// The rest must equal a GUI.Button caption, which Host keeps for one frame.
				if (command.StartsWith("click "))
				{
					Host.Click(command.Substring(6));
				}
				else if (command.StartsWith("wait ") && float.TryParse(command.Substring(5), NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
				{
				}
				else
				{
					return "unknown command: " + command;
				}
				break;
		}
		// Rounded seconds / 0.02: "wait 1.2" runs 60 frames, "wait 0" none; a quit stops the loop
		// at once.
		for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0 && !Host.Quit; i--)
		{
			Host.Frame();
		}
		return Host.Quit ? "quit" : Status();
	}

	/// <summary>
	/// Takes the first object of that name in creation order, active or not; an inactive or unknown
	/// target makes the command do nothing.
	/// </summary>
	static void Send(string name, string message, object value = null)
	{
		GameObject o = Host.Objects.FirstOrDefault(g => g.name == name);
		if (o != null)
		{
			o.SendMessage(message, value);
		}
	}

	/// <summary>
	/// Scene name, each active label as name='text', then bar, player side, shown panels and music,
	/// e.g. "Menu music=on".
	/// </summary>
	static string Status()
	{
		string status = Host.Scene;
		foreach (GameObject o in Host.Objects.Where(g => g.activeInHierarchy && g.GetComponent<UILabel>() != null))
		{
			status += " " + o.name + "='" + o.GetComponent<UILabel>().text + "'";
		}
		foreach (GameObject o in Host.Objects.Where(g => g.activeInHierarchy))
		{
			if (o.name == "blood")
			{
				status += " bar=" + o.transform.localScale.x.ToString("0.000", CultureInfo.InvariantCulture);
			}
			if (o.name == "player")
			{
				// Side follows world x; the player starts at 1, right of the trunk at 0.
				status += o.transform.position.x < 0f ? " side=left" : " side=right";
			}
			if (o.name == "gameover" || o.name == "newscore")
			{
				status += " " + o.name + "=shown";
			}
			if (o.name == "Main Camera")
			{
				// Off if either the global pause or the camera's mute is set; the camera must
				// carry an AudioSource.
				status += AudioListener.pause || o.GetComponent<AudioSource>().mute ? " music=off" : " music=on";
			}
		}
		return status;
	}

	static GameObject Make(string name, string tag = "Untagged", GameObject parent = null, float x = 0f, float y = 0f)
	{
		GameObject o = new GameObject(name);
		o.tag = tag;
		o.transform.parent = parent == null ? null : parent.transform;
		o.transform.localPosition = new Vector3(x, y, 0f);
		return o;
	}

	static GameObject MainCamera()
	{
		GameObject camera = Make("Main Camera");
		camera.transform.localPosition = new Vector3(0f, 0f, -10f);
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		camera.AddComponent<CameraControl>();
		return camera;
	}

	public static void Menu()
	{
		Make("volum", "volum", null, 2f, 3.5f);
		Make("disvolum", "disvolum", null, 2f, 3.5f);
		Make("start", "Untagged", null, 0f, -1f).AddComponent<StartControl>();
		Make("star", "Untagged", null, 0f, 2f).AddComponent<StartControl>().type = "star";
		// Made last, so that the menu's StartControl has reset the music setting before the camera reads it.
		shakeController shake = MainCamera().AddComponent<shakeController>();
		shake.shakeX = 0.1f;
		shake.SkakeY = 0.1f;
	}

	public static void GamePlay()
	{
		MainCamera();
		GameObject player = Make("player", "char", null, 1f, -3.5f);
		Play play = player.AddComponent<Play>();
		player.AddComponent<Animator>();
		player.AddComponent<SpriteRenderer>();

		// Made before Segment's children also named tree, so Send("tree", ...) reaches this one,
		// which has the chop control.
		GameObject tree = Make("tree");
		TreeObjControl chop = tree.AddComponent<TreeObjControl>();
		Segment(tree, "map1", 0f);
		// Half of 13.92 up; the tests expect a segment that drops below -7 to move up 13.92.
		Segment(tree, "map2", 13.92f / 2f);

		Make("node", "Untagged", null, 0f, -3.5f).AddComponent<CheckNode>();
		Make("blood", "Untagged", null, 0f, 4f).AddComponent<BloodControl>();
		Make("lb_score", "lb_score").AddComponent<UILabel>();
		Make("lb_level", "lb_level").AddComponent<UILabel>();
		Make("tap", "tap", null, -1.5f, -2f);
		Make("tap", "tap", null, 1.5f, -2f);

		// Score, best and badge are children, so they show and hide with the panel.
		GameObject gameover = Make("gameover", "gameover");
		Make("nguiscore", "nguiscore", gameover).AddComponent<UILabel>();
		Make("nguibest", "nguibest", gameover).AddComponent<UILabel>();
		Make("newscore", "newscore", gameover);

		// Under an inactive parent, templates never start, update or match a tag search; their
		// clones have no parent and are live.
		GameObject prefabs = Make("prefabs");
		prefabs.SetActive(false);
		chop.wood = Wood(prefabs, "wood", "wood");
		chop.wood1 = Wood(prefabs, "wood1", "wood");
		chop.dash = Wood(prefabs, "dash", "dash");
		play.rip = Rip(prefabs, "rip");
		play.rip1 = Rip(prefabs, "rip1");
		chop.cut = new AudioClip();
		play.fail = new AudioClip();
		play.newbess = new AudioClip();
	}

	static void Segment(GameObject tree, string name, float y)
	{
		GameObject map = Make(name, "Untagged", tree, 0f, y);
		map.AddComponent<MapControl>();
		map.AddComponent<TreeControl>();
		GameObject tree2 = Make("tree2", "Untagged", Make("tree", "Untagged", map));
		// Both branches sit 2 above their segment with the tag and collider that the branch and
		// hit commands use.
		Make("canh", "tree_die", tree2, 0f, 2f).AddComponent<Collider2D>();
		Make("canh1", "tree_die", tree2, 0f, 2f).AddComponent<Collider2D>();
	}

	static GameObject Wood(GameObject prefabs, string name, string type)
	{
		GameObject wood = Make(name, "Untagged", prefabs);
		wood.AddComponent<Woodthrow>().type = type;
		// Only wood pieces get a body, whose velocity the tests read.
		if (type == "wood")
		{
			wood.AddComponent<Rigidbody2D>();
		}
		return wood;
	}

	static GameObject Rip(GameObject prefabs, string name)
	{
		GameObject rip = Make(name, "Untagged", prefabs);
		rip.AddComponent<RipControl>();
		// A tenth of full size; the tests expect about 0.45 one second after death.
		rip.transform.localScale = new Vector3(0.1f, 0.1f, 1f);
		return rip;
	}

	public static void demo()
	{
		Make("demo").AddComponent<DemoScript>();
	}

	public static void game()
	{
		Make("game").AddComponent<GamePlay>();
	}

	/// <summary>
	/// Builds nothing; frames run on no objects until another level loads.
	/// </summary>
	public static void game_over()
	{
	}
}
