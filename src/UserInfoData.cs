/*
 * Holds one user's profile data: whether an age was set and its value, guide and teaching view
 * counts, and earned medals.
 */
using System.Collections.Generic;

namespace DataClass
{
    /// <summary>
    /// 用户个人数据
    /// </summary>
    public class UserInfoData
    {
        public bool isSetUserAge;
        public int userAge;
        //看过随机模式引导和教学的次数
        public int ShowRandomInGuideTimes;
        public int ShowRandomTeachingTimes;
        //奖章
        public List<MedalData> medals = new List<MedalData>();
    }
}
