using UnityEngine;

public class TimeP : MonoBehaviour {
    // Start is called before the first frame update
    void Start() {

    }

    // Update is called once per frame
    void Update() {

        // Afternoon indicator, the inverse of TimeA.
        int atime = System.DateTime.Now.Hour;
        if (atime < 12) {
            GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
        }
        if (atime > 11) {
            GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        }
    }
}
