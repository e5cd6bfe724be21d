/*
 * Describes one race: its level, lap count, track model name, driving direction and the AI
 * opponents' vehicles. Three GetLevelConfig factories build it from different sources: the level
 * AI tables, a server AI response, or parallel lists of brand, paint and name values. Each factory
 * turns the level's IsReverse flag into a RoadDirection.
 */
using System.Collections.Generic;
using UnityEngine;

public class RaceConfig
{
    public int circles;

    public string roadName;

    public RaceConst.RoadDirection direction;

    /// <summary>
    /// Null or empty means a race with no AI; GetAICount treats null as zero.
    /// </summary>
    public VehicleInfo[] AIs = null;

    public LevelInfo info = null;


    public RaceConfig(LevelInfo info, int mode, int circles, string roadName,
        RaceConst.RoadDirection direction, VehicleInfo[] ais)
    {
        this.info = info;
        this.circles = circles;
        this.roadName = roadName;
        this.direction = direction;
        this.AIs = ais;
    }

    public int GetAICount()
    {
        if (this.AIs == null)
        {
            return 0;
        }
        return this.AIs.Length;
    }

    public static RaceConfig GetLevelConfig(LevelInfo info, VehicleInfo car)
    {
        List<VehicleInfo> aiList = new List<VehicleInfo>();
        int levelId =  info.Id;
        // Only level ids up to 63 get AIs from the AI table; higher ids produce an empty opponent
        // array.
        if (levelId <= 63)
        {
            AIInfo[] aiInfos = AIInfoManager.GetAIInfosByLevelId(levelId);
            if (aiInfos != null)
            {
                int aiCount = aiInfos.Length;
                // Walks the table from the end, so AIs are added in reverse of their table order.
                for (int i = aiCount - 1; i >= 0; i--)
                {
                    aiList.Add(new VehicleInfo(aiInfos[i], car));
                }
            }
        }

        VehicleInfo[] ais = aiList.ToArray();

        // IsRacingReverse relies on the direction stored here.
        return new RaceConfig(info, info.RaceType.Id, info.RoundAmount, info.TrackInfo.ModelName, info.IsReverse? RaceConst.RoadDirection.Reverse : RaceConst.RoadDirection.Positive, ais);
    }

    public static RaceConfig GetLevelConfig(LevelInfoMatch info, VehicleInfo car, ResponseAIInfo ais, EntityAwardRank match)
    {
        List<VehicleInfo> aiList = new List<VehicleInfo>();
        // The loop index is passed as the id to GetAIInfoMatchById and also indexes aiList for the
        // name, so both must address the same entry.
        for (int i = 0; i < ais.aiList.Count; i++)
        {
            AIInfoMatch ai = ais.GetAIInfoMatchById(i);
            RoleInfoMatch role = new RoleInfoMatch();
            role.SetName(ais.aiList[i].aiName);
            ai.SetRoleInfo(role);
            aiList.Add(new VehicleInfo(ai, car));
        }

        return new RaceConfig(info, info.RaceType.Id, info.RoundAmount, info.TrackInfo.ModelName, info.IsReverse ? RaceConst.RoadDirection.Reverse : RaceConst.RoadDirection.Positive, aiList.ToArray());
    }

    /// <summary>
    /// Builds aiCount synthetic AIs from parallel lists indexed by position. Each list needs at
    /// least aiCount elements, pbBrand and pbPaint must hold boxed ints and pbName must hold
    /// strings for the casts to succeed.
    /// </summary>
    public static RaceConfig GetLevelConfig(LevelInfoMatch info, VehicleInfo car, EntityAwardRank match, int aiCount, System.Collections.ArrayList pbBrand, System.Collections.ArrayList pbPaint, System.Collections.ArrayList pbName, System.Collections.ArrayList pbTopSpeed)
    {
        List<VehicleInfo> aiList = new List<VehicleInfo>();
        for (int i = 0; i < aiCount; i++)
        {
            // Ids count up from fixed bases, e.g. the third AI (i = 2) gets id 443 and car info id
            // 23444; every other tuning value is the same for all of them.
            int id = 441 + i;
            int carInfoId = 23442 + i;
            int levelId = 0;
            int aiLevel = 8;
            // Brand values are global ids, converted to car ids through CarInfoManager.
            int carId = CarInfoManager.GetCarIdByGID((int)pbBrand[i]);
            int paintId = (int)pbPaint[i];
            int aiGroup = 0;
            int aiCompensate = -1;
            string rhythmType = "Lead";
            int aiRotate = 3;
            int n2oAmount = 0;
            int crush = 0;

            int block = 0;
            int unfollow = 0;
            int maxSpeed = 0;
            int accele = 0;

            AIInfoMatch ai = new AIInfoMatch(id, carInfoId, levelId, aiLevel, carId,
                paintId, aiGroup, aiCompensate, aiRotate, n2oAmount,
                rhythmType, crush, block, unfollow, maxSpeed, accele);
            RoleInfoMatch role = new RoleInfoMatch();
            role.SetName((string)  pbName[i]);
            ai.SetRoleInfo(role);
            aiList.Add(new VehicleInfo(ai, car));
        }

        return new RaceConfig(info, info.RaceType.Id, info.RoundAmount, info.TrackInfo.ModelName, info.IsReverse ? RaceConst.RoadDirection.Reverse : RaceConst.RoadDirection.Positive, aiList.ToArray());
    }

    public bool IsRacingReverse()
    {
        return this.direction == RaceConst.RoadDirection.Reverse;
    }
}
