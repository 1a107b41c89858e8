// Starts the menu scene and plays the engine's part: runs the frames and routes the commands read from
// standard input (click, show, wait, win, lose, quit). The first argument is the internet check's server.
using System;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main(string[] args)
	{
		// The handler is attached before Scene.Build wakes the scene's behaviours, so it is
		// already in place when they run.
		InternetChecker.intReach += reachable => Console.WriteLine("internet: " + reachable);
		// With no argument the internet check goes to a local server on port 8000.
		GameObject root = Scene.Build(args.Length > 0 ? args[0] : "http://localhost:8000/");
		// This first frame calls Start on every behaviour that woke while the scene was built.
		Engine.RunFrame();
		string line;
		// The loop ends when input runs out or a line reads quit. Only then are PlayerPrefs
		// written to disk.
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			// Splitting at most once keeps the rest of the line as one argument. For example,
			// "show  Menu" gives "show" and " Menu", and the argument is trimmed to "Menu".
			string[] words = line.Trim().Split(' ', 2);
			string argument = words.Length > 1 ? words[1].Trim() : "";
			try
			{
				Run(root, words[0], argument);
			}
			catch (Exception e)
			{
				// A failing command, such as wait with text that is not a number, is printed and
				// the loop goes on. A frame still runs after it.
				Console.WriteLine(e.GetType().Name + ": " + e.Message);
			}
			// Each command is followed by one frame, so new Start calls and coroutine steps happen
			// even after a click.
			Engine.RunFrame();
		}
		PlayerPrefs.Save();
	}

	static void Run(GameObject root, string command, string argument)
	{
		switch (command)
		{
			case "click":
				if (!Scene.Click(root, argument)) Console.WriteLine(argument + ": no enabled, active button");
				break;
			case "show":
				GameObject target = Scene.Find(root, argument);
				if (target == null) Console.WriteLine(argument + ": no such object");
				else Show(target, "");
				break;
			case "wait":
				Stopwatch clock = Stopwatch.StartNew();
				// The invariant culture makes "0.5" mean half a second on any system locale.
				double seconds = double.Parse(argument, CultureInfo.InvariantCulture);
				// Frames run about every 20 ms until the time is up. For example, "wait 0" runs
				// none here, so only the frame after the command runs.
				while (clock.Elapsed.TotalSeconds < seconds)
				{
					Thread.Sleep(20);
					Engine.RunFrame();
				}
				break;
			case "win":
			case "lose":
				if (!UFE.FinishFight(command == "win")) Console.WriteLine("no fight is running");
				break;
			case "":
				break;
			default:
				Console.WriteLine("commands: click NAME, show NAME, wait SECONDS, win, lose, quit");
				break;
		}
	}

	static void Show(GameObject shown, string indent)
	{
		// The inactive mark comes from activeSelf, so a child of an inactive parent is not marked
		// unless it is switched off itself.
		string line = indent + shown.name + (shown.activeSelf ? "" : " (inactive)");
		Text text = shown.GetComponent<Text>();
		if (text != null) line += " text=\"" + text.text + "\"";
		Image image = shown.GetComponent<Image>();
		if (image != null) line += " color=" + image.color + (image.sprite == null ? "" : " sprite=" + image.sprite.name);
		Button button = shown.GetComponent<Button>();
		if (button != null) line += button.enabled ? " button" : " button(disabled)";
		Animator animator = shown.GetComponent<Animator>();
		if (animator != null) foreach (var parameter in animator.bools) line += " " + parameter.Key + "=" + parameter.Value;
		Console.WriteLine(line);
		// Each level of children is indented by two more spaces than its parent.
		for (int i = 0; i < shown.transform.childCount; i++) Show(shown.transform.GetChild(i).gameObject, indent + "  ");
	}
}
