// Starts the game in a terminal, in place of the Unity player.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;

public class Program {

	// The scenes in build order, each the scripts on it.
	public static Type[][] scenes = {
		new Type[] { typeof(Menu), typeof(Move) },
		new Type[] { typeof(TwoPlayers) },
		new Type[] { typeof(Story01) },
		new Type[] { typeof(Story02) },
	};

	static void Main () {
		Player player = new Player(scenes);
		player.Load(0);
		Stopwatch clock = Stopwatch.StartNew();
		while (true) {
			List<KeyCode> keys = new List<KeyCode>();
			while (Console.KeyAvailable) {
				keys.Add(Key(Console.ReadKey(true)));
			}
			float deltaTime = (float)clock.Elapsed.TotalSeconds;
			clock.Restart();
			player.Frame(deltaTime, keys.ToArray());
			Draw(player);
			Thread.Sleep(50);
		}
	}

	static KeyCode Key (ConsoleKeyInfo info) {
		if (info.Key == ConsoleKey.Enter) {
			return KeyCode.Return;
		}
		// The other named keys share their names; any key left stays None.
		KeyCode code;
		Enum.TryParse(info.Key.ToString(), out code);
		return code;
	}

	// Shows what is neither black nor fully transparent, since the scripts hide things that way.
	static bool Visible (Color color) {
		return color.a > 0 && (color.r > 0 || color.g > 0 || color.b > 0);
	}

	static void Draw (Player player) {
		StringBuilder screen = new StringBuilder("\x1b[H\x1b[J");
		screen.AppendLine("Scene " + player.scene);
		foreach (MonoBehaviour script in player.scripts) {
			foreach (FieldInfo field in script.GetType().GetFields()) {
				object value = field.GetValue(script);
				TextMesh text = value as TextMesh;
				SpriteRenderer sprite = value as SpriteRenderer;
				if (text != null && Visible(text.color)) {
					screen.AppendLine(text.name + ": " + text.text);
				}
				if (sprite != null && Visible(sprite.color)) {
					screen.AppendLine(sprite.name);
				}
			}
			if (script is Move) {
				screen.AppendLine("x: " + script.transform.position.x.ToString("0.000"));
			}
			if (script.audio.isPlaying && script.audio.clip != null) {
				screen.AppendLine("plays: " + script.audio.clip.name);
			}
		}
		Console.Write(screen);
	}
}
