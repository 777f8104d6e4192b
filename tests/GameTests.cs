/*
 * Checks the example levels frame by frame through Player.Play, reading both the returned screen
 * line and the objects themselves. Engine, Time and GameObject.all are static, so the constructor
 * clears every object, resets Time.time and registers the levels again, and the assembly attribute
 * keeps tests from running at once; Time.frameCount, Input and the quality level stay as the last
 * test left them. Each test loads a level, or builds an object by hand, before stepping frames.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The game's scripts, played through the player's levels; each test starts from a level with nothing in it.
public class GameTests
{
	public GameTests()
	{
		GameObject.all.Clear();
		Time.time = 0;
		Player.Register();
	}

	/// <summary>
	/// Gives the line of the last frame, or null for zero frames; the same words are sent every
	/// frame, so a key counts as pressed in each.
	/// </summary>
	static string Play(int frames, string line = "")
	{
		string shown = null;
		for (int i = 0; i < frames; i++)
			shown = Player.Play(line);
		return shown;
	}

	static T Find<T>(string name) where T : Component => (T)GameObject.Find(name).GetComponent(typeof(T));

	/// <summary>
	/// Reads the alpha of AutoFade's full-screen white draw: in "gui white (0,0,1280,800)
	/// alpha=0.45" the rect has no spaces, so \S+ skips it and 0.45 is parsed.
	/// </summary>
	static float FadeAlpha(string shown) => float.Parse(Regex.Match(shown, @"gui white \S+ alpha=([\d.]+)").Groups[1].Value);

	[Fact]
	public void SplashFadesTheLogoInAndOutThenLoadsTheNextScene()
	{
		Engine.Load("splash");
		GUITexture logo = Find<GUITexture>("Logo");
		float[] alphas = Enumerable.Range(0, 28).Select(i => { Play(1); return logo.color.a; }).ToArray();
		Assert.Equal(0, alphas[0]);
		Assert.Equal(0.5f, alphas.Max(), 3);
		Assert.Equal(0, alphas[^1], 3);
		Assert.Equal("splash", Application.loadedLevelName);
		Play(5);
		Assert.Equal("start", Application.loadedLevelName);
	}

	[Fact]
	public void StartScreenAnimatesThenATouchFadesToBlackIntoTheDemoScene()
	{
		Engine.Load("start");
		Assert.Contains("Screen tex=frame0 ", Play(5));
		Assert.Contains("Screen tex=frame1 ", Play(10));
		// A held touch calls AutoFade every frame: the one fade goes on.
		string shown = Play(15, "touch");
		Assert.Single(GameObject.all, o => o.name == "AutoFade");
		// 635 is (1280 - 10) / 2, a 10-wide strip centred on the stub's 1280 by 800 screen.
		Assert.Contains("gui line (635,0,10,800)", shown);
		Assert.InRange(FadeAlpha(shown), 0.4f, 0.5f);
		Assert.Equal("start", Application.loadedLevelName);
		shown = Play(16);
		Assert.Equal("demoscene", Application.loadedLevelName);
		Assert.InRange(FadeAlpha(shown), 0.8f, 1f);
		Play(10);
		Assert.Null(GameObject.Find("AutoFade"));
	}

	[Fact]
	public void EachTouchStepsTheGraphicsCycleAndTheMessageClears()
	{
		Engine.Load("demoscene");
		ToggleGraphics graphics = Find<ToggleGraphics>("Graphics");
		// Find sees only active objects, and the bool conversion turns its null into false, so
		// each pair of letters shows which of the two objects are active.
		foreach (string state in new[] { "E-", "EL", "-L", "--" })
		{
			Play(1, "touch");
			Assert.Equal(state, (GameObject.Find("Environment_Effects") ? "E" : "-") + (GameObject.Find("Environment_Lights") ? "L" : "-"));
		}
		Assert.True(graphics.showText);
		Play(21);
		Assert.False(graphics.showText);
	}

	[Fact]
	public void TouchesChangeNoGraphicsUntilStarted()
	{
		Engine.Load("demoscene");
		Find<ToggleGraphics>("Graphics").started = false;
		Play(1, "touch");
		Assert.Null(GameObject.Find("Environment_Effects"));
	}

	[Theory]
	[InlineData(3, 0.6f)]
	[InlineData(7, 1f)]
	public void GKeyShowsAndHidesGrassAtTheQualityLevelsDensity(int quality, float density)
	{
		QualitySettings.SetQualityLevel(quality);
		Engine.Load("demoscene");
		Play(1);
		Assert.Null(GameObject.Find("CustomGrass"));
		Play(1, "g");
		Assert.Equal(density, Terrain.activeTerrain.detailObjectDensity);
		Assert.NotNull(GameObject.Find("CustomGrass"));
		Play(1, "g");
		Assert.Equal(0, Terrain.activeTerrain.detailObjectDensity);
		Assert.Null(GameObject.Find("CustomGrass"));
	}

	[Fact]
	public void GazeOnTheMarkerTogglesAutoWalkAtMostOncePerWait()
	{
		Engine.Load("demoscene");
		Renderer marker = Find<Renderer>("Marker");
		Transform controller = GameObject.Find("First Person Controller").transform;
		Play(1);
		Assert.Equal("walking", marker.material.mainTexture.name);
		Play(19);
		Assert.Equal("walking", marker.material.mainTexture.name);
		Assert.True(controller.position.z > 2 && controller.position.x == 0);
		Play(5);
		Assert.Equal("notwalking", marker.material.mainTexture.name);
		float z = controller.position.z;
		Play(5);
		Assert.Equal(z, controller.position.z);
	}

	[Fact]
	public void AMarkerBeyondRayDistanceTogglesNothing()
	{
		Engine.Load("demoscene");
		// The marker's sphere starts at 1.5 - 0.2 = 1.3 from the camera, past this distance, so
		// Physics.Raycast misses.
		Find<RayCast>("Dive_Camera").rayDistance = 1;
		Play(30);
		Assert.Equal("notwalking", Find<Renderer>("Marker").material.mainTexture.name);
		Assert.Equal(0, GameObject.Find("First Person Controller").transform.position.z);
	}

	[Fact]
	public void FramesPerSecondShowsTheMeanRateRaisedHalfAScreen()
	{
		Engine.Load("demoscene");
		Play(6);
		GUIText text = Find<GUIText>("FPS");
		// Each frame lasts 0.1 s, so the mean rate is 10.
		Assert.Equal("10.00", text.text);
		Assert.Equal(Screen.height / 2, text.pixelOffset.y);
	}

	[Fact]
	public void FramesPerSecondWithoutAGUITextDisablesItself()
	{
		FramesPerSecond fps = new GameObject("Bare").AddComponent<FramesPerSecond>();
		Play(1);
		Assert.False(fps.enabled);
	}

	[Fact]
	public void RotateWithCameraFacesOppositeTheCamerasYaw()
	{
		Engine.Load("demoscene");
		Play(1, "yaw=30");
		// Facing opposite the camera's 30 degrees gives 30 + 180 = 210.
		Assert.Equal(210, GameObject.Find("Compass").transform.eulerAngles.y);
	}

	[Fact]
	public void ControllerTurnsToTheCamerasYaw()
	{
		Engine.Load("demoscene");
		Play(1, "yaw=90");
		Assert.Equal(90, GameObject.Find("First Person Controller").transform.eulerAngles.y);
	}
}
