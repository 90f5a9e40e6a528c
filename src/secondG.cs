/*
 * Each frame puts the sprite on the outline of a rectangle according to the local second, so it
 * circles the edge clockwise once a minute, starting and ending at the middle of the bottom edge.
 * Hours 0–11 use the left rectangle and hours 12–23 the right one. The sprite is hidden at seconds
 * 0, 10, 20, 30, 40 and 50 and shown at all others.
 */
using UnityEngine;

public class secondG : MonoBehaviour {
    // Start is called before the first frame update
    void Start() {

    }
    /// <summary>
    /// Set in the constructor: la/ra and lp/rp are the left and right x of the two rectangles,
    /// oa/op their top y and ua/up their bottom y; xm and ym are about their width and height.
    /// </summary>
    float la, ra, lp, rp, oa, ua, op, up, xm, ym;
    public secondG() {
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
        // lx ≈ 0.3455 and lem ≈ 0.3454, so legs of 6, 18, 12, 18 and 6 steps fill the 60 seconds.
        float lx = xm / 12; // 每秒横向移动距离
        float lem = ym / 18; // 每秒纵向移动距离

        if (second % 10 == 0 || second == 0) {
            GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
        }
        if (second % 10 != 0 && second != 0) {
            GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        }
        if (hour <= 11) {
            // shu ≈ -2.532 is the bottom middle; by second 6 x ≈ -4.605, about la.
            float shu = ra - xm/2;
            if (second == 0) {
                this.transform.position = new Vector3(shu, ua, this.transform.position.z);
            }

            else if (second >= 1 && second <= 6) {
                this.transform.position = new Vector3((shu - lx * (second)), ua, this.transform.position.z);
            }
            else if (second >= 7 && second <= 24) {
                this.transform.position = new Vector3(la , ua + lem * (second - 6), this.transform.position.z);
            }
            else if (second >= 25 && second <= 36) {
                this.transform.position = new Vector3(la + lx * (second - 24), oa, this.transform.position.z);
            }
            else if (second >= 37 && second <= 54) {
                this.transform.position = new Vector3(ra , oa - lem * (second - 36), this.transform.position.z);
            }
            else if (second >= 55 && second <= 59) {
                // Second 59 gives x ≈ -2.186; second 0 then returns to shu as the sixth step of
                // this leg.
                this.transform.position = new Vector3(ra - lx * (second - 54), ua, this.transform.position.z);
            }  


        }
        else {
            // hen ≈ 2.530 is the middle of the right rectangle's bottom edge.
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
