/*
 * Slides the finish object backward at the game's timeSpawn speed every frame.
 */
using UnityEngine;

public class finish : MonoBehaviour {

    void Update()
    {
        transform.Translate(Vector3.back * GameManager.game.timeSpawn * Time.deltaTime);
    }
}
