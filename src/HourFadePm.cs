using UnityEngine;

public class HourFadePm : MonoBehaviour {
    // Start is called before the first frame update
    void Start() {

    }

    // Update is called once per frame
    void Update() {
        // Alpha is 0 before noon and 1 from noon, so this sprite only shows in the afternoon.
        int atime = System.DateTime.Now.Hour;
        if (atime < 12) {
            GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
        }
        if (atime > 11) {
            GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        }
    }
} 
