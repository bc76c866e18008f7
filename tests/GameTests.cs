/*
 * xUnit tests that build the game scene through Example.GameScene, drive it frame by frame with
 * Player.Frame, and check both object state and the Console output captured in log. Game loads a
 * fresh scene, runs one frame, sets the tap and runs further frames, then returns the GameManager
 * that Awake registered.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests
{
	readonly StringWriter log = new();

	GameManager Game(bool tap, int frames = 2)
	{
		Console.SetOut(log);
		SceneManager.scenes["GameScene"] = Example.GameScene;
		SceneManager.LoadScene("GameScene");
		Player.Frame();
		// Player.Frame clears Input.down after each frame, so the tap is seen for exactly one of
		// the following frames.
		Input.down = tap;
		for (int i = 0; i < frames; i++) Player.Frame();
		return GameManager.game;
	}

	[Fact]
	public void ExampleSteersAndPlaysToTheFinish()
	{
		Console.SetOut(log);
		Example.Main();
		// 2.04 s is 102 frames at the fixed 0.02 s per frame.
		Assert.Contains("2.04s: GameScene\ndragged: ball at Vector3 { x = 1.473387", log.ToString());
		Assert.EndsWith("ScoreTrack 8\nsound: finish\nlevelTrack 8\nscore 8, coins 8, level completed: True\n", log.ToString());
	}

	[Fact]
	public void HelixAngleColourCoinAndTurn()
	{
		Game(true);
		var helix = GameObject.Find("Helix").transform;
		var angle = helix.rotation.z;
		Assert.True(angle % 10 == 0 && angle >= 40 && angle <= 250);
		Assert.Equal<Color>(new Color32(255, 122, 196, 255), helix.GetComponent<Renderer>().material.color);
		Assert.Equal(49.8f, GameObject.Find("Coin").transform.position.z, 3);
		for (int i = 0; i < 300; i++) Player.Frame();
		Assert.Equal(angle < 185 ? 360 : 5, helix.rotation.z, 0);
	}

	[Fact]
	public void BallWakesAndSpeedButtonsShow()
	{
		var gm = Game(false, 52);
		Assert.True(gm.Ball.GetComponent<SphereCollider>().enabled && gm.Ball.transform.rotation == default);
		var control = GameObject.Find("ControlBall").GetComponent<controlball>();
		control.SpeedUp();
		Assert.Equal("2.2293892", control.speedText.text);
	}

	[Fact]
	public void CrashLeavesDeadBall()
	{
		var gm = Game(true);
		var ball = gm.Ball;
		var material = ball.GetComponent<Renderer>().material;
		Assert.False(ball.GetComponent<SphereCollider>().enabled);
		Assert.NotEqual(default, ball.transform.rotation);
		Assert.Equal(ball.transform.position + Vector3.up * 0.3f, GameObject.Find("Effect").transform.position);
		ball.SendMessage("OnTriggerEnter", GameObject.Find("Helix").GetComponent<Collider>());
		// The single assertion fails unless every part holds: start is cleared, the ball is
		// destroyed, "icoin" is gone and the game-over panel is shown.
		Assert.False(gm.start || ball || GameObject.Find("icoin") || !gm.gameOverPanel.activeSelf);
		Assert.Same(material, GameObject.Find("DeadBall").GetComponent<Renderer>().material);
		Assert.EndsWith("sound: dead\n", log.ToString());
	}

	[Fact]
	public void BloomPassNeedsImageEffects()
	{
		Game(false);
		var bloom = GameObject.Find("Camera").GetComponent<FasterBloom>();
		// mMaterial is private, so reflection reads it to see the values the bloom pass set.
		var values = ((Material)typeof(PostEffectBase).GetField("mMaterial", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(bloom)).values;
		Assert.Equal((0.1f, 540), (values["_Intensity"], ((RenderTexture)values["_BloomTex"]).width));
		// The flag is static and shared by all tests, so it is set back right after the second
		// Game call, which reloads the scene and destroys everything from the first.
		SystemInfo.supportsImageEffects = false;
		Game(false);
		SystemInfo.supportsImageEffects = true;
		Assert.False(GameObject.Find("Camera").GetComponent<FasterBloom>().enabled);
	}
}
