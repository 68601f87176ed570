using System.Collections.Generic;
using UnityEngine;

public class FortuneWheelManager : MonoBehaviour
{
    private bool _isStarted;
    private float _finalAngle;
    private float _startAngle;
    private float _currentLerpRotationTime;
    public GameObject Circle;
    public SlotMachine slotMachine;
    public RandomRewardPosition randomrewardPosition;
    private float randomFinalAngle;

    /// <summary>
    /// 28 equal sectors, 360 / 28 = 12.857142 degrees apart; indexAngle is a 1-based index into
    /// this table.
    /// </summary>
    private float[] _sectorsAngles = new float[]
    {
        0,
        12.857142f,
        25.714285f,
        38.57143f,
        51.42857f,
        64.28571f,
        77.14286f,
        90,
        102.85714f,
        115.71429f,
        128.57143f,
        141.42857f,
        154.28572f,
        167.14285f,
        180,
        192.85715f,
        205.71428f,
        218.57143f,
        231.42857f,
        244.28572f,
        257.14285f,
        270,
        282.85715f,
        295.7143f,
        308.57144f,
        321.42856f,
        334.2857f,
        347.14285f
    };

    public static int indexAngle = 20;
    public List<int> indexes = new List<int>();
    private int fullCircles = 5;

    /// <summary>
    /// Starts the spin toward the current indexAngle. One second later Invoking picks the new
    /// layout and outcome and replaces _finalAngle, and Update's lerp follows the new target from
    /// then on.
    /// </summary>
    public void TurnWheel()
    {
        _currentLerpRotationTime = 0f;

        Invoke("Invoking",1);

        randomFinalAngle = _sectorsAngles[indexAngle-1];
        // A negative angle turns the wheel through five full turns plus the sector offset. For
        // example, indexAngle 20 gives -(1800 + 244.28572) = -2044.28572.
        _finalAngle = -(fullCircles * 360 + randomFinalAngle);
        _isStarted = true;

    }

    void Update()
    {
        if (!_isStarted)
            return;

        float reachTime = 4f;
        _currentLerpRotationTime += Time.deltaTime;

        if (_currentLerpRotationTime > reachTime || Circle.transform.eulerAngles.z == _finalAngle)
        {
            _currentLerpRotationTime = reachTime;
            _isStarted = false;
            // C# % keeps the sign, so -2044.28572 becomes -244.28572 and the next spin starts from
            // the same visible orientation.
            _startAngle = _finalAngle % 360;
            slotMachine.GiveReward();
            SoundManager.instance.StopWheelSpin();
        }

        float t = _currentLerpRotationTime / reachTime;
        // Smootherstep (6t^5 - 15t^4 + 10t^3) makes the wheel start and stop with zero speed.
        t = t * t * t * (t * (6f * t - 15f) + 10f);


        float angle = Mathf.Lerp(_startAngle, _finalAngle, t);
        Circle.transform.eulerAngles = new Vector3(0, 0, angle);
    }

    public void Invoking()
    {
        // Order matters: SetProbability searches rewardImageList by sprite, so the layout must be
        // rebuilt before it runs.
        randomrewardPosition.FindRandomPositionForGiftPlacment();
        slotMachine.SetProbability();
        randomFinalAngle = _sectorsAngles[indexAngle-1];
        _finalAngle = -(fullCircles * 360 + randomFinalAngle);
    }

}
