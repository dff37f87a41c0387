// The start: registers the two scenes, starts the score-server stand-in at WWW_HOST when it is set
// (or uses the one already serving there), reads the PlayerPrefs file that PLAYERPREFS names, loads
// the splash, then plays one command a line from standard input until it ends or the app quits, and
// writes the PlayerPrefs back, as the device keeps them. Commands does what the engine, the touch
// screen, physics and the renderer would.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		string host = Environment.GetEnvironmentVariable("WWW_HOST");
		if (!string.IsNullOrEmpty(host))
		{
			try { ScoreServer.Start(host); }
			catch (HttpListenerException) { Console.WriteLine("a score server already serves " + host + ": using it"); }
		}
		string prefs = Environment.GetEnvironmentVariable("PLAYERPREFS");
		if (!string.IsNullOrEmpty(prefs) && File.Exists(prefs))
		{
			// A line a key: int or string, the key, the value, separated by tabs.
			foreach (string[] pref in Array.ConvertAll(File.ReadAllLines(prefs), l => l.Split(new[] { '\t' }, 3)))
			{
				Host.Prefs[pref[1]] = pref[0] == "int" ? int.Parse(pref[2], CultureInfo.InvariantCulture) : (object)pref[2];
			}
		}
		Application.LoadLevel("Splash");
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null) Commands.Run(line);
		if (string.IsNullOrEmpty(prefs)) return;
		var lines = new List<string>();
		foreach (KeyValuePair<string, object> pref in Host.Prefs) lines.Add((pref.Value is int ? "int" : "string") + "\t" + pref.Key + "\t" + pref.Value);
		File.WriteAllLines(prefs, lines);
	}
}

public static class Commands
{
	const float FrameTime = 1f / 30;
	static readonly Dictionary<GameObject, bool> visible = new Dictionary<GameObject, bool>();

	public static void Run(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		string what = words.Length > 1 ? words[1] : "";
		switch (words[0])
		{
			case "wait":
				for (int i = (int)Math.Round(float.Parse(what, CultureInfo.InvariantCulture) / FrameTime); i > 0 && !Host.quit; i--) Frame();
				break;
			case "tap":
				string[] call = words[2].Split(' ');
				GameObject button = Find(what);
				if (button != null && !Host.Receives(button, call[0])) Console.WriteLine("SendMessage " + call[0] + " has no receiver on " + what);
				else button?.SendMessage(call[0], call.Length > 1 ? int.Parse(call[1]) : (object)null);
				break;
			case "type":
				UILabel typed = Find(what)?.GetComponent<UILabel>();
				if (typed != null) typed.text = words.Length > 2 ? words[2] : "";
				break;
			case "key":
				KeyCode key = what == "escape" ? KeyCode.Escape : KeyCode.Space;
				Host.Press(key);
				Frame();
				Host.Release(key);
				Frame();
				break;
			case "swipe":
				var start = new Vector3(400, 300, 0);
				float px = words.Length > 2 ? float.Parse(words[2], CultureInfo.InvariantCulture) : 200;
				Vector3 way = what == "left" ? new Vector3(-px, 0, 0) : what == "right" ? new Vector3(px, 0, 0) : what == "up" ? new Vector3(0, px, 0) : new Vector3(0, -px, 0);
				Host.Pointer(start, true);
				Frame();
				Host.Pointer(start + way, false);
				Frame();
				break;
			case "touch":
				Find("Main Player").SendMessage("OnTriggerEnter", FirstTagged(what) ?? NewCollider(what, false));
				break;
			case "hit":
				Find("Main Player").SendMessage("OnControllerColliderHit", Host.Hit(NewCollider(what, true)));
				break;
			case "leave":
				Collider left = FirstTagged(what);
				if (left == null) Console.WriteLine("nothing active is tagged " + what);
				else foreach (string name in new[] { "Main Player", "Main Player/PlayerRange" }) Find(name).SendMessage("OnTriggerExit", left);
				break;
			case "offline":
			case "online":
				Host.SetReachability(words[0] == "online" ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable);
				break;
			case "background":
				Host.Broadcast("OnApplicationPause", true);
				break;
			case "show":
				Show();
				break;
			case "where":
				Where(words.Length > 2 ? what + " " + words[2] : what);
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				break;
		}
	}

	static GameObject Find(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null) Console.WriteLine("no active object " + name);
		return go;
	}

	static Collider FirstTagged(string tag)
	{
		foreach (GameObject go in Host.Objects)
		{
			if (go.active && go.tag == tag) return go.collider;
		}
		return null;
	}

	/// <summary>A new object with that tag at the player: a trigger, or a solid one under a parent.</summary>
	static Collider NewCollider(string tag, bool solid)
	{
		var go = new GameObject(tag) { tag = tag };
		if (solid) go.transform.parent = new GameObject("Obstacle").transform;
		go.transform.position = Find("Main Player").transform.position;
		go.AddComponent<Rigidbody>();
		Collider collider = go.AddComponent<Collider>();
		collider.isTrigger = !solid;
		return collider;
	}

	/// <summary>One frame, then the renderer: scripts on rendered objects hear when they come into or
	/// leave the space ahead of the main camera, within 100 units.</summary>
	static void Frame()
	{
		Host.Step(FrameTime);
		GameObject camera = GameObject.Find("Main Camera");
		if (camera == null)
		{
			visible.Clear();
			return;
		}
		foreach (GameObject go in Host.Objects)
		{
			if (!go.active || go.renderer == null) continue;
			float ahead = Vector3.Dot(go.transform.position - camera.transform.position, camera.transform.forward);
			bool now = ahead > 0 && ahead <= 100;
			visible.TryGetValue(go, out bool before);
			if (now == before) continue;
			visible[go] = now;
			go.SendMessage(now ? "OnBecameVisible" : "OnBecameInvisible");
		}
	}

	static void Show()
	{
		Console.WriteLine("level " + Application.loadedLevelName);
		var game = (GameHandler[])UnityEngine.Object.FindObjectsOfType(typeof(GameHandler));
		var player = (PlayerMovement[])UnityEngine.Object.FindObjectsOfType(typeof(PlayerMovement));
		if (game.Length > 0 && player.Length > 0)
		{
			ScoreHandler score = game[0].GetComponent<ScoreHandler>();
			Console.WriteLine("state " + game[0].gameState + " lane " + player[0].playerLane + " distance " + score.distance
				+ " coins " + score.GetCoins() + " mission " + score.GetMissionNumber());
		}
		foreach (GameObject go in Host.Objects)
		{
			if (!go.active) continue;
			if (go.GetComponent<UILabel>() is UILabel label) Console.WriteLine("label " + go.name + ": " + label.text + (!label.color.Equals(Color.white) ? " " + label.color : ""));
			if (go.GetComponent<UISprite>() is UISprite sprite) Console.WriteLine("sprite " + go.name + ": " + sprite.spriteName);
			if (go.GetComponent<UISlider>() is UISlider slider) Console.WriteLine("slider " + go.name + ": " + slider.sliderValue.ToString("F2", CultureInfo.InvariantCulture));
			if (go.audio != null) Console.WriteLine("sound " + (go.audio.mute ? "muted" : "on"));
		}
		foreach (KeyValuePair<string, object> pref in Host.Prefs) Console.WriteLine("pref " + pref.Key + " = " + pref.Value);
	}

	/// <summary>Each active object of that name, or the one at that path: where it is, how it is turned and scaled, its texture.</summary>
	static void Where(string name)
	{
		var found = new List<GameObject>();
		if (name.Contains("/")) found.Add(GameObject.Find(name));
		else foreach (GameObject go in Host.Objects) if (go.active && go.name == name) found.Add(go);
		found.RemoveAll(go => go == null);
		if (found.Count == 0) Console.WriteLine("no active object " + name);
		foreach (GameObject go in found)
		{
			Transform t = go.transform;
			Texture texture = go.renderer != null ? go.renderer.material.mainTexture : go.GetComponent<UITexture>()?.mainTexture;
			Console.WriteLine(name + " at " + t.position + " local " + t.localPosition + " rotation " + t.eulerAngles + " scale " + t.localScale
				+ (texture != null ? " texture " + texture.name : ""));
		}
	}
}
