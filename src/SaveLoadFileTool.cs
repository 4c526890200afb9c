/*
 * Keeps two JSON files in the app's persistent data folder, one for level configuration and one
 * for user info, and mirrors them in shared MD fields. On first run each file is seeded from a
 * bundled text asset. Both files are then parsed with LitJson into MD. Every save method changes
 * MD in memory and rewrites the whole file from it, so loading must run before any save. The paths
 * are static and set only in Awake, so static calls made before then use empty paths.
 */
using System.IO;
using DataClass;
using LitJson;
using UnityEngine;

public class SaveLoadFileTool : MonoBehaviour {

	[SerializeField] private TextAsset txtAsset_LevelConfig;
	[SerializeField] private TextAsset txtAsset_UserInfo;

	private static string str_LevelDataFilePath = string.Empty;
	private static string str_UserDataFilePath = string.Empty;

	private void Awake() {
		str_LevelDataFilePath = Path.Combine( Application.persistentDataPath , GlobalVariable.UserData_FileName );
		str_UserDataFilePath = Path.Combine( Application.persistentDataPath , GlobalVariable.UserInfo_FileName );
	}

	private void Start() {
		// Seeding runs before loading, so a first launch reads the bundled defaults.
		CreateFile(str_LevelDataFilePath , txtAsset_LevelConfig.text);
		CreateFile( str_UserDataFilePath , txtAsset_UserInfo.text );
		LoadLevelConfigData();
	}

	/// <summary>
	/// 取得文件中的资料(Json)，并转成MD变数
	/// </summary>
	public static void LoadLevelConfigData() {
		// When a read fails, LoadFile hands back an empty string, and that is what gets parsed
		// here.
		MD.levelConfigData = JsonMapper.ToObject<LevelConfigData>( LoadFile( str_LevelDataFilePath ) );
		MD.userInfoData = JsonMapper.ToObject<UserInfoData>( LoadFile( str_UserDataFilePath ) );
	}

	/// <summary>
	/// 删除档案
	/// </summary>
	/// <param name="file"></param>
	private void DeleteFile( string file ) {
		File.Delete( file );
	}

	/// <summary>
	/// 建立档案
	/// </summary>
	/// <param name="file"></param>
	/// <param name="saveTxt"></param>
	private void CreateFile( string file , string saveTxt ) {
		// Writes only when no file exists yet, so saved progress is never replaced by the defaults
		// on later launches.
		if( !File.Exists( file ) ) {
			SaveFile( file , saveTxt );
		}
	}
	//--------------------------------------------------------------------
	/// <summary>
	/// 储存玩家在新手引导中看过随机广告的次数
	/// </summary>
	/// <param name="times"></param>
	public static void SaveUserWatchRandomInGuideTimeData( int times ) {
		MD.userInfoData.ShowRandomInGuideTimes = times;
		SaveFile( str_UserDataFilePath , JsonMapper.ToJson( MD.userInfoData ) );
	}

	/// <summary>
	/// 储存玩家在教学关卡中看过随机广告的次数
	/// </summary>
	/// <param name="times"></param>
	public static void SaveUserWatchRandomTeachingTimeData( int times ) {
		MD.userInfoData.ShowRandomTeachingTimes = times;
		SaveFile( str_UserDataFilePath , JsonMapper.ToJson( MD.userInfoData ) );
	}

	/// <summary>
	/// 储存玩家年龄
	/// </summary>
	/// <param name="age"></param>
	public static void SaveUserAgeData(int age) {
		// Marks the age as set along with storing its value, then rewrites the user file.
		MD.userInfoData.isSetUserAge = true;
		MD.userInfoData.userAge = age;
		SaveFile( str_UserDataFilePath , JsonMapper.ToJson( MD.userInfoData ) );
	}

	/// <summary>
	/// 更新奖章资料
	/// </summary>
	/// <param name="saveMedalData"></param>
	public static void SaveUserMedalData( MedalData saveMedalData ) {
		// Replaces the medal with the matching medalIndex and stops at the first match. If none
		// matches, the list is unchanged but the file is still rewritten from MD.
		for( int i = 0; i < MD.userInfoData.medals.Count; i++ ) {
			if( MD.userInfoData.medals[ i ].medalIndex == saveMedalData.medalIndex ) {
				MD.userInfoData.medals[ i ] = saveMedalData;
				break;
			}
		}
		SaveFile( str_UserDataFilePath , JsonMapper.ToJson( MD.userInfoData ) );
	}

	/// <summary>
	/// 更新关卡资料
	/// </summary>
	/// <param name="saveLevelData"></param>
	public static void SaveLevelData( LevelData saveLevelData ) {
		// Replaces the first level whose levelIndex matches. If none matches, MD is unchanged but
		// the level file is still rewritten.
		for( int i = 0; i < MD.levelConfigData.LevelConfig.Count; i++ ) {
			if( saveLevelData.levelIndex == MD.levelConfigData.LevelConfig[ i ].levelIndex ) {
				MD.levelConfigData.LevelConfig[ i ] = saveLevelData;
				break;
			}
		}
		SaveFile( str_LevelDataFilePath , JsonMapper.ToJson( MD.levelConfigData ) );
	}

	/// <summary>
	/// 储存档案
	/// </summary>
	/// <param name="file"></param>
	/// <param name="saveTxt"></param>
	private static void SaveFile( string file , string saveTxt ) {
		// Write errors are only logged. The caller gets no signal, and MD keeps the new values
		// either way.
		try {
			File.WriteAllText( file , saveTxt );
		} catch( System.Exception e ) {
			Debug.Log( e.Message );
		}
	}

	/// <summary>
	/// 读取档案
	/// </summary>
	/// <param name="file"></param>
	/// <returns></returns>
	private static string LoadFile( string file ) {
		// A missing or unreadable file gives an empty string instead of throwing.
		try {
			return File.ReadAllText( file );
		} catch( System.Exception e ) {
			Debug.Log( e.Message );
			return string.Empty;
		}
	}

	/// <summary>
	/// 测试用:所有关卡解锁
	/// </summary>
	private static void Test() {
		// Unlocks and passes every level with 2 stars, rewriting the whole level file once per
		// level.
		for( int i = 0; i < MD.levelConfigData.LevelConfig.Count; i++ ) {
			MD.levelConfigData.LevelConfig[ i ].isLock = false;
			MD.levelConfigData.LevelConfig[ i ].isPass = true;
			MD.levelConfigData.LevelConfig[ i ].levelStarsCount = 2;
			SaveLevelData( MD.levelConfigData.LevelConfig[ i ] );
		}
	}

	private static void TestMedals() {
		// Sets all three pieces of each medal to 1 and rewrites the user file after each medal.
		for( int i = 0; i < MD.userInfoData.medals.Count; i++ ) {
			MD.userInfoData.medals[ i ].piece1 = 1;
			MD.userInfoData.medals[ i ].piece2 = 1;
			MD.userInfoData.medals[ i ].piece3 = 1;
			SaveUserMedalData( MD.userInfoData.medals[ i ] );
		}
	}

	private void OnApplicationQuit() {
		// On quit, the current level index goes to PlayerPrefs rather than to the JSON files.
		PlayerPrefs.SetInt( "ContinueLevelIndex" , MD.gameLevelIndex );
	}
}
