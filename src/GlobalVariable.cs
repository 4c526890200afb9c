/*
 * Static settings read across the program: socket connection settings, a Resources path and
 * save-file names, command strings sent to the magic stone, platform hint texts, shared
 * WaitForSeconds objects, counts for the random and endless modes, and two 60-entry tables of
 * Lose3StarTime. Every member is a public static field, not const or readonly, so any code can
 * reassign one at run time and all readers see the change. The class derives from MonoBehaviour,
 * but nothing here needs an instance.
 */
using UnityEngine;

public class GlobalVariable : MonoBehaviour {
    //websocket的密码
    public static string WebSocket_Password = "YOUR_WEBSOCKET_PASSWORD";
    //websocket的地址
    public static string WebSocket_Url = "ws://192.168.4.1:3307";
    //修复村庄模型的位置
    public static string FixModels_Path = "MainUI/VillageDestroyFixModels";
    //用户关卡数据写入文本的名字
    public static string UserData_FileName = "UserLevelData.txt";
    //用户个人数据写入文本的名字
    public static string UserInfo_FileName = "UserInfoData.txt";

    //点亮绿灯的指令
    public static string StoneInstruct_LightUpGreenLed = "led_go(";
    //点亮红灯的指令
    public static string StoneInstruct_LightUpRedLed = "error(";
    //关闭魔法石的指令
    public static string StoneInstruct_LightOffLed = "led(0)";

    public static string StoneInstruct_BatteryInfo = "power()";

    public static string StoneRefreshData = "nodes()";

    public static int Int_TotalTimeCount = 999;
    /*********魔法石通信*********/
    public static string StoneHeartBeat = "0";
    public static string StoneLed = "led";

    public static string Stone_GCCollect = "gc.collect()";

    public static string OpenBuyURL = @"http://www.toyshop.example/buy.php";

    //根据不同的硬件进行不同的提示
    public static string TVInfo = "使用遥控器  \"左\"   \"右\"  键进行翻页，按  \"返回\"  键可返回上一级页面";
    public static string PhoneInfo = "滑动屏幕进行翻页，按返回按钮可返回上一级页面";

    /// <summary>
    /// A coroutine can yield the same WaitForSeconds instance repeatedly. Sharing these avoids
    /// allocating a new object for each wait; they are created once, when the class is first used.
    /// </summary>
    public static WaitForSeconds WaitForOneSeconds =new WaitForSeconds(1);
    public static WaitForSeconds WaitForPointOneSeconds = new WaitForSeconds(0.1f);
    public static WaitForSeconds WaitForPointTwoSeconds = new WaitForSeconds(0.2f);
    public static WaitForSeconds WaitForPointThreeSeconds = new WaitForSeconds(0.3f);
    public static WaitForSeconds WaitForPointFourSeconds = new WaitForSeconds(0.4f);
    public static WaitForSeconds WaitForPointFiveSeconds = new WaitForSeconds(0.5f);
    public static WaitForSeconds WaitForPointSixSeconds = new WaitForSeconds(0.6f);

    /*********Level通用数据*********/
    public static int LevelRandomCount = 6;
    public static int LevelEndlessRandomCount = 5;
    //随机模式的引导和教学只在前几次显示
    public static int ShowRandomGuideTimes = 3;
    /// <summary>
    /// This holds 60 entries, written as 12 rows of 5, each built from three integers.
    /// </summary>
    public static Lose3StarTime[] Lose3StarTime =new Lose3StarTime[]
    {
        new Lose3StarTime(20,15,10),  new Lose3StarTime(30,20,10),  new Lose3StarTime(30,20,15),  new Lose3StarTime(30,20,15),  new Lose3StarTime(30,20,15),
        new Lose3StarTime(40,30,20),  new Lose3StarTime(40,30,20),  new Lose3StarTime(40,30,20),  new Lose3StarTime(40,30,20),  new Lose3StarTime(40,30,20),
        new Lose3StarTime(50,40,30),  new Lose3StarTime(50,40,30),  new Lose3StarTime(50,40,30),  new Lose3StarTime(50,40,30),  new Lose3StarTime(50,40,30),
        new Lose3StarTime(50,40,30),  new Lose3StarTime(40,30,20),  new Lose3StarTime(60,45,30),  new Lose3StarTime(60,50,40),  new Lose3StarTime(40,30,20),
        new Lose3StarTime(60,50,40),  new Lose3StarTime(70,60,50),  new Lose3StarTime(70,60,50),  new Lose3StarTime(70,60,50),  new Lose3StarTime(70,60,50),
        new Lose3StarTime(80,70,50),  new Lose3StarTime(80,70,50),  new Lose3StarTime(80,70,50),  new Lose3StarTime(80,70,50),  new Lose3StarTime(80,70,50),
        new Lose3StarTime(50,40,30),  new Lose3StarTime(80,70,50),  new Lose3StarTime(80,70,50),  new Lose3StarTime(80,70,50),  new Lose3StarTime(90,80,60),
        new Lose3StarTime(90,80,60),  new Lose3StarTime(100,90,70),  new Lose3StarTime(100,90,70), new Lose3StarTime(100,90,70),  new Lose3StarTime(80,70,60),
        new Lose3StarTime(120,100,80),new Lose3StarTime(120,100,80), new Lose3StarTime(120,100,80),new Lose3StarTime(120,100,80), new Lose3StarTime(120,100,80),
        new Lose3StarTime(60,50,40),  new Lose3StarTime(120,100,80),  new Lose3StarTime(130,110,80),  new Lose3StarTime(130,110,80),  new Lose3StarTime(130,110,80),
        new Lose3StarTime(140,120,100),  new Lose3StarTime(140,120,100),  new Lose3StarTime(180,150,100),  new Lose3StarTime(120,100,80),  new Lose3StarTime(140,120,100),
        new Lose3StarTime(120,100,80),  new Lose3StarTime(160,140,120),  new Lose3StarTime(180,150,100),  new Lose3StarTime(180,150,100),  new Lose3StarTime(180,150,100),
    };
    /// <summary>
    /// Uses the same element type as the table above and also holds 60 entries, so one index
    /// reaches the matching entry in both.
    /// </summary>
    public static Lose3StarTime[] Lose2StarTime = new Lose3StarTime[]
    {
        new Lose3StarTime(25,20,15),  new Lose3StarTime(40,30,15),    new Lose3StarTime(40,30,15),  new Lose3StarTime(40,30,20),  new Lose3StarTime(40,30,20),
        new Lose3StarTime(50,40,30),  new Lose3StarTime(50,40,30),    new Lose3StarTime(50,40,30),  new Lose3StarTime(50,40,30),  new Lose3StarTime(50,40,30),
        new Lose3StarTime(60,50,40),  new Lose3StarTime(60,50,40),   new Lose3StarTime(60,50,40),  new Lose3StarTime(60,50,40),  new Lose3StarTime(60,50,40),
        new Lose3StarTime(60,50,40),  new Lose3StarTime(50,40,30),    new Lose3StarTime(80,60,40),  new Lose3StarTime(80,60,50),  new Lose3StarTime(60,45,30),
        new Lose3StarTime(80,60,50),  new Lose3StarTime(90,80,60),    new Lose3StarTime(90,80,60),  new Lose3StarTime(90,80,60),  new Lose3StarTime(90,80,60),
        new Lose3StarTime(90,80,60),  new Lose3StarTime(90,80,60),   new Lose3StarTime(90,80,60),  new Lose3StarTime(90,80,60),  new Lose3StarTime(90,80,60),
        new Lose3StarTime(60,50,40),  new Lose3StarTime(100,85,65),   new Lose3StarTime(100,85,65),  new Lose3StarTime(100,85,65),  new Lose3StarTime(100,90,70),
        new Lose3StarTime(100,90,70), new Lose3StarTime(120,100,80),  new Lose3StarTime(120,100,80), new Lose3StarTime(120,100,80),new Lose3StarTime(100,90,80),
        new Lose3StarTime(150,120,100),new Lose3StarTime(150,120,100), new Lose3StarTime(150,120,100),new Lose3StarTime(150,120,100), new Lose3StarTime(150,120,100),
         new Lose3StarTime(80,70,60),  new Lose3StarTime(150,120,100),  new Lose3StarTime(150,120,100),  new Lose3StarTime(150,120,100),  new Lose3StarTime(150,120,100),
        new Lose3StarTime(160,140,120),  new Lose3StarTime(160,140,120),  new Lose3StarTime(210,180,120),  new Lose3StarTime(150,120,100),  new Lose3StarTime(160,140,120),
        new Lose3StarTime(150,120,100),  new Lose3StarTime(180,150,100),  new Lose3StarTime(200,180,130),  new Lose3StarTime(200,180,130),  new Lose3StarTime(200,180,130),
    };
}
