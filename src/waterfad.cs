/*
 * Shows a water level that rises through the morning and is hidden from noon on: for hours 0–11 y
 * follows the seconds since midnight, and at 23:59:59 it reappears, jumps to bhighmax and drops
 * back toward ay.
 */
using UnityEngine;

public partial class waterfad : MonoBehaviour {
    private bool one;

    // Start is called before the first frame update
    void Start() {

    }

    // Update is called once per frame
    void Update() {
        System.DateTime time = System.DateTime.Now;
        int hour = time.Hour;
        int min = time.Minute;
        int sec = time.Second;
        int hoursecond = hour * 3600;// 小时转化为秒钟总数
        int minsecond = min * 60;
        int totalsecond = hoursecond + minsecond + sec;
        float ahighmax = 5.185f; //AM水位最高位置
        float ay = 0.732f;  //AM水位最低位置
        float bhighmax = 6.263f; //PM水位最高位置
        float by = 0.14f;
        // speed ≈ 0.00012 per second, so 11:59:59 gives y ≈ 0.732 + 43199 × speed ≈ 5.917.
        float speed = ahighmax / 43200; // 水位上升速度
        if (hour == 23 && min == 59 && sec == 59) {
            // one is never cleared in this class, so the opacity change and jump happen only on
            // the first such frame.
            if (!one) {
                GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                one = true;
                transform.position = new Vector3(transform.position.x, bhighmax, transform.position.z);
            }
            // From 6.263, dropping 0.14 each frame passes ay after about 40 frames, then y stays
            // clamped there.
            if (this.transform.position.y <= ay) {
                transform.position = new Vector3(transform.position.x, ay, transform.position.z);
            } else {
                transform.position = new Vector3(transform.position.x, transform.position.y - by, transform.position.z);
            }
            return;
        }
        if (hour <= 11) {
            GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
            float upY = totalsecond * speed;
            transform.position = new Vector3(transform.position.x, ay + upY, transform.position.z);
            return;
        } else {
            GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
        }
        return;
    }
}
