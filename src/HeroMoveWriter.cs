using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One recorded run. Moves: 1 left, 2 stop, 3 right, 4 stop right, 5 jump, 11 freeze; the control
/// modes record velocity steps instead. Times count from the start of the run.
/// </summary>
public class HeroMoveWriter {
    List<int> moves = new List<int>();
    List<float> times = new List<float>();
    List<Vector2> speeds = new List<Vector2>();
    List<float> speedTimes = new List<float>();

    public void addStep(int move, float time) {
        moves.Add(move);
        times.Add(time);
    }

    public void addStep1(Vector2 speed, float time) {
        speeds.Add(speed);
        speedTimes.Add(time);
    }

    /// <summary>False while step n is not written yet.</summary>
    public bool getStep(int n, ref int move, ref float time) {
        if (n >= moves.Count) {
            return false;
        }
        move = moves[n];
        time = times[n];
        return true;
    }

    public bool getStep1(int n, ref Vector2 speed, ref float time) {
        if (n >= speeds.Count) {
            return false;
        }
        speed = speeds[n];
        time = speedTimes[n];
        return true;
    }
}
