using UnityEngine;

public partial class DigitDisplay : MonoBehaviour {
    public Sprite[] sprites;

    // Start is called before the first frame update
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }

    /// <summary>
    /// num must be a valid index into sprites; callers pass 0-9 digits.
    /// </summary>
    public void setNumber(int num) {
        GetComponent<SpriteRenderer>().sprite = sprites[num];
    }
}
