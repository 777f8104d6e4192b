// The player: the host's part. It builds the three levels in code as their scenes would hold them,
// loads "splash", then plays one frame of 0.1 s for each line of standard input.
using System;
using System.Linq;
using UnityEngine;

public static class Player
{
	/// <summary>
	/// Only the name is set: Renderer and GUITexture print a texture's name on the frame line, so
	/// the name is how each texture shows up in Play's output.
	/// </summary>
	static Texture Blank(string name) => new Texture { name = name };

	/// <summary>
	/// Fills Engine.levels with builders that Engine.Load runs after clearing unkept objects; the
	/// keys must match the nextscene and level fields set below, which chain splash to start to
	/// demoscene.
	/// </summary>
	public static void Register()
	{
		Engine.levels["splash"] = () =>
		{
			GUITexture logo = new GameObject("Logo").AddComponent<GUITexture>();
			logo.texture = Blank("logo");
			splashscreen splash = logo.gameObject.AddComponent<splashscreen>();
			splash.guiObject = logo;
			splash.nextscene = "start";
		};
		Engine.levels["start"] = () =>
		{
			GameObject screen = new GameObject("Screen");
			screen.AddComponent<Renderer>();
			StartScreen start = screen.AddComponent<StartScreen>();
			start.frames = new[] { Blank("frame0"), Blank("frame1"), Blank("frame2"), Blank("frame3") };
			start.LineTexture = Blank("line");
			start.level = "demoscene";
		};
		Engine.levels["demoscene"] = () =>
		{
			GameObject camera = new GameObject("Dive_Camera");
			// Camera and marker share eye height 1.7, and with the camera's default forward of +z
			// the marker sits 1.5 straight ahead; its 0.2 collider makes a ray from the camera
			// meet it at 1.3.
			camera.transform.position = new Vector3(0, 1.7f, 0);
			GameObject marker = new GameObject("Marker");
			marker.transform.position = new Vector3(0, 1.7f, 1.5f);
			marker.AddComponent<Collider>().radius = 0.2f;
			marker.AddComponent<Renderer>().material.mainTexture = Blank("notwalking");
			RayCast ray = camera.AddComponent<RayCast>();
			ray.autoWalk = marker;
			ray.TextureWalking = Blank("walking");
			// Reads back the "notwalking" texture given to the marker's Renderer above, so that
			// line must come first.
			ray.TextureNotWalking = marker.renderer.material.mainTexture;
			GameObject controller = new GameObject("First Person Controller");
			controller.AddComponent<CharacterMotor>();
			controller.AddComponent<FPSInputController>();
			controller.AddComponent<ControllerRotation>().camera_ = camera;
			GameObject terrain = new GameObject("Terrain");
			terrain.AddComponent<Terrain>();
			terrain.AddComponent<KeyboardInput>().CustomGrass = new GameObject("CustomGrass");
			ToggleGraphics graphics = new GameObject("Graphics").AddComponent<ToggleGraphics>();
			graphics.Environment_Effects = new GameObject("Environment_Effects");
			graphics.Environment_Lights = new GameObject("Environment_Lights");
			graphics.started = true;
			GameObject fps = new GameObject("FPS");
			fps.AddComponent<GUIText>();
			fps.AddComponent<FramesPerSecond>();
			new GameObject("Compass").AddComponent<RotateWithCamera>().camera_ = camera;
		};
	}

	// Words: keys pressed in this frame, "touch" for a touch that begins, "yaw=N" to turn the camera.
	public static string Play(string line)
	{
		// Empty entries are dropped, so a blank line gives no keys and no touch.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		Input.keys = words;
		// Any number of "touch" words gives one touch, in the default Began phase.
		Input.touches = words.Contains("touch") ? new[] { new Touch() } : new Touch[0];
		foreach (string word in words.Where(w => w.StartsWith("yaw=")))
			GameObject.Find("Dive_Camera")?.transform.eulerAngles = new Vector3(0, float.Parse(word.Substring(4)), 0);
		Engine.Frame(0.1f);
		return Engine.Line();
	}

	public static void Main(string[] args)
	{
		if (args.Length > 0)
			QualitySettings.SetQualityLevel(int.Parse(args[0]));
		Register();
		Engine.Load("splash");
		string line;
		while ((line = Console.ReadLine()) != null)
			Console.WriteLine(Play(line));
	}
}
