/*
 * Tests drive the game's scenes through the stub Player without a terminal, feeding fixed frame
 * times and key lists to Frame and then checking score texts, the audio clip, the scene index and
 * which placeholders are white. Each test builds its own Player from Program.scenes, so script
 * fields start fresh, while Input, Time and Application stay static and are overwritten or cleared
 * by every Frame call. Shown turns a script's white placeholders into a space-joined string of
 * field names.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

// One class, so that no two tests share the engine's static input at once.
public class GameTests {

	/// <summary>
	/// Load runs every script's Start before returning, so a test's first Frame already runs
	/// Update.
	/// </summary>
	static Player Load (int scene) {
		Player player = new Player(Program.scenes);
		player.Load(scene);
		return player;
	}

	static void Frames (Player player, int count) {
		for (int i = 0; i < count; i++) {
			// No keys are passed, so Input.keys is empty and anyKeyDown is false; eight calls add
			// 2 s.
			player.Frame(0.25f);
		}
	}

	// The names of the texts and sprites that a script shows in white.
	static string Shown (MonoBehaviour script) {
		List<string> names = new List<string>();
		foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
			object value = field.GetValue(script);
			TextMesh text = value as TextMesh;
			SpriteRenderer sprite = value as SpriteRenderer;
			// && binds tighter than ||, so either a white text or a white sprite adds the name;
			// unlike Program.Visible, only exact white counts here.
			if (text != null && text.color.Equals(Color.white) || sprite != null && sprite.color.Equals(Color.white)) {
				names.Add(field.Name);
			}
		}
		// Gives an empty string when nothing is white.
		return string.Join(" ", names);
	}

	[Fact]
	public void Menu_UpAndDownMoveOneHighlightAndWrap () {
		Player player = Load(0);
		Menu menu = (Menu)player.scripts[0];
		player.Frame(0.1f);
		Assert.Equal("NOW", Shown(menu));
		Assert.False(menu.audio.isPlaying);
		player.Frame(0.1f, KeyCode.UpArrow);
		Assert.Equal("PracticeNOW", Shown(menu));
		Assert.Same(menu.click1, menu.audio.clip);
		Assert.True(menu.audio.isPlaying);
		player.Frame(0.1f, KeyCode.DownArrow);
		Assert.Equal("NOW", Shown(menu));
		player.Frame(0.1f, KeyCode.DownArrow);
		Assert.Equal("StoryNOW", Shown(menu));
		player.Frame(0.1f, KeyCode.Return);
		Assert.Same(menu.click2, menu.audio.clip);
	}

	[Fact]
	public void Menu_ReturnActsOnTheHighlightedEntry () {
		Player player = Load(0);
		Menu menu = (Menu)player.scripts[0];
		// IsGone is white for this frame only; the next empty frame hides it again.
		player.Frame(0.1f, KeyCode.Return);
		Assert.Equal("NOW IsGone", Shown(menu));
		player.Frame(0.1f);
		Assert.Equal("NOW", Shown(menu));
		player.Frame(0.1f, KeyCode.UpArrow);
		player.Frame(0.1f, KeyCode.Return);
		// A scene load would replace every entry of scripts, so the same Menu object shows that no
		// load happened.
		Assert.Same(menu, player.scripts[0]);
		player.Frame(0.1f, KeyCode.UpArrow);
		player.Frame(0.1f, KeyCode.Return);
		Assert.Equal(1, player.scene);
		// A fresh Player is needed because the one above now holds scene 1.
		player = Load(0);
		player.Frame(0.1f, KeyCode.DownArrow);
		player.Frame(0.1f, KeyCode.Return);
		Assert.Equal(2, player.scene);
	}

	[Fact]
	public void Move_EasesTowardTheTargetWithoutPassingIt () {
		Player player = Load(0);
		Transform moved = player.scripts[1].transform;
		player.Frame(0.25f, KeyCode.RightArrow);
		for (int i = 0; i < 40; i++) {
			float x = moved.position.x;
			player.Frame(0.25f);
			// Each frame must move x up by at least 1e-5 yet stay below 0.4999, so the position
			// keeps rising toward 0.5 without reaching it.
			Assert.InRange(moved.position.x, x + 1e-5f, 0.4999f);
		}
		Assert.True(moved.position.x > 0.49f);
		player.Frame(0.25f, KeyCode.LeftArrow);
		player.Frame(0.25f, KeyCode.LeftArrow);
		Frames(player, 40);
		Assert.InRange(moved.position.x, -0.4999f, -0.49f);
	}

	// Times a first moment of 2 s, then the key that clears the timer for the repeat.
	static Story01 TimeFirstMoment (Player player) {
		Story01 story = (Story01)player.scripts[0];
		Frames(player, 8);
		// KeyCode.None is still an entry in Input.keys, so it makes anyKeyDown true while matching
		// no named key; 8 frames of 0.25 s give 2.000.
		player.Frame(0.25f, KeyCode.None);
		Assert.Equal("2.000", story.Score.text);
		Assert.Equal("Score Was", Shown(story));
		player.Frame(0.25f, KeyCode.None);
		Assert.Equal("2.000", story.FirstNowStr.text);
		Assert.Equal("0.000", story.Score.text);
		return story;
	}

	[Fact]
	public void Story01_ARepeatWithinAQuarterSecondGoesOn () {
		Player player = Load(2);
		Story01 story = TimeFirstMoment(player);
		// This key frame plus eight more is 9 × 0.25 = 2.25 s, a quarter second from the first
		// moment of 2.000.
		player.Frame(0.25f, KeyCode.None);
		Frames(player, 8);
		Assert.Equal("2.250", story.Score.text);
		player.Frame(0.25f, KeyCode.None);
		Assert.Equal("Score CanYouRepaet CloseEnough", Shown(story));
		player.Frame(0.25f, KeyCode.None);
		Assert.Equal(3, player.scene);
	}

	[Fact]
	public void Story01_AMissShowsTryCloserThenTimesAgain () {
		Player player = Load(2);
		Story01 story = TimeFirstMoment(player);
		// Stopping after one frame reads far from 2.000, which the expected TryCloser text
		// reflects.
		player.Frame(0.25f, KeyCode.None);
		player.Frame(0.25f, KeyCode.None);
		Assert.Equal("Score CanYouRepaet TryCloser", Shown(story));
		player.Frame(0.25f, KeyCode.None);
		Frames(player, 2);
		Assert.Equal("0.000", story.Score.text);
		Assert.Equal("Score CanYouRepaet", Shown(story));
		player.Frame(0.25f, KeyCode.None);
		Frames(player, 2);
		Assert.Equal("0.500", story.Score.text);
	}

	[Fact]
	public void Story02_EachKeyTurnsAPageAndTheLastReturnsToTheMenu () {
		Player player = Load(3);
		Story02 story = (Story02)player.scripts[0];
		player.Frame(0.1f);
		string[] pages = {
			"WhenIsNow Now",
			"WhenIsNow WhenItStarts Now",
			"WhenIsNow WhenItStarts WhenIsEnds Now",
			"Now2 IsTheMomment",
			"Now2 WasTheMomment",
			"Now2 WhatDidYouDo Ask",
		};
		foreach (string page in pages) {
			Assert.Equal(page, Shown(story));
			Assert.Equal(3, player.scene);
			// Each None press turns one page; after the sixth the scene is 0.
			player.Frame(0.1f, KeyCode.None);
		}
		Assert.Equal(0, player.scene);
	}

	[Fact]
	public void TwoPlayers_TheTargetIsFiveToEight () {
		SortedSet<string> targets = new SortedSet<string>();
		// The target is drawn at random, so 200 loads make it near certain that every value from 5
		// to 8 turns up.
		for (int i = 0; i < 200; i++) {
			Player player = Load(1);
			player.Frame(0.1f);
			targets.Add(((TwoPlayers)player.scripts[0]).ChalengeText.text);
		}
		Assert.Equal(new string[] { "5", "6", "7", "8" }, targets);
	}

	[Fact]
	public void TwoPlayers_EachKeyStopsItsClockAndTheNearerWins () {
		Player player = Load(1);
		foreach (KeyCode first in new KeyCode[] { KeyCode.Q, KeyCode.P }) {
			TwoPlayers game = (TwoPlayers)player.scripts[0];
			KeyCode second = first == KeyCode.Q ? KeyCode.P : KeyCode.Q;
			// With 1 s frames the first key reads 1.000 and the R frame below adds another second
			// to the other clock. For a target of 5, frames here, at R, at t = 3 and 4, and the
			// second key make 5 s.
			player.Frame(1f, first);
			int target = int.Parse(game.ChalengeText.text);
			// R does nothing until both have stopped.
			player.Frame(1f, KeyCode.R);
			Assert.Same(game, player.scripts[0]);
			Assert.Equal(first == KeyCode.Q ? "1.000 2.000" : "2.000 1.000", game.QPlayerScore.text + " " + game.PPlayerScore.text);
			Assert.Equal("ChalengeText QPlayerScore PPlayerScore " + (first == KeyCode.Q ? "PressP" : "PressQ"), Shown(game));
			for (int t = 3; t < target; t++) {
				player.Frame(1f);
			}
			// The second player stops on the target itself.
			player.Frame(1f, second);
			Assert.Equal((first == KeyCode.Q ? "PWin" : "QWin") + " ChalengeText QPlayerScore PPlayerScore PressR", Shown(game));
			Assert.Same(game.finish, game.audio.clip);
			player.Frame(1f, KeyCode.R);
			// R reloads scene 1, so the next pass reads a new TwoPlayers from scripts[0].
			Assert.Equal(1, player.scene);
		}
	}

	[Fact]
	public void TwoPlayers_ATieLightsNeitherAndEscapeLeaves () {
		Player player = Load(1);
		// Both keys in one frame stop both clocks at the same time, which the test treats as a
		// tie.
		player.Frame(1f, KeyCode.Q, KeyCode.P);
		Assert.Equal("ChalengeText QPlayerScore PPlayerScore PressR", Shown(player.scripts[0]));
		player.Frame(1f, KeyCode.Escape);
		Assert.Equal(0, player.scene);
	}
}
