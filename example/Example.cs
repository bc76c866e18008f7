// The host: builds the scenes in code and plays one round.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Each call of Add makes a new GameObject, which the stub constructor registers with Player, so
/// every object built here exists in the scene at once; a null parent gives a null transform
/// parent, which makes the object a root.
/// </summary>
public static class Example
{
	static T Add<T>(string name, string tag = "Untagged", GameObject parent = null, bool active = true) where T : Component, new()
	{
		var g = new GameObject(name) { tag = tag };
		g.transform.parent = parent?.transform;
		g.SetActive(active);
		return g.AddComponent<T>();
	}

	/// <summary>
	/// A prefab is built inactive, so Player.Frame skips its scripts (live needs activeSelf); only
	/// the copies made by Instantiate, which are active, run.
	/// </summary>
	static GameObject Prefab<T>(string name, string tag = "Untagged") where T : Component, new() => Add<T>(name, tag, null, false).gameObject;

	public static void GameScene()
	{
		var gm = Add<GameManager>("GameManager");
		gm.helixPre = Prefab<Helix>("Helix", "helix");
		gm.helixPre.AddComponent<Renderer>();
		gm.helixPre.AddComponent<Collider>();
		// The "score"-tagged Gap is a child of the helix prefab, so each Instantiate of the helix
		// also clones a Gap under the copy.
		Add<Collider>("Gap", "score", gm.helixPre);
		gm.coinPre = Prefab<coinsc>("Coin");
		Add<Renderer>("Spin", parent: gm.coinPre);
		gm.finishPre = Prefab<Collider>("Finish", "finish");
		gm.finishPre.AddComponent<finish>();
		gm.deadBallPre = Prefab<Renderer>("DeadBall");
		gm.gameOverPanel = Prefab<Text>("GameOver");
		gm.levelCompletedPanel = Prefab<Text>("LevelCompleted");
		gm.scoreText = Add<Text>("Score");
		gm.coinText = Add<Text>("Coins");
		// An empty object looked up only by name; the crash test expects it gone after the ball
		// dies.
		new GameObject("icoin");
		var sd = Add<AudioSource>("Sound").gameObject.AddComponent<sound>();
		sd.coinSd = new() { name = "coin" };
		sd.deadSd = new() { name = "dead" };
		sd.scoreSd = new() { name = "score" };
		sd.finishSd = new() { name = "finish" };
		var b = Add<ball>("Ball01", "ball");
		b.pEffectPre = Prefab<Renderer>("Effect");
		b.getScoreImgPre = Prefab<Graphic>("ScorePopup");
		b.transform.position = Vector3.down * 2;
		gm.Ball = b.gameObject;
		gm.Ball.AddComponent<SphereCollider>();
		gm.Ball.AddComponent<Rigidbody>();
		gm.Ball.AddComponent<Renderer>();
		Add<controlball>("ControlBall").speedText = Add<Text>("Speed");
		Add<FasterBloom>("Camera");
	}

	public static void Main()
	{
		SceneManager.scenes["Splash"] = () => Add<LoadSC>("Splash");
		SceneManager.scenes["GameScene"] = GameScene;
		SceneManager.LoadScene("Splash");
		var splash = Time.time;
		// This runs frames until GameManager.Awake has set GameManager.game, capped at 200 frames
		// so a scene that never loads cannot hang the host.
		for (int i = 0; i < 200 && !GameManager.game; i++) Player.Frame();
		Debug.Log((Time.time - splash).ToString("0.00") + "s: GameScene");
		var gm = GameManager.game;
		// Player.Frame clears Input.down and Input.up after each frame, so the tap lasts one frame
		// while mouseX stays 1 for all 20 frames of dragging.
		Input.down = true;
		Input.mouseX = 1;
		for (int i = 0; i < 20; i++) Player.Frame();
		Input.up = true;
		Debug.Log("dragged: ball at " + gm.Ball.transform.position);
		for (int i = 0; i < 2000 && !gm.win; i++)
		{
			Player.Frame();
			// An active object whose z is in (-0.2, 0] counts as having reached the ball.
			foreach (var g in Player.objects.FindAll(g => g.activeSelf && g.transform.position.z is <= 0 and > -0.2f))
			{
				if (g.GetComponent<coinsc>()) g.SendMessage("OnTriggerEnter", gm.Ball.GetComponent<Collider>());
				// A helix's components are Transform, Helix, Renderer and Collider, so
				// GetComponent<MonoBehaviour> gives Helix, and [^1] picks the collider of its Gap
				// child, tagged "score"; a finish object has no children, so [^1] is its own
				// "finish" collider.
				if (g.GetComponent<MonoBehaviour>() is Helix or finish) gm.Ball.SendMessage("OnTriggerEnter", g.GetComponentsInChildren<Collider>()[^1]);
			}
		}
		Debug.Log($"score {gm.scoreText.text}, coins {gm.coinText.text}, level completed: {gm.levelCompletedPanel.activeSelf}");
	}
}
