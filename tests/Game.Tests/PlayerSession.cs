using System;
using System.Diagnostics;
using System.IO;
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
