/*
 * Draws a level number as one or two digit images. Each public method picks the same layout but a
 * different sprite array: unselected, selected or locked. The digit's value is the index into the
 * array, so each array needs an entry for every digit that can occur. Only the first two
 * characters are read, so "123" would show 1 and 2, and a non-digit character makes int.Parse
 * throw.
 */
using UnityEngine;
using UnityEngine.UI;

public class UILevelSelectLevelItemCountPan : MonoBehaviour
{
    [SerializeField]
    private Image img_LevelCountGeWei;
    [SerializeField]
    private Image img_LevelCountShiWei;
    [SerializeField]
    private Sprite[] sp_UnSelectCount;
    [SerializeField]
    private Sprite[] sp_SelectCount;
    [SerializeField]
    private Sprite[] sp_UnLockCount;

    /// <summary>
    /// Local positions for the tens digit and the ones digit in a two-digit number, and for the
    /// lone ones digit in a one-digit number.
    /// </summary>
    private Vector3 v3_ShiWeiPos = new Vector3(19,-60);
    private Vector3 v3_GeWeiPos = new Vector3(65, -60);
    private Vector3 v3_GeWeiSinglePos = new Vector3(45, -60);

    public void SetData_UnSelect(string levelCount)
    {
        char[] chars = levelCount.ToCharArray();
        // "7" has one character and takes the else branch; "12" shows sprite 1 in the tens image
        // and sprite 2 in the ones image.
        if (chars.Length > 1)
        {
            img_LevelCountShiWei.gameObject.SetActive(true);
            img_LevelCountShiWei.transform.localPosition = v3_ShiWeiPos;
            img_LevelCountShiWei.sprite = GetCountSp_UnSelect(int.Parse(chars[0].ToString()));
            // SetNativeSize resizes the image to the new sprite, so digits of different widths
            // keep their own size.
            img_LevelCountShiWei.SetNativeSize();

            img_LevelCountGeWei.transform.localPosition = v3_GeWeiPos;
            img_LevelCountGeWei.sprite = GetCountSp_UnSelect(int.Parse(chars[1].ToString()));
            img_LevelCountGeWei.SetNativeSize();
        }
        else
        {
            // The tens image is hidden for one digit, and the ones image moves to the middle
            // position at x 45.
            img_LevelCountShiWei.gameObject.SetActive(false);
            img_LevelCountGeWei.transform.localPosition = v3_GeWeiSinglePos;
            img_LevelCountGeWei.sprite = GetCountSp_UnSelect(int.Parse(chars[0].ToString()));
            img_LevelCountGeWei.SetNativeSize();
        }
    }
    public void SetData_Select(string levelCount)
    {
        char[] chars = levelCount.ToCharArray();
        if (chars.Length > 1)
        {
            img_LevelCountShiWei.gameObject.SetActive(true);
            img_LevelCountShiWei.transform.localPosition = v3_ShiWeiPos;
            img_LevelCountShiWei.sprite = GetCountSp_Select(int.Parse(chars[0].ToString()));
            img_LevelCountShiWei.SetNativeSize();

            img_LevelCountGeWei.transform.localPosition = v3_GeWeiPos;
            img_LevelCountGeWei.sprite = GetCountSp_Select(int.Parse(chars[1].ToString()));
            img_LevelCountGeWei.SetNativeSize();
        }
        else
        {
            img_LevelCountShiWei.gameObject.SetActive(false);
            img_LevelCountGeWei.transform.localPosition = v3_GeWeiSinglePos;
            img_LevelCountGeWei.sprite = GetCountSp_Select(int.Parse(chars[0].ToString()));
            img_LevelCountGeWei.SetNativeSize();
        }
    }
    public void SetData_UnLock(string levelCount)
    {
        char[] chars = levelCount.ToCharArray();
        if (chars.Length > 1)
        {
            img_LevelCountShiWei.gameObject.SetActive(true);
            img_LevelCountShiWei.transform.localPosition = v3_ShiWeiPos;
            img_LevelCountShiWei.sprite = GetCountSp_UnLock(int.Parse(chars[0].ToString()));
            img_LevelCountShiWei.SetNativeSize();

            img_LevelCountGeWei.transform.localPosition = v3_GeWeiPos;
            img_LevelCountGeWei.sprite = GetCountSp_UnLock(int.Parse(chars[1].ToString()));
            img_LevelCountGeWei.SetNativeSize();
        }
        else
        {
            img_LevelCountShiWei.gameObject.SetActive(false);
            img_LevelCountGeWei.transform.localPosition = v3_GeWeiSinglePos;
            img_LevelCountGeWei.sprite = GetCountSp_UnLock(int.Parse(chars[0].ToString()));
            img_LevelCountGeWei.SetNativeSize();
        }
    }

    private Sprite GetCountSp_UnSelect(int levelCount)
    {
        // The digit is used as a raw index, so digit 9 needs an array of at least 10 sprites.
        return sp_UnSelectCount[levelCount];
    }

    private Sprite GetCountSp_Select(int levelCount)
    {
        return sp_SelectCount[levelCount];
    }

    private Sprite GetCountSp_UnLock(int levelCount)
    {
        return sp_UnLockCount[levelCount];
    }
}
