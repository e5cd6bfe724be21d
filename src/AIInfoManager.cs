/// <summary>
/// Returns the first AIInfoData.datas group whose first entry has the given level id, or null if
/// none matches or the id is outside 0 to 62.
/// </summary>
public class AIInfoManager
{
    public static AIInfo[] GetAIInfosByLevelId(int levelId)
    {
        if (levelId >= 0 && levelId < 63)
        {
            for (int i = 0; i < AIInfoData.datas.Length; i++)
            {
                if (AIInfoData.datas[i][0].LevelId == levelId)
                {
                    return AIInfoData.datas[i];
                }

            }
        }

        return null;
    }
}
