/// <summary>
/// 网址常量
/// </summary>
public class ConstURL
{
    //购买魔法石的网页
    public static string STONEVILLAGE_BUY_URL = GlobalVariable.OpenBuyURL;
    //领取奖章（参与签名）
    public static string STONEVILLAGE_MEDAL_GET = "http://www.toyshop.example/medal.php";
    //领取奖章的二维码地址
    public static string STONEVILLAGE_MEDAL_HASH = "http://www.toyshop.example/medal.php?version=";
}
