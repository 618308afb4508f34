using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The stand-in's world is static: the tests run one at a time, each on a world booted anew.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
	readonly StringWriter output = new StringWriter();

	protected GameTest()
	{
		typeof(Translator).GetField("instance", All).SetValue(null, null);
		Console.SetOut(output);
		Host.Boot();
	}

	protected string Output { get { return output.ToString(); } }

	/// <summary>No script may have thrown during the test.</summary>
	public void Dispose()
	{
		Assert.True(Engine.errors == 0, Output);
	}

	/// <summary>Runs script lines as the start command does.</summary>
	protected void Play(string script)
	{
		foreach (string line in script.Split('\n')) Host.Command(line);
	}

	/// <summary>Runs frames until the condition holds, 3000 at most.</summary>
	protected void WaitFor(Func<bool> condition)
	{
		for (int i = 0; i < 3000 && !condition(); i++) Play("wait 1");
		Assert.True(condition());
	}

	/// <summary>Selects the English flag and skips the film: Level1 is built, and its scripts
	/// start in the next frame.</summary>
	protected void LoadLevel1()
	{
		Play("click 400 290\nwait 1\nspace 1\nwait 1");
		Assert.Equal("Level1", Application.loadedLevelName);
	}

	/// <summary>Loads Level1 and waits for the heroine to land.</summary>
	protected void EnterLevel1()
	{
		LoadLevel1();
		Play("wait 39");
	}

	protected static T Get<T>(string objectName) where T : Component
	{
		return (T)GameObject.Find(objectName).GetComponent(typeof(T));
	}

	protected static object Field(object target, string name)
	{
		return target.GetType().GetField(name, All).GetValue(target);
	}

	protected static Vector3 LadyAt { get { return GameObject.Find("Lady").transform.position; } }

	protected static SimpleMove.MoveStates LadyState { get { return Get<SimpleMove>("Lady").CharacterMoveStates; } }
}
