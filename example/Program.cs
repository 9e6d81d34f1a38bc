// Does the host's part that Unity does for the real game: builds the two levels that the scripts
// load, then plays them from commands read one a line on standard input.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Start();
		string line;
		while(Application.isPlaying && (line=Console.ReadLine())!=null)
		{
			try
			{
				Run(line);
			}
			catch(Exception e) when(e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
			{
				Console.WriteLine("bad command: "+line);
			}
		}
	}

	// Registers the levels under the indexes and names that the scripts load, and loads the menu.
	public static void Start()
	{
		Engine.levels.Clear();
		Engine.levels.Add(("MainMenu",MainMenuLevel));
		Engine.levels.Add(("FirstScreen",FirstScreen));
		Engine.Load(0);
	}

	public static void Run(string line)
	{
		var word=line.Split(' ',StringSplitOptions.RemoveEmptyEntries);
		switch(word.FirstOrDefault())
		{
			case null:
				return;
			case "frames":
				for(int i=int.Parse(word[1]);i>0 && Application.isPlaying;i--)
					Engine.Frame();
				return;
			case "screen":
				foreach(var d in GUI.drawn)
					Console.WriteLine(d);
				foreach(var o in Engine.objects.Where(o => o.activeSelf))
					Console.WriteLine(o.name+" "+o.transform.position+" "+o.tag+(o.GetComponent<SkeletonAnimation>() is SkeletonAnimation s ? " skin "+s.initialSkinName : "")
						+(o.GetComponent<TextMesh>() is TextMesh t ? " text \""+t.text+"\"" : ""));
				return;
			case "click":
				Input.touch=new Touch();
				Input.mouseUp=true;
				MoveTo(word);
				break;
			case "drag":
				var from=Input.mousePosition;
				MoveTo(word);
				Input.touch=new Touch{phase=TouchPhase.Moved,deltaPosition=new Vector2(Input.mousePosition.x-from.x,Input.mousePosition.y-from.y)};
				break;
			case "key":
				Input.key=Enum.Parse<KeyCode>(word[1]);
				break;
			case "press":
				Engine.mouseDown=GameObject.Find(word[1]);
				break;
			case "release":
				Engine.mouseUp=GameObject.Find(word[1]);
				break;
			default:
				Console.WriteLine("commands: frames N, click X Y, drag X Y, key NAME, press NAME, release NAME, screen");
				return;
		}
		Engine.Frame();
	}

	// A finger at X,Y from the top left; the mouse follows it from the bottom left.
	static void MoveTo(string[] word)
	{
		Input.touchCount=1;
		Input.mousePosition=new Vector3(float.Parse(word[1]),Screen.height-float.Parse(word[2]),0);
	}

	static Texture2D Art(string name)
	{
		return new Texture2D{name=name};
	}

	static void MainMenuLevel()
	{
		var menu=new GameObject("MainMenu").AddComponent<MainMenu>();
		menu.titleTexture=Art("titleTexture");
		menu.gameOverBackGround=Art("gameOverBackGround");
	}

	// The camera looks along +z; the cannon stands low in front of it, and the vases cross the
	// line 20 units deep along which Shooter moves the aim, so a swipe to a vase aims at it.
	static void FirstScreen()
	{
		var camera=new GameObject("Main Camera");
		camera.AddComponent<Camera>();
		var model=camera.AddComponent<GameModel>();
		model.gameOver=new GameObject("GameOver");
		model.gameOver.SetActive(false);

		var hud=new GameObject("HUD");
		var gui=hud.AddComponent<GuiClass>();
		gui.gameOverBackGround=Art("gameOverBackGround");
		gui.sumitButtons=new[]{Art("sumitButtons[0]"),Art("sumitButtons[1]"),Art("sumitButtons[2]")};
		gui.SoundStyleOn.normal.background=Art("SoundStyleOn");
		gui.SoundStyleOff.normal.background=Art("SoundStyleOff");
		hud.AddComponent<Lives>().lifeTextue=Art("lifeTextue");
		hud.AddComponent<BonusLevel>();

		var prompt=new GameObject("TapPrompt");
		prompt.AddComponent<TextMesh>().text="Tap to play";
		prompt.AddComponent<Animation>();
		prompt.AddComponent<ScreenPopUp>();

		var pot=Template("Pot");
		pot.AddComponent<SkeletonAnimation>();
		pot.AddComponent<MoveToTaget>().target=Place(new GameObject("Target"),20,20).transform;
		pot.AddComponent<SphereCollider>().radius=1.5f;
		Place(new GameObject("Spawner"),-20,20).AddComponent<Instantia>().pot=pot;

		var cannon=Place(new GameObject("Cannon"),0,2);
		var shooter=cannon.AddComponent<Shooter>();
		shooter.projectile=Template("Hummer");
		shooter.projectile.AddComponent<Rigidbody>();
		shooter.projectile.AddComponent<SphereCollider>();
		shooter.projectile.AddComponent<HummerCollisionDetection>();
		shooter.aimObjins=Template("AimPoint");
		shooter.right=Place(new GameObject("Right"),5,20);

		var aiming=Place(new GameObject("Aiming"),0,2).AddComponent<LookAtTargit>();
		aiming.connen=cannon.transform;
		aiming.connenFake=new GameObject("CannonFake").transform;
		aiming.connenFake.gameObject.SetActive(false);
	}

	static GameObject Place(GameObject o,float x,float z)
	{
		o.transform.position=new Vector3(x,-11.7f,z);
		return o;
	}

	// A prefab: it stays out of the level and the frame loop, and is only copied.
	static GameObject Template(string name)
	{
		var o=new GameObject(name);
		Engine.objects.Remove(o);
		return o;
	}
}
