namespace DataClass
{
    /// <summary>
    /// 单个关卡的数据
    /// </summary>
    public class LevelData
    {
        //关卡索引（从0开始）
        public int levelIndex;
        public bool isLock;
        public bool isPass;
        //获得的星星数
        public int levelStarsCount;
        //季节
        public int season;
        //修复村庄的索引
        public int fixVillageIndex;
    }
}
