// Does the Unity editor's part: builds the two levels in code and plays them from typed commands.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Play
{
	/// <summary>
	/// Made anew whenever level 1 is built, since each load clears every object; Do reads them for
	/// the status line.
	/// </summary>
	static Text timer, results;

	public static void Main()
	{
		var play = new Play();
		string line;
		while (!Application.quit && (line = Console.ReadLine()) != null)
			Console.WriteLine(play.Do(line));
	}

	/// <summary>
	/// Resets the static Application state; LoadLevel only queues level 0, and Frame then loads it
	/// and starts its scripts before any command arrives.
	/// </summary>
	public Play()
	{
		Application.quit = false;
		Application.levelNames = new[] { "Main Menu", "Game" };
		Application.levels = new Action[] { () => new GameObject("Menu").AddComponent<MainMenu>(), Game };
		Application.LoadLevel(0);
		Application.Frame();
	}

	/// <summary>
	/// A body gets a solid collider and a Rigidbody for Frame to move; otherwise the sphere is a
	/// trigger.
	/// </summary>
	static GameObject Make(string name, float x, float z, float radius, bool body)
	{
		var g = new GameObject(name);
		g.transform.localPosition = new Vector3(x, 0, z);
		var c = g.AddComponent<Collider>();
		c.radius = radius;
		c.isTrigger = !body;
		if (body)
			g.AddComponent<Rigidbody>();
		return g;
	}

	static GameObject Clock(string name, float x, float z, float maxSpeed, bool isMain)
	{
		var e = Make(name, x, z, 1, true).AddComponent<Enemy_Clockwork>();
		e.accerleration = 50;
		e.maxSpeed = maxSpeed;
		e.isMain = isMain;
		return e.gameObject;
	}

	static void Game()
	{
		var player = Make("Player", 0, 0, 0.5f, true);
		player.tag = "Player";
		player.AddComponent<ConstantForce>();
		player.AddComponent<MoralityTracker>();
		// Parented to the player so GetComponentInChildren on the player finds the motor for the
		// status line.
		var cam = new GameObject("CharacterCamera");
		cam.transform.parent = player.transform;
		cam.AddComponent<CharacterMotor>().characterBody = player;
		timer = new GameObject("Timer").AddComponent<Text>();
		new GameObject("PauseMenu UI");
		var end = new GameObject("End UI");
		foreach (var n in new[] { "Results", "Chaos", "Order" })
			new GameObject(n).transform.parent = end.transform;
		// Find skips inactive objects; End UI is still active at this point, so Results is found.
		results = GameObject.Find("Results").AddComponent<Text>();
		Make("Order Path", 6, 40, 4, false).AddComponent<PathData>().points = 1;
		Make("Chaos Path", -6, 40, 4, false).AddComponent<PathData>().points = -1;
		Clock("Main Clockwork", 0, -30, 15, true);
		var d = Make("Detection", 0, 200, 20, false).AddComponent<Detection>();
		d.clock = Clock("Clockwork", 30, 200, 26, false);
		d.player = player;
		Make("End", 0, 520, 40, false).AddComponent<EndLevel>();
	}

	// One command a line, answered with the status line
	public string Do(string line)
	{
		var w = line.Split(' ');
		int n = 1;
		// A missing argument, a bad number, an unknown command word (parsed as the empty string)
		// or a click whose method throws returns the help text without running a frame.
		try
		{
			// Calls the named public parameterless method on each script of each active object;
			// scripts without such a method are skipped.
			if (w[0] == "click")
				foreach (var b in GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.parts.OfType<MonoBehaviour>()).ToList())
					b.GetType().GetMethod(w[1])?.Invoke(b, null);
			else if (w[0] == "press" || w[0] == "release")
				Input.buttons.Add(line);
			else if (w[0] == "mouse")
			{
				Input.axes["Mouse X"] = float.Parse(w[1]);
				Input.axes["Mouse Y"] = float.Parse(w[2]);
			}
			else
				n = int.Parse(w[0] == "run" ? w[1] : "");
		}
		catch (Exception)
		{
			return "commands: click NAME | press BUTTON | release BUTTON | mouse DX DY | run N";
		}
		// Runs at least one frame, so run 0 or a negative count still steps once; a quit stops the
		// loop early.
		do
			Application.Frame();
		while (--n > 0 && !Application.quit);
		// When no active object is tagged Player, the status stops after the time.
		var p = GameObject.FindGameObjectWithTag("Player");
		var s = "level " + Application.loadedLevel + " t=" + Time.time.ToString("F2") + (Application.quit ? " quit" : "");
		if (!p)
			return s;
		var cm = p.GetComponentInChildren<CharacterMotor>();
		s += string.Format(" pos={0} speed={1:F1} top={2:F1} body={3} camera={4} score={5} timer={6} inPlay={7} pause={8} endUI={9} results='{10}'", p.transform.position, p.rigidbody.velocity.magnitude, cm.topSpeed,
			p.transform.rotation.eulerAngles, cm.transform.rotation.eulerAngles, p.GetComponent<MoralityTracker>().playerScore, timer.text,
			cm.gameInPlay, (bool)GameObject.Find("PauseMenu UI"), (bool)GameObject.Find("End UI"), results.text);
		// Adds each clockwork's distance from the player, plus chasing while its target tests
		// true.
		foreach (var e in GameObject.all.SelectMany(g => g.parts.OfType<Enemy_Clockwork>()))
			s += " " + e.gameObject.name + "=" + (e.transform.position - p.transform.position).magnitude.ToString("F1") + (e.target ? " chasing" : "");
		return s;
	}
}
