using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

/// <summary>Starts the game in the player, as a person would, and reads what it prints.</summary>
public static class PlayerSession
{
	/// <summary>Runs the commands, separated by semicolons, and gives standard output.</summary>
	public static string Play(string commands, string callHomeUrl = null)
	{
		var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Player.dll"))
		{
			RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true,
		};
		if (callHomeUrl != null) start.Environment["CALLHOME_URL"] = callHomeUrl;
		using var player = Process.Start(start);
		player.BeginErrorReadLine();
		player.StandardInput.Write(string.Join("\n", commands.Split(';')));
		player.StandardInput.Close();
		string output = player.StandardOutput.ReadToEnd();
		player.WaitForExit();
		return output;
	}

	/// <summary>From the start to the level selection of the mode.</summary>
	public static string ToLevels(int mode)
	{
		return "wait 1;tap startButton;wait 1;tap nextButton;wait 4;tap modeButton" + mode + ";wait 1;";
	}

	/// <summary>The words of a level's list, each with its word mode.</summary>
	public static string[][] Words(int mode, int level)
	{
		string file = Path.Combine(AppContext.BaseDirectory, "Resources", "Level", "Mode" + (mode + 1) + "_Level" + (level + 1) + ".txt");
		return File.ReadAllText(file).Split('\n').Select(line => line.Split(',')).ToArray();
	}

	/// <summary>Plays a level of modes 0 or 1 from its start to LevelComplete, hitting each right letter as it comes.</summary>
	public static string Level(int mode, int level)
	{
		string commands = mode <= 1 && level == 0 ? "wait 22;" : "wait 0.5;";
		foreach (string[] word in Words(mode, level))
		{
			commands += string.Concat(word[1].Select(letter => "wait 0.2;hit " + letter + ";")) + "wait 5;";
		}
		return commands + "wait 4;";
	}

	/// <summary>Each part appears in the output, after the one before it.</summary>
	public static void InOrder(string output, params string[] parts)
	{
		int at = 0;
		foreach (string part in parts)
		{
			int found = output.IndexOf(part, at, StringComparison.Ordinal);
			Assert.True(found >= 0, "missing \"" + part + "\" after:\n" + output.Substring(0, at) + "\n--- in:\n" + output);
			at = found + part.Length;
		}
	}

	public static int Count(string output, string part)
	{
		return (output.Length - output.Replace(part, "").Length) / part.Length;
	}
}
