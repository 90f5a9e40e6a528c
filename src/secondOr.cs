/*
 * Each frame moves the sprite clockwise around a rectangle outline by the local second, one lap a
 * minute from the bottom middle, on the left rectangle for hours 0–11 and the right one for hours
 * 12–23. Its visibility is the reverse of secondG: shown only at seconds 0, 10, 20, 30, 40 and 50.
 */
using UnityEngine;

public class secondOr : MonoBehaviour {
    // Start is called before the first frame update
    void Start() {

    }
    /// <summary>
    /// Constructor-set bounds: x runs la–ra on the left rectangle and lp–rp on the right, y runs
    /// ua–oa and up–op; xm and ym roughly equal each rectangle's width and height.
    /// </summary>
    float la, ra, lp, rp, oa, ua, op, up, xm, ym;
    public secondOr() {
        la = -4.603f;
        ra = -0.459f;
        lp = .459f;
        rp = 4.603f;
        oa = 3.85f;
        ua = -2.37f;
        op = 3.85f;
        up = -2.37f;
        xm = 4.146f;
        ym = 6.218f;
    }

    // Update is called once per frame
    void Update() {
        System.DateTime time = System.DateTime.Now;
        int second = time.Second;
        int hour = time.Hour;
        // Width is covered in 12 steps and height in 18; with 6 bottom steps on each side of the
        // middle, 6+18+12+18+6 = 60.
        float lx = xm / 12; // 每秒横向移动距离
        float lem = ym / 18; // 每秒纵向移动距离

        if (second % 10 == 0 || second == 0) {
            GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        }
        if (second % 10 != 0 && second != 0) {
            GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
        }
        if (hour <= 11) {
            float shu = ra - xm/2;
            if (second == 0) {
                this.transform.position = new Vector3(shu, ua, this.transform.position.z);
            }

            else if (second >= 1 && second <= 6) {
                this.transform.position = new Vector3((shu - lx * (second)), ua, this.transform.position.z);
            }
            else if (second >= 7 && second <= 24) {
                // At second 24 y = ua + 18 × lem ≈ 3.848, about oa, the top-left corner.
                this.transform.position = new Vector3(la , ua + lem * (second - 6), this.transform.position.z);
            }
            else if (second >= 25 && second <= 36) {
                this.transform.position = new Vector3(la + lx * (second - 24), oa, this.transform.position.z);
            }
            else if (second >= 37 && second <= 54) {
                // At second 54 y ≈ 3.85 - 6.218 ≈ -2.368, back at about ua.
                this.transform.position = new Vector3(ra , oa - lem * (second - 36), this.transform.position.z);
            }
            else if (second >= 55 && second <= 59) {
                // Five steps cover seconds 55–59; the sixth is the reset to shu at second 0.
                this.transform.position = new Vector3(ra - lx * (second - 54), ua, this.transform.position.z);
            }  


        }
        else {
            // hen ≈ 4.603 - 2.073 ≈ 2.530, the middle of the right rectangle's bottom edge.
            float hen = rp - xm / 2;
            if (second == 0) {
                this.transform.position = new Vector3(hen, up, this.transform.position.z);
            }

            else if (second >= 1 && second <= 6) {
                this.transform.position = new Vector3((hen - lx * (second)), up, this.transform.position.z);
            }
            else if (second >= 7 && second <= 24) {
                this.transform.position = new Vector3(lp, up + lem * (second - 6), this.transform.position.z);
            }
            else if (second >= 25 && second <= 36) {
                this.transform.position = new Vector3(lp + lx * (second - 24), op, this.transform.position.z);
            }
            else if (second >= 37 && second <= 54) {
                this.transform.position = new Vector3(rp, op - lem * (second - 36), this.transform.position.z);
            }
            else if (second >= 55 && second <= 59) {
                this.transform.position = new Vector3(rp - lx * (second - 54), up, this.transform.position.z);
            }


        }

    }
}
