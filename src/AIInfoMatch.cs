/// <summary>
/// An AIInfo whose base fields are all set from constructor arguments, while its RoleInfo is
/// attached later through SetRoleInfo. The RoleInfo override returns whatever was last stored, so
/// it is null until SetRoleInfo runs.
/// </summary>
public class AIInfoMatch : AIInfo
{
    public AIInfoMatch(int id, int gid, int levelId, int aiLevel, int carId, int carPaintId, 
                        int aiGroup, int aiCompensate, int aiRotate, int ain2oAmount, string aiRhythmType, int aiCrush, int aiBlock, int aiUnfollow, 
                        int maxSpeed, int accele)
    {
        mId = id;
        mGID = gid;
        mLevelId = levelId;

        mAILevel = aiLevel;
        mCarId = carId;
        mCarPaintId = carPaintId;

        mAIGroup = aiGroup;
        mAIRotate = aiRotate;
        mAIRhythmType = aiRhythmType;
        mAICompensate = aiCompensate;
        mAIN2OAmount = ain2oAmount;

        mAICrush = aiCrush;
        mAIBlock = aiBlock;
        mAIUnfollow = aiUnfollow;


        mMaxSpeed = maxSpeed;
        mAccele = accele;
    }

    /// <summary>
    /// Replaced on each SetRoleInfo call, with no null check.
    /// </summary>
    private RoleInfo roleInfo;
    public void SetRoleInfo(RoleInfo info)
    {
        roleInfo = info;
    }

    public override RoleInfo RoleInfo
    {
        get
        {
            return roleInfo;
        }
    }
}
