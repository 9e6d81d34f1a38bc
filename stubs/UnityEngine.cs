// A plain stand-in for the Unity engine, not Unity itself: it runs the game's scripts frame by
// frame with only the members that src/, the example and the tests call. It draws nothing (GUI
// calls are kept as text for the host to print) and its physics is only moving spheres.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The host's side: the levels it registers, the live objects and one frame of play.
	/// </summary>
	public static class Engine
	{
		// A level's index is its place here.
		public static readonly List<(string name, Action build)> levels=new List<(string, Action)>();
		public static readonly List<GameObject> objects=new List<GameObject>();
		// The object that the mouse goes down or up on this frame.
		public static GameObject mouseDown, mouseUp;
		internal static readonly List<Coroutine> coroutines=new List<Coroutine>();
		internal static readonly Dictionary<GameObject,float> doomed=new Dictionary<GameObject,float>();
		internal static int? nextLevel;
		static readonly HashSet<(GameObject,GameObject)> contacts=new HashSet<(GameObject,GameObject)>();

		public static void Load(int index)
		{
			objects.RemoveAll(o => !o.kept);
			levels[index].build();
		}

		public static void Frame()
		{
			Time.time+=Time.deltaTime;
			Send(mouseDown,"OnMouseDown");
			Send(mouseUp,"OnMouseUp");
			foreach(var b in Live<MonoBehaviour>().Where(b => !b.started))
			{
				b.started=true;
				Send(b,"Start");
			}
			foreach(var b in Live<MonoBehaviour>())
				Send(b,"Update");
			foreach(var body in Live<Rigidbody>())
				Move(body);
			foreach(var c in coroutines.ToList())
			{
				if(!objects.Contains(c.owner.gameObject) || !c.owner.gameObject.activeSelf)
					coroutines.Remove(c);
				else if(c.routine.Current is Coroutine inner ? inner.done : Time.time>=c.until)
					c.Step();
			}
			GUI.drawn.Clear();
			GUI.clicked=false;
			foreach(var b in Live<MonoBehaviour>())
				Send(b,"OnGUI");
			foreach(var d in doomed.Where(d => d.Value<=Time.time).ToList())
			{
				objects.Remove(d.Key);
				doomed.Remove(d.Key);
			}
			Input.touchCount=0;
			Input.mouseUp=false;
			Input.key=null;
			mouseDown=mouseUp=null;
			if(nextLevel!=null)
			{
				Load(nextLevel.Value);
				nextLevel=null;
			}
		}

		// A body moves by its velocity; a sphere without a body that lies along that path is hit.
		static void Move(Rigidbody body)
		{
			var from=body.transform.position;
			var path=body.velocity*Time.deltaTime;
			body.transform.position=from+path;
			var mine=body.gameObject.GetComponent<SphereCollider>();
			if(mine==null)
				return;
			foreach(var other in Live<SphereCollider>().Where(o => o.gameObject.rigidbody==null))
			{
				var d=other.transform.position-from;
				float length=path.x*path.x+path.y*path.y+path.z*path.z;
				float t=length==0 ? 0 : Math.Clamp((d.x*path.x+d.y*path.y+d.z*path.z)/length,0,1);
				var pair=(body.gameObject,other.gameObject);
				if(Vector3.Distance(path*t,d)>mine.radius+other.radius)
					contacts.Remove(pair);
				else if(contacts.Add(pair))
				{
					Send(pair.Item1,"OnCollisionEnter",new Collision{gameObject=pair.Item2});
					Send(pair.Item2,"OnCollisionEnter",new Collision{gameObject=pair.Item1});
				}
			}
		}

		static List<T> Live<T>()
		{
			return objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToList();
		}

		// Messages are found by name, private ones too; a script's exception is logged, as in Unity.
		internal static void Send(GameObject target,string message,params object[] args)
		{
			if(target!=null)
				foreach(var c in target.components.ToList())
					Send(c,message,args);
		}

		static void Send(Component c,string message,params object[] args)
		{
			var method=c.GetType().GetMethod(message,BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic);
			if(method==null || !c.gameObject.activeSelf)
				return;
			try
			{
				method.Invoke(c,method.GetParameters().Length==0 ? null : args);
			}
			catch(TargetInvocationException e)
			{
				Debug.Log(e.InnerException);
			}
		}
	}

	public class Object
	{
		public virtual string name { get; set; }

		public static Object Instantiate(Object original,Vector3 position,Quaternion rotation)
		{
			var from=(GameObject)original;
			var copy=new GameObject(from.name+"(Clone)"){tag=from.tag};
			foreach(var c in from.components.Where(c => !(c is Transform)))
				copy.Attach((Component)c.MemberwiseClone());
			copy.transform.position=position;
			copy.transform.rotation=rotation;
			return copy;
		}

		// The object goes at the end of the frame in which t seconds of game time have passed.
		public static void Destroy(GameObject obj,float t=0)
		{
			float at=Time.time+t;
			if(obj!=null && (!Engine.doomed.TryGetValue(obj,out float was) || at<was))
				Engine.doomed[obj]=at;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).kept=true;
		}
	}

	public class GameObject : Object
	{
		public string tag="Untagged";
		public readonly Transform transform;
		public bool activeSelf { get; private set; }=true;
		internal readonly List<Component> components=new List<Component>();
		internal bool kept;

		// A new object joins the current level.
		public GameObject(string name)
		{
			this.name=name;
			transform=AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject => this;
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Animation animation => GetComponent<Animation>();

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.activeSelf && o.name==name);
		}

		public void SetActive(bool value)
		{
			activeSelf=value;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		// As in Unity, a new component's public GUIStyle fields are never null.
		public Component AddComponent(Type type)
		{
			var c=(Component)Activator.CreateInstance(type);
			foreach(var f in type.GetFields().Where(f => f.FieldType==typeof(GUIStyle)))
				f.SetValue(c,new GUIStyle{name=f.Name});
			return Attach(c);
		}

		internal Component Attach(Component c)
		{
			c.gameObject=this;
			components.Add(c);
			return c;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name=value; }
		public string tag { get => gameObject.tag; set => gameObject.tag=value; }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var c=new Coroutine{routine=routine,owner=this};
			Engine.coroutines.Add(c);
			c.Step();
			return c;
		}

		// Nothing here is started with Invoke, so there is nothing to cancel.
		public void CancelInvoke()
		{
		}
	}

	public class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal bool done;
		internal float until;

		internal void Step()
		{
			if(!routine.MoveNext())
			{
				done=true;
				Engine.coroutines.Remove(this);
			}
			else if(routine.Current is WaitForSeconds wait)
				until=Time.time+wait.seconds;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds=seconds;
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation=Quaternion.identity;

		// Turns forward (+z) toward the point, keeping up as near world up as it can.
		public void LookAt(Vector3 point)
		{
			var d=point-position;
			double yaw=Math.Atan2(d.x,d.z)/2, pitch=-Math.Atan2(d.y,Math.Sqrt(d.x*d.x+d.z*d.z))/2;
			rotation=new Quaternion((float)(Math.Cos(yaw)*Math.Sin(pitch)),(float)(Math.Sin(yaw)*Math.Cos(pitch)),
				(float)(-Math.Sin(yaw)*Math.Sin(pitch)),(float)(Math.Cos(yaw)*Math.Cos(pitch)));
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;

		// The velocity that one physics step (0.02 s) of the force gives a unit mass.
		public void AddForce(Vector3 force)
		{
			velocity=velocity+force*0.02f;
		}
	}

	public class SphereCollider : Component
	{
		public float radius=0.5f;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Camera : Component
	{
		const double FieldOfView=60;

		public static Camera main => Engine.objects.Where(o => o.activeSelf).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c!=null);

		// A perspective camera looking along +z: the point at depth z in front of it.
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float half=(float)Math.Tan(FieldOfView*Math.PI/360)*p.z;
			return transform.position+new Vector3((p.x*2/Screen.width-1)*half*Screen.width/Screen.height,(p.y*2/Screen.height-1)*half,p.z);
		}
	}

	public class Animation : Component
	{
		public void Play(string animation)
		{
		}
	}

	public class TextMesh : Component
	{
		public string text;
		public int fontSize;
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public struct Vector2
	{
		public float x, y;
		public static readonly Vector2 zero=new Vector2(0,0);

		public Vector2(float x,float y)
		{
			this.x=x;
			this.y=y;
		}

		public float magnitude => (float)Math.Sqrt(x*x+y*y);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x,float y,float z)
		{
			this.x=x;
			this.y=y;
			this.z=z;
		}

		public static Vector3 operator +(Vector3 a,Vector3 b) => new Vector3(a.x+b.x,a.y+b.y,a.z+b.z);
		public static Vector3 operator -(Vector3 a,Vector3 b) => new Vector3(a.x-b.x,a.y-b.y,a.z-b.z);
		public static Vector3 operator *(Vector3 a,float d) => new Vector3(a.x*d,a.y*d,a.z*d);

		public static float Distance(Vector3 a,Vector3 b)
		{
			var d=a-b;
			return (float)Math.Sqrt(d.x*d.x+d.y*d.y+d.z*d.z);
		}

		public static Vector3 MoveTowards(Vector3 current,Vector3 target,float maxDistanceDelta)
		{
			float distance=Distance(current,target);
			return distance<=maxDistanceDelta ? target : current+(target-current)*(maxDistanceDelta/distance);
		}

		public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public static readonly Quaternion identity=new Quaternion(0,0,0,1);

		public Quaternion(float x,float y,float z,float w)
		{
			this.x=x;
			this.y=y;
			this.z=z;
			this.w=w;
		}
	}

	public struct Color
	{
		public float r, g, b;
		public static readonly Color black=new Color{r=0,g=0,b=0}, white=new Color{r=1,g=1,b=1};
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x,float y,float width,float height)
		{
			this.x=x;
			this.y=y;
			this.width=width;
			this.height=height;
		}

		public bool Contains(Vector2 point) => point.x>=x && point.x<x+width && point.y>=y && point.y<y+height;

		public override string ToString() => $"({x}, {y}, {width}, {height})";
	}

	public class GUIStyle
	{
		public string name;
		public int fontSize;
		public GUIStyleState normal=new GUIStyleState(), active=new GUIStyleState();
	}

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}

	/// <summary>
	/// Keeps what this frame's OnGUI calls drew, a line each; the first button that holds this
	/// frame's click (GUI origin at the top left) answers true.
	/// </summary>
	public static class GUI
	{
		public static readonly List<string> drawn=new List<string>();
		internal static bool clicked;

		public static void DrawTexture(Rect position,Texture image)
		{
			drawn.Add("texture "+image.name+" "+position);
		}

		public static void Label(Rect position,string text,GUIStyle style)
		{
			drawn.Add("label "+style.name+" \""+text+"\" "+position);
		}

		public static bool Button(Rect position,string text,GUIStyle style)
		{
			drawn.Add("button "+style.name+" "+(style.normal.background?.name ?? "-")+" "+position);
			if(clicked || !Input.GetMouseButtonUp(0) || !position.Contains(new Vector2(Input.mousePosition.x,Screen.height-Input.mousePosition.y)))
				return false;
			return clicked=true;
		}
	}

	public static class Screen
	{
		public static int width=1280, height=720;
	}

	public static class Time
	{
		public static float timeScale=1;
		public static float time { get; internal set; }
		// A frame is a sixtieth of a second, scaled.
		public static float deltaTime => timeScale/60;
	}

	public enum KeyCode
	{
		Space, Escape
	}

	public enum TouchPhase
	{
		Began, Moved
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 deltaPosition;
	}

	/// <summary>
	/// The host sets the input of one frame; all but mousePosition is cleared after it.
	/// </summary>
	public static class Input
	{
		public static int touchCount;
		public static Touch touch;
		public static Vector3 mousePosition;
		public static bool mouseUp;
		public static KeyCode? key;

		public static Touch GetTouch(int index) => touch;
		public static bool GetMouseButtonUp(int button) => mouseUp;
		public static bool GetKey(KeyCode code) => key==code;
	}

	public static class Application
	{
		public static bool isPlaying=true;

		// The level loads at the end of the frame.
		public static void LoadLevel(int index)
		{
			Engine.nextLevel=index;
		}

		public static void LoadLevel(string name)
		{
			LoadLevel(Engine.levels.FindIndex(l => l.name==name));
		}

		// There is no browser: the address is printed.
		public static void OpenURL(string url)
		{
			Console.WriteLine("open "+url);
		}

		public static void Quit()
		{
			foreach(var o in Engine.objects.ToList())
				Engine.Send(o,"OnApplicationQuit");
			isPlaying=false;
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string,int> values=new Dictionary<string,int>();

		public static int GetInt(string key,int defaultValue) => values.TryGetValue(key,out int v) ? v : defaultValue;

		public static void SetInt(string key,int value)
		{
			values[key]=value;
		}

		public static void DeleteAll()
		{
			values.Clear();
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	public class WWW
	{
		public static string EscapeURL(string s) => WebUtility.UrlEncode(s);
	}

	public static class Random
	{
		static readonly System.Random random=new System.Random();

		public static int Range(int min,int max) => random.Next(min,max);
	}

	public static class AudioListener
	{
		public static float volume=1;
	}

	/// <summary>
	/// Unity's leaderboard API, a sign-in service here only in a plain stand-in: signing in always
	/// succeeds, and each board keeps its best reported score.
	/// </summary>
	public static class Social
	{
		public static readonly LocalUser localUser=new LocalUser();
		static readonly Dictionary<string,long> best=new Dictionary<string,long>();

		public static void ReportScore(long score,string board,Action<bool> callback)
		{
			if(localUser.authenticated)
				best[board]=Math.Max(score,best.GetValueOrDefault(board));
			callback(localUser.authenticated);
		}

		public static void ShowLeaderboardUI()
		{
			Console.WriteLine("leaderboard "+string.Join(", ",best.Select(b => b.Key+" "+b.Value)));
		}
	}

	public class LocalUser
	{
		public bool authenticated;

		public void Authenticate(Action<bool> callback)
		{
			authenticated=true;
			callback(true);
		}
	}
}
