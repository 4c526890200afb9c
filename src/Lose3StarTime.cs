/// <summary>
/// 关卡失去星星的时间（秒），按用户年龄取x、y、z
/// </summary>
public class Lose3StarTime
{
    public int x;
    public int y;
    public int z;

    /// <summary>
    /// Stores the three values as given, with no range or order checks.
    /// </summary>
    public Lose3StarTime(int x, int y, int z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }
}
