/*
 * Starts the game on a chosen scene, using either a new data folder or one that was kept, and
 * checks three things. The first is Loading's progress bar and the scene it opens. The second is
 * the player data a first run seeds, and what a second run in the same folder reads back after a
 * quit. The third is the developer scene's tweens and its random-mode button.
 */
using System.IO;
using DataClass;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Loading, the player's data and src's developer scripts, from the start as the player runs them.</summary>
public class StartTests
{
    static T Find<T>() where T : Object { return Object.FindObjectOfType<T>(); }

    static string StartAt(string scene, string folder = null)
    {
        folder = folder ?? Scene.NewRun();
        Program.Start(folder, "ws://127.0.0.1:1");
        Program.Run("scene " + scene);
        Engine.Tick(0.02f);
        return folder;
    }

    [Fact]
    public void LoadingFillsTheBarPreloadsAndOpensTheTargetScene()
    {
        StartAt("Loading");
        Image bar = (Image)Build.Get(Find<GameLoadingController>(), "img_Progress");
        // The bar shows partial progress within 2 seconds, and MainUI opens within 3 more.
        Assert.True(Scene.RunUntil(() => bar.fillAmount > 0.05f && bar.fillAmount < 1f, 2f));
        Assert.True(Scene.RunUntil(() => Engine.ActiveScene == "MainUI", 3f));
        Assert.NotNull(MD.go_VillageDestroyFixModels.GetComponent<VillageDestroyFixModelsController>());

        // Setting sceneName and gameLevelIndex before loading Loading again makes it instantiate a
        // level object instead.
        GameSceneController.sceneName = "MainGame";
        MD.gameLevelIndex = 16;
        Program.Run("scene Loading");
        Assert.True(Scene.RunUntil(() => MD.go_CurrentLevelGameObject != null, 2f));
        Assert.Equal("Levels/Level_2/Level_2_2", MD.go_CurrentLevelGameObject.name);
    }

    [Fact]
    public void FirstRunSeedsTheDataAndLaterRunsKeepSavesAndTheContinueLevel()
    {
        string folder = StartAt("MainUI");
        Engine.Tick(0.02f);
        // A first run seeds 60 levels, with the first unlocked and the second locked, and 9
        // medals.
        Assert.Equal(60, MD.levelConfigData.LevelConfig.Count);
        Assert.False(MD.levelConfigData.LevelConfig[0].isLock);
        Assert.True(MD.levelConfigData.LevelConfig[1].isLock);
        Assert.Equal(3, MD.levelConfigData.LevelConfig[59].season);
        Assert.Equal(19, MD.levelConfigData.LevelConfig[59].fixVillageIndex);
        Assert.Equal(9, MD.userInfoData.medals.Count);
        // Saves an age, a passed three-star level 1, a medal piece and a continue index, then
        // quits the run.
        SaveLoadFileTool.SaveUserAgeData(7);
        SaveLoadFileTool.SaveLevelData(new LevelData { levelIndex = 1, isPass = true, levelStarsCount = 3 });
        SaveLoadFileTool.SaveUserMedalData(new MedalData { medalIndex = 0, piece2 = 1 });
        MD.gameLevelIndex = 4;
        Program.Run("quit");

        // Restarts in the same folder, so every check below reads what the earlier run stored.
        StartAt("MainUI", folder);
        Engine.Tick(0.02f);
        Assert.Equal(7, MD.userInfoData.userAge);
        Assert.Equal(3, MD.levelConfigData.LevelConfig[1].levelStarsCount);
        Assert.False(MD.levelConfigData.LevelConfig[1].isLock);
        Assert.Equal(1, MD.userInfoData.medals[0].piece2);
        Assert.Equal(4, PlayerPrefs.GetInt("ContinueLevelIndex"));
        Assert.True(File.Exists(Path.Combine(folder, GlobalVariable.UserInfo_FileName)));
    }

    [Fact]
    public void DeveloperScriptsTweenTheirCubesAndOpenTheModes()
    {
        StartAt("Developer");
        // Records the starting positions; after 0.5 seconds each cube must have moved more than
        // 0.5 units.
        Vector3 a = Find<Basics>().cubeA.position, target = Find<Sequences>().target.position;
        Engine.Run(0.5f);
        Assert.True(Vector3.Distance(a, Find<Basics>().cubeA.position) > 0.5f);
        Assert.True(Find<Sequences>().target.position.y > target.y + 0.5f);

        // The button sets Random mode and MainGame_Random as the target, then goes through
        // Loading.
        Assert.Equal("clicked Btn_GameRandomModel", Program.Click("TestScript.GameRandomModel"));
        Engine.Tick(0.02f);
        Assert.Equal(AllEnum.GameModel.Random, MD.gameModel);
        Assert.Equal("MainGame_Random", GameSceneController.sceneName);
        Assert.Equal("Loading", Engine.ActiveScene);
    }
}
