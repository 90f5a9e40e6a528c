using UnityEngine;

public class waterta : MonoBehaviour {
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
        float maxY = 5.185f; //水位最高位置
        float min_y0 = -4.629f;  //水位最低位置
        // Same rise rate as the other water sprites: 5.185 over 43200 seconds.
        float speed = maxY / 43200; // 水位上升速度
        // Rises through the morning from -4.629 to about 0.556 at noon.
        if (hour <= 11) {
            float upY = totalsecond * speed;
            transform.position = new Vector3(transform.position.x, min_y0 + upY, transform.position.z);
        } else {
            // In the afternoon upY grows from 0 to 5.185, so the level falls back to -4.629 by
            // midnight.
            float upY = totalsecond * speed - maxY;
            transform.position = new Vector3(transform.position.x, min_y0 + (maxY - upY), transform.position.z);
        }
    }

}
