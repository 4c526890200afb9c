/*
 * Holds every level's LevelData in one list, which is empty rather than null once constructed.
 */
using System.Collections.Generic;

namespace DataClass
{
    /// <summary>
    /// 关卡配置（存档文件与内置TextAsset的Json结构）
    /// </summary>
    public class LevelConfigData
    {
        public List<LevelData> LevelConfig = new List<LevelData>();
    }
}
