/*
 * Counts elapsed play seconds, shows them as N", and removes stars at thresholds that depend on
 * the level and the player's age. SetData restarts the count from 0 with 3 stars, and
 * ContinueCountDown resumes from the current count. StopCountDown halts the count, and Reset stops
 * it and clears it to 0. The thresholds come from the GlobalVariable tables indexed by
 * MD.gameLevelIndex, with a vector component chosen by age. Each star loss decrements
 * MD.currentLevelStar and starts the matching UIGameStarsPan animation.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UIGameTimeCountPan : MonoBehaviour
{
    [SerializeField]
    Text txt_CountDown;//倒计时
    [SerializeField]
    UIGameStarsPan uiGameStarsPan;
    int countDown;
    /// <summary>
    /// This limit is copied from GlobalVariable once, when the component is created.
    /// </summary>
    int int_TotalCount = GlobalVariable.Int_TotalTimeCount;
    

    public void Reset()
    {
        StopCountDown();
        MD.currentLevelStar = 3;
        countDown = 0;
        txt_CountDown.text = "0\"";
    }
    public void ContinueCountDown()
    {
        StopCountDown();
        // Stopping first ensures only one counting coroutine runs. countDown is not cleared, so
        // counting resumes where it left off.
        StartCoroutine("IStartCountDown");
    }

    public void SetData()
    {
        MD.currentLevelStar = 3;
        countDown = 0;
        txt_CountDown.text = "0\"";
        StartCountDown();
    }
    /// <summary>
    /// 游戏计时
    /// </summary>
    void StartCountDown()
    {
        StartCoroutine("IStartCountDown");
    }
    /// <summary>
    /// 游戏计时IEnumerator
    /// </summary>
    /// <returns></returns>
    IEnumerator IStartCountDown()
    {

        // Counting ends when countDown reaches int_TotalCount.
        while (countDown < int_TotalCount)
        {
            yield return GlobalVariable.WaitForOneSeconds;
            countDown++;
            MD.gameCurrentLevelTimeCount = countDown;
            txt_CountDown.text = countDown + "\"";


            int loseStar2Time;
            int loseStar3Time;
            // Ages 5–6 read the y component, ages 7–8 read z, and age 4 or any other age reads x.
            // For example, age 6 on level index 2 uses Lose2StarTime[2].y.
            switch (MD.userInfoData.userAge)
            {
                case 4:
                    {
                        loseStar2Time = GlobalVariable.Lose2StarTime[MD.gameLevelIndex].x;
                        loseStar3Time = GlobalVariable.Lose3StarTime[MD.gameLevelIndex].x;
                    }
                    break;
                case 5:
                    {
                        loseStar2Time = GlobalVariable.Lose2StarTime[MD.gameLevelIndex].y;
                        loseStar3Time = GlobalVariable.Lose3StarTime[MD.gameLevelIndex].y;
                    }
                    break;
                case 6:
                    {
                        loseStar2Time = GlobalVariable.Lose2StarTime[MD.gameLevelIndex].y;
                        loseStar3Time = GlobalVariable.Lose3StarTime[MD.gameLevelIndex].y;
                    }
                    break;
                case 7:
                    {
                        loseStar2Time = GlobalVariable.Lose2StarTime[MD.gameLevelIndex].z;
                        loseStar3Time = GlobalVariable.Lose3StarTime[MD.gameLevelIndex].z;
                    }
                    break;
                case 8:
                    {
                        loseStar2Time = GlobalVariable.Lose2StarTime[MD.gameLevelIndex].z;
                        loseStar3Time = GlobalVariable.Lose3StarTime[MD.gameLevelIndex].z;
                    }
                    break;
                default:
                    {
                        loseStar2Time = GlobalVariable.Lose2StarTime[MD.gameLevelIndex].x;
                        loseStar3Time = GlobalVariable.Lose3StarTime[MD.gameLevelIndex].x;
                    }
                    break;
            }
            // Thresholds are matched exactly, once per second. The third star is checked first, so
            // if both thresholds are equal, only the third star is lost on that tick.
            if (countDown == loseStar3Time)
            {
                MD.currentLevelStar--;
                uiGameStarsPan.LoseThreeStar();
            }
            else if (countDown == loseStar2Time)
            {
                MD.currentLevelStar--;
                uiGameStarsPan.LoseTwoStar();
            }
            // Shows an encouragement at every multiple of 120 seconds.
            if (countDown % 120 == 0)
            {
                UIGame.Instance.ShowEncourage();
            }
        }
        yield return null;
    }
    /// <summary>
    /// 停止倒计时
    /// </summary>
    public void StopCountDown()
    {
        // Stopping by name only affects coroutines started by name, which is how IStartCountDown
        // is always started here.
        StopCoroutine("IStartCountDown");
    }
}
