/*
 * Holds one medal's index and three piece flags, each set to 1 once earned.
 */
namespace DataClass
{
    /// <summary>
    /// 奖章数据：三块碎片都获得时奖章完整
    /// </summary>
    public class MedalData
    {
        public int medalIndex;
        public int piece1;
        public int piece2;
        public int piece3;
    }
}
