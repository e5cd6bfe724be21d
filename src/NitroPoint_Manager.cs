/*
 * Places nitro pickups along the race track and respawns them after they are eaten. Setup
 * instantiates the manager and gives it the RaceManager. Start reads the selected track's points
 * and location strings, creates one pickup per character and sizes eatTimes to the total. Each
 * pickup is named with its index, which Eat parses to start a countdown. In normal races,
 * UpdateTimes ticks every second and reactivates pickups whose countdown reaches zero.
 */
using UnityEngine;
using System.Collections;

public class NitroPoint_Manager : MonoBehaviour
{
    public GameObject prefabNitro;
    RaceManager raceMgr;
    float [] eatTimes;
    int totalCount = 0;
    
    /// <summary>
    /// Fixed 20-slot arrays indexed by pickup number, the same number that is used as the object's
    /// name.
    /// </summary>
    GameObject[] nitroList = new GameObject[20];
    Transform[] nitroTrans = new Transform[20];

    const float SHAKE_ANGLE_MAX = -34f;
    const float SHAKE_ANGLE_MIN = 4f;
    const int NITRO_REFRESH_TIME = 5;

    Vector3 currentAngle = Vector3.zero;
    float SHAKE_ANGLE_SPEED = -5f;

    /// <summary>
    /// Each character of locations creates one pickup. L and R are shifted sideways by offset, and
    /// any other character is placed at the road center. Indices continue from totalCount, and the
    /// caller adds the returned count to it.
    /// </summary>
    int CreateNitro(WMSectionPositionInfo posInfo, float distance, string locations, GameObject prefab, Transform parent, float offset)
    {
        GameObject go = null;       
        int len = locations.Length;

        for (int i = 0; i < len; i++)
        {
            Vector3 position;
            char charLocation = GetPointLocation(locations[i]);

            switch (charLocation)
            {
                case 'L':
                    position = posInfo.position - posInfo.directionRight * offset;
                    break;
                case 'R':
                    position = posInfo.position + posInfo.directionRight * offset;
                    break;
                default:
                    position = posInfo.position;
                    break;
            }

            float groundDistance = RaceUtils.CaculateDistanceToCollider(position + Vector3.up * 50, -Vector3.up, RaceConst.LAYER_ROAD, 200f);

            // A ray cast down from 50 above finds the ground, and the pickup is placed one unit
            // above the hit point. For example, a ground distance of 50 puts it at +1.
            position += Vector3.up * (51f - groundDistance);

            go = (GameObject)Instantiate(prefab, position, Quaternion.LookRotation(posInfo.directionForward));

            // The name is the index that Eat parses back.
            go.name = (totalCount + i).ToString();
            go.transform.parent = parent;
            nitroList[totalCount + i] = go;
            nitroTrans[totalCount + i] = go.transform.GetChild(0);
        }
        return len;
    }

    /// <summary>
    /// other must be a pickup created here, because its name is parsed as an index. It stays hidden
    /// for NITRO_REFRESH_TIME ticks of UpdateTimes.
    /// </summary>
    public void Eat(GameObject other)
    {
        other.SetActive(false);
        int index = int.Parse(other.name);
        eatTimes[index] = NITRO_REFRESH_TIME;
    }

    public float[] GetEatTimes()
    {
        return eatTimes;
    }

    /// <summary>
    /// On reverse tracks the distance is measured from the other end, so a point at 300 on a road
    /// 1000 long becomes 700.
    /// </summary>
    float GetPointDistance(WMRaceWay way, float distance)
    {
        if(RaceManager.levelConfig.IsRacingReverse())
        {
            return way.sectionMgr.roadLength - distance;
        }
        return distance;
    }

    /// <summary>
    /// L and R swap on reverse tracks; other characters pass through unchanged.
    /// </summary>
    char GetPointLocation(char loc)
    {
        if (RaceManager.levelConfig.IsRacingReverse())
        {
            if (loc == 'L')
            {
                return 'R';
            }
            else if (loc == 'R')
            {
                return 'L';
            }
        }
        return loc;
    }

    public bool IsNitroPointExists(int index)
    {
        return eatTimes[index] <= 0;
    }

    /// <summary>
    /// Clears all countdowns and shows every pickup. CancelInvoke before InvokeRepeating keeps a
    /// single repeating timer running.
    /// </summary>
    public void Reset()
    {
        for (int i = 0; i < totalCount; i++)
        {
            eatTimes[i] = 0;
            nitroList[i].SetActive(true);
        }
        if (RaceManager.IsNormal)
        {
            CancelInvoke("UpdateTimes");
            InvokeRepeating("UpdateTimes", NITRO_REFRESH_TIME, 1f);
        }
    }

    /// <summary>
    /// state holds one entry per pickup. 1 shows the pickup and any other value hides it; eatTimes
    /// is not changed.
    /// </summary>
    public void SetEatTimes(System.Collections.ArrayList state)
    {
        for (int i = 0; i < totalCount; i++)
        {
            if((int)state[i] == 1)
            {
                nitroList[i].SetActive(true);
            }
            else
            {
                nitroList[i].SetActive(false);
            }
        }
    }

    public static NitroPoint_Manager Setup(RaceManager mgr)
    {
        GameObject managerObject = (GameObject)Instantiate(mgr.prefabNitroPointsManager);

        NitroPoint_Manager manager = managerObject.GetComponent<NitroPoint_Manager>();

        manager.raceMgr = mgr;
        
        return manager;
    }

    // Use this for initialization
    public void Start()
    {
        WMRaceWay way = raceMgr.raceway;

        // The sideways offset is 35% of the drivable width: a road 20 wide with sides 2 wide gives
        // (20 - 4) * 0.35 = 5.6.
        float offset = (way.RoadWidth - 2f * way.roadSideWidth) * 0.35f;

        TrackInfo track = LevelInfoManager.GetSelectedLevelInfo().TrackInfo;

        int [] points = track.N2OPoints;
        string [] locations = track.N2OCounts;

        WMSectionPositionInfo positionInfo = new WMSectionPositionInfo();

        // Points of zero or less are skipped. The first point with no matching section ends the
        // loop, so no later points are created.
        for (int i = 0; i < points.Length; i++)
        {
            if(points[i] > 0)
            {
                if (!way.FindSection(GetPointDistance(way, points[i]), positionInfo))
                {
                    Debug.Log("not found:" + points[i]);
                    break;
                }
                totalCount += CreateNitro(positionInfo, points[i], locations[i], prefabNitro, transform, offset);
            }
        }
        // Sized only after all pickups have been counted.
        eatTimes = new float[totalCount];

        if(RaceManager.IsNormal)
        {
            InvokeRepeating("UpdateTimes", NITRO_REFRESH_TIME, 1f);
        }
    }

    /// <summary>
    /// Each call subtracts 1 from every running countdown, so a countdown set to 5 shows the pickup
    /// again on the fifth tick.
    /// </summary>
    protected void UpdateTimes()
    {
        for (int i = 0; i < totalCount; i++)
        {
            if (eatTimes[i] > 0)
            {
                eatTimes[i]--;
                if(eatTimes[i] <= 0)
                {
                    nitroList[i].SetActive(true);
                }
            }
        }
    }
}
