// One short test a job of the game, each driving the example's scenes as the host does.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit makes a new instance for each test. The constructor therefore gives each test a fresh
/// capture of the console and restarts the host at the menu.
/// </summary>
public class Jobs
{
	readonly StringWriter output = new StringWriter ();

	public Jobs ()
	{
		// Output is redirected before Host.Start, so the lines printed while the menu starts are
		// captured too. The Menu test counts the banner line from this.
		Console.SetOut (output);
		Host.Start ();
	}
	static void Do (params string[] lines)
	{
		foreach (var line in lines) Host.Do (line);
	}
	static bool Shown (string name) => Engine.Find (name) != null;
	static T Thief<T> () => Engine.Find ("thief").GetComponent<T> ();
	/// <summary>
	/// Counts whole lines equal to the text. TrimEnd drops a trailing carriage return left by the
	/// newline split.
	/// </summary>
	int Lines (string line) => output.ToString ().Split ('\n').Count (l => l.TrimEnd () == line);
	/// <summary>From the menu into level 1, past its mission overlay.</summary>
	static void Level () => Do ("click play", "click level1", "wait 3");
	/// <summary>
	/// Four police hits: the count BustAndClear expects to take health from 1 to 0.
	/// </summary>
	static void Bust () => Do ("hit police thief", "hit police thief", "hit police thief", "hit police thief");

	[Fact]
	public void Menu ()
	{
		// Only starting the menu has run at this point, so exactly one banner line is expected.
		Assert.Equal (1, Lines ("ad: banner shown"));
		Assert.False (Shown ("exitbox"));
		Do ("click exit");
		Assert.True (Shown ("exitbox"));
		Assert.Equal (1, Lines ("ad: sequence 4"));
		Do ("click no", "click buttonclk", "click rate", "click more");
		Assert.False (Shown ("exitbox"));
		Assert.Equal (1, Lines ("sound: button"));
		Assert.Equal (2, output.ToString ().Split ('\n').Count (l => l.StartsWith ("open: https://play.google.com/store/")));
		Do ("click yes");
		Assert.True (Engine.quit);
		// Host.Do does not check Engine.quit; only Main's loop does. Commands after "click yes"
		// still run.
		Do ("click play");
		Assert.Equal (1, Application.loadedLevel);
		Assert.Equal (1, Lines ("ad: sequence 1"));
	}

	[Fact]
	public void LevelSelection ()
	{
		Do ("click play", "click level3");
		// level3 sits at index 4, because level1 is index 2.
		Assert.Equal (4, Application.loadedLevel);
		// Restarts at the menu and clears quit, so the next commands begin from index 0.
		Host.Start ();
		Do ("click play", "key Escape");
		Assert.Equal (0, Application.loadedLevel);
		Do ("click play", "click gotomenu");
		Assert.Equal (0, Application.loadedLevel);
		Assert.Equal (2, Lines ("ad: sequence 0"));
	}

	[Fact]
	public void BustAndClear ()
	{
		Level ();
		var health = Engine.Find ("health").GetComponent<UnityEngine.UI.Slider> ();
		// A parked car hitting the thief leaves health at 1; only the police hits below lower it.
		Do ("hit parkedcar thief");
		Assert.Equal (1, health.value);
		Bust ();
		Assert.Equal (0, health.value);
		Assert.True (Thief<Rigidbody> ().isKinematic);
		Assert.Equal (0.1f, Thief<NavMeshAgent> ().speed);
		Assert.False (Thief<policeai> ().enabled);
		Do ("wait 2.9");
		Assert.False (Shown ("busted"));
		// The wait of 2.9 runs 46 frames and this wait runs 2 more. Busted therefore first appears
		// after 48 frames, or 3 s.
		Do ("wait 0.1");
		Assert.True (Shown ("busted"));
		Do ("wait 3.1");
		Assert.False (Shown ("busted"));
		Assert.True (Shown ("gameclear"));
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (1, Lines ("ad: sequence 3"));
		Assert.Equal (1, Lines ("saved: level1 = 1"));
	}

	[Fact]
	public void ThiefEscapes ()
	{
		Level ();
		// Escape is pressed first, yet the escape-point hit still ends with gameover and neither
		// pause nor clear shown.
		Do ("key Escape", "hit thief escape");
		Assert.True (Shown ("gameover"));
		Assert.False (Shown ("gamepause"));
		Assert.False (Shown ("gameclear"));
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (1, Lines ("ad: sequence 3"));
	}

	[Fact]
	public void PauseAndResume ()
	{
		Level ();
		Do ("key Escape", "wait 1", "click pausebutton");
		Assert.True (Shown ("gamepause"));
		Assert.False (Shown ("ui") || Shown ("ui2"));
		// The radar object stays active while its component is disabled. Show reports it under
		// "switched off".
		Assert.False (Engine.Find ("radar").GetComponent<RadarSystem> ().enabled);
		Assert.Equal (0, Time.timeScale);
		Assert.True (AudioListener.pause);
		Assert.Equal (1, Lines ("ad: sequence 2"));
		Do ("click resumegame");
		Assert.False (Shown ("gamepause"));
		Assert.True (Shown ("ui") && Shown ("ui2"));
		Assert.True (Engine.Find ("radar").GetComponent<RadarSystem> ().enabled);
		Assert.Equal (1, Time.timeScale);
		Assert.False (AudioListener.pause);
	}

	[Fact]
	public void AfterALevel ()
	{
		Level ();
		Bust ();
		Do ("click retrygame");
		Assert.Equal (2, Application.loadedLevel);
		// Retry reloads level1, and Load rebuilds the scene, so the new slider starts at 1 again.
		Assert.Equal (1, Engine.Find ("health").GetComponent<UnityEngine.UI.Slider> ().value);
		Do ("click gotnext");
		Assert.Equal ("level2", Application.loadedLevelName);
		Do ("click gotmenu");
		Assert.Equal (0, Application.loadedLevel);
		Assert.Equal (1, Lines ("ad: sequence 0"));
	}

	[Fact]
	public void ChaseAI ()
	{
		Level ();
		var escape = Engine.Find ("escape").transform;
		escape.position = new Vector3 (30, 0, 40);
		Do ("wait 1");
		Assert.Equal (escape.position, Thief<NavMeshAgent> ().destination);
		Bust ();
		// After the bust, the thief's destination stays at the earlier escape position.
		escape.position = new Vector3 (-30, 0, 40);
		Do ("wait 1");
		Assert.Equal (new Vector3 (30, 0, 40), Thief<NavMeshAgent> ().destination);
	}

	[Fact]
	public void Wreck ()
	{
		Level ();
		Do ("hit police parkedcar");
		Assert.False (Shown ("parkedcar"));
		// Instantiate's clones register through the GameObject constructor, so they appear in
		// Engine.objects in spawn order. All of them sit at the parked car's position.
		var spawned = Engine.objects.Where (o => o.name.EndsWith ("(Clone)")).ToList ();
		Assert.Equal (new[] { "explosion(Clone)", "wreck(Clone)", "tire(Clone)", "tire(Clone)", "tire(Clone)", "tire(Clone)" }, spawned.Select (o => o.name));
		Assert.All (spawned, o => Assert.Equal (new Vector3 (10, 0, 40), o.transform.position));
	}

	[Fact]
	public void SoundsAndMaterial ()
	{
		Level ();
		Do ("hit police escape");
		Assert.Equal (1, Lines ("sound: crash"));
		// Hitting the escape point plays only the crash sound; thiefhit needs the thief.
		Assert.Equal (0, Lines ("sound: thiefhit"));
		Do ("hit police thief");
		Assert.Equal (1, Lines ("sound: thiefhit"));
		Assert.Equal ("policecar", Engine.Find ("police").GetComponent<Renderer> ().material.name);
	}

	[Fact]
	public void MissionOverlay ()
	{
		Do ("click play", "click level1");
		Assert.True (Shown ("mission"));
		// While timeScale is 0, Time.time stays still. The overlay still goes after 46 + 2 = 48
		// frames.
		Assert.Equal (0, Time.timeScale);
		Do ("wait 2.9");
		Assert.True (Shown ("mission"));
		Do ("wait 0.1");
		Assert.False (Shown ("mission"));
		Assert.Equal (1, Time.timeScale);
	}
}
