/*
 * Makes the sprite fully opaque for local hours 0–11 and fully transparent for hours 12–23,
 * re-checked every frame.
 */
using UnityEngine;

public class TimeA : MonoBehaviour {
    void Start() {

    }

    // Update is called once per frame
    void Update() {
        int atime = System.DateTime.Now.Hour;
        if (atime < 12) {
            GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        }
        if (atime > 11) {
            GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
        }
    }
}
