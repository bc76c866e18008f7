/*
 * Waits two seconds after the scene starts, then loads GameScene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadSC : MonoBehaviour {
	IEnumerator Start () {
		yield return new WaitForSeconds (2f);
		SceneManager.LoadScene ("GameScene");
	}
}
