/*
 * Gives a helix a random starting roll and tints its rendered children by the game's helix count.
 * It then slides the helix backward while the game runs, and eases its roll toward a chosen target
 * once it gets close.
 */
using UnityEngine;

public class Helix : MonoBehaviour {
    Quaternion target;

    void Start () {

        int randomAngle = Random.Range (40, 260);
        // Integer division floors to a multiple of ten, so 137 becomes 130, and results span 40 to
        // 250.
        int truncAngle = randomAngle / 10 * 10;
        transform.localRotation = Quaternion.Euler (0f, 0f, truncAngle);

        // The target depends on which side of 185 the start angle lies.
        if (truncAngle < 185) {
            target = Quaternion.Euler (0f, 0f, 360f);       
        } else {
            target = Quaternion.Euler (0f, 0f, 5f);
        }

        foreach (Transform poli in GetComponentsInChildren<Transform>()) {
            if (poli.GetComponent<Renderer> () != null) {
                poli.GetComponent<Renderer> ().material.color = poliColor (GameManager.game.helixCount);	
            }
        }
    }

    void Update () {
        if (GameManager.game.start) {
            transform.Translate (Vector3.back * GameManager.game.timeSpawn * Time.deltaTime);
        }

        if (transform.localPosition.z <= 50 ) {
            // Lerp with speed times deltaTime covers a fraction of the remaining rotation each
            // frame, so it slows near the target.
            transform.localRotation = Quaternion.Lerp (transform.localRotation, target, GameManager.helixRotateSpeed * Time.deltaTime);
        } 
    }

    /// <summary>
    /// Counts outside 1 to 8 fall through and return the default transparent black.
    /// </summary>
    Color poliColor (int num) {
        Color myColor = new Color ();
        switch (num) {
        case 1:
            myColor = new Color32 (255, 122, 196, 255);
            break;
        case 2:
            myColor = new Color32 (133, 122, 251, 255);
            break;
        case 3:
            myColor = new Color32 (122, 191, 251, 255);
            break;
        case 4:
            myColor = new Color32 (126, 251, 122, 255);
            break;
        case 5:
            myColor = new Color32 (244, 251, 122, 255);
            break;
        case 6:
            myColor = new Color32 (255, 81, 81, 255);
            break;
        case 7:
            myColor = new Color32 (255, 183, 75, 255);
            break;
        case 8:
            myColor = new Color32 (75, 84, 255, 255);
            break;
        }
        return myColor;
    }
}
