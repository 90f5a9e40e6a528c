/*
 * Drives the clock's scripts through the stub engine: each test builds the example's scene, sends
 * Update one object at a time and compares sprite names, alphas and positions with values worked
 * out here from the local time. AtHour moves the process's time zone so that a chosen hour is the
 * local one, and must come before each Frame whose time should fall in that hour. Frame returns
 * the second its Update ran in, and Rise and OnFrame turn such a time into expected heights and
 * marker places. Several tests wait on the real clock, up to 75 seconds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

// One class, so that the tests run one at a time: the time zone they set is the whole process's.
public class ClockTests {
    [Fact]
    public void DigitClockShowsTheHourOfTheHalfDayAndTheMinute() {
        // Noon is included because 12 % 12 gives 0: at 12:07 the digits must read 0007, at 10:07
        // they read 1007.
        foreach (int hour in new[] { 10, 12 }) {
            AtHour(hour);
            List<GameObject> scene = Scene.Build();
            DateTime seen = Frame(Find(scene, "TimeController"));
            string shown = string.Concat(new[] { "ho10", "ho1", "mi10", "mi1" }.Select(name => Find(scene, name).GetComponent<SpriteRenderer>().sprite.name));
            Assert.Equal((seen.Hour % 12).ToString("00") + seen.Minute.ToString("00"), shown);
        }
    }

    [Fact]
    public void AmSignsAreOpaqueBeforeNoonAndPmSignsFromNoon() {
        // One scene through noon and back, so that a sign that keeps its last alpha is seen.
        List<GameObject> scene = Scene.Build();
        // The expected alpha comes from the hour Frame saw, not the one set, so it stays right if
        // the wall clock's hour turns between AtHour and the frame.
        foreach (int hour in new[] { 11, 12, 11 }) {
            AtHour(hour);
            foreach (string name in new[] { "TimeA", "SunsetFader", "TimeP", "HourFadePm" }) {
                bool am = Frame(Find(scene, name)).Hour < 12;
                bool amSign = name == "TimeA" || name == "SunsetFader";
                Assert.Equal(am == amSign ? 1f : 0f, Alpha(Find(scene, name)));
            }
        }
    }

    [Fact]
    public void SecondsMarkersStepRoundTheHalfDaysFrameAndFlashInTurn() {
        // One scene per half day, so that each scene's markers only ever see hour 11 or hour 12
        // while the time zone switches between them.
        List<GameObject>[] scenes = { Scene.Build(), Scene.Build() };
        bool sawTenth = false, sawOther = false;
        // Every ten seconds bring a second that is a multiple of ten, so 12 seconds are enough to
        // see both kinds.
        DateTime deadline = DateTime.UtcNow.AddSeconds(12);
        while (!(sawTenth && sawOther)) {
            Assert.True(DateTime.UtcNow < deadline, "no tenth second seen");
            for (int half = 0; half < 2; half++) {
                AtHour(half == 0 ? 11 : 12);
                foreach (string name in new[] { "secondG", "secondOr" }) {
                    GameObject marker = Find(scenes[half], name);
                    DateTime seen = Frame(marker);
                    bool tenth = seen.Second % 10 == 0;
                    Assert.Equal(tenth == (name == "secondOr") ? 1f : 0f, Alpha(marker));
                    (float x, float y) = OnFrame(seen.Second, seen.Hour < 12 ? -4.603f : 0.459f);
                    Assert.Equal(x, Position(marker).x, 0.01);
                    Assert.Equal(y, Position(marker).y, 0.01);
                    sawTenth |= tenth;
                    sawOther |= !tenth;
                }
            }
            Thread.Sleep(100);
        }
    }

    [Fact]
    public void MinuteDropFallsFasterDuringSeconds59And0StopsAndReturnsAtSecond10() {
        var drops = new List<(int hour, float x, GameObject drop, List<(int second, float y)> seen)>();
        foreach ((int hour, float x) in new[] { (10, -3.302f), (12, 3.302f) }) {
            AtHour(hour);
            GameObject drop = Find(Scene.Build(), "TimedDrop");
            drop.SendMessage("Start");
            Assert.Equal(new Vector3(x, -2.356f, 0f), Position(drop));
            drops.Add((hour, x, drop, new List<(int second, float y)>()));
        }
        // Up to 60 seconds may pass waiting for second 59, then about 11 more until second 10.
        DateTime deadline = DateTime.UtcNow.AddSeconds(75);
        // Offsets are whole hours, so the second read here is the same in any zone AtHour sets.
        while (DateTime.Now.Second != 59) {
            Thread.Sleep(10);
        }
        // A drop stops getting Updates once its last sample is at second 10, so its final height
        // is the one at that second.
        while (drops.Any(d => d.seen.Count == 0 || d.seen[^1].second != 10)) {
            Assert.True(DateTime.UtcNow < deadline, "second 10 not reached");
            foreach (var d in drops.Where(d => d.seen.Count == 0 || d.seen[^1].second != 10)) {
                AtHour(d.hour);
                d.seen.Add((Frame(d.drop).Second, Position(d.drop).y));
                Assert.Equal(d.x, Position(d.drop).x);
            }
            Thread.Sleep(1000 / 60);
        }
        foreach (var d in drops) {
            // Each frame within second 59 or 0 falls further than the one before, down to the floor.
            var steps = new List<float>();
            for (int i = 1; i < d.seen.Count; i++) {
                // Steps are taken only between samples in the same second 59 or 0, and only while
                // the earlier sample is still at or above -4.33, so samples resting at the floor
                // give none.
                if (d.seen[i].second == d.seen[i - 1].second && d.seen[i].second is 59 or 0 && d.seen[i - 1].y >= -4.33f) {
                    steps.Add(d.seen[i - 1].y - d.seen[i].y);
                }
            }
            Assert.True(steps.Count > 2);
            Assert.All(steps.Zip(steps.Skip(1)), pair => Assert.True(pair.Second > pair.First));
            float[] still = d.seen.Where(s => s.second >= 2 && s.second <= 9).Select(s => s.y).Distinct().ToArray();
            Assert.True(still.Length == 1 && still[0] < -4.33f, "not stopped at the floor through seconds 1 to 9");
            Assert.Equal(-2.356f, d.seen[^1].y);
        }
    }

    [Fact]
    public void HalfDayWaterShowsInItsHalfAndRisesWithItsSeconds() {
        foreach (int hour in new[] { 10, 12 }) {
            AtHour(hour);
            List<GameObject> scene = Scene.Build();
            foreach (string name in new[] { "waterfad", "waterfpd" }) {
                GameObject water = Find(scene, name);
                DateTime seen = Frame(water);
                bool shows = (seen.Hour < 12) == (name == "waterfad");
                Assert.Equal(shows ? 1f : 0f, Alpha(water));
                if (shows) {
                    // At 10:00:00, for example, Rise is 36000 * 5.185 / 43200, about 4.321, so the
                    // water stands near 5.053; at noon it is back at 0.732.
                    Assert.Equal(0.732f + Rise(seen), Position(water).y, 0.001);
                }
            }
        }
    }

    [Fact]
    public void TideWaterRisesThroughOneHalfDayAndFallsThroughTheOtherMirrored() {
        foreach (int hour in new[] { 11, 12 }) {
            AtHour(hour);
            List<GameObject> scene = Scene.Build();
            foreach (string name in new[] { "waterta", "watertp" }) {
                GameObject water = Find(scene, name);
                DateTime seen = Frame(water);
                bool rising = (seen.Hour < 12) == (name == "waterta");
                // The falling water mirrors the rising one: at 11:30:00 Rise is about 4.969, so
                // waterta stands near 0.340 and watertp near -4.413.
                Assert.Equal(-4.629f + (rising ? Rise(seen) : 5.185f - Rise(seen)), Position(water).y, 0.001);
            }
        }
    }

    [Fact]
    public void BubblesRespawnAtTheHeightOfTheTimeFallRiseBackAndHide() {
        // Not 12: in the first minutes of the half day the height is at the floor, where a bubble
        // that falls respawns and hides in the same frame.
        foreach (int hour in new[] { 11, 13 }) {
            AtHour(hour);
            List<GameObject> scene = Scene.Build();
            foreach (string name in new[] { "bubbleA", "bubbleB", "bubbleC", "bubbleD", "bubbleE" }) {
                GameObject bubble = Find(scene, name);
                DateTime seen = Frame(bubble);
                // Each half day has its own respawn column; a respawn is recognized by x being
                // exactly this value.
                float start = seen.Hour < 12 ? -1.91f : 2.22f;
                for (int frame = 0; Position(bubble).x != start; frame++) {
                    Assert.True(frame < 20000, name + " never respawned");
                    seen = Frame(bubble);
                }
                float height = -2.08f + Rise(seen);
                Assert.Equal(height, Position(bubble).y, 0.001);
                float lowest = height;
                int lowestFrame = 0, lastDrift = 0;
                bool shown = false;
                for (int frame = 0; !(shown && Alpha(bubble) == 0f); frame++) {
                    Assert.True(frame < 20000, name + " never hid");
                    float x = Position(bubble).x;
                    Frame(bubble);
                    shown |= Alpha(bubble) == 1f;
                    if (Position(bubble).x == start) {
                        // Respawned: the fall starts again.
                        (lowest, lowestFrame, lastDrift) = (Position(bubble).y, frame, frame);
                    }
                    if (Position(bubble).y <= lowest) {
                        (lowest, lowestFrame) = (Position(bubble).y, frame);
                    }
                    if (Math.Abs(Position(bubble).x - x) > 0.001f) {
                        lastDrift = frame;
                    }
                }
                Assert.True(lowest < height - 0.01f, name + " did not fall");
                // The rise follows the fall, which drifts sideways: the lowest point is where the drift ends.
                Assert.True(lowestFrame >= lastDrift - 1, name + " rose while it fell");
                Assert.InRange(Position(bubble).y, height - 0.001f, height + 0.05f);
            }
        }
    }

    [Fact]
    public void ExampleRunsTheSceneAndPrintsEachSpriteOnceASecond() {
        List<GameObject> scene = Scene.Build();
        StringWriter output = new StringWriter();
        // 1.5 seconds give prints at elapsed 0 and 1, each a time line plus one line per object.
        Scene.Run(scene, 1.5, output);
        // Splitting on the line feed and trimming drops any carriage return and the two-space
        // indent, so each object line starts with its name.
        string[] lines = output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        Assert.Equal(2 * (1 + scene.Count), lines.Length);
        DateTime printed = DateTime.Parse(lines[0]);
        Assert.Equal(scene.Select(go => go.name), lines.Skip(1).Take(scene.Count).Select(line => line.Split(' ')[0]));
        // lines[1] is the TimeController's, whose text holds the hour of the half day: a time line
        // of 14:05:03 expects it to end in sprite 02:05.
        Assert.EndsWith($"sprite {printed.Hour % 12:00}:{printed.Minute:00}", lines[1]);
        // Start put the drop in its column.
        Assert.Matches(@"^TimedDrop +position \( *-?3\.302,", lines.First(line => line.StartsWith("TimedDrop ")));
    }

    // Sets the process's time zone so that the local hour is the one given.
    static void AtHour(int hour) {
        // The hour difference is taken modulo 24 and above 14 wraps to a negative offset: wanting
        // hour 10 at 20 UTC gives 14, wanting hour 11 gives 15 and so -9.
        int offset = ((hour - DateTime.UtcNow.Hour) % 24 + 24) % 24;
        if (offset > 14) {
            offset -= 24;
        }
        // Etc/GMT names carry the opposite sign, so Etc/GMT-14 is fourteen hours ahead of UTC;
        // offsets stay within -9 to 14, which such names cover.
        Environment.SetEnvironmentVariable("TZ", "Etc/GMT" + (offset > 0 ? "-" : "+") + Math.Abs(offset));
        // Without clearing the cache, DateTime.Now would keep using the previous zone.
        TimeZoneInfo.ClearCachedData();
    }

    // Runs one frame and returns the local time, to the second, that Update saw.
    static DateTime Frame(GameObject go) {
        while (true) {
            DateTime before = DateTime.Now;
            go.SendMessage("Update");
            DateTime after = DateTime.Now;
            // If the second changed during the Update, the frame is run again, so one call can
            // send several Updates; the returned time is in the same second the last Update saw.
            if (before.Ticks / TimeSpan.TicksPerSecond == after.Ticks / TimeSpan.TicksPerSecond) {
                return before;
            }
        }
    }

    // How far the water and the bubbles have risen: 5.185 over the seconds of a half day.
    static float Rise(DateTime time) {
        // Hour % 12 makes 13:00 count as 1:00; at 11:00:00, 39600 seconds give about 4.753.
        return (time.Hour % 12 * 3600 + time.Minute * 60 + time.Second) * 5.185f / 43200;
    }

    // Where a seconds marker stands: 60 steps a minute round a frame 4.146 wide and 6.218 high,
    // from the middle of its bottom edge to the left, up, right and down.
    static (float x, float y) OnFrame(int second, float left) {
        // Shifting by 54 puts second 6 at step 0, the bottom-left corner, and second 0 at step 54,
        // six steps left of the right edge, the bottom's middle; second 30 is step 24, the top's
        // middle.
        int step = (second + 54) % 60;
        float across = 4.146f / 12, up = 6.218f / 18, bottom = -2.37f, top = 3.85f, right = left + 4.146f;
        if (step <= 18) {
            return (left, bottom + step * up);
        }
        if (step <= 30) {
            return (left + (step - 18) * across, top);
        }
        if (step <= 48) {
            return (right, top - (step - 30) * up);
        }
        return (right - (step - 48) * across, bottom);
    }

    static GameObject Find(List<GameObject> scene, string name) => scene.Single(go => go.name == name);

    static float Alpha(GameObject go) => go.GetComponent<SpriteRenderer>().color.a;

    static Vector3 Position(GameObject go) => go.transform.position;
}
