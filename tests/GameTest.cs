using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh with the start's scenes and drives it with its commands; an
/// exception thrown by a script fails the test.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly StringWriter output = new StringWriter();
	ScoreServer server;

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("WWW_HOST", null);
		Host.Reset();
		Scenes.Register();
		Console.SetOut(output);
	}

	public void Dispose()
	{
		server?.Stop();
		Assert.Empty(Host.errors);
	}

	protected static void Run(params string[] commands)
	{
		foreach (string command in commands) Commands.Run(command);
	}

	/// <summary>The game scene at its main menu, a second and a half after it opened.</summary>
	protected static void Menu()
	{
		Application.LoadLevel("templeRun");
		Run("wait 1.5");
	}

	protected static void Play()
	{
		Menu();
		Run("tap HudManager PlayClickBtn", "wait 0.5");
	}

	/// <summary>The score-server stand-in on a free loopback port, reached through WWW_HOST.</summary>
	protected void StartServer()
	{
		server = ScoreServer.Start(PointWwwAtAFreePort());
	}

	protected static string PointWwwAtAFreePort()
	{
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		string host = "127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		Environment.SetEnvironmentVariable("WWW_HOST", host);
		return host;
	}

	protected static T Get<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	protected static GameObject FirstTagged(string tag)
	{
		foreach (GameObject go in Host.Objects)
		{
			if (go.active && go.tag == tag) return go;
		}
		return null;
	}

	protected static bool Shown(string name)
	{
		return GameObject.Find(name) != null;
	}

	protected static string Text(string name)
	{
		return Get<UILabel>(name).text;
	}

	protected static string SpriteOf(string name)
	{
		return Get<UISprite>(name).spriteName;
	}

	protected static GameHandler Game { get { return Get<GameHandler>("GameManager"); } }
	protected static ScoreHandler Score { get { return Get<ScoreHandler>("GameManager"); } }
	protected static PlayerMovement Player { get { return Get<PlayerMovement>("Main Player"); } }
	protected static HudManagerScript Hud { get { return Get<HudManagerScript>("HudManager"); } }
}
