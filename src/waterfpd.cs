/*
 * Does the same for the afternoon: for hours 12–23 it is shown with y from the seconds since noon,
 * it is hidden before that, and in the last second before noon it reappears, jumps once to
 * bhighmax and drops toward ay.
 */
using UnityEngine;

public partial class waterfpd : MonoBehaviour {
    private bool one;

    
    void Start() {

    }

    // Update is called once per frame
    void Update() {
        System.DateTime time = System.DateTime.Now;
        int hour = time.Hour;
        int min = time.Minute;
        int sec = time.Second;
        // Negative before noon, but only read in the hours 12–23 branch.
        int hoursecond = (hour - 12) * 3600;// 小时转化为秒钟总数
        int minsecond = min * 60;
        int totalsecond = hoursecond + minsecond + sec;
        float ahighmax = 5.185f; //AM水位最高位置
        float ay = 0.732f;  //AM水位最低位置
        float bhighmax = 6.263f; //PM水位最高位置
        float by = 0.14f;
        float speed = ahighmax / 43200; // 水位上升速度
        if (hour == 11 && min == 59 && sec == 59) {
            // Opacity is set on every frame of this second, while the jump is limited to the first
            // time because one is never cleared.
            GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
            if (!one) {
                one = true;
                transform.position = new Vector3(transform.position.x, bhighmax, transform.position.z);
            }
            if (this.transform.position.y <= ay) {
                transform.position = new Vector3(transform.position.x, ay, transform.position.z);
            } else {
                transform.position = new Vector3(transform.position.x, transform.position.y - by, transform.position.z);

            }
            return;
        }
        // 12:00:00 gives y = 0.732; 23:59:59 gives about 5.917.
        if (hour > 11) {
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
