using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Plays one level as Unity loads it: `dotnet run --project example -- N` for a build index N.
/// It prints every effect on the scene, presses Play once the menu MD shows, and runs on until the
/// game is frozen or 20 s have passed.
/// </summary>
class Program {
	static void Main (string[] args) {
		lvlStart level = Level.Build (int.Parse (args[0]));
		Engine.log = Console.Out;
		Level.Run (() => level.MD.activeSelf, 20);
		if (level.MD.activeSelf) {
			Console.WriteLine (string.Format (CultureInfo.InvariantCulture, "{0,6:0.00}  -- Play pressed (Btn_Play)", Engine.time));
			level.Btn_Play ();
			Level.Run (() => Time.timeScale == 0, 20);
		}
	}
}
