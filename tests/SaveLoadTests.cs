using System.IO;
using DataClass;
using UnityEngine;
using Xunit;

/// <summary>SaveLoadFileTool: first-run seeding from the bundled assets, saves, and a later run reading them back.</summary>
public class SaveLoadTests
{
    const string Levels = "{\"LevelConfig\":[{\"levelIndex\":0,\"isLock\":false,\"isPass\":false,\"levelStarsCount\":0,\"season\":0,\"fixVillageIndex\":0},"
        + "{\"levelIndex\":1,\"isLock\":true,\"isPass\":false,\"levelStarsCount\":0,\"season\":0,\"fixVillageIndex\":0}]}";
    const string User = "{\"isSetUserAge\":false,\"userAge\":0,\"ShowRandomInGuideTimes\":0,\"ShowRandomTeachingTimes\":0,\"medals\":[{\"medalIndex\":0,\"piece1\":0,\"piece2\":0,\"piece3\":0}]}";

    static void Run(string folder)
    {
        Scene.Restart(folder);
        Scene.Load("MainUI", () =>
        {
            SaveLoadFileTool tool = Build.Add<SaveLoadFileTool>("SaveLoadFileTool");
            Build.Set(tool, "txtAsset_LevelConfig", new TextAsset(Levels));
            Build.Set(tool, "txtAsset_UserInfo", new TextAsset(User));
        });
        Engine.Tick(0.02f);
    }

    [Fact]
    public void FirstRunSeedsTheDataFolderAndLaterRunsKeepWhatWasSaved()
    {
        string folder = Scene.NewRun();
        Run(folder);
        Assert.True(File.Exists(Path.Combine(folder, GlobalVariable.UserData_FileName)));
        Assert.Equal(2, MD.levelConfigData.LevelConfig.Count);
        Assert.True(MD.levelConfigData.LevelConfig[1].isLock);
        Assert.False(MD.userInfoData.isSetUserAge);

        MD.levelConfigData.LevelConfig[1].isLock = false;
        SaveLoadFileTool.SaveLevelData(new LevelData { levelIndex = 0, isPass = true, levelStarsCount = 3 });
        SaveLoadFileTool.SaveUserAgeData(6);
        SaveLoadFileTool.SaveUserMedalData(new MedalData { medalIndex = 0, piece2 = 1 });

        MD.levelConfigData = new LevelConfigData();
        MD.userInfoData = new UserInfoData();
        Run(folder);
        Assert.Equal(3, MD.levelConfigData.LevelConfig[0].levelStarsCount);
        Assert.False(MD.levelConfigData.LevelConfig[1].isLock);
        Assert.True(MD.userInfoData.isSetUserAge);
        Assert.Equal(6, MD.userInfoData.userAge);
        Assert.Equal(1, MD.userInfoData.medals[0].piece2);
    }
}
